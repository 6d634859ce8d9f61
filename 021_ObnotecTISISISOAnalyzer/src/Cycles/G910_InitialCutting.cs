/*
 * Interprets one G910 macro line by reading seven numeric parameters through the runtime's number
 * parser and then driving a fixed sequence of runtime writers and handlers. Every key, default and
 * flag it passes comes from the runtime's numeric constant table through ConstInt and ConstDouble.
 * The sequence runs start and post-step, writes a code line, applies the feed limit and a
 * parameterized step, and loads and applies a configuration value only if the runtime state
 * matches. It then starts a bar change, emits two rapid moves, sets a parameter chosen by one more
 * evaluated value, and finishes the function.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
	using Obnotec.ISIS.ISOAnalyzer.Data;
	using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
	using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
	using Obnotec.TISIS.ISOAnalyzer.Macros;
	using Obnotec.TISIS.ISOAnalyzer.Functions;
	
	[Function(HelpIdent = "G910", Name = "ISOAnalyzerG910_InitialCutting")]
	[MacroParameters(LineOrder = 1, 
		KeyName = "A", 
		ParameterName = "GuidebushState", 
		Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G910_A_ALL.png", 
		Description = "ISOAnalyzerInitialCuttingAdjustableGuideBushDescription", 
		UnitType = EnumUnitType.None, IsOptional = true, 
		ParameterType = typeof(int), 
		Name = "ISOAnalyzerManagementAjustableGuideBushGuidebushStateName")]
	public class G910_InitialCutting : MacroFunctionBase 
	{
		/// <summary>
		/// Filled by reference by ParameterLoader and then handed to StateApplier; when the state
		/// check fails it is not touched, so on an instance made by CreateInstance it stays zero.
		/// </summary>
		private int _ConfigurationValue;
		
		public G910_InitialCutting()
        {}

		/// <summary>
		/// Create a new instance of the function from _FunctionCodeElement.
		/// </summary>
		/// <param name="_FunctionCodeElement">
		/// Code element that represents this line of macro.
		/// </param>
		public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
		{
            // A fresh instance keeps fields such as _ConfigurationValue separate for each code
            // element; Initialize binds it to the element before it is returned.
            G910_InitialCutting ret = new G910_InitialCutting();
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
            // Each evaluation passes the number parser a key, a default value and two flags, all
            // read from the constant table.
            double dFromX = EvaluateParameter(ConstInt(269616), ConstDouble(269620), ConstInt(269628) != 0, ConstInt(269632) != 0);
            double dFromZ = EvaluateParameter(ConstInt(269636), ConstDouble(269640), ConstInt(269648) != 0, ConstInt(269652) != 0);
            // Here and for dFeedLimit the inner evaluation's result becomes the default argument
            // of the outer one.
            double dToZ = EvaluateParameter(ConstInt(269656),
                                            EvaluateParameter(ConstInt(269660), ConstDouble(269664), ConstInt(269672) != 0, ConstInt(269676) != 0),
                                            ConstInt(269680) != 0,
                                            ConstInt(269684) != 0);
            double dFeedLimit = EvaluateParameter(ConstInt(269688),
                                                  EvaluateParameter(ConstInt(269692), ConstDouble(269696), ConstInt(269704) != 0, ConstInt(269708) != 0),
                                                  ConstInt(269712) != 0,
                                                  ConstInt(269716) != 0);
            // The cast truncates toward zero, so an evaluated 2.7 becomes mode 2.
            int nMode = (int) EvaluateParameter(ConstInt(269720), ConstDouble(269724), ConstInt(269732) != 0, ConstInt(269736) != 0);
            double dToX = EvaluateParameter(ConstInt(269740), ConstDouble(269744), ConstInt(269752) != 0, ConstInt(269756) != 0);
            double dValue = EvaluateParameter(ConstInt(269760), ConstDouble(269764), ConstInt(269772) != 0, ConstInt(269776) != 0);

			// Start and post-step handling run before any output is written, and the feed limit is
			// applied before the parameterized step that uses nMode and dValue.
			InterpreterRuntime.FunctionStarter.Run(this);
			InterpreterRuntime.PostStepHandler.Run(this);
			InterpreterRuntime.CodeLineWriter.Write(this, ConstInt(269780), null);
			InterpreterRuntime.FeedLimitApplier.Apply(this, dFeedLimit);
			InterpreterRuntime.ParameterizedStepWriter.Write(this, ConstInt(269784), dValue, nMode, ConstInt(269788), ConstDouble(269792), ConstInt(269800) != 0);
			// Configuration is loaded into _ConfigurationValue and applied only when the runtime
			// state equals a table constant; the message text for the loader comes from the string
			// table.
			if (InterpreterRuntime.StateReader.Read(this) == ConstInt(269804))
			{
				InterpreterRuntime.ParameterLoader.Load(this, ref _ConfigurationValue,
														InterpreterRuntime.StringTable.GetMessage(4852),
														ConstInt(269808) != 0,
														ConstInt(269812) != 0,
                                                         ConstInt(269816),
														ConstDouble(269820),
                                                         ConstInt(269828));
				InterpreterRuntime.StateApplier.Apply(this, _ConfigurationValue);
			}
			InterpreterRuntime.BarChangeStarter.Run(this);

			double? dFirstZ = null;
			// The second Z target is the negated sum of the start and end Z, so dFromZ 5 and dToZ
			// 20 give -25.
			InterpreterRuntime.NullableAssigner.Assign(ref dFirstZ, ConstDouble(269832));
			double? dSecondZ = null;
			InterpreterRuntime.NullableAssigner.Assign(ref dSecondZ, -(dFromZ + dToZ));
			int? nFirstAxis = null;
			InterpreterRuntime.NullableIntAssigner.Assign(ref nFirstAxis, InterpreterRuntime.FirstAxisProvider.Get(this));
			int? nSecondAxis = null;
			InterpreterRuntime.NullableIntAssigner.Assign(ref nSecondAxis, InterpreterRuntime.SecondAxisProvider.Get(this));
			// Only the two Z values and the two axis numbers are set; every other slot is null.
			EmitRapidMove(null, dFirstZ, dSecondZ, 
						  null, null, null, 
						  null, null, null, 
						  null, null,
						  nFirstAxis, nSecondAxis, null);
			// The second rapid move sets only its first slot, the sum of the two X values, so 10
			// and 3 give 13.
			EmitRapidMove(dFromX + dToX, 
						  null, null, 
						  null, null, null, 
						  null, null, null, 
						  null, null,
						  null, null, null);
			InterpreterRuntime.AfterMoveHandler.Run(this);

			// The evaluated value is compared for exact floating-point equality, so a value that
			// differs only by rounding takes the else branch.
			if (EvaluateParameter(ConstInt(269840), ConstDouble(269844), ConstInt(269852) != 0, ConstInt(269856) != 0) == ConstDouble(269860))
			{
				InterpreterRuntime.ParameterSetter.Set(this, ConstInt(269868));
			}
			else
			{
				InterpreterRuntime.ParameterSetter.Set(this, ConstInt(269872));
			}
			// The final value is set before FunctionFinisher closes the function.
			InterpreterRuntime.FinalValueSetter.Set(this, ConstDouble(269876));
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

		/// <summary>
		/// Reads the table on each call; nothing is cached here.
		/// </summary>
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
