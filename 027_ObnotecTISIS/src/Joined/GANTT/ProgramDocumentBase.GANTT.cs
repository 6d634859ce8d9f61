namespace Obnotec.TISIS.Document
{
    using System.Collections.ObjectModel;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Document.ViewModel;

    public abstract partial class ProgramDocumentBase
    {
        private ProgramDocumentData data;

        /// <summary>
        /// The document's data as the print helper reads it: part file and program view models.
        /// </summary>
        public ProgramDocumentData Data => data ?? (data = new ProgramDocumentData(this));

        /// <summary>
        /// The program view model being worked on (the selected one).
        /// </summary>
        public ProgramViewModel ActiveProgramViewModel
        {
            get => SelectedProgramViewModel;
            set => SelectedProgramViewModel = value;
        }

        /// <summary>
        /// The content shown: the selected program view model with its editors (the gantt's name).
        /// </summary>
        public ProgramViewModel Content => SelectedProgramViewModel;


        /// <summary>
        /// The multi-channel editor content (editors and analyzer results) of the selected program (the print helper's name).
        /// </summary>
        public ProgramViewModel MultiChannelEditor => SelectedProgramViewModel;

        /// <summary>
        /// The document's name as the print dialog shows it (print job title, level mark): its file
        /// name without the folder.
        /// </summary>
        public string Name => System.IO.Path.GetFileName(FileName);

        /// <summary>
        /// The part file the succession graph is built from and whose history it follows (its
        /// name for <see cref="File"/>).
        /// </summary>
        public PartFile DNCIdentifier => File;
    }

    /// <summary>
    /// The data of a program document: its part file and its program view models.
    /// </summary>
    public class ProgramDocumentData
    {
        private readonly ProgramDocumentBase document;

        public ProgramDocumentData(ProgramDocumentBase _Document)
        {
            document = _Document;
        }

        public PartFile PartFile
        {
            get => document.File;
            set => document.File = value;
        }

        public ObservableCollection<ProgramViewModel> ProgramViewModels => document.ProgramViewModels;

        public ProgramViewModel ActiveProgramViewModel
        {
            get => document.ActiveProgramViewModel;
            set => document.ActiveProgramViewModel = value;
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        private DocumentErrorAnalysis m_ErrorAnalysis;

        /// <summary>The state of the document's error analysis (the succession view marks it stale).</summary>
        public DocumentErrorAnalysis ErrorAnalysis => m_ErrorAnalysis ?? (m_ErrorAnalysis = new DocumentErrorAnalysis());
    }

    /// <summary>State of a document's error analysis.</summary>
    public class DocumentErrorAnalysis
    {
        /// <summary>True when the errors must be computed again over the whole document.</summary>
        public bool FullAnalysisRequired { get; set; }
    }
}
