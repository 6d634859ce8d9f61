// The edition view reads the analysis result of each channel editor of a program
// by the editor's place in the program's editors.
using System.Collections.Generic;
using ISOTextEditor.Data;

namespace Obnotec.TISIS.Document.ViewModel
{
    public partial class ProgramViewModel
    {
        /// <summary>The results of the program's editors, by the editor's place in <see cref="ProgramEditors"/> (editors without a result are left out).</summary>
        public Dictionary<int, List<IsoAnalyzerResult>> EditorsResult
        {
            get
            {
                var lResults = new Dictionary<int, List<IsoAnalyzerResult>>();
                if (ProgramEditors == null)
                    return lResults;
                for (int i = 0; i < ProgramEditors.Count; i++)
                {
                    IsoAnalyzerResult lResult = ProgramEditors[i]?.IsoAnalyzerResult;
                    if (lResult != null)
                        lResults[i] = new List<IsoAnalyzerResult> { lResult };
                }
                return lResults;
            }
        }
    }
}
