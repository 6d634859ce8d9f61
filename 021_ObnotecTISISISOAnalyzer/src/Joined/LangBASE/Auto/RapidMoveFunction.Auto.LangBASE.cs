
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the RapidMoveFunction that it does not declare.</summary>
    public partial class RapidMoveFunction
    {
        /// <summary>Value the function classes keep on the RapidMoveFunction (the dialects set or read it; nothing else declares it).</summary>
        public int WeightCylinder { get; set; }
    }
}
