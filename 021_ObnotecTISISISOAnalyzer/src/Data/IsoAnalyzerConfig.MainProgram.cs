namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    // The main program's document analyzer (027 DocumentAnalyzer.TestLimitUsedSpeedMaximal) counts the
    // active programs of the part in only for the analysis run with this configuration.
    public partial class IsoAnalyzerConfig
    {
        /// <summary>The configuration of the first validation run.</summary>
        public static readonly IsoAnalyzerConfig Validation1 = new IsoAnalyzerConfig();
    }
}
