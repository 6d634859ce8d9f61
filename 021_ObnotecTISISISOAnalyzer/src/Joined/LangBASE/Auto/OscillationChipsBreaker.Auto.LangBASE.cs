
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros
{
    /// <summary>Values the function classes keep on the OscillationChipsBreaker that it does not declare.</summary>
    public partial class OscillationChipsBreaker
    {
        /// <summary>Value the function classes keep on the OscillationChipsBreaker (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> PLIM1 { get; set; }

        /// <summary>Value the function classes keep on the OscillationChipsBreaker (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> PLIM2 { get; set; }

        /// <summary>Value the function classes keep on the OscillationChipsBreaker (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> PLIM3 { get; set; }

        /// <summary>Value the function classes keep on the OscillationChipsBreaker (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> REFPL { get; set; }
    }
}
