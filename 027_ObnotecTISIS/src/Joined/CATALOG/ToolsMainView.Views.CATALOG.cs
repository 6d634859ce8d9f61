using System;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;

namespace Obnotec.TISIS.Help
{
    public partial class HelpManager
    {
        /// <summary>Shows the help of the topic for a window: through the main view model of the application's main window.</summary>
        public static void OpenHelp(Window _Window, EnumHelpType _Type, string _HelpTopic)
        {
            OpenHelp(MainViewModel.Instance, _Type, _HelpTopic);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>
    /// The catalogue tree shown for a document: the views showing it redraw when it is refreshed
    /// (Refreshed) after the document's tools changed.
    /// </summary>
    public class DocumentCatalogTree
    {
        public event EventHandler Refreshed;

        public MachineBase Machine { get; private set; }

        public void Refresh(MachineBase _Machine)
        {
            Machine = _Machine;
            Refreshed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>The view of all catalogues of a document: redrawn (Refreshed) after a command changed the part.</summary>
    public class DocumentMultiCatalogView
    {
        public event EventHandler Refreshed;

        /// <summary>Whether the last refresh asked for the catalogues to be rebuilt (not only redrawn).</summary>
        public bool Rebuild { get; private set; }

        public void Refresh(bool _Rebuild)
        {
            Rebuild = _Rebuild;
            Refreshed?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private readonly DocumentCatalogTree m_CatalogTree = new DocumentCatalogTree();
        private readonly DocumentMultiCatalogView m_MultiCatalogView = new DocumentMultiCatalogView();

        public DocumentCatalogTree CatalogTree
        {
            get { return m_CatalogTree; }
        }

        public DocumentMultiCatalogView MultiCatalogView
        {
            get { return m_MultiCatalogView; }
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ToolCatalogCountNames
    {
        extension(ToolCatalog _Catalog)
        {
            /// <summary>The number of tools of the catalogue's articles.</summary>
            public int MachineToolCount => _Catalog.ToolArticles.Sum(_Article => _Article.Tools.Count);
        }
    }
}
