namespace Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure
{
    /// <summary>Values the analyzer's moves read on an axis (021 MoveFunction.AxesAndQuadrant.cs).</summary>
    public partial class Axis
    {
        /// <summary>The axis is set in the second (Y) usual-axis slot, as <see cref="UX"/> is for the first.</summary>
        public bool UY { get; set; }
    }
}
