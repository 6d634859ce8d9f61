// Document-level Undo/Redo that the document windows' buttons call on the current
// document, joined to the command history each kind of document keeps.
namespace Obnotec.TISIS.Document
{
    public abstract partial class DocumentBase
    {
        /// <summary>The command history of the document; null when the document keeps none.</summary>
        protected virtual Obnotec.TISIS.CommandManager.CommandManager HistoryCommandManager
        {
            get { return null; }
        }

        /// <summary>Undoes the last command of the document's history.</summary>
        public void Undo()
        {
            HistoryCommandManager?.Undo();
        }

        /// <summary>Redoes the last undone command of the document's history.</summary>
        public void Redo()
        {
            HistoryCommandManager?.Redo();
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        /// <summary>The part file's command history (<see cref="Obnotec.DNCLib.Part.Data.PartFile.CommandManager"/>).</summary>
        protected override Obnotec.TISIS.CommandManager.CommandManager HistoryCommandManager
        {
            get { return File?.CommandManager; }
        }

        private ProgramProjectViewModel m_ProjectViewModel;

        /// <summary>The modification state of the document as the part views set it.</summary>
        public ProgramProjectViewModel ProjectViewModel
        {
            get
            {
                if (m_ProjectViewModel == null)
                    m_ProjectViewModel = new ProgramProjectViewModel(this);
                return m_ProjectViewModel;
            }
        }
    }

    public partial class RawISOEditorDocument
    {
        protected override Obnotec.TISIS.CommandManager.CommandManager HistoryCommandManager
        {
            get { return CommandManager; }
        }
    }

    public partial class SubProgramEditorDocument
    {
        protected override Obnotec.TISIS.CommandManager.CommandManager HistoryCommandManager
        {
            get { return CommandManager; }
        }
    }

    /// <summary>The modification state of a program document: setting IsModified marks the document modified.</summary>
    public class ProgramProjectViewModel
    {
        private readonly ProgramDocumentBase m_Document;

        public ProgramProjectViewModel(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        public bool IsModified
        {
            get { return m_Document.IsModified; }
            set
            {
                if (value)
                    m_Document.ForceModified();
            }
        }
    }
}

namespace Obnotec.TISIS.Document
{
    public partial class SubProgramEditorDocument
    {
        /// <summary>The application settings the sub-program editor shows the text with (<see cref="MainViewModel.Settings"/>).</summary>
        public Obnotec.TISIS.Settings.Configuration.Settings Editor
        {
            get { return MainViewModel?.Settings; }
        }
    }
}
