/*
 * Decides which tool-system positions can take the selected tool article. ListViewItemEnable
 * reports whether any position in a display group is usable, and SetPossiblePosition writes a
 * PossiblePosition flag onto each position. Both match MachineArticles against
 * UsedToolArticle.ToolSystem, UsedToolCatalog.Id and the position's Index. For occupied positions
 * with Position 0, they test the occupant against articles of the catalogs in Machine via
 * File.AreToolArticleDisplayOverlap. The remaining virtual members are defaults that return false
 * or do nothing, for derived rules to override.
 */
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public partial class ArticleRulesBase
    {
        /// <summary>
        /// Leaves Machine, File, UsedToolCatalog and UsedToolArticle null and the collections
        /// empty; set them before calling the rule methods on non-empty collections, since those
        /// methods dereference them.
        /// </summary>
        public ArticleRulesBase() : this(null, null, null, null, new ObservableCollection<ToolArticle>(), new ObservableCollection<ToolSystemDisplay>()) { }

        public ArticleRulesBase(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
        {
            this.Machine = _Machine;
            this.File = _File;
            this.UsedToolCatalog = _ToolCatalog;
            this.UsedToolArticle = _ToolArticle;
            this.MachineArticles = _Articles;
            this.ToolSystems = _ToolSystemDisplays;
        }

        public MachineBase Machine { get; set; }
        public PartFile File { get; set; }
        public ObservableCollection<ToolArticle> MachineArticles { get; set; }
        public ObservableCollection<ToolSystemDisplay> ToolSystems { get; set; }
        public ToolCatalog UsedToolCatalog { get; set; }
        public ToolArticle UsedToolArticle { get; set; }

        /// <summary>
        /// Returns true at the first qualifying position in a tool system of the used catalog and
        /// the given display group. A position qualifies if it has no matching machine article,
        /// holds one at a nonzero Position, or holds one at Position 0 for which the overlap check
        /// is true against every article of every machine catalog. Returns false when no tool
        /// system matches or none of its positions qualifies.
        /// </summary>
        public virtual bool ListViewItemEnable(int _DisplayGroup)
        {
            bool enable = false;
            foreach (ToolSystemDisplay toolSystem in ToolSystems.Where(system => system.ToolSystem.CatalogId == UsedToolCatalog.Id).Where(system => system.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                // Reset for each tool system, so a system with no positions contributes false.
                enable = false;
                foreach (PositionDisplay position in toolSystem.Positions)
                {
                    enable = true;
                    IEnumerable<ToolArticle> found = MachineArticles.Where(article => article.ToolSystem == UsedToolArticle.ToolSystem && article.CatalogId == UsedToolCatalog.Id && position.Index == article.Index);
                    IList<ToolArticle> articles = found as IList<ToolArticle> ?? found.ToList();
                    if (!articles.Any())
                    {
                        enable = true;
                    }
                    foreach (ToolArticle article in articles)
                    {
                        enable = true;
                        if (position.Position == 0)
                        {
                            foreach (ToolCatalog catalog in Machine.ToolCatalog)
                            {
                                foreach (ToolArticle other in catalog.ToolArticles)
                                {
                                    // A single false result makes this article unusable. The break
                                    // only leaves the current catalog, but enable cannot turn true
                                    // again while the remaining catalogs are scanned.
                                    if (!File.AreToolArticleDisplayOverlap(article, other))
                                    {
                                        enable = false;
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            enable = true;
                        }
                        if (enable)
                        {
                            break;
                        }
                    }
                    if (enable)
                    {
                        break;
                    }
                }
                if (enable)
                {
                    break;
                }
            }
            return enable;
        }

        /// <summary>
        /// Acts only when UsedToolArticle is set, and covers every tool system, not only those of
        /// one display group.
        /// </summary>
        public virtual void SetPossiblePosition()
        {
            if (UsedToolArticle != null)
            {
                foreach (ToolSystemDisplay toolSystem in ToolSystems)
                {
                    foreach (PositionDisplay position in toolSystem.Positions)
                    {
                        // The Position 0 condition tests the position itself, so any position with
                        // a nonzero Position finds nothing and is marked possible below.
                        ToolArticle positionArticle = MachineArticles.FirstOrDefault(article => article.ToolSystem == UsedToolArticle.ToolSystem && position.Index == article.Index && position.Position == 0 && article.CatalogId == UsedToolCatalog.Id);
                        if (positionArticle != null)
                        {
                            // When the used catalog has no article with ToolSystem above 0, the
                            // occupied position stays possible without any overlap check.
                            if (UsedToolCatalog.ToolArticles.Count(article => article.ToolSystem > 0) == 0)
                            {
                                position.PossiblePosition = true;
                            }
                            else
                            {
                                foreach (ToolCatalog catalog in Machine.ToolCatalog)
                                {
                                    // A catalog with no such articles leaves PossiblePosition at
                                    // whatever value it already held, possibly from an earlier
                                    // call.
                                    List<ToolArticle> systemArticles = catalog.ToolArticles.Where(article => article.ToolSystem > 0).ToList();
                                    foreach (ToolArticle other in systemArticles)
                                    {
                                        if (!File.AreToolArticleDisplayOverlap(positionArticle, other))
                                        {
                                            position.PossiblePosition = false;
                                            break;
                                        }
                                        position.PossiblePosition = true;
                                    }
                                    // Example: with catalog articles x and y, an overlap check
                                    // that is true for x and then false for y sets the flag true,
                                    // then false. This break then stops scanning further catalogs.
                                    if (!position.PossiblePosition && systemArticles.Count != 0)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        else
                        {
                            position.PossiblePosition = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Default returns false for any position; derived rules may override it.
        /// </summary>
        public virtual bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
        {
            return false;
        }

        /// <summary>
        /// Default does nothing; derived rules may override it.
        /// </summary>
        public virtual void UsablePosition(ToolCatalog _ToolCatalog) { }

        /// <summary>
        /// Default does nothing; derived rules may override it.
        /// </summary>
        public virtual void UsableToolArticle(ToolCatalog _ToolCatalog) { }

        /// <summary>
        /// Default returns false for every display; derived rules may override it.
        /// </summary>
        public virtual bool VisibleToolSystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NexToolSystemDisplay)
        {
            return false;
        }

    }
}
