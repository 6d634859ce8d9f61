/*
 * Decides which tool positions and catalog articles stay usable on a spindle. It pairs each
 * position from 105 to 112 with a neighbouring position and checks what is mounted there. Two
 * tables drive the rules: _posMap ties article-group strings to positions reserved for each group,
 * and _posNorge lists further groups that take part in the neighbour checks. ListViewItemEnable
 * and SetPossiblePosition find a matching article for each position, test it with _Machine.IsUsed
 * against the catalog, and then call ArticlePositionCheck, which reads neighbours through
 * GetTogglePartner. UsablePosition and UsableToolArticle walk the catalog's articles in spindle
 * order and switch positions or articles on or off through the base class setters.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using Obnotec.DNCLib.Utilities;
using Obnotec.DNCLib.Interfaces;
using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public class DT26_5ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Keys are article groups as invariant-culture strings. They are compared with
        /// ToolArticle.ArticleGroup turned into a string and with the string ArticleGroup of a
        /// PositionDisplay. An article of a key's group sitting on one of the listed IndexPosition
        /// values takes the early return in ArticlePositionCheck and is skipped by UsablePosition
        /// and UsableToolArticle.
        /// </summary>
        private Dictionary<string, List<int>> _posMap = new Dictionary<string, List<int>> {{"52", new List<int> {105, 108}}, {"51", new List<int> {109, 112}}, {"31", new List<int> {113}}, {"34", new List<int> {114}}, {"24", new List<int> {115}}, {"2", new List<int> {116}}, {"26", new List<int> {117}}, {"261", new List<int> {118}}, {"4", new List<int> {119}}, {"19", new List<int> {120}}};
        
        /// <summary>
        /// Groups that count in the neighbour checks even when they are not _posMap keys; "24" is
        /// in both tables, so an article of group 24 sets both bRule1 and bRule2.
        /// </summary>
        private List<string> _posNorge = new List<string>{"5", "37", "EXTERNO", "38", "ARENA1", "ARENA2", "SEMIFINIS", "53", "24"};

        public DT26_5ArticleRules() : base()
        {
        }

        public DT26_5ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(
_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }

        /// <summary>
        /// Listviewitem controlling
        /// </summary>
        /// <param name="_DisplayGroup"></param>
        /// <returns></returns>
        public override bool ListViewItemEnable(
            int _DisplayGroup)
        {
            // Starts false, so the method returns false when no tool system display matches the
            // spindle and display group.
            bool Result = false;
            // Only displays of the catalog's spindle with the requested display group are visited.
            // The nested breaks stop at the first position that yields true, so the result says
            // whether any position can take an article of the current article's group.
            foreach (ToolSystemDisplay _ToolSystemDisplay in _ToolSystemDisplays.Where(p => p.ToolSystem.Spindle == _ToolCatalog.Spindle).Where(p => p.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                Result = true;
                foreach (PositionDisplay _PositionDisplay in _ToolSystemDisplay.PositionDisplayCollection)
                {
                    Result = true;
                    // Candidates are articles of the same group as this._ToolArticle, on the
                    // catalog's spindle, whose IndexSpindle equals this position.
                    var LocalToolArticle = _Articles.Where(pa => pa.ArticleGroup == this._ToolArticle.ArticleGroup && pa.Spindle == _ToolCatalog.Spindle && _PositionDisplay.IndexPosition == pa.IndexSpindle).ToList();
                    // With no candidate the position cannot offer the group; the loop below does
                    // not run and false carries on to the next position.
                    if (!LocalToolArticle.Any())
                    {
                        Result = false;
                    }
                    // Inside this loop _ToolArticle names the candidate and hides the member of
                    // the same name, which is why the query above reads this._ToolArticle.
                    foreach (ToolArticle _ToolArticle in LocalToolArticle)
                    {
                        Result = true;
                        // Only Normal-mounted positions can be offered; any other mounting rejects
                        // the candidate.
                        if (_PositionDisplay.Mounting == ArticleMountingE.Normal)
                        {
                            // The candidate must pass _Machine.IsUsed against every article
                            // already in the catalog, and the first false rejects it. An empty
                            // catalog leaves Result true.
                            foreach (ToolArticle _ToolArticleTmp in _ToolCatalog.GetToolArticles())
                            {
                                if (_Machine.IsUsed(_ToolArticle, _ToolArticleTmp) == false)
                                {
                                    Result = false;
                                    break;                                      
                                }
                            }
                            if (Result)
                            {
                                // Counts the candidates at this position whose number is already
                                // in the catalog. A catalog article matches when it is in the same
                                // group and both T values are above 990.
                                int AddUp = 0;
                                foreach (ToolArticle _ToolArticleTmp in LocalToolArticle)
                                {
                                    //some 31Articles has a T> 990
                                    foreach (ToolArticle _ToolArticleTmp1 in _ToolCatalog.GetToolArticles())
                                    {
                                        // Example: candidate T "1005" and catalog T "2005", both
                                        // in the same group, each give 5 after Substring(1), so
                                        // the candidate counts once. The break stops one candidate
                                        // from counting twice.
                                        if (Convert.ToInt32(_ToolArticleTmp1.T) > 990 && Convert.ToInt32(_ToolArticleTmp.T) > 990)
                                        {
                                            if (_ToolArticleTmp1.ArticleGroup == _ToolArticleTmp.ArticleGroup)
                                            {
                                                if (int.Parse(_ToolArticleTmp1.T.Substring(1)) == int.Parse(_ToolArticleTmp.T.Substring(1)))
                                                {
                                                    AddUp += 1;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // The position is rejected only when every candidate is matched;
                                // any candidate with T at or below 990 keeps AddUp below the
                                // count.
                                if (AddUp == LocalToolArticle.Count())
                                {
                                    Result = false;
                                }
                            }
                            if (Result)
                            {
                                // Last step for a candidate that passed the catalog checks: the
                                // neighbour rules for this position.
                                Result = ArticlePositionCheck(_ToolArticle, _PositionDisplay);
                            }
                        }
                        else
                        {
                            Result = false;
                        }
                        if (Result)
                        {
                            break;
                        }
                    }
                    if (Result)
                    {
                        break;
                    }
                }
                if (Result)
                {
                    break;
                }
            }
            return Result;
        }

        /// <summary>
        /// Tooglebutton partner position
        /// </summary>
        /// <param name="_iPosInit"></param>
        /// <returns></returns>
        private PositionDisplay GetTogglePartner(int _iPosInit)
        {
            // Returns the first position with the given IndexPosition among the displays on the
            // catalog's spindle, or null when none has it. Callers pass positions one or two away
            // from the position being checked.
            PositionDisplay _PosMap = null;
            foreach (ToolSystemDisplay _ToolSystemDisplay in _ToolSystemDisplays.Where(p => p.ToolSystem.Spindle == _ToolCatalog.Spindle))
            {
                _PosMap = _ToolSystemDisplay.PositionDisplayCollection.FirstOrDefault(p => p.IndexPosition == _iPosInit);
                if (_PosMap != null)
                {
                    break;
                }
            }
            return _PosMap;
        }

        /// <summary>
        /// Position based on type of article.
        /// </summary>
        /// <param name="_ToolArticle"></param>
        /// <param name="_PosMap"></param>
        /// <returns></returns>
        private bool ArticlePositionCheck(ToolArticle _ToolArticle, PositionDisplay _PosMap)
        {
            // Defaults to true: an article whose group is in neither table is accepted, and so is
            // a position outside 105 to 112 that is not reserved for the group.
            bool Result = true;
            // ArticleGroup is numeric on ToolArticle, so it is turned into an invariant-culture
            // string to search the string tables.
            bool bRule1 = _posMap.ContainsKey(_ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
            bool bRule2 = _posNorge.Contains(_ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
            if (bRule1 || bRule2)
            {
                // For a missing key, FirstOrDefault on the dictionary gives a default pair whose
                // Value is null. That is why the next line tests Value, and why a group found only
                // in _posNorge skips the reserved branch.
                var _PosMapRule = _posMap.FirstOrDefault(x => x.Key == _ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
                if (_PosMapRule.Value != null && _PosMapRule.Value.Contains(_PosMap.IndexPosition))
                {
                    // A reserved position is accepted unless the article is in both tables and its
                    // neighbour holds a _posNorge group. The neighbour is the position below, or
                    // the position above within 109 to 112; for example, group 24 at 115 looks at
                    // 114.
                    PositionDisplay _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition - 1);
                    if (_PosMap.IndexPosition <= 112 && _PosMap.IndexPosition >= 109)
                    {
                        _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition + 1);
                    }
                    if (bRule1 && bRule2)
                    {
                        if (_posNorge.Contains(_PosMapToggleDisplay.ArticleGroup))
                        {
                            return false;
                        }
                    }
                    return true;
                }

                // For a position in 105 to 112 that is not reserved, the partner is the position
                // below for 105 to 108 and the position above for 109 to 112. For example, 106
                // checks 105 and 110 checks 111.
                if (_PosMap.IndexPosition > 104 && _PosMap.IndexPosition <= 108 || _PosMap.IndexPosition < 113 && _PosMap.IndexPosition >= 109)
                {
                    PositionDisplay _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition + 1);
                    if (_PosMap.IndexPosition > 104 && _PosMap.IndexPosition <= 108)
                    {
                        _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition - 1);
                    }

                    // A partner that is occupied and not Normal-mounted decides by its group. A
                    // group outside _posMap rejects the article, unless the article is a _posMap
                    // group and the partner group is in _posNorge. A partner in the listed groups
                    // also rejects it, and so does a partner whose group is in _posNorge when the
                    // article's group is too.
                    if (_PosMapToggleDisplay != null && _PosMapToggleDisplay.Mounting != ArticleMountingE.Normal && _PosMapToggleDisplay.IsPositionOccupied())
                    {
                        if (!_posMap.ContainsKey(_PosMapToggleDisplay.ArticleGroup))
                        {
                            if (bRule1)
                            {
                                if (!_posNorge.Contains(_PosMapToggleDisplay.ArticleGroup))
                                {
                                    Result = false;
                                }
                            }
                            else
                            {
                                Result = false;
                            }
                        }
                        else if (_PosMapToggleDisplay.ArticleGroup == "19" || _PosMapToggleDisplay.ArticleGroup == "34" || _PosMapToggleDisplay.ArticleGroup == "24" ||
                                 _PosMapToggleDisplay.ArticleGroup == "31" || _PosMapToggleDisplay.ArticleGroup == "37" || _PosMapToggleDisplay.ArticleGroup == "53")
                        {
                            Result = false;
                        }
                        else if (bRule2 && _posNorge.Contains(_PosMapToggleDisplay.ArticleGroup))
                        {
                            Result = false;
                        }
                    }
                    else if (_PosMapToggleDisplay != null && _PosMapToggleDisplay.Mounting == ArticleMountingE.Normal &&
                             (_ToolArticle.ArticleGroup == 52 || _ToolArticle.ArticleGroup == 51 || _ToolArticle.ArticleGroup == 31 ||
                              _ToolArticle.ArticleGroup == 5 || _ToolArticle.ArticleGroup == 19))
                    {
                        // When the partner is Normal-mounted and the article is in group 52, 51,
                        // 31, 5 or 19, the check moves to the position two below, or one below for
                        // group 52. The article is rejected when that position is Normal-mounted,
                        // or when it exists and holds a group that is not a _posMap key. For
                        // example, group 51 at 110 checks 108, and a missing position leaves
                        // Result unchanged.
                        _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition - 2);
                        if (_ToolArticle.ArticleGroup == 52)
                        {
                            _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition - 1);
                        }
                        if (_PosMapToggleDisplay != null && _PosMapToggleDisplay.Mounting == ArticleMountingE.Normal)
                        {
                            Result = false;
                        }
                        else if (_PosMapToggleDisplay != null && !_posMap.ContainsKey(_PosMapToggleDisplay.ArticleGroup))
                        {
                            Result = false;
                        }
                    }
                    else
                    {
                        // Every other partner state rejects the article: no partner, a free
                        // non-Normal partner, or a Normal partner with an article outside those
                        // groups.
                        Result = false;
                    }
                }

                // Second check over the same range, with the partner on the opposite side: 105 to
                // 108 look at the position above and 109 to 112 at the position below. It can only
                // turn Result false, when that partner is not Normal-mounted and both its group
                // and the article's group are in _posNorge.
                if (_PosMap.IndexPosition >= 105 && _PosMap.IndexPosition < 109 || _PosMap.IndexPosition <= 112 && _PosMap.IndexPosition > 108)
                {
                    PositionDisplay _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition - 1);
                    if (_PosMap.IndexPosition >= 105 && _PosMap.IndexPosition < 109)
                    {
                        _PosMapToggleDisplay = GetTogglePartner(_PosMap.IndexPosition + 1);
                    }
                    if (_PosMapToggleDisplay != null && _PosMapToggleDisplay.Mounting != ArticleMountingE.Normal)
                    {
                        if (bRule2 && _posNorge.Contains(_PosMapToggleDisplay.ArticleGroup))
                        {
                            Result = false;
                        }
                    }
                }
            }
            return Result;
        }

        public override void SetPossiblePosition()
        {
            // With no selected article nothing changes; otherwise the Enabled flag of every
            // position in every display is rewritten.
            if (_ToolArticle != null)
            {
                foreach (ToolSystemDisplay _ToolSystemDisplay in _ToolSystemDisplays)
                {
                    foreach (PositionDisplay _PositionDisplay in _ToolSystemDisplay.PositionDisplayCollection)
                    {
                        PositionDisplay _PositionDisplayTmp = _PositionDisplay;
                        // Finds an article of the selected group for this position and spindle.
                        // Because the query requires Normal mounting, a position with any other
                        // mounting finds none and is disabled below.
                        ToolArticle _ToolArticleSource = _Articles.FirstOrDefault(p => p.ArticleGroup == _ToolArticle.ArticleGroup && _PositionDisplayTmp.IndexPosition == p.IndexSpindle && _PositionDisplayTmp.Mounting == ArticleMountingE.Normal && p.Spindle == _ToolCatalog.Spindle);
                        if (_ToolArticleSource != null)
                        {
                            // With an empty catalog no IsUsed check applies and the position
                            // starts enabled.
                            if (_ToolCatalog.GetToolArticles().Count == 0)
                            {
                                _PositionDisplayTmp.Enabled = true;
                            }
                            else
                            {
                                // The flag ends true only when _Machine.IsUsed returns true for
                                // every catalog article; the first false disables the position and
                                // stops the loop.
                                foreach (ToolArticle _ToolArticleTmp in _ToolCatalog.GetToolArticles())
                                {
                                    if (_Machine.IsUsed(_ToolArticleSource, _ToolArticleTmp) == false)
                                    {
                                        _PositionDisplayTmp.Enabled = false;
                                        break;
                                    }
                                    else
                                    {
                                        _PositionDisplayTmp.Enabled = true;
                                    }
                                }
                            }
                            if (_PositionDisplayTmp.Enabled)
                            {
                                // An enabled position must also pass the neighbour rules for the
                                // found article.
                                _PositionDisplayTmp.Enabled = ArticlePositionCheck(_ToolArticleSource, _PositionDisplayTmp);
                            }
                        }
                        else
                        {
                            _PositionDisplayTmp.Enabled = false;
                        }
                    }
                }
            }
        }

        public override void UsablePosition(
            ToolCatalog _ToolCatalog)
        {
            // Spindle 1 walks the catalog in ascending IndexSpindle order and any other spindle in
            // descending order. Here _ToolCatalog is the parameter, while GetTogglePartner still
            // searches the spindle of the member catalog.
            var ListOrdered = _ToolCatalog.GetToolArticles().OrderByDescending(p => p.IndexSpindle);
            if (_ToolCatalog.Spindle == 1)
            {
                ListOrdered = _ToolCatalog.GetToolArticles().OrderBy(p => p.IndexSpindle);
            }
            foreach (var _ToolArticle in ListOrdered)
            {
                bool bRule1 = _posMap.ContainsKey(_ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
                bool bRule2 = _posNorge.Contains(_ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
                if (bRule1 || bRule2)
                {
                    var _PosMapRule = _posMap.FirstOrDefault(x => x.Key == _ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
                    // Only articles away from their reserved positions are checked, including
                    // every group found only in _posNorge, because such a group has no entry.
                    if (_PosMapRule.Value == null || !_PosMapRule.Value.Contains(_ToolArticle.IndexSpindle))
                    {
                        // The selector is the position below for 105 to 108 and the position above
                        // for 109 to 112. A Rotational selector is replaced by the position two
                        // steps away; for example, 107 moves from 106 to 105.
                        if (_ToolArticle.IndexSpindle <= 108 && _ToolArticle.IndexSpindle > 104 || _ToolArticle.IndexSpindle < 113 && _ToolArticle.IndexSpindle >= 109)
                        {
                            //decide which pos to choose as selector
                            PositionDisplay _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle + 1);
                            if (_ToolArticle.IndexSpindle <= 108 && _ToolArticle.IndexSpindle > 104)
                            {
                                _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle - 1);
                            }
                            if (_PosMap.Mounting == ArticleMountingE.Rotational)
                            {
                                _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle + 2);
                                if (_ToolArticle.IndexSpindle <= 108 && _ToolArticle.IndexSpindle > 104)
                                {
                                    _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle - 2);
                                }
                            }
                            // The article's own position is disabled when the selector has no
                            // group, has a group in neither table, or is not occupied. Otherwise
                            // the position is left as it is.
                            if (_PosMap.ArticleGroup == null || !_posMap.ContainsKey(_PosMap.ArticleGroup) && !_posNorge.Contains(_PosMap.ArticleGroup) || !_PosMap.IsPositionOccupied())
                            {
                                SetPositionEnable(GetTogglePartner(_ToolArticle.IndexSpindle), false);
                            }
                        }
                    }
                }
            }
        }

        public override void UsableToolArticle(
            ToolCatalog _ToolCatalog)
        {
            // Uses the same visiting order as UsablePosition, with the parameter hiding the member
            // catalog in the same way.
            var ListOrdered = _ToolCatalog.GetToolArticles().OrderByDescending(p => p.IndexSpindle);
            if (_ToolCatalog.Spindle == 1)
            {
                ListOrdered = _ToolCatalog.GetToolArticles().OrderBy(p => p.IndexSpindle);
            }
            foreach (var _ToolArticle in ListOrdered)
            {
                bool bRule1 = _posMap.ContainsKey(_ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
                bool bRule2 = _posNorge.Contains(_ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));

                // An article ends enabled only when it reaches the true call below. Articles whose
                // group is in neither table, or that sit outside 105 to 112, stay disabled.
                SetToolArticleEnable(_ToolArticle, false);///Iven if article doesn't match any rule, I want to be sure that we set false. 
                if (bRule1 || bRule2)
                {
                    var _PosMapRule = _posMap.FirstOrDefault(x => x.Key == _ToolArticle.ArticleGroup.ToString(CultureInfo.InvariantCulture));
                    if (_PosMapRule.Value != null && _PosMapRule.Value.Contains(_ToolArticle.IndexSpindle))
                    {
                        // An article on one of its reserved positions stays disabled.
                        continue;
                    }
                    // The selector is chosen as in UsablePosition: one step away, or two when the
                    // nearer position is Rotational.
                    if (_ToolArticle.IndexSpindle <= 108 && _ToolArticle.IndexSpindle > 104 || _ToolArticle.IndexSpindle < 113 && _ToolArticle.IndexSpindle >= 109)
                    {
                        //decide which pos to choose as selector
                        PositionDisplay _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle + 1);
                        if (_ToolArticle.IndexSpindle <= 108 && _ToolArticle.IndexSpindle > 104)
                        {
                            _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle - 1);
                        }
                        if (_PosMap.Mounting == ArticleMountingE.Rotational)
                        {
                            _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle + 2);
                            if (_ToolArticle.IndexSpindle <= 108 && _ToolArticle.IndexSpindle > 104)
                            {
                                _PosMap = GetTogglePartner(_ToolArticle.IndexSpindle - 2);
                            }
                        }
                        // The article stays disabled when its selector holds a group from either
                        // table whose own article is enabled. For example, group 52 at 106 stays
                        // disabled when 105 holds an enabled group 51 article. A selector with no
                        // group, or with a group in neither table, lets the article be enabled.
                        if (_PosMap.ArticleGroup != null)
                        {
                            if (_posMap.ContainsKey(_PosMap.ArticleGroup) || _posNorge.Contains(_PosMap.ArticleGroup))
                            {
                                if (_PosMap.ToolArticle.Enabled)
                                {
                                    continue;
                                }
                            }
                        }
                        SetToolArticleEnable(_ToolArticle, true);
                    }
                }
            }
        }
    }
}
