using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>Values the function classes keep on the ThreadingLinearMovePto that it does not declare.</summary>
    public partial class ThreadingLinearMovePto
    {
        /// <summary>Value the function classes keep on the ThreadingLinearMovePto (the dialects set or read it; nothing else declares it).</summary>
        public bool IsImperial { get; set; }

        /// <summary>Value the function classes keep on the ThreadingLinearMovePto (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> ThreadingType { get; set; }
    }
}
