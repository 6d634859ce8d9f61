// What the document analyzer (DocumentAnalyzer.AnalysisContext, .ComputeConsumptionEstimation and DocumentAnalyzer.cs)
// hands to the document after an analysis and reads from it.
using System.Collections.Generic;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>Support table used by each channel in the last analysis (channel to table).</summary>
        public Dictionary<int, int> SupportTables { get; private set; } = new Dictionary<int, int>();

        /// <summary>Channel of each axis in the last analysis (axis name to channel).</summary>
        public Dictionary<string, int> AxisChannels { get; private set; } = new Dictionary<string, int>();

        /// <summary>Keeps the support tables of the last analysis (none when the analysis gave none).</summary>
        public void UpdateSupportTables(Dictionary<int, int> _SupportTables)
        {
            SupportTables = _SupportTables ?? new Dictionary<int, int>();
        }

        /// <summary>Keeps the axis channels of the last analysis (none when the analysis gave none).</summary>
        public void SetAxisChannels(Dictionary<string, int> _AxisChannels)
        {
            AxisChannels = _AxisChannels ?? new Dictionary<string, int>();
        }

        /// <summary>The view model of the document's main program (<see cref="MainProgramViewModel"/>).</summary>
        public ProgramViewModel GetProgramViewModel()
        {
            return MainProgramViewModel;
        }

        /// <summary>True while the document is edited in an edition view (set by who opens it there).</summary>
        public bool IsEditionDocument { get; set; }

        /// <summary>The root of the document's views: the document, which holds the channel editors.</summary>
        public ProgramDocumentBase UIRoot => this;
    }
}
