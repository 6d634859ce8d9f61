// Names the edition views, search dialog and part-variable views call on a
// program document, joined to the members that hold them; the context of its dialogs,
// whose variables manager keeps the variables editor's edits in the document.
using System.Collections.ObjectModel;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document.ViewModel;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The view models of the document's programs (<see cref="ProgramViewModels"/>).</summary>
        public ObservableCollection<ProgramViewModel> ViewModels => ProgramViewModels;

        /// <summary>The view models of the document's programs (<see cref="ProgramViewModels"/>).</summary>
        public ObservableCollection<ProgramViewModel> Programs => ProgramViewModels;

        /// <summary>The program shown in the editor (<see cref="SelectedProgramViewModel"/>).</summary>
        public ProgramViewModel Selected
        {
            get => SelectedProgramViewModel;
            set => SelectedProgramViewModel = value;
        }

        /// <summary>The program shown in the editor (<see cref="SelectedProgramViewModel"/>).</summary>
        public ProgramViewModel SelectedProgram
        {
            get => SelectedProgramViewModel;
            set => SelectedProgramViewModel = value;
        }

        /// <summary>The part file the document edits: its programs, variables and command history.</summary>
        public PartFile Project => File;

        /// <summary>The part file the document edits: its programs, variables and command history.</summary>
        public PartFile DataManager => File;

        /// <summary>The context the document's dialogs work in (its variables manager).</summary>
        public ProgramDocumentModalContext GetModalContext()
        {
            return new ProgramDocumentModalContext(this);
        }
    }

    /// <summary>The context a program document's dialogs work in.</summary>
    public sealed class ProgramDocumentModalContext
    {
        private readonly ProgramDocumentBase m_Document;

        public ProgramDocumentModalContext(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The manager of the document's part variables.</summary>
        public ProgramDocumentVariablesManager GetVariablesManager()
        {
            return new ProgramDocumentVariablesManager(m_Document);
        }
    }

    /// <summary>The manager of a program document's part variables.</summary>
    public sealed class ProgramDocumentVariablesManager
    {
        private readonly ProgramDocumentBase m_Document;

        public ProgramDocumentVariablesManager(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>Keeps the edits of the variables editor in the document: the document is marked modified.</summary>
        public void SaveVariablesEditor()
        {
            m_Document.ForceModified();
        }
    }
}
