/*
 * Links catalog articles to tool-system positions, then marks free positions that catalog articles
 * can fill. The first pass copies each article numbered above 8000 onto every position whose
 * number matches its PositionNumber, and marks that position Free. The second pass looks at each
 * Free position for unassigned articles in catalogs of the same tool system. It marks the position
 * Compatibility only if every article tied to it has such a match, or, when none is tied, if the
 * position itself has one. Catalog article rules are applied last. A lookup returns a tool by
 * article, position and tool number.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentToolManager
    {
        public void UpdateArticlePosition()
        {
            foreach (var catalog in Document.Part.ToolCatalogList)
            {
                foreach (var article in catalog.ToolArticleList)
                {
                    // Only articles numbered above 8000 are placed here; every position in any
                    // tool system with a matching number is overwritten, so one article can fill
                    // several positions.
                    if (article.Number > 8000)
                    {
                        foreach (var toolSystem in Document.ToolSystemList)
                        {
                            foreach (var position in toolSystem.PositionList)
                            {
                                if (article.PositionNumber == position.Number)
                                {
                                    position.PositionState = EnumPositionState.Free;
                                    position.Article = article.Number.ToString(CultureInfo.InvariantCulture);
                                    position.ToolArticle = article;
                                }
                            }
                        }
                    }
                }
            }

            foreach (var toolSystem in Document.ToolSystemList)
            {
                foreach (var position in toolSystem.PositionList)
                {
                    if (position.PositionState == EnumPositionState.Free)
                    { //Check for possibly compatible tools
                        var _sameSimilars = true;
                        var _similarTools = new List<ToolArticle>();

                        // This query is deferred, so both the loop below and the Any() check
                        // further down run it again over the current catalogs.
                        var _similarArticles =
                            Document.Part.ToolCatalogList.SelectMany(x => x.ToolArticleList)
                                .Where(x => x.ArticlePosition == position);

                        foreach (var similarArticle in _similarArticles)
                        {
                            // A new ToolArticle that receives only the matching article's Number;
                            // the code treats a Number still at 0 as "no compatible article
                            // found".
                            var newSimilarTia = new ToolArticle();
                            foreach (var systemCatalog in Document.Part.ToolCatalogList.Where(x => x.ToolSystem == toolSystem.ToolSystem))
                            {
                                // Only articles with no ArticlePosition are candidates, so
                                // articles already placed are never offered as replacements.
                                foreach (var compatibleArticle in systemCatalog.ToolArticleList.Where(x => x.ArticlePosition == null))
                                {
                                    if (Document.CompatiblesService.ArticleIsCompatibleWith(similarArticle, compatibleArticle))
                                    {
                                        newSimilarTia.Number = compatibleArticle.Number;
                                        _similarTools.Add(newSimilarTia);
                                        break;
                                    }
                                }
                            }

                            // One tied article without a compatible match rejects the whole
                            // position, and the remaining tied articles are not checked.
                            if (newSimilarTia.Number == 0)
                            {
                                _sameSimilars = false;
                                break;
                            }
                        }

                        // A Free position with no tied article is matched directly against
                        // unassigned articles through the position overload of the compatibility
                        // check.
                        if (!_similarArticles.Any())
                        {
                            var tempArticle = new ToolArticle();
                            foreach (var systemCatalog in Document.Part.ToolCatalogList.Where(x => x.ToolSystem == toolSystem.ToolSystem))
                            {
                                foreach (var availableArticle in systemCatalog.ToolArticleList.Where(x => x.ArticlePosition == null))
                                {
                                    if (Document.CompatiblesService.ArticleIsCompatibleWith(availableArticle, position))
                                    {
                                        tempArticle.Number = availableArticle.Number;
                                        _similarTools.Add(tempArticle);
                                        break;
                                    }
                                }
                            }

                            if (tempArticle.Number == 0)
                            {
                                _sameSimilars = false;
                            }
                        }

                        if (!_sameSimilars)
                        {
                            continue;
                        }

                        // Reached when every tied article found a match, or when no article is
                        // tied and one unassigned article is compatible with the position. The
                        // first match found becomes the position's article.
                        position.PositionState = EnumPositionState.Compatibility;
                        var firstSimilar = _similarTools.FirstOrDefault();
                        if (firstSimilar != null)
                        {
                            position.Article = firstSimilar.Number.ToString(CultureInfo.InvariantCulture);
                            position.ToolArticle = firstSimilar;
                        }
                    }
                }
            }

            ApplyArticleRulesToCatalogs();
        }

        /// <summary>
        /// Despite its name, this reads the in-memory catalogs. It returns null when no article
        /// matches the number and position, or when that article has no tool with the given number.
        /// </summary>
        public Tool SearchToolInDb(int _ArticleNumber, int _ArticlePosition, int _ToolNumber)
        {
            // The null-conditional means articles without a position never match, whatever value
            // is passed for _ArticlePosition.
            var _ArticelToSearch =
                Document.Part.ToolCatalogList.SelectMany(x => x.ToolArticleList).FirstOrDefault(
                    x =>
                        x.Number == _ArticleNumber && x.ArticlePosition?.Number == _ArticlePosition);
            return _ArticelToSearch?.ToolList.FirstOrDefault(x => x.Number == _ToolNumber);
        }
    }
}
