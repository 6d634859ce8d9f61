// The main view model reads the inner views of each document tab as Views: the declared SubViews.
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>The inner views of the tab (SubViews).</summary>
        public ObservableCollection<Obnotec.TISIS.IView> Views
        {
            get { return SubViews; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.Article
{
    public partial class CatalogDocumentView
    {
        /// <summary>The inner views of the tab (SubViews).</summary>
        public ObservableCollection<Obnotec.TISIS.IView> Views
        {
            get { return SubViews; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentView
    {
        /// <summary>The inner views of the tab (SubViews).</summary>
        public ObservableCollection<Obnotec.TISIS.IView> Views
        {
            get { return SubViews; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.SubProgramEditor
{
    public partial class SubProgramEditorDocumentView
    {
        /// <summary>The inner views of the tab (SubViews).</summary>
        public ObservableCollection<Obnotec.TISIS.IView> Views
        {
            get { return SubViews; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.Zone
{
    public partial class ZoneCatalogView
    {
        /// <summary>The inner views of the tab (SubViews).</summary>
        public ObservableCollection<Obnotec.TISIS.IView> Views
        {
            get { return SubViews; }
        }
    }
}
