// The editor manager of a program document: the channel editors and the program
// of the program view model selected in the document.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using ISOTextEditor;

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// Gives a program document's parts one place to reach the channel editors of the selected
    /// program, the program itself and the part of the last calculation.
    /// </summary>
    public class ProgramDocumentEditorManager
    {
        private readonly ProgramDocumentBase m_Document;

        public ProgramDocumentEditorManager(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>The channel editors of the selected program (none when no program is selected).</summary>
        public IEnumerable<ProgramEditor> Editors
        {
            get
            {
                ObservableCollection<ProgramEditor> editors = m_Document.ProgramEditors;
                return editors != null ? editors : Enumerable.Empty<ProgramEditor>();
            }
        }

        /// <summary>The channel editors of the selected program, one per channel.</summary>
        public ObservableCollection<ProgramEditor> Channels
        {
            get { return m_Document.SelectedProgramViewModel?.Channels; }
        }

        /// <summary>The program of the selected program view model.</summary>
        public Obnotec.DNCLib.Part.Data.Program ActiveProgram
        {
            get { return m_Document.SelectedProgramViewModel?.Program; }
        }

        /// <summary>The part the last calculation ran on; dropped with the calculation results.</summary>
        public object ControlPart { get; set; }
    }

    public abstract partial class ProgramDocumentBase
    {
        private ProgramDocumentEditorManager m_EditorManager;

        /// <summary>The editor manager of this document.</summary>
        public ProgramDocumentEditorManager EditorManager
        {
            get { return m_EditorManager ?? (m_EditorManager = new ProgramDocumentEditorManager(this)); }
        }
    }
}
