namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    /// <summary>Value the front tapping decoder (ISOLanguageBase.DecodeFrontTappingCycle.cs) keeps on the cycle that it does not declare.</summary>
    public partial class FrontTappingCycle
    {
        /// <summary>Spindle speed of the cycle, as decoded or defaulted.</summary>
        public DecodedValue<double> SpindleSpeed { get; set; }
    }
}
