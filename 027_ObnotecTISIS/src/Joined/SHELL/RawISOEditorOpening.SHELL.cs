// The raw ISO editor opening of the main view model (OpenRawEditor): the document's parent is its main view
// model, CreateView builds the document's view; the view's read-only state is a plain view state.
using Obnotec.DNCLib;
using Obnotec.TISIS.Views.DocumentView.RawISOEditor;

namespace Obnotec.TISIS.Document
{
    public partial class RawISOEditorDocument
    {
        /// <summary>The main view model the document belongs to (MainViewModel).</summary>
        public MainViewModel Parent
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }

        /// <summary>A new view of the document.</summary>
        public RawISOEditorDocumentView CreateView()
        {
            return new RawISOEditorDocumentView(this);
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentView
    {
        private bool m_IsReadOnly;

        /// <summary>Whether the document is shown read-only.</summary>
        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set
            {
                m_IsReadOnly = value;
                OnPropertyChanged(nameof(IsReadOnly));
            }
        }
    }
}
