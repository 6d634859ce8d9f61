namespace TISIS.Generator.Data
{
    /// <summary>
    /// The main program's error list reads the post-processor's findings (its one list, Errors)
    /// as RemarkList.
    /// </summary>
    public partial class PostProcessorResult
    {
        public System.Collections.Generic.List<Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException> RemarkList
        {
            get { return Errors; }
        }
    }
}
