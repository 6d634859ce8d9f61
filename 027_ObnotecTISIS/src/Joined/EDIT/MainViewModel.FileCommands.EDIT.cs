// The document windows' Save/New/Undo/Redo buttons on the main view model,
// joined to the open documents.
using System.Linq;
using Obnotec.TISIS.Document;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The document opened last (<see cref="Documents"/>), or null when none is open.</summary>
        public DocumentBase GetLastDocument()
        {
            return Documents?.LastOrDefault();
        }

        /// <summary>The current document: the one opened last, or null when none is open.</summary>
        public DocumentBase GetCurrentDocumentTisisOrDefault()
        {
            return GetLastDocument();
        }

        /// <summary>Saves the current document; false when none is open or it was not saved.</summary>
        public bool SaveClickHandler()
        {
            DocumentBase lDocument = GetCurrentDocumentTisisOrDefault();
            return lDocument != null && lDocument.Save();
        }

        /// <summary>
        /// Saves the current document, under a name the user picks when _SaveAs is true; with
        /// _CurrentOnly false every open document is saved.
        /// </summary>
        public bool SaveDocument(bool _SaveAs, bool _CurrentOnly)
        {
            if (!_CurrentOnly)
            {
                bool lAll = true;
                foreach (DocumentBase lOpened in Documents.ToList())
                    lAll &= _SaveAs ? lOpened.SaveAs() : lOpened.Save();
                return lAll;
            }
            DocumentBase lDocument = GetCurrentDocumentTisisOrDefault();
            if (lDocument == null)
                return false;
            return _SaveAs ? lDocument.SaveAs() : lDocument.Save();
        }

        /// <summary>Creates a new sub-program and opens it (<see cref="CreateNewSubProgram"/>).</summary>
        public void NewFile()
        {
            CreateNewSubProgram();
        }
        /// <summary>
        /// Adds the read sub-program document to the open documents and shows it in a new
        /// sub-program editor view; returns the document.
        /// </summary>
        public DocumentBase OpenDocument(SubProgramEditorDocument _Document)
        {
            OnDocumentOpened(_Document);
            var lView = new Views.DocumentView.SubProgramEditor.SubProgramEditorDocumentView(_Document);
            lView.Initialize(this);
            ViewHost.Add(lView);
            ActiveView = lView;
            return _Document;
        }
        /// <summary>The active channel editor of the selected edition view (alone or inside a document view), or null.</summary>
        public ISOTextEditor.ProgramEditor ProgramEditor
        {
            get
            {
                Views.EditionView.EditionMainView lEdition = SelectedView as Views.EditionView.EditionMainView
                    ?? (SelectedView as Views.DocumentView.DocumentView)?.EditionMainView;
                return lEdition?.CurrentProgramEditor;
            }
        }
    }
}
