/*
 * Validates the parameters of one axis-switching function and records any problems in an
 * interpreter result. CreateInstance builds a fresh object and binds its parameters from the
 * parsed code element. The TestSwitchingAxis override then adds each problem to the result's
 * exception list instead of throwing, so several faults on one line can all be reported. The
 * SynchronizationConstraint property marks the function as not allowed under synchronization.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Singletons;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching
{
    [FunctionAttribute(HelpIdent = "G921")]
    public partial class FreeAxisForSwitchingSynchronizedChannel1 : AxisSwitchingSynchronizedBase
    {
        #region Constructor
        public FreeAxisForSwitchingSynchronizedChannel1() : base()
        {
        }
        #endregion Constructor

        /// <summary>
        /// Each call returns a new object, so parameter values bound from one code element are not
        /// carried over to another occurrence of the function.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            FreeAxisForSwitchingSynchronizedChannel1 function = new FreeAxisForSwitchingSynchronizedChannel1();

            DeclareAndAssignFunctionParameters(function, _FunctionCodeElement);

            return function;
        }

        //###########################################################################################
        protected override void TestSwitchingAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
		{
			// Each F, Q, R or E axis parameter that is given is reported with G-C004. The report
			// carries a label of the letter plus the value (an AxisF of 3 gives "F3") and the
			// current channel. The exception points at that parameter's code element so the
			// message is tied to the right token.
			if(AxisF != null)
			{
                List<object> lstPars = new List<object>();
                int axisNum = AxisF.Value;
				lstPars.Add("F" + axisNum.ToString());
				lstPars.Add(_InterpretationData.Channel);
				var interpreterException = new InterpreterException("G-C004", lstPars.ToArray());
				interpreterException.CodeElement = AxisF.CodeElement;
				_Result.InterpreterExceptions.Add(interpreterException);
			}
			if(AxisQ != null)
			{
                List<object> lstPars = new List<object>();
                int axisNum = AxisQ.Value;
                lstPars.Add("Q" + axisNum.ToString());
				lstPars.Add(_InterpretationData.Channel);
				var interpreterException = new InterpreterException("G-C004", lstPars.ToArray());
				interpreterException.CodeElement = AxisQ.CodeElement;
				_Result.InterpreterExceptions.Add(interpreterException);
			}
			if(AxisR != null)
			{
                List<object> lstPars = new List<object>();
                int axisNum = AxisR.Value;
                lstPars.Add("R" + axisNum.ToString());
				lstPars.Add(_InterpretationData.Channel);
				var interpreterException = new InterpreterException("G-C004", lstPars.ToArray());
				interpreterException.CodeElement = AxisR.CodeElement;
				_Result.InterpreterExceptions.Add(interpreterException);
			}
			if(AxisE != null)
			{
                List<object> lstPars = new List<object>();
                int axisNum = AxisE.Value;
                lstPars.Add("E" + axisNum.ToString());
				lstPars.Add(_InterpretationData.Channel);
				var interpreterException = new InterpreterException("G-C004", lstPars.ToArray());
				interpreterException.CodeElement = AxisE.CodeElement;
				_Result.InterpreterExceptions.Add(interpreterException);
			}
			// Channel is rejected with G-C006 when it equals either of two values read from
			// embedded data or exceeds a third; a flagged value of 5 gives the label "C5".
			if(Channel != null)
			{
				if(Channel.Value == EmbeddedDataReader.GetInt(115244) || Channel.Value == EmbeddedDataReader.GetInt(115248) || Channel.Value > EmbeddedDataReader.GetInt(115252))
				{
					List<object> lstPars = new List<object>();
					int channelNum = Channel.Value;
					lstPars.Add("C" + channelNum.ToString());
					var interpreterException = new InterpreterException("G-C006", lstPars.ToArray());
					interpreterException.CodeElement = Channel.CodeElement;
					_Result.InterpreterExceptions.Add(interpreterException);
				}
			}
			// TargetChannel goes through the same test with its own three embedded values, but its
			// label prefix comes from a string resource instead of a fixed letter.
			if(TargetChannel != null)
			{
				if(TargetChannel.Value == EmbeddedDataReader.GetInt(115256) || TargetChannel.Value == EmbeddedDataReader.GetInt(115260) || TargetChannel.Value > EmbeddedDataReader.GetInt(115264))
				{
					List<object> lstPars = new List<object>();
					int channelNum = TargetChannel.Value;
					lstPars.Add(StringResources.GetMessage(2876) + channelNum.ToString());
					var interpreterException = new InterpreterException("G-C006", lstPars.ToArray());
					interpreterException.CodeElement = TargetChannel.CodeElement;
					_Result.InterpreterExceptions.Add(interpreterException);
				}
			}
		}
		//###########################################################################################
		public override EnumSynchronizationConstraint SynchronizationConstraint
		{
			// A fixed value that does not depend on any parameter of the instance.
			get
			{
				return EnumSynchronizationConstraint.NotAllowed;
			}
		}
   	}
}
