
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the ThreadingLinearMove that it does not declare.</summary>
    public partial class ThreadingLinearMove
    {
        /// <summary>Value the function classes keep on the ThreadingLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public int WeightCylinder { get; set; }
    }
}
