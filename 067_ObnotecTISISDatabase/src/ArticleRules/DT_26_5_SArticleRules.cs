/*
 * Decides which tool-system positions can take the current tool article, and marks catalog
 * positions and articles as Fixed, using rules keyed by IR name. mIrToolSystemDict maps an IR name
 * to a list of position numbers, and mIrMillReducSpec lists IR names that get extra neighbour
 * treatment. ListViewItemEnable and SetPossiblePosition both match Articles against ToolArticle
 * and the catalog side, test compatibility against the catalog's articles, and then pass surviving
 * candidates to CheckUsedPosition for the neighbour rules. UsablePosition and UsableToolArticle
 * walk the catalog's articles in position order, with the direction chosen by side, and set Fixed
 * flags. All four use GetPositionDisplayByPosition to look up neighbouring positions, which only
 * searches the catalog's side.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// DT_26-5-S
    /// </summary>
    public class DT_26_5_SArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Keys are IR names as returned by Helper.CGetIRName for a tool ID and the machine's IR
        /// number; values are the position numbers that CheckUsedPosition and the Usable methods
        /// treat as listed positions for that name. Both constructors fill it with the same 17
        /// keys, some holding two positions, but they read the position values from different
        /// offsets.
        /// </summary>
        private Dictionary<string, List<int>> mIrToolSystemDict;

        /// <summary>
        /// Every name in this list is also a key of mIrToolSystemDict; membership in both tables
        /// selects the extra neighbour checks in CheckUsedPosition.
        /// </summary>
        private List<string> mIrMillReducSpec;

        /// <summary>
        /// Builds only the rule tables and leaves the base members to the base parameterless
        /// constructor. CheckUsedPosition and both Usable methods dereference mMachine, so those
        /// members must be set before they are called.
        /// </summary>
        public DT_26_5_SArticleRules()
        {
            mIrToolSystemDict = new Dictionary<string, List<int>>
            {
                { EmbeddedStrings.ReadString(26405), new List<int> { EmbeddedBlob.ReadInt32(8944), EmbeddedBlob.ReadInt32(8948) } },
                { EmbeddedStrings.ReadString(26509), new List<int> { EmbeddedBlob.ReadInt32(8952) } },
                { EmbeddedStrings.ReadString(26353), new List<int> { EmbeddedBlob.ReadInt32(8956) } },
                { EmbeddedStrings.ReadString(26496), new List<int> { EmbeddedBlob.ReadInt32(8960), EmbeddedBlob.ReadInt32(8964) } },
                { EmbeddedStrings.ReadString(26522), new List<int> { EmbeddedBlob.ReadInt32(8968) } },
                { EmbeddedStrings.ReadString(26550), new List<int> { EmbeddedBlob.ReadInt32(8972) } },
                { EmbeddedStrings.ReadString(26366), new List<int> { EmbeddedBlob.ReadInt32(8976) } },
                { EmbeddedStrings.ReadString(26563), new List<int> { EmbeddedBlob.ReadInt32(8980), EmbeddedBlob.ReadInt32(8984) } },
                { EmbeddedStrings.ReadString(26301), new List<int> { EmbeddedBlob.ReadInt32(8988), EmbeddedBlob.ReadInt32(8992) } },
                { EmbeddedStrings.ReadString(26470), new List<int> { EmbeddedBlob.ReadInt32(8996) } },
                { EmbeddedStrings.ReadString(26314), new List<int> { EmbeddedBlob.ReadInt32(9000), EmbeddedBlob.ReadInt32(9004) } },
                { EmbeddedStrings.ReadString(26602), new List<int> { EmbeddedBlob.ReadInt32(9008) } },
                { EmbeddedStrings.ReadString(26379), new List<int> { EmbeddedBlob.ReadInt32(9012) } },
                { EmbeddedStrings.ReadString(26662), new List<int> { EmbeddedBlob.ReadInt32(9016) } },
                { EmbeddedStrings.ReadString(26327), new List<int> { EmbeddedBlob.ReadInt32(9020) } },
                { EmbeddedStrings.ReadString(26483), new List<int> { EmbeddedBlob.ReadInt32(9024) } },
                { EmbeddedStrings.ReadString(26392), new List<int> { EmbeddedBlob.ReadInt32(9028) } }
            };

            mIrMillReducSpec = new List<string>
            {
                EmbeddedStrings.ReadString(26379), EmbeddedStrings.ReadString(26509), EmbeddedStrings.ReadString(26353), EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26470), EmbeddedStrings.ReadString(26392), EmbeddedStrings.ReadString(26314)
            };
        }

        /// <summary>
        /// Hands the machine, file, catalog, current article, article list and tool-system displays
        /// to the base class, then builds the same two tables as the parameterless constructor.
        /// </summary>
        public DT_26_5_SArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
                : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            mIrToolSystemDict = new Dictionary<string, List<int>>
            {
                { EmbeddedStrings.ReadString(26405), new List<int> { EmbeddedBlob.ReadInt32(9032), EmbeddedBlob.ReadInt32(9036) } },
                { EmbeddedStrings.ReadString(26509), new List<int> { EmbeddedBlob.ReadInt32(9040) } },
                { EmbeddedStrings.ReadString(26353), new List<int> { EmbeddedBlob.ReadInt32(9044) } },
                { EmbeddedStrings.ReadString(26496), new List<int> { EmbeddedBlob.ReadInt32(9048), EmbeddedBlob.ReadInt32(9052) } },
                { EmbeddedStrings.ReadString(26522), new List<int> { EmbeddedBlob.ReadInt32(9056) } },
                { EmbeddedStrings.ReadString(26550), new List<int> { EmbeddedBlob.ReadInt32(9060) } },
                { EmbeddedStrings.ReadString(26366), new List<int> { EmbeddedBlob.ReadInt32(9064) } },
                { EmbeddedStrings.ReadString(26563), new List<int> { EmbeddedBlob.ReadInt32(9068), EmbeddedBlob.ReadInt32(9072) } },
                { EmbeddedStrings.ReadString(26301), new List<int> { EmbeddedBlob.ReadInt32(9076), EmbeddedBlob.ReadInt32(9080) } },
                { EmbeddedStrings.ReadString(26470), new List<int> { EmbeddedBlob.ReadInt32(9084) } },
                { EmbeddedStrings.ReadString(26314), new List<int> { EmbeddedBlob.ReadInt32(9088), EmbeddedBlob.ReadInt32(9092) } },
                { EmbeddedStrings.ReadString(26602), new List<int> { EmbeddedBlob.ReadInt32(9096) } },
                { EmbeddedStrings.ReadString(26379), new List<int> { EmbeddedBlob.ReadInt32(9100) } },
                { EmbeddedStrings.ReadString(26662), new List<int> { EmbeddedBlob.ReadInt32(9104) } },
                { EmbeddedStrings.ReadString(26327), new List<int> { EmbeddedBlob.ReadInt32(9108) } },
                { EmbeddedStrings.ReadString(26483), new List<int> { EmbeddedBlob.ReadInt32(9112) } },
                { EmbeddedStrings.ReadString(26392), new List<int> { EmbeddedBlob.ReadInt32(9116) } }
            };

            mIrMillReducSpec = new List<string>
            {
                EmbeddedStrings.ReadString(26379), EmbeddedStrings.ReadString(26509), EmbeddedStrings.ReadString(26353), EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26470), EmbeddedStrings.ReadString(26392), EmbeddedStrings.ReadString(26314)
            };
        }

        /// <summary>
        /// Returns whether the display group has at least one position that can take ToolArticle on
        /// the catalog's side. The nested loops stop at the first position where the flag becomes
        /// true; otherwise the result comes from the last position examined, or from the initial
        /// value if the group has no tool system on that side.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            var APosAll = ToolSystemDisplays.Where(t => t.ToolSystem.RevolverSide == ToolCatalog.Side);
            var AUsedSystem = EmbeddedBlob.ReadInt32(8596) != 0;
            foreach (var APos in APosAll.Where(p => p.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                // The flag is reset for each tool system and again for each position, so an
                // earlier position's result does not carry over.
                AUsedSystem = EmbeddedBlob.ReadInt32(8600) != 0;
                foreach (var APosition in APos.Positions)
                {
                    AUsedSystem = EmbeddedBlob.ReadInt32(8604) != 0;
                    // Articles with ToolArticle's ID and the catalog side are kept only when their
                    // Pos equals this position; for every other article the predicate returns a
                    // stored flag.
                    var ArticlesFound = Articles.Where(a =>
                    {
                        if (a.ID == ToolArticle.ID && a.Location == ToolCatalog.Side)
                        {
                            return APosition.Position == a.Pos;
                        }
                        return EmbeddedBlob.ReadInt32(15492) != 0;
                    });

                    // Materialising the query once keeps the predicate from running again for Any,
                    // the foreach and Count.
                    var AToolArticles = ArticlesFound as IList<ToolArticle> ?? ArticlesFound.ToList();

                    if (!AToolArticles.Any())
                    {
                        AUsedSystem = EmbeddedBlob.ReadInt32(8608) != 0;
                    }

                    foreach (var AArticle in AToolArticles)
                    {
                        AUsedSystem = EmbeddedBlob.ReadInt32(8604) != 0;
                        // Only empty positions (ToolNumber 0) go through the compatibility and
                        // neighbour checks; an occupied position gets the stored value in the else
                        // branch.
                        if (APosition.ToolNumber == 0)
                        {
                            // The first catalog article that is not compatible sets the flag and
                            // ends the scan, so one clash is enough.
                            foreach (var AToolKatat in ToolCatalog.ToolArticles)
                            {
                                if (!CompatibilityChecker.AreToolsCompatible(AArticle, AToolKatat))
                                {
                                    AUsedSystem = EmbeddedBlob.ReadInt32(8612) != 0;
                                    break;
                                }
                            }

                            if (AUsedSystem)
                            {
                                // Counts the found articles that have a catalog article with the
                                // same ID and the same character, compared case-insensitively, at
                                // a fixed index of ArticleNumber. The length tests run before the
                                // indexing. When the count equals the number of found articles,
                                // the flag is overwritten.
                                var anCount = EmbeddedBlob.ReadInt32(8616);
                                foreach (var AFound in AToolArticles)
                                {
                                    foreach (var AToolKatat in ToolCatalog.ToolArticles)
                                    {
                                        if (AToolKatat.ArticleNumber.Length > EmbeddedBlob.ReadInt32(8620)
                                            && AFound.ArticleNumber.Length > EmbeddedBlob.ReadInt32(8624)
                                            && AToolKatat.ID == AFound.ID
                                            && char.ToUpperInvariant(AToolKatat.ArticleNumber[EmbeddedBlob.ReadInt32(8628)]) == char.ToUpperInvariant(AFound.ArticleNumber[EmbeddedBlob.ReadInt32(8632)]))
                                        {
                                            anCount += EmbeddedBlob.ReadInt32(8636);
                                            break;
                                        }
                                    }
                                }
                                if (anCount == AToolArticles.Count())
                                {
                                    AUsedSystem = EmbeddedBlob.ReadInt32(8640) != 0;
                                }
                            }

                            // A candidate that survives both catalog checks gets its final answer
                            // from the neighbour rules.
                            if (AUsedSystem)
                            {
                                AUsedSystem = CheckUsedPosition(AArticle, APosition);
                            }
                        }
                        else
                        {
                            AUsedSystem = EmbeddedBlob.ReadInt32(8644) != 0;
                        }

                        // These three breaks pass the first true result outward through the
                        // article, position and system loops.
                        if (AUsedSystem)
                        {
                            break;
                        }
                    }

                    if (AUsedSystem)
                    {
                        break;
                    }
                }

                if (AUsedSystem)
                {
                    break;
                }
            }

            return AUsedSystem;
        }

        /// <summary>
        /// Returns the first PositionDisplay with the given number among tool systems on the
        /// catalog's side, in ToolSystemDisplays order. It returns null when no such position
        /// exists, for example when a neighbour offset goes past the end of the range, so callers
        /// test the result before using it.
        /// </summary>
        private PositionDisplay GetPositionDisplayByPosition(int _Position)
        {
            var APos = null as PositionDisplay;
            foreach (var AToolSystem in ToolSystemDisplays.Where(t => t.ToolSystem.RevolverSide == ToolCatalog.Side))
            {
                APos = AToolSystem.Positions.FirstOrDefault(p => p.Position == _Position);
                if (APos != null)
                {
                    break;
                }
            }

            return APos;
        }

        /// <summary>
        /// Applies the neighbour rules for placing _Tool at _Position. A tool whose IR name is in
        /// neither table skips every rule and returns the initial AResult.
        /// </summary>
        private bool CheckUsedPosition(ToolArticle _Tool, PositionDisplay _Position)
        {
            var AResult = EmbeddedBlob.ReadInt32(8648) != 0;
            var AID = _Tool.ID;
            var AIDRulesContains = mIrToolSystemDict.ContainsKey(Helper.CGetIRName(ref AID, mMachine.IRNumber));
            // CGetIRName takes the ID by ref, so AID is reset to the tool's ID before the second
            // lookup and inside each lambda; without this the second lookup could start from a
            // changed value.
            AID = _Tool.ID;
            var AIDMillReducContains = mIrMillReducSpec.Contains(Helper.CGetIRName(ref AID, mMachine.IRNumber));

            if (AIDRulesContains || AIDMillReducContains)
            {
                // When no key matches, FirstOrDefault on the dictionary returns a default pair
                // whose Value is null, which is why Value is null-checked before Contains.
                var AIR = mIrToolSystemDict.FirstOrDefault(f =>
                {
                    var AToolID = _Tool.ID;
                    return f.Key == Helper.CGetIRName(ref AToolID, mMachine.IRNumber);
                });

                // For a listed position the neighbour is normally the position a fixed offset
                // below; inside one range the neighbour is instead the position a fixed offset
                // above. A tool in both tables whose neighbour's IR name is also in the mill list
                // gets one result; every other listed case gets the other.
                if (AIR.Value != null && AIR.Value.Contains(_Position.Position))
                {
                    var AStanzaPos = GetPositionDisplayByPosition(_Position.Position - EmbeddedBlob.ReadInt32(8652));
                    if (_Position.Position <= EmbeddedBlob.ReadInt32(8656) && _Position.Position >= EmbeddedBlob.ReadInt32(8660))
                    {
                        AStanzaPos = GetPositionDisplayByPosition(_Position.Position + EmbeddedBlob.ReadInt32(8664));
                    }
                    if (AIDRulesContains && AIDMillReducContains)
                    {
                        if (AStanzaPos != null && mIrMillReducSpec.Contains(AStanzaPos.IRName))
                        {
                            return EmbeddedBlob.ReadInt32(8668) != 0;
                        }
                    }
                    return EmbeddedBlob.ReadInt32(8672) != 0;
                }

                // Unlisted positions inside two number ranges look at one neighbour, normally at
                // an offset above and, in a sub-range, at an offset below. Positions outside both
                // ranges keep the initial AResult.
                if (_Position.Position > EmbeddedBlob.ReadInt32(8676) && _Position.Position <= EmbeddedBlob.ReadInt32(8680) || _Position.Position < EmbeddedBlob.ReadInt32(8684) && _Position.Position >= EmbeddedBlob.ReadInt32(8688))
                {
                    var AlPos = GetPositionDisplayByPosition(_Position.Position + EmbeddedBlob.ReadInt32(8692));
                    if (_Position.Position > EmbeddedBlob.ReadInt32(8696) && _Position.Position <= EmbeddedBlob.ReadInt32(8700))
                    {
                        AlPos = GetPositionDisplayByPosition(_Position.Position - EmbeddedBlob.ReadInt32(8704));
                    }

                    // An occupied, Fixed neighbour decides the result. If its name is not a
                    // dictionary key, the result depends on whether the tool is in the dictionary
                    // and whether the neighbour is in the mill list. Four specific names give a
                    // set value. A mill-list tool beside a mill-list neighbour gets another. Every
                    // other case keeps AResult.
                    if (AlPos != null && AlPos.ToolNumber != 0 && AlPos.Fixed)
                    {
                        if (!mIrToolSystemDict.ContainsKey(AlPos.IRName))
                        {
                            if (AIDRulesContains)
                            {
                                if (!mIrMillReducSpec.Contains(AlPos.IRName))
                                {
                                    AResult = EmbeddedBlob.ReadInt32(8708) != 0;
                                }
                                return AResult;
                            }
                            AResult = EmbeddedBlob.ReadInt32(8712) != 0;
                            return AResult;
                        }

                        if (AlPos.IRName == EmbeddedStrings.ReadString(26353) || AlPos.IRName == EmbeddedStrings.ReadString(26366) || AlPos.IRName == EmbeddedStrings.ReadString(26379) || AlPos.IRName == EmbeddedStrings.ReadString(26392))
                        {
                            AResult = EmbeddedBlob.ReadInt32(8716) != 0;
                            return AResult;
                        }

                        if (AIDMillReducContains && mIrMillReducSpec.Contains(AlPos.IRName))
                        {
                            AResult = EmbeddedBlob.ReadInt32(8720) != 0;
                        }
                        return AResult;
                    }

                    // An empty neighbour matters only for one specific tool ID. In that case the
                    // position at another offset is checked: if it is also empty, or occupied by a
                    // name that is not a dictionary key, AResult is replaced; otherwise AResult is
                    // kept.
                    if (AlPos != null && AlPos.ToolNumber == 0 && _Tool.ID == EmbeddedBlob.ReadInt32(8724))
                    {
                        AlPos = GetPositionDisplayByPosition(_Position.Position - EmbeddedBlob.ReadInt32(8728));
                        if (AlPos != null && AlPos.ToolNumber == 0)
                        {
                            AResult = EmbeddedBlob.ReadInt32(8732) != 0;
                            return AResult;
                        }
                        if (AlPos != null && !mIrToolSystemDict.ContainsKey(AlPos.IRName))
                        {
                            AResult = EmbeddedBlob.ReadInt32(8736) != 0;
                        }
                        return AResult;
                    }

                    // Every other case in the two ranges, such as a missing neighbour, gets this
                    // value.
                    AResult = EmbeddedBlob.ReadInt32(8740) != 0;
                }
            }

            return AResult;
        }

        /// <summary>
        /// Sets Enabled on every position of every tool system, without filtering by side, for the
        /// current ToolArticle. It does nothing when ToolArticle is null.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                foreach (var ASystem in ToolSystemDisplays)
                {
                    foreach (var APos in ASystem.Positions)
                    {
                        // A matching article must have ToolArticle's ID, stand at this position,
                        // and sit on the catalog side, and the position must be empty. For other
                        // articles the predicate returns a stored flag.
                        var AArticle = Articles.FirstOrDefault(a =>
                        {
                            if (a.ID == ToolArticle.ID && APos.Position == a.Pos && APos.ToolNumber == 0)
                            {
                                return a.Location == ToolCatalog.Side;
                            }
                            return EmbeddedBlob.ReadInt32(15496) != 0;
                        });

                        if (AArticle != null)
                        {
                            // With an empty catalog there is nothing to test compatibility
                            // against, so Enabled is set directly.
                            if (ToolCatalog.ToolArticles.Count == 0)
                            {
                                APos.Enabled = EmbeddedBlob.ReadInt32(8744) != 0;
                            }
                            else
                            {
                                // Enabled is overwritten on each pass, so it ends as the
                                // incompatible value if any catalog article clashes, or as the
                                // compatible value once the loop finishes without a break.
                                foreach (var AToolKatat in ToolCatalog.ToolArticles)
                                {
                                    if (!CompatibilityChecker.AreToolsCompatible(AArticle, AToolKatat))
                                    {
                                        APos.Enabled = EmbeddedBlob.ReadInt32(8748) != 0;
                                        break;
                                    }
                                    APos.Enabled = EmbeddedBlob.ReadInt32(8752) != 0;
                                }
                            }

                            // Only positions still enabled after the catalog check get the
                            // neighbour rules.
                            if (APos.Enabled)
                            {
                                APos.Enabled = CheckUsedPosition(AArticle, APos);
                            }
                        }
                        else
                        {
                            APos.Enabled = EmbeddedBlob.ReadInt32(8756) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks catalog positions as Fixed. Articles are processed by Pos, descending unless the
        /// side equals a stored value, in which case ascending. The order matters because a
        /// neighbour's Fixed flag, possibly set earlier in the same loop, is read for later
        /// positions.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            var AToolCatArtikel = _ToolCatalog.ToolArticles.OrderByDescending(toolCatArtikel => toolCatArtikel.Pos);
            if (_ToolCatalog.Side == EmbeddedBlob.ReadInt32(8820))
            {
                AToolCatArtikel = _ToolCatalog.ToolArticles.OrderBy(toolCatArtikel => toolCatArtikel.Pos);
            }

            foreach (var ToolCat in AToolCatArtikel)
            {
                var AID = ToolCat.ID;
                var AIDRulesContains = mIrToolSystemDict.ContainsKey(Helper.CGetIRName(ref AID, mMachine.IRNumber));
                AID = ToolCat.ID;
                var AIDMillReducContains = mIrMillReducSpec.Contains(Helper.CGetIRName(ref AID, mMachine.IRNumber));

                if (AIDRulesContains || AIDMillReducContains)
                {
                    var AIRPos = mIrToolSystemDict.FirstOrDefault(f =>
                    {
                        var AToolID = ToolCat.ID;
                        return f.Key == Helper.CGetIRName(ref AToolID, mMachine.IRNumber);
                    });

                    // Only articles whose IR name is in a table and whose Pos is not one of that
                    // name's listed positions are checked further.
                    if (AIRPos.Value == null || !AIRPos.Value.Contains(ToolCat.Pos))
                    {
                        // The neighbour is chosen as in CheckUsedPosition. If that neighbour's
                        // ToolNumber equals a stored value, the position at a second offset, or in
                        // a sub-range at a second negative offset, replaces it.
                        if (ToolCat.Pos <= EmbeddedBlob.ReadInt32(8824) && ToolCat.Pos > EmbeddedBlob.ReadInt32(8828) || ToolCat.Pos < EmbeddedBlob.ReadInt32(8832) && ToolCat.Pos >= EmbeddedBlob.ReadInt32(8836))
                        {
                            var AlPos = GetPositionDisplayByPosition(ToolCat.Pos + EmbeddedBlob.ReadInt32(8840));
                            if (ToolCat.Pos <= EmbeddedBlob.ReadInt32(8844) && ToolCat.Pos > EmbeddedBlob.ReadInt32(8848))
                            {
                                AlPos = GetPositionDisplayByPosition(ToolCat.Pos - EmbeddedBlob.ReadInt32(8852));
                            }
                            if (AlPos != null && AlPos.ToolNumber == EmbeddedBlob.ReadInt32(8856))
                            {
                                AlPos = GetPositionDisplayByPosition(ToolCat.Pos + EmbeddedBlob.ReadInt32(8860));
                                if (ToolCat.Pos <= EmbeddedBlob.ReadInt32(8864) && ToolCat.Pos > EmbeddedBlob.ReadInt32(8868))
                                {
                                    AlPos = GetPositionDisplayByPosition(ToolCat.Pos - EmbeddedBlob.ReadInt32(8872));
                                }
                            }
                            // Missing neighbours, neighbours without an IR name, with a name in
                            // neither table, or not Fixed all lead to this position being fixed.
                            if (AlPos == null || AlPos.IRName == null || (!mIrToolSystemDict.ContainsKey(AlPos.IRName) && !mIrMillReducSpec.Contains(AlPos.IRName) || !AlPos.Fixed))
                            {
                                // Sets Fixed on the position matching the article's own Pos; that
                                // position must exist on the catalog's side, because the lookup
                                // result is used without a null test.
                                GetPositionDisplayByPosition(ToolCat.Pos).Fixed = EmbeddedBlob.ReadInt32(8876) != 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same walk and neighbour choice as UsablePosition, but sets Fixed on each catalog article
        /// itself. It first resets Fixed for every article, so articles outside both tables, or at
        /// listed positions, keep that reset value.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            var AToolCatArtikel = _ToolCatalog.ToolArticles.OrderByDescending(toolCatArtikel => toolCatArtikel.Pos);
            if (_ToolCatalog.Side == EmbeddedBlob.ReadInt32(8880))
            {
                AToolCatArtikel = _ToolCatalog.ToolArticles.OrderBy(toolCatArtikel => toolCatArtikel.Pos);
            }

            foreach (var ToolCat in AToolCatArtikel)
            {
                var AID = ToolCat.ID;
                var AIDRulesContains = mIrToolSystemDict.ContainsKey(Helper.CGetIRName(ref AID, mMachine.IRNumber));
                AID = ToolCat.ID;
                var AIDMillReducContains = mIrMillReducSpec.Contains(Helper.CGetIRName(ref AID, mMachine.IRNumber));
                ToolCat.Fixed = EmbeddedBlob.ReadInt32(8884) != 0;

                if (AIDRulesContains || AIDMillReducContains)
                {
                    var AIRPos = mIrToolSystemDict.FirstOrDefault(f =>
                    {
                        var AToolID = ToolCat.ID;
                        return f.Key == Helper.CGetIRName(ref AToolID, mMachine.IRNumber);
                    });

                    if (AIRPos.Value == null || !AIRPos.Value.Contains(ToolCat.Pos))
                    {
                        if (ToolCat.Pos <= EmbeddedBlob.ReadInt32(8888) && ToolCat.Pos > EmbeddedBlob.ReadInt32(8892) || ToolCat.Pos < EmbeddedBlob.ReadInt32(8896) && ToolCat.Pos >= EmbeddedBlob.ReadInt32(8900))
                        {
                            var ALPos = GetPositionDisplayByPosition(ToolCat.Pos + EmbeddedBlob.ReadInt32(8904));
                            if (ToolCat.Pos <= EmbeddedBlob.ReadInt32(8908) && ToolCat.Pos > EmbeddedBlob.ReadInt32(8912))
                            {
                                ALPos = GetPositionDisplayByPosition(ToolCat.Pos - EmbeddedBlob.ReadInt32(8916));
                            }
                            if (ALPos != null && ALPos.ToolNumber == EmbeddedBlob.ReadInt32(8920))
                            {
                                ALPos = GetPositionDisplayByPosition(ToolCat.Pos + EmbeddedBlob.ReadInt32(8924));
                                // These nested tests form the same range test that UsablePosition
                                // writes as one condition.
                                if (ToolCat.Pos <= EmbeddedBlob.ReadInt32(8928))
                                {
                                    if (ToolCat.Pos > EmbeddedBlob.ReadInt32(8932))
                                    {
                                        ALPos = GetPositionDisplayByPosition(ToolCat.Pos - EmbeddedBlob.ReadInt32(8936));
                                    }
                                }
                            }
                            // Unlike UsablePosition, this reads the Fixed flag of the neighbour's
                            // ToolArticle, which earlier iterations in this loop may have set.
                            // ToolArticle is dereferenced whenever the neighbour's IR name is in
                            // one of the tables.
                            if (ALPos == null || ALPos.IRName == null || (!mIrToolSystemDict.ContainsKey(ALPos.IRName) && !mIrMillReducSpec.Contains(ALPos.IRName) || !ALPos.ToolArticle.Fixed))
                            {
                                ToolCat.Fixed = EmbeddedBlob.ReadInt32(8940) != 0;
                            }
                        }
                    }
                }
            }
        }
    }
}
