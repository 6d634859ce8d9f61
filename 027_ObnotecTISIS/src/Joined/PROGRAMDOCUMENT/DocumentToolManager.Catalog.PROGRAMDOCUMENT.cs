// The catalog side of a tool renumbering the document tool manager applies after the
// tool number window (DocumentToolManager.EditToolNumber.cs: this.UpdateToolCatalog(Targets)).
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Views.Tools.ToolNumberEdition;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        /// <summary>
        /// Gives the tools of the part's catalogs the new numbers of the modifications: every tool of the
        /// modified tool's article that still carries the old number takes the new one. The tools to change
        /// are found before any is renumbered, so a chain (1 -> 2, 2 -> 3) moves each tool once.
        /// </summary>
        public void UpdateToolCatalog(List<ToolNumberModification> _Modifications)
        {
            PartFile part = this.Document.CurrentPart;
            if (part == null || part.ToolCatalogs == null)
                return;

            var changes = new List<KeyValuePair<Tool, int>>();
            foreach (ToolCatalog catalog in part.ToolCatalogs)
            {
                foreach (ToolArticle article in catalog.ToolArticles)
                {
                    foreach (ToolNumberModification modification in _Modifications)
                    {
                        if (modification == null || modification.Tool == null || modification.NewTool == null)
                            continue;
                        if (article.ArticleNumber != modification.Tool.ToolArticleNumber)
                            continue;
                        foreach (Tool tool in article.ToolsList.Where(X => X.ToolNumber == modification.Tool.ToolNumber))
                        {
                            changes.Add(new KeyValuePair<Tool, int>(tool, modification.NewTool.ToolNumber));
                        }
                    }
                }
            }

            foreach (KeyValuePair<Tool, int> change in changes)
            {
                change.Key.ToolNumber = change.Value;
            }
        }
    }
}
