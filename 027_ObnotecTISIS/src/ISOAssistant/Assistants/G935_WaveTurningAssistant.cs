/*
 * Builds the parameter list for a wave-turning assistant and decides which of those parameters are
 * displayed. The constructor runs a fixed series of AddParameter_ calls and then calls
 * DisplayParameters once. Every later SetParameter or RemoveParameter call goes through the base
 * class and then runs DisplayParameters again, so what is shown follows the current values. The
 * Set methods each give one choice parameter its option list: an empty entry plus fixed strings.
 * DisplayParameters compares the selected values against some of those exact strings, so the two
 * places must be kept in step.
 */
using System.Linq;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

using Obnotec.ISIS.ISOAssistant.Interpreter;
using Obnotec.ISIS.ISOAssistant.Controls;

using Obnotec.DNCLib;

using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
	public partial class G935_WaveTurningAssistant : ISOAssistantBase
	{
		#region Constructor

		/// <summary>
		///   Initializes a new instance of the <see cref="G935_WaveTurningAssistant" /> class.
		/// </summary>
		/// <param name="_Function">The function containing the G935_WaveTurningAssistant assistant.</param>
		/// <param name="_ProgramEditor">The program editor content corresponding to the assistant.</param>
		/// <param name="_Unit">The unit.</param>
		/// <param name="_FeedMode">The feed mode.</param>
		public G935_WaveTurningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
			: base(_Function, _ProgramEditor, _Unit, _FeedMode)
		{
			// The AddParameter_ calls run in this order before any display logic, so
			// DisplayParameters sees whatever they have put into Parameters.
			AddParameter_TurningType(this);
			AddParameter_PassesMode(this);
			AddParameter_SinusoidPrecision(this);
			AddParameter_FinishPassFlag(this);
            AddParameter_MachiningOnReturningPassFlag(this);
            AddParameter_StartingDiameter(this, _Function, _ProgramEditor);

			// Sets the initial display state from the starting values, using the same rules that
			// later edits use.
			DisplayParameters();
		}

		#endregion

		#region Methods

		/// <summary>
		///   Default method to set assistant's parameter.
		/// </summary>
		/// <param name="_Parameter">The parameter identifier.</param>
		/// <param name="_Value">The parameter's new value.</param>
		/// <returns></returns>
		public override bool SetParameter(AssistantParameter _Parameter, object _Value)
		{
			// The base result is returned unchanged, but the display is refreshed whether or not
			// the base call succeeded.
			bool _Result = base.SetParameter(_Parameter, _Value);

			// Refreshing here lets a change to turning type or passes mode immediately affect
			// which dependent arguments are displayed.
			DisplayParameters();

			return _Result;
		}

		/// <summary>
		///   Default method to remove assistant's optional parameter.
		/// </summary>
		/// <param name="_Parameter">The parameter identifier.</param>
		/// <returns></returns>
		public override bool RemoveParameter(AssistantParameter _Parameter)
		{
			// As with SetParameter, the display is refreshed even when the base call returns
			// false.
			bool _Result = base.RemoveParameter(_Parameter);

			DisplayParameters();

			return _Result;
		}

		/// <summary>
		///   Initializes the turning type parameter
		/// </summary>
		protected void SetTurningType()
		{
			// FirstOrDefault yields null when no parameter has this identifier; the null check
			// then turns the whole method into a no-op.
			AssistantParameter _AssistantParameter_TurningType = Parameters.FirstOrDefault(c =>
				c.Identifier.Equals(KEY_PARAMETER_TURNING_TYPE));

			if (_AssistantParameter_TurningType != null)
			{
				AssistantParameter _Parameter = _AssistantParameter_TurningType;

				List<AssistantParameterValue> _ParameterValues = new List<AssistantParameterValue>();

				// The empty first entry gives the "no choice" option; DisplayParameters treats an
				// empty turning type the same as a null one.
				AssistantParameterValue _ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "";
				_ParameterValue.DisplayedValue = "";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "FOR";
				_ParameterValue.DisplayedValue = "FOR";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "BACK";
				_ParameterValue.DisplayedValue = "BACK";
				_ParameterValues.Add(_ParameterValue);

				// The whole Values list is replaced, so any options set earlier on this parameter
				// are discarded.
				_Parameter.Values = _ParameterValues;
			}
        }

        /// <summary>
        ///   Initializes the passes mode parameter
        /// </summary>
        protected void SetPassesMode()
        {
			// Same null-tolerant lookup as SetTurningType; with no passes-mode parameter nothing
			// changes.
			AssistantParameter _AssistantParameter_PassesMode = Parameters.FirstOrDefault(c =>
				c.Identifier.Equals(KEY_PARAMETER_PASSES_MODE));

			if (_AssistantParameter_PassesMode != null)
			{
				AssistantParameter _Parameter = _AssistantParameter_PassesMode;

				List<AssistantParameterValue> _ParameterValues = new List<AssistantParameterValue>();

				AssistantParameterValue _ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "";
				_ParameterValue.DisplayedValue = "";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				// DisplayParameters compares against this exact text, and against "ZIGZAG(CUT+)"
				// below, so any edit to either string must be made there too.
				_ParameterValue.Value = "STRAIGHT(CUT.+RETURN.)";
				_ParameterValue.DisplayedValue = "STRAIGHT(CUT.+RETURN.)";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "ZIGZAG(CUT+)";
				_ParameterValue.DisplayedValue = "ZIGZAG(CUT+)";
				_ParameterValues.Add(_ParameterValue);

				_Parameter.Values = _ParameterValues;
			}
        }

		/// <summary>
		/// Initializes the sinusoid precision parameter
		/// </summary>
		protected void SetSinusoidPrecision()
		{
			// Options are stored as plain strings; nothing in this class reads a numeric step back
			// out of them.
			AssistantParameter _AssistantParameter_SinusoidPrecision = Parameters.FirstOrDefault(c =>
				c.Identifier.Equals(KEY_PARAMETER_SINUSOID_PRECISION));

			if (_AssistantParameter_SinusoidPrecision != null)
			{
				AssistantParameter _Parameter = _AssistantParameter_SinusoidPrecision;

				List<AssistantParameterValue> _ParameterValues = new List<AssistantParameterValue>();

				AssistantParameterValue _ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "";
				_ParameterValue.DisplayedValue = "";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "LOW (D=0.5deg)";
				_ParameterValue.DisplayedValue = "LOW (D=0.5deg)";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "MEDIUM (D=0.25deg)";
				_ParameterValue.DisplayedValue = "MEDIUM (D=0.25deg)";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "HIGH (D=0.05deg)";
				_ParameterValue.DisplayedValue = "HIGH (D=0.05deg)";
				_ParameterValues.Add(_ParameterValue);

				_Parameter.Values = _ParameterValues;
			}
		}

		/// <summary>
		///   Initializes the mandatory with finish pass flag parameter
		/// </summary>
		protected void SetWithFinishPass()
		{
			// Same pattern: an empty entry followed by two fixed options, applied only when the
			// parameter exists.
			AssistantParameter _AssistantParameter_WithFinishPass = Parameters.FirstOrDefault(c =>
				c.Identifier.Equals(KEY_PARAMETER_WITH_FINISH_PASS));

			if (_AssistantParameter_WithFinishPass != null)
			{
				AssistantParameter _Parameter = _AssistantParameter_WithFinishPass;

				List<AssistantParameterValue> _ParameterValues = new List<AssistantParameterValue>();

				AssistantParameterValue _ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "";
				_ParameterValue.DisplayedValue = "";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "W/FIN";
				_ParameterValue.DisplayedValue = "W/FIN";
				_ParameterValues.Add(_ParameterValue);

				_ParameterValue = new AssistantParameterValue();
				_ParameterValue.Value = "W/O/FIN";
				_ParameterValue.DisplayedValue = "W/O/FIN";
				_ParameterValues.Add(_ParameterValue);

				_Parameter.Values = _ParameterValues;
			}
		}

        /// <summary>
        /// Initializes the machining on returning passes parameter
        /// </summary>
        protected void SetMachiningOnReturnPasses()
        {
            // The identifier is qualified with the class name here, but it is the same constant
            // that DisplayParameters uses.
            AssistantParameter _AssistantParameter_MachiningOnReturnPasses = Parameters.FirstOrDefault(c =>
                c.Identifier.Equals(G935_WaveTurningAssistant.KEY_PARAMETER_MACHINING_ON_RETURN_PASSES));

            if (_AssistantParameter_MachiningOnReturnPasses != null)
            {
                AssistantParameter _Parameter = _AssistantParameter_MachiningOnReturnPasses;

                List<AssistantParameterValue> _ParameterValues = new List<AssistantParameterValue>();

                // The empty entry is followed by three options rather than two, still in a fixed
                // order.
                AssistantParameterValue _ParameterValue = new AssistantParameterValue();
                _ParameterValue.Value = "";
                _ParameterValue.DisplayedValue = "";
                _ParameterValues.Add(_ParameterValue);

                _ParameterValue = new AssistantParameterValue();
                _ParameterValue.Value = "L/R";
				_ParameterValue.DisplayedValue = "L/R";
				_ParameterValues.Add(_ParameterValue);

                _ParameterValue = new AssistantParameterValue();
                _ParameterValue.Value = "L";
				_ParameterValue.DisplayedValue = "L";
				_ParameterValues.Add(_ParameterValue);

                _ParameterValue = new AssistantParameterValue();
                _ParameterValue.Value = "R";
				_ParameterValue.DisplayedValue = "R";
				_ParameterValues.Add(_ParameterValue);
				
                _Parameter.Values = _ParameterValues;
            }
        }

		/// <summary>
		/// Decides, from the current turning type and passes mode, which arguments get passed to
		/// DisplayArgumentOnlyIfPresent; arguments not passed in a given branch get no call from
		/// that branch.
		/// </summary>
		protected void DisplayParameters()
		{
			// Each lookup may return null when the parameter is absent;
			// DisplayArgumentOnlyIfPresent accepts null, so no checks are needed before passing
			// these on.
			AssistantParameter _AssistantParameter_TurningType = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_TURNING_TYPE));
			AssistantParameter _AssistantParameter_Arg22 = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_ARG22));
			AssistantParameter _AssistantParameter_PassesMode = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_PASSES_MODE));
			AssistantParameter _AssistantParameter_P1 = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_P1));
			AssistantParameter _AssistantParameter_P2 = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_P2));
			AssistantParameter _AssistantParameter_P3 = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_P3));
			AssistantParameter _AssistantParameter_Ap = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_AP));
			AssistantParameter _AssistantParameter_D = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_D));
			AssistantParameter _AssistantParameter_Amp = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_AMP));
			AssistantParameter _AssistantParameter_Lambda = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_LAMBDA));
			AssistantParameter _AssistantParameter_Mode = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_MODE));
			AssistantParameter _AssistantParameter_SinusoidPrecision = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_SINUSOID_PRECISION));
			AssistantParameter _AssistantParameter_WithFinishPass = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_WITH_FINISH_PASS));
			AssistantParameter _AssistantParameter_MachiningOnReturnPasses = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_MACHINING_ON_RETURN_PASSES));
			AssistantParameter _AssistantParameter_ProfileEnd = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_PROFILE_END));
			AssistantParameter _AssistantParameter_StartingDiameter = Parameters.FirstOrDefault(c => c.Identifier.Equals(KEY_PARAMETER_STARTING_DIAMETER));

			// Arg22 is passed on here only when the turning type is null or an empty string; a
			// type of "FOR" or "BACK" gets no call here, though the passes-mode block below may
			// still pass Arg22 on.
			if (_AssistantParameter_TurningType != null)
			{
				if (_AssistantParameter_TurningType.Value != null)
				{
					if (System.Convert.ToString(_AssistantParameter_TurningType.Value) == "")
					{
						DisplayArgumentOnlyIfPresent(_AssistantParameter_Arg22);
					}
				}
				else
				{
					DisplayArgumentOnlyIfPresent(_AssistantParameter_Arg22);
				}
			}

			// Without a passes-mode parameter, neither the Arg22/P1/P2/P3 group nor Ap is handled
			// by this block.
			if (_AssistantParameter_PassesMode != null)
			{
				// A null passes mode is treated as "both modes": the else branches below pass on
				// both the Arg22/P1–P3 group and Ap.
				if (_AssistantParameter_PassesMode.Value != null)
				{
					// For example, with "STRAIGHT(CUT.+RETURN.)" this branch passes on Arg22 and
					// P1–P3 and the next test skips Ap; with the empty option neither group is
					// passed on.
					if (System.Convert.ToString(_AssistantParameter_PassesMode.Value) == "STRAIGHT(CUT.+RETURN.)")
					{
						DisplayArgumentOnlyIfPresent(_AssistantParameter_Arg22);
						DisplayArgumentOnlyIfPresent(_AssistantParameter_P1);
						DisplayArgumentOnlyIfPresent(_AssistantParameter_P2);
						DisplayArgumentOnlyIfPresent(_AssistantParameter_P3);
					}
				}
				else
				{
					DisplayArgumentOnlyIfPresent(_AssistantParameter_Arg22);
					DisplayArgumentOnlyIfPresent(_AssistantParameter_P1);
					DisplayArgumentOnlyIfPresent(_AssistantParameter_P2);
					DisplayArgumentOnlyIfPresent(_AssistantParameter_P3);
				}

				// A second test on the same value, kept separate so a null mode reaches both else
				// branches.
				if (_AssistantParameter_PassesMode.Value != null)
				{
					// For example, with "ZIGZAG(CUT+)" only Ap is passed on here, and P1–P3 were
					// skipped above.
					if (System.Convert.ToString(_AssistantParameter_PassesMode.Value) == "ZIGZAG(CUT+)")
					{
						DisplayArgumentOnlyIfPresent(_AssistantParameter_Ap);
					}
				}
				else
				{
					DisplayArgumentOnlyIfPresent(_AssistantParameter_Ap);
				}
			}
			// The remaining arguments do not depend on turning type or passes mode and are passed
			// on every time.
			DisplayArgumentOnlyIfPresent(_AssistantParameter_D);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_Amp);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_Lambda);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_Mode);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_SinusoidPrecision);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_WithFinishPass);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_MachiningOnReturnPasses);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_ProfileEnd);
			DisplayArgumentOnlyIfPresent(_AssistantParameter_StartingDiameter);
		}

		/// <summary>
		/// Passes the argument together with a flag that is true only when it is non-null, so a
		/// parameter missing from Parameters reaches DisplayArgument with false.
		/// </summary>
		protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
		{
			DisplayArgument(Argument, Argument != null);
		}

		#endregion
	}
}
