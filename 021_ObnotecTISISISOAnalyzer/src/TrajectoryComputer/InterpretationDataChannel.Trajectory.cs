using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Channel state the RTCP part of the move functions (Functions/Moves/MoveFunction.NewGeometryAndRtcpMovement.cs)
    /// keeps.
    /// </summary>
    public partial class InterpretationDataChannel
    {
        /// <summary>
        /// Machine coordinate system operands of the RTCP movements, by axis direction; set the
        /// first time an RTCP movement of the channel is computed.
        /// </summary>
        public Dictionary<EnumAxisDirection, List<double>> MCSValues { get; set; }
    }
}
