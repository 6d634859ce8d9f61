
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>Values the function classes keep on the FrontTappingCycle that it does not declare.</summary>
    public partial class FrontTappingCycle
    {
        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public int KDP { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> EnableTolerance { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> FeedrateForYAxisApproach { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> PeakTolerance { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SpindleSpinUpKspanSin1 { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SpindleSpinUpSpeed1 { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> SpindleSpinUpSpeed2 { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> SpindleSpinUpTime1 { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> SpindleSpinUpTime2 { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> TappingDepth { get; set; }

        /// <summary>Value the function classes keep on the FrontTappingCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> TappingPitch { get; set; }
    }
}
