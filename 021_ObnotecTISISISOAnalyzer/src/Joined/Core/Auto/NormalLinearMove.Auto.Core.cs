
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the NormalLinearMove that it does not declare.</summary>
    public partial class NormalLinearMove
    {
        /// <summary>Value the function classes keep on the NormalLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public bool ComputationExecuted { get; set; }

        /// <summary>Value the function classes keep on the NormalLinearMove (the dialects set or read it; nothing else declares it).</summary>
        public bool IsChamferFunction { get; set; }
    }
}
