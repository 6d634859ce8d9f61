/*
 * Interprets a constant-surface-speed ON command for a variant that accepts an optional spindle
 * number, deciding which spindle the command targets before handing over to the base
 * interpretation. When a surface speed is given, the target comes from the explicit spindle
 * number, from a spindle encoded in the speed, or from the channel's active spindle. The chosen
 * number is written back into the channel data, and some paths also set the active spindle itself.
 * Invalid speed and spindle combinations stop interpretation with a single error result instead of
 * calling the base class.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;
	/// <summary>
	/// The function representation of the ISO code Set Surface Speed Asia.
	/// </summary>
	[Function(HelpIdent = "G096")]
	public partial class ConstantSurfaceSpeedFunctionONAsia : ConstantSurfaceSpeedFunctionON
	{
		public ConstantSurfaceSpeedFunctionONAsia() : base()
		{
			// SpindleNumber is created here so that every instance, including those built by
			// CreateInstance, has the optional parameter ready before interpretation.
			this.SpindleNumber = new FunctionParameter<int>(Resources.Language.LanguageResources.ISOAnalyzerSetSpindleRotationSpeedSpindleNumber);
		}

		/// <summary>
		/// Interprets the current function. The interpretation is made in a channel context having the passed interpretationData.
		/// </summary>
		/// <param name="_InterpretationData">The interpretation context associated to current function.</param>
		/// <returns>An Interpretation Result list.</returns>
		public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
		{
			// The active spindle fields read and written below belong to the channel currently
			// being interpreted.
			var channelData = _InterpretationData.Channels.FirstOrDefault(a => a.Key == _InterpretationData.CurrentChannelNumber).Value;
			List<InterpreterResult> interpreterResultlist = new List<InterpreterResult>();

			// This is the fallback target when neither an explicit number nor an active spindle
			// supplies one.
			int spindleNumber = Constants.MasterSpindleNumber;
			// A missing speed parameter counts as 0, which never exceeds the minimum, so the
			// encoded-spindle checks are skipped.
			int spindleSpeed = (Parameter.HasValue ? Parameter.Value : 0);
			bool foundAddress = false;
			if (SurfaceSpeed.HasValue)
            {
				if (!SpindleNumber.HasValue)
                {
					// A speed above the minimum is read as naming a spindle through the integer
					// quotient speed / minimum, which must equal the active spindle number. For
					// example, a speed a little over three times the minimum gives 3, so only
					// active spindle 3 passes.
					if (spindleSpeed > Constants.MinimumSpindleSpeedCSS)
                    {
						//The spindle speed addresses a spindle that is not the active one
						if (spindleSpeed / Constants.MinimumSpindleSpeedCSS != channelData.ActiveSpindleNumber)
						{
							InterpreterResult interpreterResult = new InterpreterResult();
							interpreterResultlist.Add(interpreterResult);
							interpreterResult.SetIntepretationResultOwner(this);
							interpreterResult.SetCheckLocation(new ChannelCheckLocation(_InterpretationData));
							List<object> lstPar = new List<object>();
							lstPar.Add(channelData.ActiveSpindleNumber);
							lstPar.Add(spindleSpeed);
							var instersecList = interpreterResult.Intersection;
							var interpreterException = new InterpreterException(Resources.Language.LanguageResources.G096_ISPINDLE_COMBINATION_NOT_VALID, lstPar.ToArray());
							interpreterException.SetOwner(CodeElement);
							instersecList.Add(interpreterException);
							interpreterResult.SetExceptionsCheckLocation(new ChannelCheckLocation(_InterpretationData));

							// The error is returned alone, so the base interpretation and the
							// active spindle number update are both skipped.
							return interpreterResultlist;
						}
						spindleNumber = channelData.ActiveSpindleNumber;
						foundAddress = true;
					}
					else if (channelData.ActiveSpindle != null)
                    {
						spindleNumber = channelData.ActiveSpindle.Number;
						//Get spindle from Register
						SpindleRegister spindleRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(s => s.Key == channelData.ActiveSpindle).Value;
						// Direction follows the sign of the active spindle's register value, and a
						// missing register gives counterclockwise just like a negative value.
						CircularDirection = (spindleRegister != null && spindleRegister.Value >= 0.0) ? EnumCircularDirectionG96.Clockwise : EnumCircularDirectionG96.CounterClockwise;
						foundAddress = true;
					}
				}
				else
				{
					// An explicit number leaves foundAddress false, so the spindle is looked up by
					// name below.
					spindleNumber = SpindleNumber.Value;
				}

				// This branch is also reached without an explicit number when the channel has no
				// active spindle, and then the master spindle number is used.
				if (!foundAddress) 
				{
					//Set the spindle name
					SpindleName = "M" + spindleNumber;

					//Get the spindle
					Spindle spindle = _InterpretationData.Machine.Channels.SelectMany(bb => bb.Value.Spindles).FirstOrDefault(b => b.Key == SpindleName).Value;
					// The search covers the spindles of every machine channel; if no name matches,
					// the active spindle becomes null and the speed check below is skipped.
					channelData.ActiveSpindle = spindle;

					//Check Spindle Speed value exceeded the limit and CSS Spindle Speed is not default
					if (spindle != null && spindleSpeed > Constants.MinimumSpindleSpeedCSS
						&& spindleNumber != spindleSpeed / Constants.MinimumSpindleSpeedCSS)
					{
						InterpreterResult interpreterResult = new InterpreterResult();
						interpreterResultlist.Add(interpreterResult);
						interpreterResult.SetIntepretationResultOwner(this);
						interpreterResult.SetCheckLocation(new ChannelCheckLocation(_InterpretationData));
						List<object> lstPar = new List<object>();
						lstPar.Add(spindleNumber);
						lstPar.Add(spindleSpeed);
						var instersecList = interpreterResult.Intersection;
						var interpreterException = new InterpreterException(Resources.Language.LanguageResources.G096_SPINDLE_SPEED_LIMIT_EXCEEDED, lstPar.ToArray());
						interpreterException.SetOwner(CodeElement);
						instersecList.Add(interpreterException);
						interpreterResult.SetExceptionsCheckLocation(new ChannelCheckLocation(_InterpretationData));

						return interpreterResultlist;
					}
				}

				// This runs only when a surface speed is given and no error was returned.
				channelData.ActiveSpindleNumber = spindleNumber;
			}

			// The base result replaces the empty local list.
			interpreterResultlist = base.Interprete(_InterpretationData).ToList();
			return interpreterResultlist;
		}


		/// <summary>
		/// Creates a concrete instance from a Code Element.
		/// </summary>
		/// <param name="_FunctionCodeElement">The base code element for the function.</param>
		/// <returns>IInterpretableFunction instance.</returns>
		public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
		{
			// Each code element gets its own instance, so parameters such as SpindleNumber are not
			// shared between elements.
			ConstantSurfaceSpeedFunctionONAsia graphicsFunction = new ConstantSurfaceSpeedFunctionONAsia();
			graphicsFunction.CodeElement = _FunctionCodeElement;

			return graphicsFunction;
		}

		/// <summary>
		/// Spindle number.
		/// </summary>
		[FunctionParameter(IsOptional = true, Name = "ISOAnalyzerSetSpindleRotationSpeedSpindleNumber")]
		public FunctionParameter<int> SpindleNumber { get; set; }
	}
}
