namespace Obnotec.TISIS.Document
{
    using System.Windows.Documents;
    using Obnotec.TISIS.Printing;
    using Obnotec.TISIS.Right;

    // The names the print dialog, the print helper's print copy and the gantt read on a document.
    public abstract partial class ProgramDocumentBase
    {
        private double m_StaffDelayInMilliseconds;

        /// <summary>Zoom of the document's views, carried to its print copy.</summary>
        public double ZoomFactor { get; set; } = 1.0;

        /// <summary>Kind of operation sheet printed for the document.</summary>
        public string OperationSheetType { get; set; }

        /// <summary>Kind of program sheet printed for the document.</summary>
        public string ProgramSheetType { get; set; }

        /// <summary>Settings of the file generator the document was made with.</summary>
        public object FileGeneratorSettings { get; set; }

        /// <summary>Title printed on the document's sheets.</summary>
        public string DocumentTitle { get; set; }

        /// <summary>Reference of the machine the document is printed for.</summary>
        public string MachineReference { get; set; }

        /// <summary>Delay of the operator added at the start of the gantt's time line (ms).</summary>
        public double StaffDelayInMilliseconds
        {
            get { return m_StaffDelayInMilliseconds; }
            set
            {
                m_StaffDelayInMilliseconds = value;
                RaisePropertyChanged(nameof(StaffDelayInMilliseconds));
            }
        }

        /// <summary>Duration of the main loop (<see cref="LoopEndTime"/> - <see cref="LoopStartTime"/>).</summary>
        public double MainLoopTime => LoopEndTime - LoopStartTime;

        /// <summary>True when the application option is granted (<see cref="RightManager.GetApplicationOption"/>).</summary>
        public bool IsOptionEnabled(EnumApplicationOption _Option)
        {
            return RightManager.GetApplicationOption(_Option);
        }

        /// <summary>The print document with the program sheet and the programs (<see cref="PrintHelper.CreateLiteFlowDocumentForFile"/>).</summary>
        public FlowDocument GetTheoreticFlowDocument(PrintConfiguration _Configuration)
        {
            return PrintHelper.CreateLiteFlowDocumentForFile(this, _Configuration);
        }

        /// <summary>The full print document (<see cref="PrintHelper.CreateFlowDocumentForFile"/>).</summary>
        public FlowDocument GetRealFlowDocument(PrintConfiguration _Configuration)
        {
            return PrintHelper.CreateFlowDocumentForFile(this, _Configuration);
        }

        /// <summary>
        /// Releases what the print helper built on this print copy: the editors made for printing
        /// and the copied program view models.
        /// </summary>
        public void RebuildOriginal()
        {
            foreach (var viewModel in ProgramViewModels)
            {
                viewModel.ProgramParserEditors = null;
            }
            ProgramViewModels.Clear();
        }
    }

    public partial class PTODocument
    {
        /// <summary>True when the document was loaded after the initialization: its programs are not interpreted for the succession check.</summary>
        public bool LoadAfterInit { get; set; }
    }
}

namespace Obnotec.TISIS.Printing
{
    using Obnotec.TISIS.Document;

    public static partial class PrintHelper
    {
        /// <summary>
        /// A new, empty document of the same kind as <paramref name="_Source"/> to receive the print
        /// copy (a PTO document for the same machine information).
        /// </summary>
        static ProgramDocumentBase NewPrintDocument(ProgramDocumentBase _Source)
        {
            return new PTODocument((_Source as PTODocument)?.MachineInformations);
        }
    }
}
