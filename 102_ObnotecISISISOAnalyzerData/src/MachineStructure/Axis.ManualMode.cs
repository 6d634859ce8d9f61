namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>Value the linear move (021 LinearMoveFunction.ApplyLinearMove.cs, through ManualUtil) reads on an axis.</summary>
    public partial class Axis
    {
        /// <summary>The axis is moved by hand (manual mode).</summary>
        public bool IsInManualMode { get; set; }
    }
}
