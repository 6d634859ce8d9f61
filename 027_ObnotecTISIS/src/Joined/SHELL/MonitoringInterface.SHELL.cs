// The document creation from a template hands the main view model to the new document and its tab
// as MonitoringInterfaceName (the object that manages and watches them): their MainViewModel.
namespace Obnotec.TISIS.Document
{
    public abstract partial class DocumentBase
    {
        /// <summary>The main view model of the document (MainViewModel).</summary>
        public MainViewModel MonitoringInterfaceName
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView
{
    public partial class DocumentView
    {
        /// <summary>The main view model of the tab (MainViewModel).</summary>
        public MainViewModel MonitoringInterfaceName
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.DocumentView.RawISOEditor
{
    public partial class RawISOEditorDocumentView
    {
        /// <summary>The main view model of the tab (MainViewModel).</summary>
        public MainViewModel MonitoringInterfaceName
        {
            get { return MainViewModel; }
            set { MainViewModel = value; }
        }
    }
}
