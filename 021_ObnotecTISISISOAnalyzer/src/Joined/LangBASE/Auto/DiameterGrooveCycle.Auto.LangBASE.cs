
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>Values the function classes keep on the DiameterGrooveCycle that it does not declare.</summary>
    public partial class DiameterGrooveCycle
    {
        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> FCFSFeedrate { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool FCFSFeedrateSpecified { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public int KDIP { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> NumberOfPecks { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool NumberOfPecksSpecified { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<int> PauseTime { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool PauseTimeSpecified { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> XAbsolutePosition { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool XAbsolutePositionSpecified { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> ZAbsolutePosition { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool ZAbsolutePositionSpecified { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public DecodedValue<double> ZIncrementalPosition { get; set; }

        /// <summary>Value the function classes keep on the DiameterGrooveCycle (the dialects set or read it; nothing else declares it).</summary>
        public bool ZIncrementalPositionSpecified { get; set; }
    }
}
