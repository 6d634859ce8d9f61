using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
    /// <summary>Values the function classes keep on the PauseFunctionIsoC that it does not declare.</summary>
    public partial class PauseFunctionIsoC
    {
        /// <summary>Value the function classes keep on the PauseFunctionIsoC (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<int> CountedEvents { get; set; }

        /// <summary>Value the function classes keep on the PauseFunctionIsoC (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Revolutions { get; set; }

        /// <summary>Value the function classes keep on the PauseFunctionIsoC (the dialects set or read it; nothing else declares it).</summary>
        public FunctionParameter<double> Seconds { get; set; }
    }
}
