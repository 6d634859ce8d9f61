using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Document
{
    /// <summary>The tool article selected in a document's tools view.</summary>
    public class DocumentToolSelection
    {
        public ToolArticle SelectedArticle { get; set; }

        public bool HasSelection
        {
            get { return SelectedArticle != null; }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private readonly DocumentToolSelection m_ToolSelection = new DocumentToolSelection();

        public DocumentToolSelection ToolSelection
        {
            get { return m_ToolSelection; }
        }
    }
}

namespace Obnotec.TISIS.Views.Tools
{
    public partial class ToolsMainView
    {
        /// <summary>The article selected in the view (the document's tool selection).</summary>
        public ToolArticle SelectedToolArticle
        {
            get { return Document != null ? Document.ToolSelection.SelectedArticle : null; }
            set
            {
                if (Document != null)
                {
                    Document.ToolSelection.SelectedArticle = value;
                }
                OnPropertyChanged(nameof(SelectedToolArticle));
            }
        }

        /// <summary>Adds a new article to the catalogue (<see cref="Document.DocumentFeatures.DocumentToolManager.AddTool"/>).</summary>
        public void AddToolArticle(ToolCatalog _ToolCatalog)
        {
            Document.DocumentToolManager.AddTool(_ToolCatalog);
        }
    }
}

namespace Obnotec.TISIS
{
    internal static class ToolCatalogCodeNames
    {
        extension(ToolCatalog _Catalog)
        {
            /// <summary>The code of the catalogue (<see cref="ToolCatalog.Id"/>).</summary>
            public int Code => _Catalog.Id;
        }

        extension(ToolArticle _Article)
        {
            /// <summary>The code of the article's catalogue (<see cref="ToolArticle.ToolCatalogID"/>).</summary>
            public int CatalogCode => _Article.ToolCatalogID;
        }
    }
}

namespace Obnotec.TISIS.Controls.AddArticle
{
    /// <summary>The connected user's access rights as the add-article window asks them (application options granted).</summary>
    internal sealed class CurrentUser
    {
        private static readonly CurrentUser s_Instance = new CurrentUser();

        public static CurrentUser Instance
        {
            get { return s_Instance; }
        }

        public bool HaveAccessRight(Right.EnumApplicationOption _Option)
        {
            return Right.RightManager.GetApplicationOption(_Option);
        }
    }
}

namespace Obnotec.TISIS.Document
{
    /// <summary>The tool of a document being edited in the tools view (the tool templates switch a tool into edit mode).</summary>
    public class DocumentToolEditor
    {
        public event System.EventHandler EditModeChanged;

        public Tool EditedTool { get; private set; }

        public void SetEditMode(Tool _Tool)
        {
            EditedTool = _Tool;
            EditModeChanged?.Invoke(this, System.EventArgs.Empty);
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private readonly DocumentToolEditor m_ToolEditor = new DocumentToolEditor();

        public DocumentToolEditor ToolEditor
        {
            get { return m_ToolEditor; }
        }
    }
}
