/*
 * Clears the energy-optimization flag on the data of the channel being interpreted, undoing what
 * the activation function sets. The flag is stored per channel, so other channels keep their
 * state, and the call returns one result that spans only the current line.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.EnergyOptimization
{
    public class EnergyOptimizationDeactivation : SimpleFunction
    {
        public EnergyOptimizationDeactivation() : base() { }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The match is made on each entry's Channel field, not on its key. With no entry for
            // the current channel, there is no channel data to update below.
            InterpretationDataChannel channel = _InterpretationData.ChannelsData.FirstOrDefault(cfc => cfc.Value.Channel == _InterpretationData.Channel).Value;
            List<InterpreterResult> ietList = new List<InterpreterResult>();
            InterpreterResult result = new InterpreterResult();
            result.Function = this;
            result.StartLine = _InterpretationData.Line;
            channel.EnergyOptimizationActive = false;
            result.EndLine = _InterpretationData.Line;
            ietList.Add(result);
            return ietList;
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            EnergyOptimizationDeactivation temporalDispensing = new EnergyOptimizationDeactivation();
            temporalDispensing.NewCodeElement(_FunctionCodeElement);
            return temporalDispensing;
        }
    }
}
