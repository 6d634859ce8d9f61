/*
 * Interprets a G924 macro line whose optional parameters are F, a feedrate, and Z, a pickoff
 * position. It evaluates two mode values and a feed limit, then loads _Feedrate through
 * ParameterLoader and _PositionPartPickoff through MacroBlockWriter. A warning is reported when
 * either mode lies outside its two accepted constants, but interpretation goes on. After five step
 * handlers run in fixed order, it moves to the negated pickoff position: a rapid move when the
 * feedrate is zero, otherwise a linear move at that feedrate. It ends by writing a code line,
 * applying the feed limit and finishing.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
	using Obnotec.TISIS.ISOAnalyzer.Macros;
	using Obnotec.TISIS.ISOAnalyzer.Functions;
	
	/// <summary>
	/// [ENG]:G924 -TAKEN THE PART
	///[ESP]:G924 -RETIRA LA PIEZA
	/// </summary>
	[Function(HelpIdent = "G924", Name = "ISOAnalyzerG924_TakenPart")]
	[MacroParameters(LineOrder = 1, 
		KeyName = "F", 
		ParameterName = "Feedrate", 
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G924_F_PTO.png", 
		Description = "ISOAnalyzerPartPickOffFeedRatePickOffPTODescription", 
		DefaultText = "G0", 
		UnitType = EnumUnitType.Feed, 
		IsOptional = true, 
		ParameterType = typeof(int), 
		Name = "ISOAnalyzerPartPickOffFeedRatePickOffName")]
	[MacroParameters(LineOrder = 2, 
		KeyName = "Z", 
		ParameterName = "PositionPartPickoff", 
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G924_Z_ALL.png", 
		Description = "ISOAnalyzerPartPickOffLengthDescription", 
		DefaultText = "#502", 
		UnitType = EnumUnitType.Length, 
		IsOptional = true, 
		ParameterType = typeof(double), 
		Name = "ISOAnalyzerPartPickOffLengthName")]
	public class G924_TakenPart : MacroFunctionBase 
	{
		/// <summary>
		/// Filled by ParameterLoader; zero selects a rapid move and any other value, negative
		/// included, selects a linear move at that rate.
		/// </summary>
		private int _Feedrate;
		/// <summary>
		/// Filled by MacroBlockWriter and negated to become the move target, so 42.5 gives a Z of
		/// -42.5.
		/// </summary>
		private double _PositionPartPickoff;
		
		public G924_TakenPart()
        {}

		/// <summary>
		/// Create a new instance of the function from _FunctionCodeElement.
		/// </summary>
		/// <param name="_FunctionCodeElement">
		/// Code element that represents this line of macro.
		/// </param>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
            // A fresh instance keeps _Feedrate and _PositionPartPickoff separate for each code
            // element.
            G924_TakenPart ret = new G924_TakenPart();
			ret.Initialize( _FunctionCodeElement);
			return ret;
		}

		/// <summary>
		/// Interprete this function.
		/// </summary>
		/// <remarks>Yu need to override this methods to implement the 
		/// function interpretation.</remarks>
		protected override void InterpreteFunction()
		{
            // Both modes are truncated toward zero by the cast and are used only for the warning
            // check.
            int nFirstMode = (int) EvaluateParameter(ConstInt(269884), ConstDouble(269888), ConstInt(269896) != 0, ConstInt(269900) != 0);
            int nSecondMode = (int) EvaluateParameter(ConstInt(269904), ConstDouble(269908), ConstInt(269916) != 0, ConstInt(269920) != 0);
            // The inner evaluation's result is the default argument of the outer one.
            double dFeedLimit = EvaluateParameter(ConstInt(269924),
                                                  EvaluateParameter(ConstInt(269928), ConstDouble(269932), ConstInt(269940) != 0, ConstInt(269944) != 0),
                                                  ConstInt(269948) != 0,
                                                  ConstInt(269952) != 0);

			// The loader's fifth argument is itself an evaluated parameter rather than a plain
			// table constant.
			InterpreterRuntime.ParameterLoader.Load(this, ref _Feedrate,
				InterpreterRuntime.StringTable.GetMessage(8338),
				ConstInt(269956) != 0,
				ConstInt(269960) != 0,
				EvaluateParameter(ConstInt(269964), ConstDouble(269968), ConstInt(269976) != 0, ConstInt(269980) != 0),
				ConstDouble(269984),
                 ConstInt(269992));

			string strPositionMessage = InterpreterRuntime.StringTable.GetMessage(3165);
			bool? bFirstOption = ConstInt(269996) != 0;
			bool? bSecondOption = ConstInt(270000) != 0;
			// dPosition starts null, receives an evaluated value for MacroBlockWriter, and is
			// later overwritten with the negated pickoff position for the move.
			double? dPosition = null;
			InterpreterRuntime.NullableAssigner.Assign(ref dPosition, EvaluateParameter(ConstInt(270004), ConstDouble(270008), ConstInt(270016) != 0, ConstInt(270020) != 0));
			InterpreterRuntime.MacroBlockWriter.Write(this, ref _PositionPartPickoff,
				strPositionMessage,
				bFirstOption,
				bSecondOption,
				ConstInt(270024) != 0,
				ConstInt(270028) != 0,
				dPosition,
				ConstDouble(270032),
				ConstDouble(270040));

			// The warning fires if nSecondMode matches neither of its two constants or nFirstMode
			// matches neither of its own; no return follows, so the remaining steps still run.
			if ((nSecondMode != ConstInt(270048) && nSecondMode != ConstInt(270052))
				|| (nFirstMode != ConstInt(270056) && nFirstMode != ConstInt(270060)))
			{
				InterpreterRuntime.WarningReporter.Report(this, InterpreterRuntime.StringTable.GetMessage(42362), null);
			}

			// These five handlers run in this order before any motion is emitted.
			InterpreterRuntime.FunctionStarter.Run(this);
			InterpreterRuntime.PreStepHandler.Run(this);
			InterpreterRuntime.PostStepHandler.Run(this);
			InterpreterRuntime.MidStepHandler.Run(this);
			InterpreterRuntime.StepCompleter.Run(this);

			// Both axis numbers start null and are filled from the third and fourth axis providers
			// inside whichever branch runs.
			int? nThirdAxis = null;
			int? nFourthAxis = null;
			if (_Feedrate == 0)
			{
				InterpreterRuntime.NullableAssigner.Assign(ref dPosition, -_PositionPartPickoff);
				InterpreterRuntime.NullableIntAssigner.Assign(ref nThirdAxis, InterpreterRuntime.ThirdAxisProvider.Get(this));
				InterpreterRuntime.NullableIntAssigner.Assign(ref nFourthAxis, InterpreterRuntime.FourthAxisProvider.Get(this));
				// Only the position in the third slot and the two axis numbers are set.
				EmitRapidMove(null, 
					null, 
					dPosition, 
					null, 
					null, 
					null, 
					null, 
					null, 
					null, 
					null, 
					null, 
					nThirdAxis, 
					nFourthAxis,
					null);
			}
			else
			{
				double? dFeedrate = null;
				InterpreterRuntime.NullableAssigner.Assign(ref dPosition, -_PositionPartPickoff);
				// The int feedrate is widened to double for the linear move.
				InterpreterRuntime.NullableAssigner.Assign(ref dFeedrate, _Feedrate);
				InterpreterRuntime.NullableIntAssigner.Assign(ref nThirdAxis, InterpreterRuntime.ThirdAxisProvider.Get(this));
				InterpreterRuntime.NullableIntAssigner.Assign(ref nFourthAxis, InterpreterRuntime.FourthAxisProvider.Get(this));
				// The position goes in the third value slot, the feedrate in the twelfth and the
				// axis numbers in the thirteenth and fourteenth.
				InterpreterRuntime.LinearMoveWriter.Write(this, 
					null, 
					null, 
					dPosition, 
					null, 
					null, 
					null, 
					null, 
					null, 
					null, 
					null, 
					null, 
					dFeedrate, 
					nThirdAxis, 
					nFourthAxis,
					null);
			}

			// Unlike G910, the code line and feed limit come after the motion here.
			InterpreterRuntime.CodeLineWriter.Write(this, ConstInt(270064), null);
			InterpreterRuntime.FeedLimitApplier.Apply(this, dFeedLimit);
			InterpreterRuntime.FunctionFinisher.Run(this);
		}

		/// <summary>
		/// The axis index is fetched for this function on every call and passed to the parser with
		/// the key, default and flags.
		/// </summary>
		private double EvaluateParameter(int nKey, double dDefault, bool bFirstFlag, bool bSecondFlag)
		{
			return InterpreterRuntime.NumberParser.Evaluate(InterpreterRuntime.AxisIndexProvider.Get(this), nKey, dDefault, bFirstFlag, bSecondFlag);
		}

		private static int ConstInt(int nOffset)
		{
			return InterpreterRuntime.NumericConstants.GetInt(nOffset);
		}

		private static double ConstDouble(int nOffset)
		{
			return InterpreterRuntime.NumericConstants.GetDouble(nOffset);
		}
	}
}
