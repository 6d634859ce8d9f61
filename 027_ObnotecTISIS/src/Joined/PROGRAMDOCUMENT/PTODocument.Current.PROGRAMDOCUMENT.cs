// The PTO document the document tool manager reads a PTO program with when it imports
// the tools of a file (DocumentToolManager.ArticleOrderByPosition.cs GetToolCatalog: PTODocument.Current
// .CreatePartFileFromPROG(_Content)): the PTO document shown in the main window, and the part file a PTO
// text holds.
using Obnotec.DNCLib.Part.Data;
using Obnotec.DNCLib.Part.PTO.Parser;

namespace Obnotec.TISIS.Document
{
    public static class PTODocumentCurrentExtensions
    {
        extension(PTODocument)
        {
            /// <summary>The PTO document of the main window's active view (null when the active view shows none).</summary>
            public static PTODocument Current
            {
                get
                {
                    MainViewModel mainViewModel = MainViewModel.Instance;
                    var view = mainViewModel != null ? mainViewModel.ActiveView as Obnotec.TISIS.Views.DocumentView.DocumentView : null;
                    return view != null ? view.Document as PTODocument : null;
                }
            }
        }
    }

    public partial class PTODocument
    {
        /// <summary>The part file the PTO text holds (<see cref="PTOParser.ParseString"/>).</summary>
        public PartFile CreatePartFileFromPROG(string _Content)
        {
            return PTOParser.InstanceOf().ParseString(_Content);
        }
    }
}
