
namespace Obnotec.TISIS.ISOAnalyzer.Functions.Spindle
{
    /// <summary>Values the function classes keep on the SpindleIndexing that it does not declare.</summary>
    public partial class SpindleIndexing
    {
        /// <summary>Value the function classes keep on the SpindleIndexing (the dialects set or read it; nothing else declares it).</summary>
        public string Indexing { get; set; }
    }
}
