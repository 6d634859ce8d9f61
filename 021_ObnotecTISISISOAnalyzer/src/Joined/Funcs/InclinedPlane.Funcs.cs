using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.InclinedPlane
{
    /// <summary>
    /// Results the inclined-plane switch-off function builds around its register conversion.
    /// </summary>
    public partial class InclinedPlaneOff
    {
        /// <summary>New result of this function.</summary>
        private InterpreterResult CreateBaseResult()
        {
            return new InterpreterResult() { Function = this };
        }

        /// <summary>Result holding the state before the registers are converted back (<see cref="InterpreterResult.StartState"/>).</summary>
        private List<InterpreterResult> CreatePositionResults(InterpretationDataGeneral _InterpretationData)
        {
            return new List<InterpreterResult> { new InterpreterResult() { Function = this, StartState = _InterpretationData.GenerateSnapshotState() } };
        }

        /// <summary>Result holding the state after the registers are converted back (<see cref="InterpreterResult.EndState"/>).</summary>
        private List<InterpreterResult> CreateFinalResults(InterpretationDataGeneral _InterpretationData)
        {
            return new List<InterpreterResult> { new InterpreterResult() { Function = this, EndState = _InterpretationData.GenerateSnapshotState() } };
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.Scale
{
    /// <summary>
    /// Stand-in for the packed conversion factors of linear and rotation axes; the values are not part of the source, so every read
    /// throws.
    /// </summary>
    internal static class Scale
    {
        internal static double RotationAxisConversion
        {
            get { throw new System.NotSupportedException("Packed value RotationAxisConversion is not available."); }
        }

        internal static double LinearAxisConversion
        {
            get { throw new System.NotSupportedException("Packed value LinearAxisConversion is not available."); }
        }
    }
}
