/*
 * Records a linear link type for tool compensation on the current channel, or flags a conflict
 * when a circular link is already in force. Interprete reads and updates the shared per-channel
 * interpretation data, so its outcome depends on earlier calls for the same channel. It returns
 * one result that carries any conflict as an inner exception. CreateInstance yields a fresh object
 * bound to one code element.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.ToolCompensation
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using TISIS.ISOAnalyzer.Interpreter.Data;
    using TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using TISIS.ISOAnalyzer.Interpreter.Exceptions;

    public class LinearBinding : SimpleFunction
    {
        public LinearBinding() : base()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            //Search first channel(only one)
            var LInterpretationData = _InterpretationData.GetData().FirstOrDefault(LChannel => LChannel.Key == _InterpretationData.CurrentChannelNumber);
            InterpretationDataChannel LInterpretationDataChannel = LInterpretationData.Value;
            var LInterpreterResult = new List<InterpreterResult>();
            var LResult = new InterpreterResult();
            LResult.SetFunction(this);
            LResult.SetChannelNumber(_InterpretationData.ChannelNumber);
            // The link type is set only while no compensation is active. With compensation on, a
            // circular link yields a ToolCompensationConflict, and a linear or other link type is
            // left unchanged with no exception added.
            if (LInterpretationDataChannel.ToolCompensation == EnumToolCompensation.None)
            {
                LInterpretationDataChannel.SetToolCompensationLinkType(EnumToolCompensationLinkType.LinearBinding);
            }
            else if(LInterpretationDataChannel.GetToolCompensationLinkType() == EnumToolCompensationLinkType.CircularBinding)
            {
                List<InterpreterException> LInnerExceptions = LResult.GetExceptions();
                var LInterpreterException = new InterpreterException("ToolCompensationConflict", null);
                LInterpreterException.SetFunction(this);
                LInnerExceptions.Add(LInterpreterException);
            }
            LResult.SetInterpretationDataChannelNumber(_InterpretationData.ChannelNumber);
            
            LInterpreterResult.Add(LResult);

            return LInterpreterResult;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            LinearBinding LLinearBinding = new LinearBinding();
            LLinearBinding.SetCodeElement(_FunctionCodeElement);

            return LLinearBinding;
        }
    }
}
