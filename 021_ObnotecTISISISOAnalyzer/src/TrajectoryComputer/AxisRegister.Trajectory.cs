namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Register state the RTCP part of the move functions (Functions/Moves/MoveFunction.NewGeometryAndRtcpMovement.cs)
    /// keeps when the working plane turns.
    /// </summary>
    public partial class AxisRegister
    {
        /// <summary>Part of the G-code position that the RTCP rotation corrects.</summary>
        public double GCodeRcpcPosition { get; private set; }

        /// <summary>Accumulated positions of the rotary axis that turns the plane.</summary>
        public AxisRegisterOffsets Offsets { get; } = new AxisRegisterOffsets();

        public void SetGCodeRcpcPosition(double _Position)
        {
            this.GCodeRcpcPosition = _Position;
        }
    }

    /// <summary>
    /// Position of the rotary axis at the last plane rotation, and the k and v components of the
    /// turned plane at that moment.
    /// </summary>
    public class AxisRegisterOffsets
    {
        public double AccumulatedActive { get; set; }

        public double AccumulatedActiveK { get; set; }

        public double AccumulatedActiveV { get; set; }
    }
}
