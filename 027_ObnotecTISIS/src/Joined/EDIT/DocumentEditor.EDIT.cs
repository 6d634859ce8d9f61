// The document window's undo and redo buttons go through the document's editor
// and its correction memory: the document's own history (DocumentBase.Undo/Redo).
namespace Obnotec.TISIS.Document
{
    /// <summary>The editor of a program document: its correction memory is the document's history.</summary>
    public sealed class ProgramDocumentEditor
    {
        private readonly ProgramDocumentBase m_Document;

        public ProgramDocumentEditor(ProgramDocumentBase _Document)
        {
            CorrectionMemory = m_Document = _Document;
        }

        /// <summary>The text editor of the document's selected channel editor (null while none is selected).</summary>
        private ICSharpCode.AvalonEdit.TextEditor TextEditor
        {
            get { return m_Document.SelectedProgramEditor != null ? m_Document.SelectedProgramEditor.TextEditor : null; }
        }

        /// <summary>Opens a change of the selected editor's text (closed by <see cref="EndChange"/>).</summary>
        public void BeginChange()
        {
            TextEditor?.BeginChange();
        }

        /// <summary>Closes the change opened by <see cref="BeginChange"/>.</summary>
        public void EndChange()
        {
            TextEditor?.EndChange();
        }

        /// <summary>Shows the document's program again once it changed (the views read it anew).</summary>
        public System.Threading.Tasks.Task RefreshAsync(object _Content, object _Options)
        {
            m_Document.RefreshContent();
            return System.Threading.Tasks.Task.CompletedTask;
        }

        /// <summary>What undo and redo act on (the document's history).</summary>
        public DocumentBase CorrectionMemory { get; }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The editor of the document (its correction memory is the document's history).</summary>
        public ProgramDocumentEditor Editor => new ProgramDocumentEditor(this);

        /// <summary>Tells the views that the document's program content changed.</summary>
        internal void RefreshContent()
        {
            OnPropertyChanged("Content");
        }
    }
}
