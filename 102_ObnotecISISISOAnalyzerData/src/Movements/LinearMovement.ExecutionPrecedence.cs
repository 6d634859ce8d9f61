namespace Obnotec.ISIS.ISOAnalyzer.Data.Movements
{
    /// <summary>Value the threading move of the PTO language (021 ThreadingLinearMovePto.cs) copies from its channel.</summary>
    public partial class LinearMovement
    {
        /// <summary>The X axis is executed first (copied from the channel).</summary>
        public bool XAxisExecutionPrecedence { get; set; }
    }
}
