namespace Obnotec.ISIS.ISOAnalyzer.Data
{
    /// <summary>Settings the TMC functions read from the analysis settings.</summary>
    public partial class IsoAnalyzerConfig
    {
        /// <summary>Format of the names of the tool correction (geometry) entries.</summary>
        public int ToolCorrectionNameFormatOption { get; set; }
    }
}
