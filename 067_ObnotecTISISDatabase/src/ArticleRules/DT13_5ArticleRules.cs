/*
 * Decides which tool articles may go into which position displays for one tool system, using two
 * lookup tables: a map from reference "001" to position 5, and a list of reference/suffix codes
 * that trigger neighbour checks. ListViewItemEnable and SetPossiblePosition first test an article
 * against every catalog article with ArticleRulesFactory.SecondaryPositionUsable, then run
 * SuffixRules. SuffixRules compares a listed article at positions 1–5 with the next position and
 * at 56–61 with the previous one. TestRemoveTurningTool, UsablePosition and UsableToolArticle
 * apply neighbour checks to positions and catalog articles. Neighbour lookups go through
 * GetPositionDisplay, and both catalog passes walk articles from the highest position down.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
namespace Obnotec.TISIS.Database.ArticleRules
{
    public class DT13_5ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Reference codes whose listed positions skip all neighbour checks: "001" placed at
        /// position 5 is accepted at once by SuffixRules and skipped by UsablePosition and
        /// UsableToolArticle. A key here also marks a code for the checks at other positions.
        /// </summary>
        private Dictionary<string, List<int>> _DT13_5PositionsModel = new Dictionary<string, List<int>>()
        {
            {"001" , new List<int>(){5}},
        };

        /// <summary>
        /// Codes that get neighbour checks. They are matched both against an article's
        /// ReferenceArticle text and against a position's Suffix, so both use the same
        /// three-character form.
        /// </summary>
        private List<string> _SuffixPositions01_5_61 = new List<string>()
        {
            "026", "027", "028", "029" ,"030", "031", "032", "033", "034", "035", "036", "037", "038", "039", "040", "041",
            "042", "043", "044", "045", "046", "047", "048", "049", "050", "051", "052", "053", "054", "055", "056", "057",
            "058", "059", "060", "062"
        };

        public DT13_5ArticleRules()
        {
        }

        public DT13_5ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle,
        ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }

        /// <summary>
        /// Returns true as soon as any position in the given display group of the catalog's tool
        /// system has an article that could still be placed. Returns false when there are no such
        /// displays, no positions, or no passing article.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            var zToolSystemDisplays = ToolSystemDisplays.Where(c => c.Definition.ToolSystem == ToolCatalog.ToolSystem);
            var zFilter = false;
            foreach (var zToolSystemDisplay in zToolSystemDisplays.Where(c => c.Definition.DisplayGroup == _DisplayGroup))
            {
                zFilter = false;
                foreach (var zPositionDisplay in zToolSystemDisplay.Positions)
                {
                    zFilter = true;
                    // Every article at this primary position is tried; one passing article is
                    // enough to enable the group.
                    var zToolArticles = Articles.Where(c => c.PrimaryPosition == zPositionDisplay.PrimaryPosition).ToList();
                    // An empty position gives false, and the inner loop does not run, so the next
                    // position is tried.
                    if (!zToolArticles.Any())
                    {
                        zFilter = false;
                    }
                    foreach (var zToolArticle in zToolArticles)
                    {
                        zFilter = true;
                        // Only free positions (State None) can take an article; any other state
                        // gives false.
                        if (zPositionDisplay.State == PositionState.None)
                        {
                            foreach (var zCatalogArticle in ToolCatalog.ToolArticle)
                            {
                                // One catalog article that rejects this article as a neighbour is
                                // enough to reject it. With an empty catalog the flag stays true.
                                if (!ArticleRulesFactory.SecondaryPositionUsable(zToolArticle, zCatalogArticle))
                                {
                                    zFilter = false;
                                    break;
                                }
                            }
                            if(zFilter)
                            {
                                // Sums VecesUsado of catalog articles matching each article here
                                // by reference and by suffix characters 1–2; each article adds at
                                // most its first match. Both suffixes need at least three
                                // characters or Substring throws.
                                var zVeces = 0;
                                foreach (var zArticle in zToolArticles)
                                {
                                    foreach (var zToolArticleI in ToolCatalog.ToolArticle)
                                    {
                                        if(zToolArticleI.VecesUsado > 0)
                                        {
                                            if (zArticle.ReferenceArticle == zToolArticleI.ReferenceArticle)
                                            {
                                                if (zArticle.Suffix.Substring(1, 2) == zToolArticleI.Suffix.Substring(1, 2))
                                                {
                                                    zVeces += zToolArticleI.VecesUsado;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // When the usage total equals the article count, the position
                                // counts as used up. Example: two articles here, each matching a
                                // catalog entry used once, give 2 == 2, so false.
                                if (zVeces == zToolArticles.Count())
                                {
                                    zFilter = false;
                                }
                            }
                            if (zFilter)
                            {
                                zFilter = SuffixRules(zToolArticle, zPositionDisplay);
                            }
                        }
                        else
                        {
                            zFilter = false;
                        }
                        // The break chain below exits all three loops with the first true result,
                        // so the method returns true.
                        if (zFilter)
                        {
                            break;
                        }
                    }
                    if (zFilter)
                    {
                        break;
                    }
                }
                if (zFilter)
                {
                    break;
                }
            }
            return zFilter;
        }

        /// <summary>
        /// Returns the first position with this primary number among displays of the catalog's tool
        /// system, or null when none has it.
        /// </summary>
        private PositionDisplay GetPositionDisplay(int _Position)
        {
            PositionDisplay zResult = null;
            foreach (var zToolSystemDisplay in ToolSystemDisplays.Where(c => c.Definition.ToolSystem == ToolCatalog.ToolSystem))
            {
                zResult = zToolSystemDisplay.Positions.FirstOrDefault(p => p.PrimaryPosition == _Position);
                if (zResult != null) { break; }
            }
            return zResult;
        }

        /// <summary>
        /// Starts from true and only the neighbour checks below can turn it to false; references in
        /// neither table always pass.
        /// </summary>
        private bool SuffixRules(ToolArticle _ToolCatalog, PositionDisplay _ArticlePosition)
        {
            var Result = true;
            // Both lookups use the invariant-culture text of ReferenceArticle, so it must match
            // the table strings exactly.
            var zInModel = _DT13_5PositionsModel.ContainsKey(_ToolCatalog.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
            var zInSuffix = _SuffixPositions01_5_61.Contains(_ToolCatalog.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
            if (zInModel || zInSuffix)
            {
                var zListArticulo = _DT13_5PositionsModel.FirstOrDefault(d => d.Key == _ToolCatalog.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                // A mapped reference at one of its own positions passes without any neighbour
                // check.
                if (zListArticulo.Value != null && zListArticulo.Value.Contains(_ArticlePosition.PrimaryPosition))
                {
                    return true;
                }
                // Positions 1–5 look at the next position. If that one is missing, free or not
                // usable, the article passes.
                if (_ArticlePosition.PrimaryPosition < 6 && _ArticlePosition.PrimaryPosition >= 1)
                {
                    var zPositionDisplay = GetPositionDisplay(_ArticlePosition.PrimaryPosition + 1);
                    if (zPositionDisplay != null && zPositionDisplay.State != PositionState.None && zPositionDisplay.Usable)
                    {
                        // A neighbour whose suffix is in neither table keeps true. Only a listed
                        // reference next to a listed suffix gives false, e.g. "030" at 3 with
                        // "027" occupying 4. "001" next to a listed suffix stays true.
                        if (!_SuffixPositions01_5_61.Contains(zPositionDisplay.Suffix) && !_DT13_5PositionsModel.ContainsKey(zPositionDisplay.Suffix))
                        {
                            Result = true;
                        }
                        else if (zInSuffix && _SuffixPositions01_5_61.Contains(zPositionDisplay.Suffix))
                        {
                            Result = false;
                        }
                    }
                    else
                    {
                        Result = true;
                    }
                }
                // Positions 56–61 look at the previous position instead. These ranges do not
                // overlap with 1–5, so at most one of the two checks runs.
                if (_ArticlePosition.PrimaryPosition <= 61 && _ArticlePosition.PrimaryPosition > 55)
                {
                    var zPositionDisplay = GetPositionDisplay(_ArticlePosition.PrimaryPosition - 1);
                    if (zPositionDisplay != null && zPositionDisplay.State != PositionState.None &&
                        zInSuffix && _SuffixPositions01_5_61.Contains(zPositionDisplay.Suffix))
                    {
                        Result = false;
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// Sets Entering on every position of every display, not only those of the catalog's tool
        /// system, and does nothing when ToolArticle is null.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                foreach (var zToolSystemDisplay in ToolSystemDisplays)
                {
                    foreach (var zPositionDisplay in zToolSystemDisplay.Positions)
                    {
                        // Only the first article at a position is tested; a position without an
                        // article cannot be entered.
                        var zToolArticle = Articles.FirstOrDefault(c => c.PrimaryPosition == zPositionDisplay.PrimaryPosition);
                        if (zToolArticle != null)
                        {
                            // An empty catalog blocks entry here, unlike ListViewItemEnable, where
                            // it leaves the result true.
                            if (ToolCatalog.ToolArticle.Count == 0)
                            {
                                zPositionDisplay.Entering = false;
                            }
                            else
                            {
                                // Entering ends true only if every catalog article accepts this
                                // one; the first rejection sets false and stops.
                                foreach (var zCatalogArticle in ToolCatalog.ToolArticle)
                                {
                                    if (!ArticleRulesFactory.SecondaryPositionUsable(zToolArticle, zCatalogArticle))
                                    {
                                        zPositionDisplay.Entering = false;
                                        break;
                                    }
                                    else
                                    {
                                        zPositionDisplay.Entering = true;
                                    }
                                }
                            }
                            // SuffixRules runs only for positions that passed the catalog test,
                            // and it can only turn Entering to false.
                            if (zPositionDisplay.Entering)
                            {
                                zPositionDisplay.Entering = SuffixRules(zToolArticle, zPositionDisplay);
                            }
                        }
                        else
                        {
                            zPositionDisplay.Entering = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a listed suffix at positions 56–61 whose nearest lower position
        /// that is not Covered also holds a listed suffix. Example: "040" at 58, 57 Covered, "030"
        /// at 56 gives true.
        /// </summary>
        public override bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
        {
            if (_ArticlePosition != null)
            {
                if (_ArticlePosition.Suffix != null)
                {
                    var zListArticulo = _DT13_5PositionsModel.FirstOrDefault(d => d.Key == _ArticlePosition.Suffix);
                    if (_SuffixPositions01_5_61.Contains(_ArticlePosition.Suffix) || zListArticulo.Value != null)
                    {
                        if (_ArticlePosition.PrimaryPosition <= 61 && _ArticlePosition.PrimaryPosition > 55)
                        {
                            var zPositionDisplay = GetPositionDisplay(_ArticlePosition.PrimaryPosition - 1);
                            if (zPositionDisplay != null)
                            {
                                // Covered positions are skipped downward; running out of positions
                                // gives false.
                                while (zPositionDisplay.State == PositionState.Covered)
                                {
                                    zPositionDisplay = GetPositionDisplay(zPositionDisplay.PrimaryPosition - 1);
                                    if (zPositionDisplay == null) { return false; }
                                }
                                var zListArticulo2 = _DT13_5PositionsModel.FirstOrDefault(d => d.Key == zPositionDisplay.Suffix);
                                if (_SuffixPositions01_5_61.Contains(zPositionDisplay.Suffix) || zListArticulo2.Value != null)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Marks position displays unusable, never usable. Going from the highest position down
        /// means a neighbour's Usable is already settled by this loop when a lower position reads
        /// it, so unusable marks spread downward.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            foreach (var zToolArticle in _ToolCatalog.ToolArticle.OrderByDescending(a => a.PrimaryPosition))
            {
                var zInModel = _DT13_5PositionsModel.ContainsKey(zToolArticle.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                var zInSuffix = _SuffixPositions01_5_61.Contains(zToolArticle.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                if (zInModel || zInSuffix)
                {
                    var zListArticulo = _DT13_5PositionsModel.FirstOrDefault(d => d.Key == zToolArticle.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                    if (zListArticulo.Value != null && zListArticulo.Value.Contains(zToolArticle.PrimaryPosition))
                    {
                        continue;
                    }
                    if (zToolArticle.PrimaryPosition < 6 && zToolArticle.PrimaryPosition >= 1)
                    {
                        // The neighbour displays are dereferenced without a null check, so
                        // positions +1, and +2 when +1 is Covered, must exist.
                        var zPositionDisplay = GetPositionDisplay(zToolArticle.PrimaryPosition + 1);
                        if (zPositionDisplay.State == PositionState.Covered)
                        {
                            zPositionDisplay = GetPositionDisplay(zToolArticle.PrimaryPosition + 2);
                        }
                        // A listed reference at 1–5 keeps its position only when the next position
                        // that is not Covered holds a listed suffix and is itself still usable.
                        // Otherwise its own display is set unusable. Example: with articles at 4
                        // and 5, a 5 marked unusable also makes 4 unusable.
                        if (zPositionDisplay.Suffix != null)
                        {
                            if (_DT13_5PositionsModel.ContainsKey(zPositionDisplay.Suffix) || _SuffixPositions01_5_61.Contains(zPositionDisplay.Suffix))
                            {
                                if (zPositionDisplay.Usable)
                                {
                                    continue;
                                }
                            }
                        }
                        GetPositionDisplay(zToolArticle.PrimaryPosition).Usable = false;
                    }
                }
            }
        }

        /// <summary>
        /// Resets every catalog article to usable, then clears Usable for listed articles at
        /// positions 1–5 whose neighbour fails the test below. Articles are walked from the highest
        /// position down.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            foreach (var zToolArticle in _ToolCatalog.ToolArticle.OrderByDescending(a => a.PrimaryPosition))
            {
                var zInModel = _DT13_5PositionsModel.ContainsKey(zToolArticle.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                var zInSuffix = _SuffixPositions01_5_61.Contains(zToolArticle.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                zToolArticle.Usable = true;
                if (zInModel || zInSuffix)
                {
                    var zListArticulo = _DT13_5PositionsModel.FirstOrDefault(d => d.Key == zToolArticle.ReferenceArticle.ToString(CultureInfo.InvariantCulture));
                    if (zListArticulo.Value == null || !zListArticulo.Value.Contains(zToolArticle.PrimaryPosition))
                    {
                        if (zToolArticle.PrimaryPosition < 6 && zToolArticle.PrimaryPosition >= 1)
                        {
                            var zPositionDisplay = GetPositionDisplay(zToolArticle.PrimaryPosition + 1);
                            if (zPositionDisplay.State == PositionState.Covered)
                            {
                                zPositionDisplay = GetPositionDisplay(zToolArticle.PrimaryPosition + 2);
                            }

                            // Unusable when the neighbour (+1, or +2 if +1 is Covered) has no
                            // suffix, a suffix in neither table, or a TorniloSuffix whose Usable
                            // is false. The null check comes first, so ContainsKey never gets
                            // null.
                            if (zPositionDisplay.Suffix == null || (!_DT13_5PositionsModel.ContainsKey(zPositionDisplay.Suffix) && !_SuffixPositions01_5_61.Contains(zPositionDisplay.Suffix)) ||
                                !zPositionDisplay.TorniloSuffix.Usable)
                            {
                                zToolArticle.Usable = false;
                            }
                        }
                    }
                }
            }
        }
    }
}
