// What the add-article tool system view asks of the document after an article was placed or removed
// (ToolSystemView): the document's articles are marked again as assigned or not (Refresh), the single
// tool of a placed article is checked against the other tool numbers of the part (AssignTool), the
// placed article keeps the cutting tool system of the article it replaces, and the article holding a
// tool takes the tool system chosen for it (ToolUtils.UpdateToolSystem).
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.Document.DocumentFeatures;

namespace Obnotec.TISIS.Document
{
    /// <summary>The assignment of the document's articles to the part's catalogues.</summary>
    public sealed class DocumentArticleManager
    {
        private readonly ProgramDocumentBase m_Document;

        public DocumentArticleManager(ProgramDocumentBase _Document)
        {
            m_Document = _Document;
        }

        /// <summary>Marks each article of the document as assigned when a catalogue of the part holds an article with its code.</summary>
        public void Refresh()
        {
            if (m_Document == null || m_Document.ToolArticles == null)
            {
                return;
            }
            PartFile l_Part = m_Document.PartFile;
            var l_Placed = l_Part != null && l_Part.ToolCatalogs != null
                ? l_Part.ToolCatalogs.Where(_C => _C != null && _C.ToolArticles != null).SelectMany(_C => _C.ToolArticles).ToList()
                : new System.Collections.Generic.List<ToolArticle>();
            foreach (ToolArticle l_Article in m_Document.ToolArticles)
            {
                l_Article.IsAssigned = l_Placed.Any(_P => _P.Code == l_Article.Code);
            }
        }

        /// <summary>Checks the tool's number against the part's other tools and refreshes the tools' assignment state.</summary>
        public void AssignTool(DocumentToolManager _ToolManager, Tool _Tool)
        {
            if (_ToolManager == null || _Tool == null || m_Document == null || m_Document.PartFile == null)
            {
                return;
            }
            _ToolManager.CompareOtherToolNumber(m_Document.PartFile, _Tool);
            _ToolManager.RefreshToolState(m_Document.PartFile);
        }

        /// <summary>The placed article keeps the cutting tool system chosen for the article it replaces.</summary>
        public void UpdateReferenceCuttingToolSystem(ToolArticle _NewArticle, ToolArticle _OldArticle)
        {
            if (_NewArticle != null && _OldArticle != null && _OldArticle.SelectedSystemID != 0)
            {
                _NewArticle.SelectedSystemID = _OldArticle.SelectedSystemID;
            }
        }
    }

    public abstract partial class ProgramDocumentBase
    {
        private DocumentArticleManager m_ArticleManager;

        /// <summary>The assignment of the document's articles.</summary>
        public DocumentArticleManager ArticleManager
        {
            get { return m_ArticleManager ?? (m_ArticleManager = new DocumentArticleManager(this)); }
        }
    }
}

namespace Obnotec.TISIS.Controls.AddArticle
{
    /// <summary>Tool helpers of the add-article window.</summary>
    internal static class ToolUtils
    {
        /// <summary>The article of the document's part holding the tool takes the tool system.</summary>
        public static void UpdateToolSystem(ProgramDocumentBase _Document, int _ToolSystemId, Tool _Tool)
        {
            if (_Document == null || _Document.PartFile == null || _Tool == null)
            {
                return;
            }
            ToolArticle l_Article = _Document.PartFile.ToolCatalogs
                .Where(_C => _C != null && _C.ToolArticles != null)
                .SelectMany(_C => _C.ToolArticles)
                .FirstOrDefault(_A => _A.Tools != null && _A.Tools.Contains(_Tool));
            if (l_Article != null)
            {
                l_Article.ToolSystemId = _ToolSystemId;
            }
        }
    }
}
