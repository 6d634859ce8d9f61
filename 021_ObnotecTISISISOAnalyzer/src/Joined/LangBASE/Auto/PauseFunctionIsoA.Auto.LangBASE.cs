
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Pause
{
    /// <summary>Values the function classes keep on the PauseFunctionIsoA that it does not declare.</summary>
    public partial class PauseFunctionIsoA
    {
        /// <summary>Value the function classes keep on the PauseFunctionIsoA (the dialects set or read it; nothing else declares it).</summary>
        public bool doKInSec { get; set; }

        /// <summary>Value the function classes keep on the PauseFunctionIsoA (the dialects set or read it; nothing else declares it).</summary>
        public bool doPInSec { get; set; }

        /// <summary>Value the function classes keep on the PauseFunctionIsoA (the dialects set or read it; nothing else declares it).</summary>
        public bool doUInSec { get; set; }

        /// <summary>Value the function classes keep on the PauseFunctionIsoA (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> P { get; set; }
    }
}
