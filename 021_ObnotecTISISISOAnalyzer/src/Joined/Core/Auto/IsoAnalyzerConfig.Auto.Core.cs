using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Values the function classes keep on the IsoAnalyzerConfig that it does not declare.</summary>
    public partial class IsoAnalyzerConfig
    {
        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool AcceptUndefinedAxes { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool CheckRadious { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public EnumToolCompensation EnumToolCompensation { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool ForceSpindleStop { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool GenerateAllSpindleActions { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool IsActiveCOPCalculation { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool MMDimensioning { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public double WorkingDiameter { get; set; }

        /// <summary>Value the function classes keep on the IsoAnalyzerConfig (the dialects set or read it; nothing else declares it).</summary>
        public bool WrongRadiousIsError { get; set; }
    }
}
