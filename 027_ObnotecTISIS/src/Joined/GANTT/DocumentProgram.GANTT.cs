using Obnotec.TISIS.ISOAnalyzer;

namespace Obnotec.TISIS.Document
{
    public partial class DocumentProgram
    {
        /// <summary>The analysis of the program the document shows (its selected program's analyzer output).</summary>
        public ISOAnalyzerOutput ISOAnalyzer => m_Document.SelectedProgramViewModel?.IsoAnalyzerOutputs;
    }
}
