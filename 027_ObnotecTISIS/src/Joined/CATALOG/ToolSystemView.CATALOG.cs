using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Controls.AddArticle
{
    /// <summary>
    /// What the add-article window asks of the document's tool system view after the machine or the
    /// shown group changed: reload the tool systems from the part, check the articles against the
    /// rules, and redraw the positions.
    /// </summary>
    public partial class ToolSystemView
    {
        /// <summary>
        /// Rebuilds the document's tool system displays from the part's machine and shows again the
        /// display of the tool system shown so far.
        /// </summary>
        public void LoadToolData(PartFile _Part)
        {
            if (Document == null || _Part == null)
            {
                return;
            }

            int l_Shown = ToolSystem != null && ToolSystem.Toolsystem != null ? ToolSystem.Toolsystem.Identifier : -1;
            Document.ToolSystems = ToolSystemDisplay.Create(_Part.ToolSystems);
            ToolSystemDisplay l_Display = Document.ToolSystems.FirstOrDefault(_D => _D.Toolsystem.Identifier == l_Shown);
            if (l_Display != null)
            {
                ToolSystem = l_Display;
            }
        }

        /// <summary>Runs the article rules over the selected catalogue, which marks the conflicting articles.</summary>
        public void CheckConflict()
        {
            if (Document == null || SelectedToolCatalog == null)
            {
                return;
            }

            ArticleRulesBase l_Rules = GetArticleRules();
            if (l_Rules != null)
            {
                l_Rules.UpdateArticles(SelectedToolCatalog);
            }
        }

        /// <summary>Redraws the positions of the shown tool system.</summary>
        public void Refresh()
        {
            if (ToolSystem != null)
            {
                UpdatePositions();
            }
        }
    }
}
