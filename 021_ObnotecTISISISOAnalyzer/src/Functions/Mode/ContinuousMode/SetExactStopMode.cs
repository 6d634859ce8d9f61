/*
 * Switches the current channel to exact-stop mode and turns continuous mode off, without moving
 * control to another function.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode.ContinuousMode
{
    public class SetExactStopMode : SimpleFunction
    {
        public SetExactStopMode()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Finds the data for the current ChannelID by scanning the channel key/value pairs.
            var channelData = _InterpretationData.ChannelsData.FirstOrDefault(cfc => cfc.Key == _InterpretationData.ChannelID).Value;
            var retValue = new InterpreterResult();
            retValue.Function = this;
            retValue.InitialFunction = _InterpretationData.ActualFunction;
            // Both flags are set together, so the channel leaves continuous mode when exact stop
            // turns on.
            channelData.ExactStopMode = true;
            channelData.ContinuousMode = false;
            // FinalFunction equals InitialFunction, so interpretation carries on from the same
            // function.
            retValue.FinalFunction = _InterpretationData.ActualFunction;
            return new List<InterpreterResult>() { retValue };
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetExactStopMode retInstance = new SetExactStopMode();
            retInstance.InitFunction(_FunctionCodeElement);

            return retInstance;
        }
    }
}
