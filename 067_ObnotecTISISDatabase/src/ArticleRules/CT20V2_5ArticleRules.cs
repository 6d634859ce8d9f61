/*
 * Applies tool-magazine placement rules for articles of a catalog tool. It decides whether an
 * article can be added to a display group, enables or disables free positions, tests whether a
 * placed tool may be removed, and marks placed positions and articles as usable. The map of listed
 * article numbers to ordinal lists is the shared state: a listed article's positions depend on
 * neighbouring positions, which GetNextPosition finds by ordinal offsets. Base-class state
 * (ArticleAdd, Articles, ToolCatalog, ToolSystemDisplays, Machine) must already be set before any
 * rule method runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public class CT20V2_5ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Article number text mapped to ordinals. Having a key makes an article subject to the
        /// neighbour rules, and the ordinals in its list get special handling in each method. Keys
        /// are compared with article numbers formatted in invariant culture, or with
        /// PositionDisplay.ArticleNumber as stored.
        /// </summary>
        private Dictionary<string, List<int>> _FreeChamferingLengthSubNumbers;

        /// <summary>
        /// Constructor
        /// </summary>
        public CT20V2_5ArticleRules()
        {
            // The parameterless path reads the same keys as the full constructor but different
            // EmbeddedBlob indexes for the ordinals, so the two construction paths can yield
            // different ordinal lists.
            _FreeChamferingLengthSubNumbers = new Dictionary<string, List<int>>()
            {
                { EmbeddedStrings.ReadString(26271), new List<int>{ EmbeddedBlob.ReadInt32(5568) } },
                { EmbeddedStrings.ReadString(26286), new List<int>{ EmbeddedBlob.ReadInt32(5572) } },
            };
        }

        /// <summary>
        /// Initializes a new instance of the class
        /// </summary>
        /// <param name="_Machine">The machine object</param>
        /// <param name="_File">The Part File</param>
        /// <param name="_ToolCatalog">The tool catalog</param>
        /// <param name="_ToolArticle">The tool article</param>
        /// <param name="_Articles">The tool catalog articles</param>
        /// <param name="_ToolSystemDisplays">The tool system displays</param>
        public CT20V2_5ArticleRules(MachineBase _Machine
                                    , PartFile _File
                                    , ToolCatalog _ToolCatalog
                                    , ToolArticle _ToolArticle
                                    , ObservableCollection<ToolArticle> _Articles
                                    , ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            // Same keys as the parameterless constructor, with ordinal values read from their own
            // EmbeddedBlob indexes.
            _FreeChamferingLengthSubNumbers = new Dictionary<string, List<int>>()
            {
                { EmbeddedStrings.ReadString(26271), new List<int>{ EmbeddedBlob.ReadInt32(5576) } },
                { EmbeddedStrings.ReadString(26286), new List<int>{ EmbeddedBlob.ReadInt32(5580) } },
            };
        }

        /// <summary>
        /// Determines whether a tool catalog article can be added depending on the tool type
        /// </summary>
        /// <param name="_DisplayGroup">The tool catalog display group</param>
        /// <returns>true if the tool catalog article can be added, otherwise false</returns>
        #region ListViewItemEnable(int _DisplayGroup)
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Start value read from EmbeddedBlob; it is returned unchanged when no display of the
            // catalog's tool belongs to _DisplayGroup.
            bool result = EmbeddedBlob.ReadInt32(5216) != 0;
            // Only displays of the current catalog tool and the requested group are examined; the
            // result is reset at each display and again at each position.
            foreach (var item in ToolSystemDisplays.Where(n => n.ToolSystem.ToolID == ToolCatalog.ToolID)
                                                   .Where(n => n.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                result = EmbeddedBlob.ReadInt32(5220) != 0;
                foreach (var subItem in item.Positions)
                {
                    result = EmbeddedBlob.ReadInt32(5224) != 0;
                    // Articles with ArticleAdd's number and the catalog's tool ID are kept only
                    // when their Position equals this ordinal. Every other article gets a fixed
                    // EmbeddedBlob flag, so whether unrelated articles pass depends on that value.
                    var query = Articles.Where(n =>
                    {
                        if (n.Number == ArticleAdd.Number && n.ToolID == ToolCatalog.ToolID)
                            return subItem.Ordinal == n.Position;
                        return EmbeddedBlob.ReadInt32(15436) != 0;
                    });
                    // Materializing the query means Any, both foreach loops and Count() below do
                    // not re-run the predicate on each enumeration.
                    IEnumerable<ToolArticle> articles = query as IList<ToolArticle> ?? query.ToList();
                    if (!articles.Any())
                        result = EmbeddedBlob.ReadInt32(5228) != 0;

                    // Each loop level breaks at the first true result, so the method returns true
                    // for the first position and article that pass. Otherwise it returns the last
                    // value computed.
                    foreach (var article in articles)
                    {
                        result = EmbeddedBlob.ReadInt32(5224) != 0;
                        // Only free positions are tested against the rules; an occupied position
                        // takes a fixed flag.
                        if (subItem.Status == PositionStatus.Free)
                        {
                            // The candidate must be compatible with every article already placed
                            // in the catalog; the first incompatible one sets the flag and ends
                            // the scan.
                            foreach (var placed in ToolCatalog.Articles)
                            {
                                if (!Machine.IsCompatible(article, placed))
                                {
                                    result = EmbeddedBlob.ReadInt32(5232) != 0;
                                    break;
                                }
                            }

                            if (result)
                            {
                                // Counts candidates already present in the catalog. A candidate
                                // matches a placed article with the same Number whose component at
                                // the chosen index has the same Code, with both articles having
                                // more components than the threshold. The count starts from one
                                // EmbeddedBlob value and grows by another for each matched
                                // candidate.
                                int count = EmbeddedBlob.ReadInt32(5236);
                                foreach (var candidate in articles)
                                {
                                    foreach (var placed in ToolCatalog.Articles)
                                    {
                                        if (placed.Components.Count > EmbeddedBlob.ReadInt32(5240) &&
                                            candidate.Components.Count > EmbeddedBlob.ReadInt32(5244) &&
                                            placed.Number == candidate.Number &&
                                            placed.Components[EmbeddedBlob.ReadInt32(5248)].Code == candidate.Components[EmbeddedBlob.ReadInt32(5252)].Code)
                                        {
                                            count += EmbeddedBlob.ReadInt32(5256);
                                            break;
                                        }
                                    }
                                }

                                // When the count reaches the number of candidates, the result
                                // switches to the flag for this case.
                                if (count == articles.Count())
                                    result = EmbeddedBlob.ReadInt32(5260) != 0;
                            }

                            // Position-specific neighbour rules run last and only if the earlier
                            // checks left the result true.
                            if (result)
                                result = IsPositionEnabled(article, subItem);
                        }
                        else
                        {
                            result = EmbeddedBlob.ReadInt32(5264) != 0;
                        }

                        if (result) break;
                    }

                    if (result) break;
                }

                if (result) break;
            }

            return result;
        } 
        #endregion

        /// <summary>
        /// Looks up a position by exact ordinal across the catalog tool's displays, in display
        /// order. It returns the first match, or null when no display has that ordinal. Callers
        /// pass an ordinal plus or minus an offset to reach a neighbour, or the ordinal itself to
        /// reach the article's own position.
        /// </summary>
        private PositionDisplay GetNextPosition(int _Value)
        {
            PositionDisplay result = null;
            foreach (var item in ToolSystemDisplays.Where(n => n.ToolSystem.ToolID == ToolCatalog.ToolID))
            {
                result = item.Positions.FirstOrDefault(n => n.Ordinal == _Value);
                if (result != null) break;
            }

            return result;
        }

        /// <summary>
        /// Begins from a default flag. For listed articles, an ordinal found in the article's list
        /// returns at once. Otherwise up to three range or equality tests each inspect one
        /// neighbour, and each assigns the result, so the last matching test wins. A final test for
        /// one ordinal and article-number pair applies to every article, listed or not.
        /// </summary>
        private bool IsPositionEnabled(ToolArticle _Article, PositionDisplay _Position)
        {
            bool result = EmbeddedBlob.ReadInt32(5268) != 0;

            // The ContainsKey guard makes the following FirstOrDefault find the real entry rather
            // than a default pair.
            if (_FreeChamferingLengthSubNumbers.ContainsKey(_Article.Number.ToString(CultureInfo.InvariantCulture)))
            {
                var positions = _FreeChamferingLengthSubNumbers.FirstOrDefault(n => n.Key == _Article.Number.ToString(CultureInfo.InvariantCulture));
                if (positions.Value != null && positions.Value.Contains(_Position.Ordinal))
                    return EmbeddedBlob.ReadInt32(5272) != 0;

                if (_Position.Ordinal < EmbeddedBlob.ReadInt32(5276) && _Position.Ordinal >= EmbeddedBlob.ReadInt32(5280))
                {
                    // A neighbour that exists, is occupied and usable changes the result only when
                    // its article is not listed. A missing, free or unusable neighbour always sets
                    // the else flag.
                    PositionDisplay nextPosition = GetNextPosition(_Position.Ordinal + EmbeddedBlob.ReadInt32(5284));
                    if (nextPosition != null && nextPosition.Status != PositionStatus.Free && nextPosition.IsUsable)
                    {
                        if (!_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber))
                            result = EmbeddedBlob.ReadInt32(5288) != 0;
                    }
                    else
                    {
                        result = EmbeddedBlob.ReadInt32(5292) != 0;
                    }
                }

                // Second range, checked independently of the first; when both match, its
                // assignment replaces the earlier one.
                if (_Position.Ordinal < EmbeddedBlob.ReadInt32(5296) && _Position.Ordinal >= EmbeddedBlob.ReadInt32(5300))
                {
                    PositionDisplay nextPosition = GetNextPosition(_Position.Ordinal + EmbeddedBlob.ReadInt32(5304));
                    if (nextPosition != null && nextPosition.Status != PositionStatus.Free && nextPosition.IsUsable)
                    {
                        if (!_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber))
                            result = EmbeddedBlob.ReadInt32(5308) != 0;
                    }
                    else
                    {
                        result = EmbeddedBlob.ReadInt32(5312) != 0;
                    }
                }

                // Two single ordinals look at a neighbour below them instead of above.
                if (_Position.Ordinal == EmbeddedBlob.ReadInt32(5316) || _Position.Ordinal == EmbeddedBlob.ReadInt32(5320))
                {
                    PositionDisplay nextPosition = GetNextPosition(_Position.Ordinal - EmbeddedBlob.ReadInt32(5324));
                    if (nextPosition != null && nextPosition.Status != PositionStatus.Free && nextPosition.IsUsable)
                    {
                        if (!_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber))
                            result = EmbeddedBlob.ReadInt32(5328) != 0;
                    }
                    else
                    {
                        result = EmbeddedBlob.ReadInt32(5332) != 0;
                    }
                }
            }

            // Independent of the listing map; it compares the neighbour below with an
            // EmbeddedStrings article number.
            if (_Position.Ordinal == EmbeddedBlob.ReadInt32(5336) && _Article.Number == EmbeddedBlob.ReadInt32(5340))
            {
                PositionDisplay nextPosition = GetNextPosition(_Position.Ordinal - EmbeddedBlob.ReadInt32(5344));
                if (nextPosition != null)
                {
                    // The second half's status test is already implied once the first half fails,
                    // so this reduces to: free, or holding a different article number.
                    if (nextPosition.Status == PositionStatus.Free ||
                        nextPosition.Status != PositionStatus.Free && nextPosition.ArticleNumber != EmbeddedStrings.ReadString(26241))
                        result = EmbeddedBlob.ReadInt32(5348) != 0;
                }
            }

            return result;
        }

        #region SetPossiblePosition()
        /// <summary>
        /// sets the possible position for a selected ToolCatalog article
        /// </summary>
        public override void SetPossiblePosition()
        {
            // Without a selected ArticleAdd nothing changes, and every position keeps its previous
            // IsEnabled.
            if (ArticleAdd != null)
            {
                // All displays are walked. The tool ID is matched inside the predicate, which also
                // requires the same article number, the same ordinal and a free position;
                // non-matching articles return a fixed EmbeddedBlob flag.
                foreach (var item in ToolSystemDisplays)
                {
                    foreach (var subItem in item.Positions)
                    {
                        var newHolder = Articles.FirstOrDefault(n =>
                        {
                            if (n.Number == ArticleAdd.Number && subItem.Ordinal == n.Position && subItem.Status == PositionStatus.Free)
                                return n.ToolID == ToolCatalog.ToolID;
                            return EmbeddedBlob.ReadInt32(15440) != 0;
                        });
                        if (newHolder != null)
                        {
                            // An empty catalog has nothing to check compatibility against, so the
                            // position takes a flag directly.
                            if (ToolCatalog.Articles.Count == 0)
                            {
                                subItem.IsEnabled = EmbeddedBlob.ReadInt32(5352) != 0;
                            }
                            else
                            {
                                // An incompatible placed article sets one flag and stops the scan.
                                // Each compatible one sets another flag, so IsEnabled ends at the
                                // last value written.
                                foreach (var placed in ToolCatalog.Articles)
                                {
                                    if (!Machine.IsCompatible(newHolder, placed))
                                    {
                                        subItem.IsEnabled = EmbeddedBlob.ReadInt32(5356) != 0;
                                        break;
                                    }
                                    subItem.IsEnabled = EmbeddedBlob.ReadInt32(5360) != 0;
                                }
                            }

                            // Neighbour rules can only narrow an enabled position; a disabled one
                            // stays disabled.
                            if (subItem.IsEnabled)
                            {
                                subItem.IsEnabled = IsPositionEnabled(newHolder, subItem);
                            }
                        }
                        else
                        {
                            subItem.IsEnabled = EmbeddedBlob.ReadInt32(5364) != 0;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// The final flag is returned when the position or its article number is null, or when no
        /// rule below returns first.
        /// </summary>
        public override bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
        {
            if (_ArticlePosition != null && _ArticlePosition.ArticleNumber != null)
            {
                // FirstOrDefault on a dictionary yields a default pair with a null Value when the
                // key is absent, so a null Value means the article is not listed.
                var positions = _FreeChamferingLengthSubNumbers.FirstOrDefault(n => n.Key == _ArticlePosition.ArticleNumber);
                if (positions.Value != null)
                {
                    // && binds tighter than ||, so this reads: listed ordinal, or inside the first
                    // range (exclusive lower bound), or inside the second range (inclusive lower
                    // bound).
                    if (positions.Value.Contains(_ArticlePosition.Ordinal) ||
                       (_ArticlePosition.Ordinal < EmbeddedBlob.ReadInt32(5368) &&
                       _ArticlePosition.Ordinal > EmbeddedBlob.ReadInt32(5372) ||
                       _ArticlePosition.Ordinal < EmbeddedBlob.ReadInt32(5376) &&
                       _ArticlePosition.Ordinal >= EmbeddedBlob.ReadInt32(5380)))
                    {
                        PositionDisplay previousPosition = GetNextPosition(_ArticlePosition.Ordinal - EmbeddedBlob.ReadInt32(5384));
                        if (previousPosition != null)
                        {
                            var previousEntry = _FreeChamferingLengthSubNumbers.FirstOrDefault(n => n.Key == previousPosition.ArticleNumber);
                            // Returns only when the neighbour below holds a listed article and its
                            // Status, cast to int, equals the EmbeddedBlob value.
                            if (previousEntry.Value != null && (int)previousPosition.Status == EmbeddedBlob.ReadInt32(5388))
                                return EmbeddedBlob.ReadInt32(5392) != 0;
                        }
                    }

                    // Runs even after the previous block, unless that block returned. It returns
                    // as soon as the neighbour above holds any listed article.
                    if (positions.Value.Contains(_ArticlePosition.Ordinal) ||
                       (_ArticlePosition.Ordinal == EmbeddedBlob.ReadInt32(5396) ||
                       _ArticlePosition.Ordinal == EmbeddedBlob.ReadInt32(5400)))
                    {
                        PositionDisplay nextPosition = GetNextPosition(_ArticlePosition.Ordinal + EmbeddedBlob.ReadInt32(5404));
                        if (nextPosition != null)
                        {
                            var nextEntry = _FreeChamferingLengthSubNumbers.FirstOrDefault(n => n.Key == nextPosition.ArticleNumber);
                            if (nextEntry.Value != null)
                                return EmbeddedBlob.ReadInt32(5408) != 0;
                        }
                    }
                }

                // Applies to listed and unlisted articles alike; both article numbers are compared
                // with EmbeddedStrings values.
                if (_ArticlePosition.Ordinal == EmbeddedBlob.ReadInt32(5412))
                {
                    if (_ArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26241))
                    {
                        PositionDisplay nextPosition = GetNextPosition(_ArticlePosition.Ordinal + EmbeddedBlob.ReadInt32(5416));
                        if (nextPosition != null && nextPosition.ArticleNumber == EmbeddedStrings.ReadString(26256))
                            return EmbeddedBlob.ReadInt32(5420) != 0;
                    }
                }
            }

            return EmbeddedBlob.ReadInt32(5424) != 0;
        }

        #region UsablePosition(ToolCatalog _ToolCatalog)
        /// <summary>
        /// Marks all possible usable positions
        /// </summary>
        /// <param name="_ToolCatalog">The collection of articles are already placed in the tool magazine</param>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Positions are processed from highest to lowest. A neighbour's IsUsable read here may
            // already have been written earlier in this walk. IsUsable is only ever set, never
            // reset, so positions no rule touches keep their previous value.
            foreach (var item in _ToolCatalog.Articles.OrderByDescending(n => n.Position))
            {
                if (!_FreeChamferingLengthSubNumbers.ContainsKey(item.Number.ToString(CultureInfo.InvariantCulture)))
                {
                    // Unlisted articles matter only for one position and article-number pair,
                    // judged by the article number of the position below.
                    if (item.Position == EmbeddedBlob.ReadInt32(5428) && item.Number == EmbeddedBlob.ReadInt32(5432))
                    {
                        PositionDisplay nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5436));
                        if (nextPosition != null && nextPosition.ArticleNumber != EmbeddedStrings.ReadString(26241))
                            GetNextPosition(item.Position).IsUsable = EmbeddedBlob.ReadInt32(5440) != 0;
                    }
                }
                else
                {
                    var positions = _FreeChamferingLengthSubNumbers.FirstOrDefault(n => n.Key == item.Number.ToString(CultureInfo.InvariantCulture));
                    // A listed article at one of its own ordinals is left alone; the checks below
                    // cover only other positions.
                    if (positions.Value == null || !positions.Value.Contains(item.Position))
                    {
                        if (item.Position < EmbeddedBlob.ReadInt32(5444) && item.Position >= EmbeddedBlob.ReadInt32(5448) ||
                            item.Position < EmbeddedBlob.ReadInt32(5452) && item.Position >= EmbeddedBlob.ReadInt32(5456))
                        {
                            // A listed and usable neighbour above leaves this position untouched.
                            // The continue also skips the two equality checks that follow for this
                            // article.
                            PositionDisplay nextPosition = GetNextPosition(item.Position + EmbeddedBlob.ReadInt32(5460));
                            if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                (_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) && nextPosition.IsUsable))
                            { continue; }
                            GetNextPosition(item.Position).IsUsable = EmbeddedBlob.ReadInt32(5464) != 0;
                        }

                        // For this ordinal, the neighbour below decides the same way.
                        if (item.Position == EmbeddedBlob.ReadInt32(5468))
                        {
                            PositionDisplay nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5472));
                            if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                (_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) && nextPosition.IsUsable))
                            { continue; }
                            GetNextPosition(item.Position).IsUsable = EmbeddedBlob.ReadInt32(5476) != 0;
                        }

                        // For this ordinal, the position is left alone only when both neighbours
                        // below, at two offsets, hold listed articles and are usable. A failure at
                        // either neighbour sets the flag.
                        if (item.Position == EmbeddedBlob.ReadInt32(5480))
                        {
                            PositionDisplay nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5484));
                            if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                _FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) &&
                                nextPosition.IsUsable)
                            {
                                nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5488));
                                if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                    (_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) && nextPosition.IsUsable))
                                { continue; }
                            }
                            GetNextPosition(item.Position).IsUsable = EmbeddedBlob.ReadInt32(5492) != 0;
                        }
                    }
                }
            }
        } 
        #endregion

        #region UsableToolArticle(ToolCatalog _ToolCatalog)
        /// <summary>
        /// Computes the usable state of all articles based on the current machine status
        /// </summary>
        /// <param name="_ToolCatalog">The collection of articles are already placed in the tool magazine</param>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Mirrors UsablePosition but writes each placed article's Usable and reads the
            // neighbour's ArticleEntry.Usable. Every article is first reset to a default, so each
            // article gets a fresh value on every call.
            foreach (var item in _ToolCatalog.Articles.OrderByDescending(n => n.Position))
            {
                bool isListed = _FreeChamferingLengthSubNumbers.ContainsKey(item.Number.ToString(CultureInfo.InvariantCulture));
                item.Usable = EmbeddedBlob.ReadInt32(5496) != 0;
                if (!isListed)
                {
                    if (item.Position == EmbeddedBlob.ReadInt32(5500))
                    {
                        if (item.Number == EmbeddedBlob.ReadInt32(5504))
                        {
                            // An unlisted article keeps the default unless its position and number
                            // match, and the position below holds a different article number.
                            PositionDisplay nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5508));
                            if (nextPosition != null)
                            {
                                if (nextPosition.ArticleNumber != EmbeddedStrings.ReadString(26241))
                                    item.Usable = EmbeddedBlob.ReadInt32(5512) != 0;
                            }
                        }
                    }
                }
                else
                {
                    var positions = _FreeChamferingLengthSubNumbers.FirstOrDefault(n => n.Key == item.Number.ToString(CultureInfo.InvariantCulture));
                    // A listed article at one of its own ordinals keeps the default value set
                    // above.
                    if (positions.Value == null || !positions.Value.Contains(item.Position))
                    {
                        if (item.Position < EmbeddedBlob.ReadInt32(5516) && item.Position >= EmbeddedBlob.ReadInt32(5520) ||
                            item.Position < EmbeddedBlob.ReadInt32(5524) && item.Position >= EmbeddedBlob.ReadInt32(5528))
                        {
                            // A usable listed neighbour above keeps the default and, through
                            // continue, skips the equality checks below.
                            PositionDisplay nextPosition = GetNextPosition(item.Position + EmbeddedBlob.ReadInt32(5532));
                            if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                (_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) && nextPosition.ArticleEntry.Usable))
                            { continue; }
                            item.Usable = EmbeddedBlob.ReadInt32(5536) != 0;
                        }

                        // Same test against the neighbour below for this single ordinal.
                        if (item.Position == EmbeddedBlob.ReadInt32(5540))
                        {
                            PositionDisplay nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5544));
                            if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                (_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) && nextPosition.ArticleEntry.Usable))
                            { continue; }
                            item.Usable = EmbeddedBlob.ReadInt32(5548) != 0;
                        }

                        // Both neighbours below must hold usable listed articles to keep the
                        // default; otherwise the flag below applies.
                        if (item.Position == EmbeddedBlob.ReadInt32(5552))
                        {
                            PositionDisplay nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5556));
                            if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                _FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) &&
                                nextPosition.ArticleEntry.Usable)
                            {
                                nextPosition = GetNextPosition(item.Position - EmbeddedBlob.ReadInt32(5560));
                                if (nextPosition != null && nextPosition.ArticleNumber != null &&
                                    (_FreeChamferingLengthSubNumbers.ContainsKey(nextPosition.ArticleNumber) && nextPosition.ArticleEntry.Usable))
                                { continue; }
                            }
                            item.Usable = EmbeddedBlob.ReadInt32(5564) != 0;
                        }
                    }
                }
            }
        } 
        #endregion
    }
}
