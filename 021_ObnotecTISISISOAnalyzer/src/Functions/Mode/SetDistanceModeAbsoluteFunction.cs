/*
 * Puts the current channel into absolute distance mode by calling SetDistanceMode(true), then
 * returns a single result that points on to the next channel element. The method always succeeds
 * and never adds exceptions.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using ISOAnalyzerStaticResources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    /// <summary>
    /// G090 : Distance mode absolute
    /// </summary>
    [FunctionAttribute(HelpIdent = "G090", Name = nameof(ISOAnalyzerStaticResources.ISOAnalyzerSetDistanceModeAbsoluteFunctionName))]
    public class SetDistanceModeAbsoluteFunction : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // If no channel matches the current index, the default pair gives a null channel.
            KeyValuePair<int, InterpretationDataChannel> _ChannelData = _InterpretationData.Channels.FirstOrDefault(kvp => kvp.Key == _InterpretationData.CurrentChannelIndex);
            InterpretationDataChannel _Channel = _ChannelData.Value;

            InterpreterResult _Result = new InterpreterResult();
            _Result.ResourceFunction = this;
            _Result.SourceCodeElement = _InterpretationData.FunctionCodeElement;

            // The flag is set on the channel itself, so every later element interpreted in this
            // channel sees the new mode.
            _Channel.SetDistanceMode(true);
            _Result.SetNextChannel(_InterpretationData.FunctionCodeElement);

            List<InterpreterResult> _Results = new List<InterpreterResult>();
            _Results.Add(_Result);
            return _Results;
        }

        /// <summary>
        /// Returns a new instance that holds only the given code element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            SetDistanceModeAbsoluteFunction _Function = new SetDistanceModeAbsoluteFunction();

            _Function.SetFunctionCodeElement(_FunctionCodeElement);

            return _Function;
        }
    }
}
