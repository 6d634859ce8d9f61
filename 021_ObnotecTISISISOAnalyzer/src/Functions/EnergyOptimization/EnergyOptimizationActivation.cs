/*
 * Switches energy optimization on for the channel now being interpreted and records the statement
 * as one interpreter result. Interprete sets a flag on that channel's data, and CreateInstance
 * builds a new object for each parsed code element.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.EnergyOptimization
{
    public class EnergyOptimizationActivation : SimpleFunction
    {
        public EnergyOptimizationActivation() : base() { }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Finds the channel-data entry whose Channel equals the current channel. An entry for
            // this channel must exist, because its flag is set below without a check.
            InterpretationDataChannel channel = _InterpretationData.ChannelsData.FirstOrDefault(cfc => cfc.Value.Channel == _InterpretationData.Channel).Value;
            List<InterpreterResult> ietList = new List<InterpreterResult>();
            InterpreterResult result = new InterpreterResult();
            result.Function = this;
            result.StartLine = _InterpretationData.Line;
            channel.EnergyOptimizationActive = true;
            // StartLine and EndLine are both the current line, so the result covers only this
            // statement.
            result.EndLine = _InterpretationData.Line;
            ietList.Add(result);
            return ietList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            EnergyOptimizationActivation temporalDispensing = new EnergyOptimizationActivation();
            temporalDispensing.NewCodeElement(_FunctionCodeElement);
            return temporalDispensing;
        }
    }
}
