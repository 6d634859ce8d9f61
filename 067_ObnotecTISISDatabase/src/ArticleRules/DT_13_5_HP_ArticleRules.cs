/*
 * Decides where the current tool article may be placed among the position displays of the tool
 * systems, and which positions and catalog articles stay usable or enabled. Both constructors fill
 * two shared collections: a table from manager-code strings to lists of position numbers, and a
 * plain list of manager-code strings. An article comes under the placement rules only when its
 * Manager, written with the invariant culture, is a key of the table or an entry of the list.
 * ListViewItemEnable and SetPossiblePosition first match article types against the catalog, then
 * call ValidArticlePosition, which holds the neighbour and pairing rules. UsablePosition and
 * UsableToolArticle walk the catalog in position order and read flags they may already have
 * changed on neighbouring positions, so the sort direction affects what they produce.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Resources;
using System.Collections.Generic;
using DelegateBinding;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.CommandManager;
using SolroTro.ServiceInterface;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Overrides the placement hooks of ArticleRulesBase. Machine, ToolCatalog, ToolArticle,
    /// ToolArticles and ToolSystemDisplays come from the base class, and every rule below reads
    /// them rather than keeping its own copies.
    /// </summary>
    public class DT_13_5_HP_ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps a manager code, as an invariant-culture string, to the position numbers listed for
        /// it. An article sitting on one of its listed positions skips the neighbour checks in
        /// ValidArticlePosition, UsablePosition and UsableToolArticle. A key can list one or two
        /// positions.
        /// </summary>
        private Dictionary<string, List<int>> muListToolLocation;
        /// <summary>
        /// Second set of manager codes. Being in this list alone is enough to bring an article
        /// under the rules. Its entries are also compared directly with the string Manager of
        /// PositionDisplay objects. Only Contains is ever called on it, so entry order has no
        /// effect.
        /// </summary>
        private List<string> muToolLocationList;

        #region Constructors
        /// <summary>
        /// Builds the rule tables without passing any context to the base class. Every rule method
        /// reads base members such as ToolCatalog and ToolSystemDisplays, so those must be set
        /// before any rule runs.
        /// </summary>
        public DT_13_5_HP_ArticleRules() :
            base()
        {
            // Keys and positions are read from embedded resources by offset. This table differs
            // from the one in the other constructor in offsets, in its set of keys and in some
            // list lengths, so the results depend on which constructor built the object.
            muListToolLocation = new Dictionary<string, List<int>>()
            {
                { EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(7620), EmbeddedBlob.ReadInt32(7624) } },
                { EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(7628) } },
                { EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(7632) } },
                { EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(7636) } },
                { EmbeddedStrings.ReadString(26550), new List<int>() { EmbeddedBlob.ReadInt32(7640) } },
                { EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(7644) } },
                { EmbeddedStrings.ReadString(26535), new List<int>() { EmbeddedBlob.ReadInt32(7648), EmbeddedBlob.ReadInt32(7652) } },
                { EmbeddedStrings.ReadString(26617), new List<int>() { EmbeddedBlob.ReadInt32(7656) } },
                { EmbeddedStrings.ReadString(26632), new List<int>() { EmbeddedBlob.ReadInt32(7660) } },
                { EmbeddedStrings.ReadString(26563), new List<int>() { EmbeddedBlob.ReadInt32(7664), EmbeddedBlob.ReadInt32(7668) } },
                { EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(7672), EmbeddedBlob.ReadInt32(7676) } },
                { EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(7680) } },
                { EmbeddedStrings.ReadString(26576), new List<int>() { EmbeddedBlob.ReadInt32(7684), EmbeddedBlob.ReadInt32(7688) } },
                { EmbeddedStrings.ReadString(26589), new List<int>() { EmbeddedBlob.ReadInt32(7692) } },
                { EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(7696), EmbeddedBlob.ReadInt32(7700) } },
                { EmbeddedStrings.ReadString(26602), new List<int>() { EmbeddedBlob.ReadInt32(7704) } },
                { EmbeddedStrings.ReadString(26647), new List<int>() { EmbeddedBlob.ReadInt32(7708) } },
                { EmbeddedStrings.ReadString(26379), new List<int>() { EmbeddedBlob.ReadInt32(7712) } },
                { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(7716) } },
                { EmbeddedStrings.ReadString(26662), new List<int>() { EmbeddedBlob.ReadInt32(7720) } },
                { EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(7724) } },
                { EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(7728) } },
                { EmbeddedStrings.ReadString(26392), new List<int>() { EmbeddedBlob.ReadInt32(7732) } },
            };
            // Holds the same entries in the same order as the list built in the other constructor.
            muToolLocationList = new List<string>()
            {
               EmbeddedStrings.ReadString(26379),
               EmbeddedStrings.ReadString(26509),
               EmbeddedStrings.ReadString(26353),
               EmbeddedStrings.ReadString(26496),
               EmbeddedStrings.ReadString(26366),
               EmbeddedStrings.ReadString(26470),
               EmbeddedStrings.ReadString(26366),
               EmbeddedStrings.ReadString(26589),
               EmbeddedStrings.ReadString(26392),
               EmbeddedStrings.ReadString(26314),
               EmbeddedStrings.ReadString(26647),
               EmbeddedStrings.ReadString(26675),
               EmbeddedStrings.ReadString(26327),
            };
        }

        /// <summary>
        /// Passes the machine, part file, catalog, current article, article collection and tool
        /// system displays to the base class, then builds this class's own rule tables.
        /// </summary>
        public DT_13_5_HP_ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) :
            base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            // Compared with the parameterless constructor, this table has an extra key, gives a
            // second position to one key that has only one there, and reads its positions from a
            // later block of offsets.
            muListToolLocation = new Dictionary<string, List<int>>()
            {
                { EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(7736), EmbeddedBlob.ReadInt32(7740) } },
                { EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(7744) } },
                { EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(7748) } },
                { EmbeddedStrings.ReadString(26496), new List<int>() { EmbeddedBlob.ReadInt32(7752), EmbeddedBlob.ReadInt32(7756) } },
                { EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(7760) } },
                { EmbeddedStrings.ReadString(26550), new List<int>() { EmbeddedBlob.ReadInt32(7764) } },
                { EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(7768), EmbeddedBlob.ReadInt32(7772) } },
                { EmbeddedStrings.ReadString(26535), new List<int>() { EmbeddedBlob.ReadInt32(7776), EmbeddedBlob.ReadInt32(7780) } },
                { EmbeddedStrings.ReadString(26617), new List<int>() { EmbeddedBlob.ReadInt32(7784) } },
                { EmbeddedStrings.ReadString(26632), new List<int>() { EmbeddedBlob.ReadInt32(7788) } },
                { EmbeddedStrings.ReadString(26563), new List<int>() { EmbeddedBlob.ReadInt32(7792), EmbeddedBlob.ReadInt32(7796) } },
                { EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(7800), EmbeddedBlob.ReadInt32(7804) } },
                { EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(7808) } },
                { EmbeddedStrings.ReadString(26576), new List<int>() { EmbeddedBlob.ReadInt32(7812), EmbeddedBlob.ReadInt32(7816) } },
                { EmbeddedStrings.ReadString(26589), new List<int>() { EmbeddedBlob.ReadInt32(7820) } },
                { EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(7824), EmbeddedBlob.ReadInt32(7828) } },
                { EmbeddedStrings.ReadString(26602), new List<int>() { EmbeddedBlob.ReadInt32(7832) } },
                { EmbeddedStrings.ReadString(26647), new List<int>() { EmbeddedBlob.ReadInt32(7836) } },
                { EmbeddedStrings.ReadString(26379), new List<int>() { EmbeddedBlob.ReadInt32(7840) } },
                { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(7844) } },
                { EmbeddedStrings.ReadString(26662), new List<int>() { EmbeddedBlob.ReadInt32(7848) } },
                { EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(7852) } },
                { EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(7856) } },
                { EmbeddedStrings.ReadString(26392), new List<int>() { EmbeddedBlob.ReadInt32(7860) } },
            };
            // Compared with this list, the table above is the larger collection. Code that checks
            // only the table keys will miss managers that appear only here.
            muToolLocationList = new List<string>()
            {
               EmbeddedStrings.ReadString(26379),
               EmbeddedStrings.ReadString(26509),
               EmbeddedStrings.ReadString(26353),
               EmbeddedStrings.ReadString(26496),
               EmbeddedStrings.ReadString(26366),
               EmbeddedStrings.ReadString(26470),
               EmbeddedStrings.ReadString(26366),
               EmbeddedStrings.ReadString(26589),
               EmbeddedStrings.ReadString(26392),
               EmbeddedStrings.ReadString(26314),
               EmbeddedStrings.ReadString(26647),
               EmbeddedStrings.ReadString(26675),
               EmbeddedStrings.ReadString(26327),
            };
        }
        #endregion Constructors
        
        /// <summary>
        /// Answers whether a list entry of the given display group should be enabled. It looks at
        /// every tool system whose catalog shares this catalog's ParametersManager and whose
        /// DisplayGroup matches, and returns true as soon as any position accepts the current
        /// article. If no tool system matches, the initial true is returned.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // The value is reset to true at each loop level. A tool system with no positions, or a
            // position whose checks leave it true, therefore ends the search with true.
            bool lbReturn = true;
            // The two Where filters run in sequence: first the shared ParametersManager, then the
            // requested display group.
            foreach (ToolSystemDisplay loToolSystemDisplay in ToolSystemDisplays.Where(loToolSystemDisplayTmp => loToolSystemDisplayTmp.ToolCatalog.ParametersManager == this.ToolCatalog.ParametersManager).Where(loToolSystemDisplayTmp => loToolSystemDisplayTmp.ToolCatalog.DisplayGroup == _DisplayGroup))
            {
                lbReturn = true;
                foreach (PositionDisplay loPosition in loToolSystemDisplay.Positions)
                {
                    lbReturn = true;
                    // Collects the articles already recorded at this position that have the same
                    // Manager as the current article and belong to the same ParametersManager.
                    List<ToolArticle> loPositionArticles = ToolArticles.Where(loToolArticleTmp => loToolArticleTmp.Manager == this.ToolArticle.Manager
                        && loToolArticleTmp.ParametersManager == this.ToolCatalog.ParametersManager
                        && loPosition.Position == loToolArticleTmp.Position).ToList();

                    // A position with no such articles takes its result from an embedded flag, and
                    // the inner loop below then does not run.
                    if (!loPositionArticles.Any())
                    {
                        lbReturn = EmbeddedBlob.ReadInt32(6976) != 0;
                    }
                    foreach (ToolArticle loToolArticle in loPositionArticles)
                    {
                        lbReturn = true;
                        // Only positions whose PositionState is 0 get the full check. Any other
                        // state takes a fixed flag.
                        if (loPosition.PositionState == 0)
                        {
                            // Every catalog article must pass Machine.MatchArticleAndArticlesType
                            // against the position's article. The first mismatch sets the flag and
                            // stops the scan.
                            foreach (ToolArticle _loToolArticle in this.ToolCatalog.ToolArticles)
                            {
                                if (!Machine.MatchArticleAndArticlesType(loToolArticle, _loToolArticle))
                                {
                                    lbReturn = EmbeddedBlob.ReadInt32(6980) != 0;
                                    break;
                                }
                            }
                            if (lbReturn)
                            {
                                // Counts how many of the position's articles have a catalog
                                // article with the same Manager whose designation matches after a
                                // fixed prefix is cut off and spaces are trimmed. Each article
                                // counts at most once because of the inner break.
                                int lnMatchCount = EmbeddedBlob.ReadInt32(6984);
                                foreach (ToolArticle loArticle in loPositionArticles)
                                {
                                    foreach (ToolArticle loCatalogArticle in this.ToolCatalog.ToolArticles)
                                    {
                                        // The && chain is evaluated left to right, so the two
                                        // length tests and the Manager test run before either
                                        // Substring call is reached.
                                        if (loCatalogArticle.ArticleDesignation.Length > EmbeddedBlob.ReadInt32(6988)
                                            && loArticle.ArticleDesignation.Length > EmbeddedBlob.ReadInt32(6992)
                                            && loCatalogArticle.Manager == loArticle.Manager
                                            && loCatalogArticle.ArticleDesignation.Substring(EmbeddedBlob.ReadInt32(6996)).Trim() == loArticle.ArticleDesignation.Substring(EmbeddedBlob.ReadInt32(7000)).Trim())
                                        {
                                            lnMatchCount += EmbeddedBlob.ReadInt32(7004);
                                            break;
                                        }
                                    }
                                }
                                // Example: a position holding three articles reaches this branch
                                // only when lnMatchCount equals 3.
                                if (lnMatchCount == loPositionArticles.Count)
                                {
                                    lbReturn = EmbeddedBlob.ReadInt32(7008) != 0;
                                }
                            }
                            // The neighbour and pairing rules are consulted only when the type and
                            // designation checks left the result true.
                            if (lbReturn)
                            {
                                lbReturn = ValidArticlePosition(loToolArticle, loPosition);
                            }
                        }
                        else
                        {
                            // PositionState is not 0, so the article checks are skipped for this
                            // position.
                            lbReturn = EmbeddedBlob.ReadInt32(7012) != 0;
                        }
                        // This break and the two below stop all three loops at the first true, so
                        // the first accepting article, position or tool system decides the result.
                        if (lbReturn)
                            break;
                    }
                    if (lbReturn)
                        break;
                }
                if (lbReturn)
                    break;
            }            
            // When every candidate was rejected, this holds the last value computed, not a
            // combination of all the values.
            return lbReturn;
        }
        #region SetPossiblePosition
        /// <summary>
        /// Looks up a position number across the tool systems that share this catalog's
        /// ParametersManager and returns the first match, or null when none has it. Callers compute
        /// neighbour numbers by adding or subtracting offsets, so a number outside the layout gives
        /// null.
        /// </summary>
        private PositionDisplay GetPositionDisplay(int _Position)
        {
            PositionDisplay loReturn = null;

            foreach (var loToolSystemDisplay in this.ToolSystemDisplays.Where(loToolSystemDisplayTmp => loToolSystemDisplayTmp.ToolCatalog.ParametersManager == this.ToolCatalog.ParametersManager))
            {
                // The first tool system that contains the number wins. Later systems with the same
                // number are not searched.
                loReturn = loToolSystemDisplay.Positions.FirstOrDefault(loPositionTmp => loPositionTmp.Position == _Position);
                if (loReturn != null)
                    break;
            }
            return loReturn;
        }

        /// <summary>
        /// Applies the placement rules for one article at one position and returns whether it may
        /// go there. Articles whose Manager is in neither collection get the default flag straight
        /// away. Some branches also write _ToolArticle.Enable as a side effect.
        /// </summary>
        private bool ValidArticlePosition(ToolArticle _ToolArticle, PositionDisplay _PositionDisplay)
        {
            // This is the result whenever no rule below overrides it.
            bool lbReturn = EmbeddedBlob.ReadInt32(7016) != 0;
            // Both collections are tested separately, because later branches need to know which
            // collection matched, not only whether one did.
            bool lbInListToolLocation = muListToolLocation.ContainsKey(_ToolArticle.Manager.ToString(CultureInfo.InvariantCulture));
            bool lbInToolLocationList = muToolLocationList.Contains(_ToolArticle.Manager.ToString(CultureInfo.InvariantCulture));

            if (lbInListToolLocation || lbInToolLocationList)
            {
                // FirstOrDefault on the dictionary returns a default pair with a null Value when
                // the key is absent. That happens when the manager is only in muToolLocationList,
                // so later code checks Value for null before reading it.
                KeyValuePair<string, List<int>> loToolLocation = muListToolLocation.FirstOrDefault(loToolLocationTmp => loToolLocationTmp.Key == _ToolArticle.Manager.ToString(CultureInfo.InvariantCulture));
                // A fixed reference position is looked up. Its occupant decides whether the first
                // block of special cases applies.
                PositionDisplay loFirstPosition = GetPositionDisplay(EmbeddedBlob.ReadInt32(7020));

                // The position must exist and carry an article, and that article's Manager must
                // equal an embedded value, before the early returns below are tried.
                if (loFirstPosition != null && loFirstPosition.ToolArticle != null && loFirstPosition.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7024))
                {
                    // One fixed manager on either of two fixed positions returns at once.
                    if (_ToolArticle.Manager == EmbeddedBlob.ReadInt32(7028)
                        && (_PositionDisplay.Position == EmbeddedBlob.ReadInt32(7032) || _PositionDisplay.Position == EmbeddedBlob.ReadInt32(7036)))
                    {
                        return EmbeddedBlob.ReadInt32(7040) != 0;
                    }
                    // Two fixed positions with PositionState 0, or one manager on one fixed
                    // position, also return at once.
                    if ((_PositionDisplay.Position == EmbeddedBlob.ReadInt32(7044) && _PositionDisplay.PositionState == 0)
                        || (_PositionDisplay.Position == EmbeddedBlob.ReadInt32(7048) && _PositionDisplay.PositionState == 0)
                        || (_ToolArticle.Manager == EmbeddedBlob.ReadInt32(7052) && _PositionDisplay.Position == EmbeddedBlob.ReadInt32(7056)))
                    {
                        return EmbeddedBlob.ReadInt32(7060) != 0;
                    }
                }
                else if (_ToolArticle.Manager == EmbeddedBlob.ReadInt32(7064))
                {
                    // For one fixed manager, two fixed neighbour positions are checked in order.
                    // The first one that holds an article with a governed manager other than an
                    // excluded value decides the result.
                    PositionDisplay loFirstNeighbour = GetPositionDisplay(EmbeddedBlob.ReadInt32(7068));
                    PositionDisplay loSecondNeighbour = GetPositionDisplay(EmbeddedBlob.ReadInt32(7072));

                    if (loFirstNeighbour != null && loFirstNeighbour.ToolArticle != null && loFirstNeighbour.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7076)
                        && (muListToolLocation.ContainsKey(loFirstNeighbour.ToolArticle.Manager.ToString(CultureInfo.InvariantCulture))
                            || muToolLocationList.Contains(loFirstNeighbour.ToolArticle.Manager.ToString(CultureInfo.InvariantCulture))))
                    {
                        // This writes the Enable flag of the article being checked as well as
                        // returning, so calling this method can change article state.
                        _ToolArticle.Enable = EmbeddedBlob.ReadInt32(7080) != 0;
                        return EmbeddedBlob.ReadInt32(7084) != 0;
                    }
                    if (loSecondNeighbour != null && loSecondNeighbour.ToolArticle != null && loSecondNeighbour.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7088)
                        && (muListToolLocation.ContainsKey(loSecondNeighbour.ToolArticle.Manager.ToString(CultureInfo.InvariantCulture))
                            || muToolLocationList.Contains(loSecondNeighbour.ToolArticle.Manager.ToString(CultureInfo.InvariantCulture))))
                    {
                        _ToolArticle.Enable = EmbeddedBlob.ReadInt32(7092) != 0;
                        return EmbeddedBlob.ReadInt32(7096) != 0;
                    }
                }

                // The position is one of those listed for this manager, so the pairing rule
                // decides the result and the neighbour rules below are skipped.
                if (loToolLocation.Value != null && loToolLocation.Value.Contains(_PositionDisplay.Position))
                {
                    // The paired position is normally found by subtracting an offset. Inside a
                    // fixed range an offset is added instead.
                    PositionDisplay loPairPosition = GetPositionDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(7100));
                    if (_PositionDisplay.Position <= EmbeddedBlob.ReadInt32(7104) && _PositionDisplay.Position >= EmbeddedBlob.ReadInt32(7108))
                    {
                        loPairPosition = GetPositionDisplay(_PositionDisplay.Position + EmbeddedBlob.ReadInt32(7112));
                    }
                    // The pair counts only when the article's manager is in both collections and
                    // the pair position's own Manager string is in the list.
                    if (lbInListToolLocation && lbInToolLocationList && muToolLocationList.Contains(loPairPosition.Manager))
                    {
                        return EmbeddedBlob.ReadInt32(7116) != 0;
                    }
                    return EmbeddedBlob.ReadInt32(7120) != 0;
                }

                // The neighbour rules apply only inside two position ranges. Outside them,
                // lbReturn keeps its default unless the last block changes it.
                if (_PositionDisplay.Position > EmbeddedBlob.ReadInt32(7124) && _PositionDisplay.Position <= EmbeddedBlob.ReadInt32(7128)
                    || _PositionDisplay.Position < EmbeddedBlob.ReadInt32(7132) && _PositionDisplay.Position >= EmbeddedBlob.ReadInt32(7136))
                {
                    // The neighbour is taken above the position by default, and below it inside
                    // the first range.
                    PositionDisplay loNeighbour = GetPositionDisplay(_PositionDisplay.Position + EmbeddedBlob.ReadInt32(7140));
                    if (_PositionDisplay.Position > EmbeddedBlob.ReadInt32(7144) && _PositionDisplay.Position <= EmbeddedBlob.ReadInt32(7148))
                    {
                        loNeighbour = GetPositionDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(7152));
                    }

                    // The neighbour has a PositionState other than 0 and is marked Usable, so its
                    // Manager string decides the result.
                    if (loNeighbour != null && loNeighbour.PositionState != 0 && loNeighbour.Usable)
                    {
                        // When the neighbour's manager is not a table key, the article's own
                        // membership picks between two flags. An article in the table whose
                        // neighbour is in the list keeps the current value.
                        if (!muListToolLocation.ContainsKey(loNeighbour.Manager))
                        {
                            if (!lbInListToolLocation)
                            {
                                lbReturn = EmbeddedBlob.ReadInt32(7160) != 0;
                            }
                            else if (!muToolLocationList.Contains(loNeighbour.Manager))
                            {
                                lbReturn = EmbeddedBlob.ReadInt32(7156) != 0;
                            }
                        }
                        else if (loNeighbour.Manager == EmbeddedStrings.ReadString(26353)
                            || loNeighbour.Manager == EmbeddedStrings.ReadString(26327)
                            || loNeighbour.Manager == EmbeddedStrings.ReadString(26340)
                            || loNeighbour.Manager == EmbeddedStrings.ReadString(26366)
                            || loNeighbour.Manager == EmbeddedStrings.ReadString(26535))
                        {
                            // Five fixed manager strings, all of them table keys, take their own
                            // flag when found on the neighbour.
                            lbReturn = EmbeddedBlob.ReadInt32(7164) != 0;
                        }
                        else if (lbInToolLocationList && muToolLocationList.Contains(loNeighbour.Manager))
                        {
                            // Reached only when the neighbour's manager is a table key outside the
                            // five fixed strings. The result then depends on both article and
                            // neighbour being in the list.
                            lbReturn = EmbeddedBlob.ReadInt32(7168) != 0;
                        }
                    }
                    else if (loNeighbour != null && loNeighbour.PositionState == 0
                        && (_ToolArticle.Manager == EmbeddedBlob.ReadInt32(7172)
                            || _ToolArticle.Manager == EmbeddedBlob.ReadInt32(7176)
                            || _ToolArticle.Manager == EmbeddedBlob.ReadInt32(7180)
                            || _ToolArticle.Manager == EmbeddedBlob.ReadInt32(7184)))
                    {
                        // For four fixed article managers next to a neighbour with PositionState
                        // 0, a second neighbour is looked up further away. Two of those managers
                        // use a different distance.
                        loNeighbour = GetPositionDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(7188));
                        // Only two of the four managers from the previous test use the second
                        // distance.
                        if (_ToolArticle.Manager == EmbeddedBlob.ReadInt32(7192) || _ToolArticle.Manager == EmbeddedBlob.ReadInt32(7196))
                        {
                            loNeighbour = GetPositionDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(7200));
                        }

                        // Tested in order: the second neighbour has PositionState 0; its Manager
                        // is not a table key; its article has one of four fixed managers. The
                        // first test that holds sets the flag.
                        if (loNeighbour != null && loNeighbour.PositionState == 0)
                        {
                            lbReturn = EmbeddedBlob.ReadInt32(7204) != 0;
                        }
                        else if (loNeighbour != null && !muListToolLocation.ContainsKey(loNeighbour.Manager))
                        {
                            lbReturn = EmbeddedBlob.ReadInt32(7208) != 0;
                        }
                        else if (loNeighbour != null && loNeighbour.ToolArticle != null
                            && (loNeighbour.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7212)
                                || loNeighbour.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7216)
                                || loNeighbour.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7220)
                                || loNeighbour.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7224)))
                        {
                            lbReturn = EmbeddedBlob.ReadInt32(7228) != 0;
                        }
                    }
                    else
                    {
                        // Covers a missing neighbour, an occupied neighbour that is not Usable,
                        // and a neighbour with PositionState 0 when the article's manager is not
                        // among the four fixed ones.
                        lbReturn = EmbeddedBlob.ReadInt32(7232) != 0;
                    }
                }

                // For one fixed manager, this final check overrides anything set by the neighbour
                // rules above. The result depends on whether a fixed check position has
                // PositionState 0 and, if not, on its article's manager.
                if (_ToolArticle.Manager == EmbeddedBlob.ReadInt32(7236))
                {
                    PositionDisplay loCheckPosition = GetPositionDisplay(EmbeddedBlob.ReadInt32(7240));
                    if (loCheckPosition.PositionState != 0)
                    {
                        // Eight accepted managers share one flag. Any other manager on the check
                        // position gets the other flag.
                        int lnManager = loCheckPosition.ToolArticle.Manager;
                        if (lnManager == EmbeddedBlob.ReadInt32(7244)
                            || lnManager == EmbeddedBlob.ReadInt32(7248)
                            || lnManager == EmbeddedBlob.ReadInt32(7252)
                            || lnManager == EmbeddedBlob.ReadInt32(7256)
                            || lnManager == EmbeddedBlob.ReadInt32(7260)
                            || lnManager == EmbeddedBlob.ReadInt32(7264)
                            || lnManager == EmbeddedBlob.ReadInt32(7268)
                            || lnManager == EmbeddedBlob.ReadInt32(7272))
                        {
                            lbReturn = EmbeddedBlob.ReadInt32(7276) != 0;
                        }
                        else
                        {
                            lbReturn = EmbeddedBlob.ReadInt32(7280) != 0;
                        }
                    }
                    else
                    {
                        lbReturn = EmbeddedBlob.ReadInt32(7284) != 0;
                    }
                }
            }
            // Returns either the default or the last rule that assigned a value, since the later
            // blocks overwrite the earlier ones.
            return lbReturn;
        }

        /// <summary>
        /// Sets Enable on every position display for the current article. A position is disabled
        /// only when its matching article fails the catalog type match or ValidArticlePosition.
        /// Nothing happens when no current article is set.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (this.ToolArticle != null)
            {
                // Unlike ListViewItemEnable, this visits every tool system without filtering. The
                // ParametersManager filter sits in the article query instead.
                foreach (var loToolSystemDisplay in this.ToolSystemDisplays)
                {
                    foreach (var loPositionDisplay in loToolSystemDisplay.Positions)
                    {
                        // The PositionState test depends only on the position. A position whose
                        // state is not 0 therefore never finds an article and falls through to
                        // Enable = true.
                        ToolArticle loToolArticle = ToolArticles.FirstOrDefault(loArticleTmp => loArticleTmp.Manager == this.ToolArticle.Manager
                            && loPositionDisplay.Position == loArticleTmp.Position
                            && loPositionDisplay.PositionState == 0
                            && loArticleTmp.ParametersManager == this.ToolCatalog.ParametersManager);
                        
                        if (loToolArticle != null)
                        {
                            // An empty catalog has nothing to match against, so the position
                            // starts enabled.
                            if (this.ToolCatalog.ToolArticles.Count == 0)
                            {
                                loPositionDisplay.Enable = true;
                            }
                            else
                            {
                                // Each successful match sets true, and the first failure sets
                                // false and stops. Example: with catalog articles A, B and C, if B
                                // fails, Enable ends false and C is not tested.
                                foreach (ToolArticle _loToolArticle in this.ToolCatalog.ToolArticles)
                                {
                                    if (!Machine.MatchArticleAndArticlesType(loToolArticle, _loToolArticle))
                                    {
                                        loPositionDisplay.Enable = false;
                                        break;
                                    }
                                    else
                                    {
                                        loPositionDisplay.Enable = true;
                                    }
                                }
                            }
                            if (loPositionDisplay.Enable)
                            {
                                // ValidArticlePosition is only asked when the type match passed,
                                // and its answer replaces Enable.
                                loPositionDisplay.Enable = ValidArticlePosition(loToolArticle, loPositionDisplay);
                            }
                        }
                        else
                        {
                            // Positions with no matching article are always enabled.
                            loPositionDisplay.Enable = true;
                        }
                    }
                }
            }
        }
        #endregion SetPossiblePosition        
        #region UsablePosition
        /// <summary>
        /// Marks catalog positions as not usable when their article is governed by the tables but
        /// neither sits on a listed position nor has a suitable neighbour. Positions that are
        /// skipped keep their current Usable value.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Descending position order is the default. One ParametersManager value switches to
            // ascending. Since neighbours' Usable flags are read below, positions handled earlier
            // can change the outcome for later ones.
            var x = (from loToolArticle in _ToolCatalog.ToolArticles orderby loToolArticle.Position descending select loToolArticle);

            if (_ToolCatalog.ParametersManager == EmbeddedBlob.ReadInt32(7376))
            {
                x = (from loToolArticle in _ToolCatalog.ToolArticles orderby loToolArticle.Position select loToolArticle);
            }
            foreach (ToolArticle loToolArticle in x)
            {
                // Only articles whose manager is in either collection are examined. All others are
                // left untouched.
                if (muListToolLocation.ContainsKey(loToolArticle.Manager.ToString(CultureInfo.InvariantCulture)) || muToolLocationList.Contains(loToolArticle.Manager.ToString(CultureInfo.InvariantCulture)))
                {
                    KeyValuePair<string, List<int>> loToolLocation = muListToolLocation.FirstOrDefault(loToolLocationTmp => loToolLocationTmp.Key == loToolArticle.Manager.ToString(CultureInfo.InvariantCulture));

                    // An article on one of its listed positions is skipped.
                    if (loToolLocation.Value != null && loToolLocation.Value.Contains(loToolArticle.Position))
                    {
                        continue;
                    }
                    // Positions outside both ranges, other than one special position, are skipped
                    // as well.
                    if ((loToolArticle.Position > EmbeddedBlob.ReadInt32(7380) || loToolArticle.Position <= EmbeddedBlob.ReadInt32(7384))
                        && (loToolArticle.Position >= EmbeddedBlob.ReadInt32(7388) || loToolArticle.Position < EmbeddedBlob.ReadInt32(7392))
                        && loToolArticle.Position != EmbeddedBlob.ReadInt32(7396))
                    {
                        continue;
                    }

                    if (loToolArticle.Position != EmbeddedBlob.ReadInt32(7400))
                    {
                        // The neighbour is looked up with an offset in one direction, or in the
                        // other direction inside a fixed range.
                        PositionDisplay loPositionDisplay = GetPositionDisplay(loToolArticle.Position + EmbeddedBlob.ReadInt32(7404));
                        if (loToolArticle.Position <= EmbeddedBlob.ReadInt32(7408) && loToolArticle.Position > EmbeddedBlob.ReadInt32(7412))
                        {
                            loPositionDisplay = GetPositionDisplay(loToolArticle.Position - EmbeddedBlob.ReadInt32(7416));
                        }
                        // If that neighbour has a particular PositionState, a second, further
                        // neighbour replaces it, following the same direction rule.
                        if (loPositionDisplay != null && (int)loPositionDisplay.PositionState == EmbeddedBlob.ReadInt32(7420))
                        {
                            loPositionDisplay = GetPositionDisplay(loToolArticle.Position + EmbeddedBlob.ReadInt32(7424));
                            if (loToolArticle.Position <= EmbeddedBlob.ReadInt32(7428) && loToolArticle.Position > EmbeddedBlob.ReadInt32(7432))
                            {
                                loPositionDisplay = GetPositionDisplay(loToolArticle.Position - EmbeddedBlob.ReadInt32(7436));
                            }
                        }

                        // A neighbour with a governed Manager string that is still Usable keeps
                        // this position usable. Such a neighbour may already have been marked
                        // unusable earlier in this loop.
                        if (loPositionDisplay != null && loPositionDisplay.Manager != null
                            && (muListToolLocation.ContainsKey(loPositionDisplay.Manager) || muToolLocationList.Contains(loPositionDisplay.Manager))
                            && loPositionDisplay.Usable)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        // For the special position, positions are walked from a start index by a
                        // fixed step while their state equals a given value, and the walk stops
                        // when a lookup returns null.
                        int lnIndex = EmbeddedBlob.ReadInt32(7440);
                        PositionDisplay lOPositionDisplayTmp = GetPositionDisplay(lnIndex);

                        while ((int)lOPositionDisplayTmp.PositionState == EmbeddedBlob.ReadInt32(7448))
                        {
                            lOPositionDisplayTmp = GetPositionDisplay(lnIndex += EmbeddedBlob.ReadInt32(7444));

                            if (lOPositionDisplayTmp == null)
                                break;
                        }
                        // The walk ends on the first position in a different state. If that
                        // position carries one of eight accepted managers, this position stays
                        // usable.
                        if (lOPositionDisplayTmp != null && lOPositionDisplayTmp.ToolArticle != null)
                        {
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7452))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7456))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7460))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7464))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7468))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7472))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7476))
                                continue;
                            if (lOPositionDisplayTmp.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7480))
                                continue;
                        }
                    }

                    // Reached only when no skip applied. The Usable flag is set on the article's
                    // own position display, looked up through GetPositionDisplay.
                    GetPositionDisplay(loToolArticle.Position).Usable = EmbeddedBlob.ReadInt32(7484) != 0;
                }                
            }
        }
        #endregion UsablePosition
        #region UsableToolArticle
        /// <summary>
        /// Recomputes Enable for every catalog article. Each article starts enabled, and governed
        /// articles are disabled when the neighbour rules fail. As in UsablePosition, neighbours
        /// handled earlier in the loop can change the outcome for later ones.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Descending position order by default, ascending for one ParametersManager value.
            // Neighbour articles' Enable flags are read below, so this order matters.
            var lOrderedToolArticleList = _ToolCatalog.ToolArticles.OrderByDescending(loToolArticleTmp => loToolArticleTmp.Position);

            if (_ToolCatalog.ParametersManager == EmbeddedBlob.ReadInt32(7488))
            {
                lOrderedToolArticleList = _ToolCatalog.ToolArticles.OrderBy(loToolArticleTmp => loToolArticleTmp.Position);
            }
            foreach (ToolArticle loToolArticle in lOrderedToolArticleList)
            {
                bool lbInListToolLocation = muListToolLocation.ContainsKey(loToolArticle.Manager.ToString(CultureInfo.InvariantCulture));
                bool lbInToolLocationList = muToolLocationList.Contains(loToolArticle.Manager.ToString(CultureInfo.InvariantCulture));

                // Enabled first, so articles outside the rules and positions that no branch below
                // covers end up enabled.
                loToolArticle.Enable = true;

                if (lbInListToolLocation || lbInToolLocationList)
                {
                    KeyValuePair<string, List<int>> loToolLocation = muListToolLocation.FirstOrDefault(loToolLocationTmp => loToolLocationTmp.Key == loToolArticle.Manager.ToString(CultureInfo.InvariantCulture));

                    // An article on one of its listed positions stays enabled. So does one whose
                    // manager is only in the list and whose position falls outside the ranges
                    // tested next.
                    if (loToolLocation.Value == null || !loToolLocation.Value.Contains(loToolArticle.Position))
                    {
                        // Inside either range, the neighbour rule applies.
                        if (loToolArticle.Position <= EmbeddedBlob.ReadInt32(7496) && loToolArticle.Position > EmbeddedBlob.ReadInt32(7500)
                            || loToolArticle.Position < EmbeddedBlob.ReadInt32(7504) && loToolArticle.Position >= EmbeddedBlob.ReadInt32(7508))
                        {
                            // The neighbour is looked up with the same direction switch and the
                            // same second-step rule as in UsablePosition.
                            PositionDisplay lOPositionDisplay = GetPositionDisplay(loToolArticle.Position + EmbeddedBlob.ReadInt32(7512));
                            if (loToolArticle.Position <= EmbeddedBlob.ReadInt32(7516) && loToolArticle.Position > EmbeddedBlob.ReadInt32(7520))
                            {
                                lOPositionDisplay = GetPositionDisplay(loToolArticle.Position - EmbeddedBlob.ReadInt32(7524));
                            }
                            if (lOPositionDisplay != null && (int)lOPositionDisplay.PositionState == EmbeddedBlob.ReadInt32(7528))
                            {
                                lOPositionDisplay = GetPositionDisplay(loToolArticle.Position + EmbeddedBlob.ReadInt32(7532));
                                if (loToolArticle.Position <= EmbeddedBlob.ReadInt32(7536) && loToolArticle.Position > EmbeddedBlob.ReadInt32(7540))
                                {
                                    lOPositionDisplay = GetPositionDisplay(loToolArticle.Position - EmbeddedBlob.ReadInt32(7544));
                                }
                            }
                            // The article is disabled if the neighbour is missing, has no Manager,
                            // has a Manager in neither collection, or carries an article that is
                            // already disabled.
                            if (lOPositionDisplay == null || lOPositionDisplay.Manager == null
                                || (!muListToolLocation.ContainsKey(lOPositionDisplay.Manager) && !muToolLocationList.Contains(lOPositionDisplay.Manager))
                                || !lOPositionDisplay.ToolArticle.Enable)
                            {
                                loToolArticle.Enable = false;
                            }
                        }
                        else if (loToolArticle.Position == EmbeddedBlob.ReadInt32(7552))
                        {
                            // For the special position, the walk from a start index by a fixed
                            // step continues while positions share a given state, and ends at
                            // null.
                            int lnIndex = EmbeddedBlob.ReadInt32(7556);
                            PositionDisplay lOPositionDisplayTmp = GetPositionDisplay(lnIndex);

                            while ((int)lOPositionDisplayTmp.PositionState == EmbeddedBlob.ReadInt32(7564))
                            {
                                lOPositionDisplayTmp = GetPositionDisplay(lnIndex += EmbeddedBlob.ReadInt32(7560));

                                if (lOPositionDisplayTmp == null)
                                    break;
                            }
                            // The article is disabled unless the walk ends on a position whose
                            // article has one of eight accepted managers.
                            if (lOPositionDisplayTmp == null || lOPositionDisplayTmp.ToolArticle == null
                                || (lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7568)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7572)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7576)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7580)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7584)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7588)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7592)
                                    && lOPositionDisplayTmp.ToolArticle.Manager != EmbeddedBlob.ReadInt32(7596)))
                            {
                                loToolArticle.Enable = false;
                            }
                        }
                    }
                }                
            }
        }
        #endregion UsableToolArticle
        #region ListeFonction


        /// <summary>
        /// Decides whether the next tool system should be shown. It returns true when either
        /// argument is null or the next system's catalog type is HP. For other catalog types it
        /// depends on what occupies one fixed position.
        /// </summary>
        public override bool VisibleToolSystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NexToolSystemDisplay)
        {
            if (_ToolSystemDisplays != null && _NexToolSystemDisplay != null)
            {
                // Only catalog types other than HP get the fixed-position check.
                if (_NexToolSystemDisplay.ToolCatalog.ToolCatalogType != Obnotec.DNCLib.Part.Data.ToolCatalogType.HP)
                {
                    // The tool system holding a fixed position number is found first, and then a
                    // position on that system is picked by a second embedded number.
                    ToolSystemDisplay loPositionToolSystem = _ToolSystemDisplays.FirstOrDefault(loToolSystemDisplayTmp => loToolSystemDisplayTmp.Positions.Any(loPositionTmp => loPositionTmp.Position == EmbeddedBlob.ReadInt32(15468)));
                    PositionDisplay _PositionDisplay = loPositionToolSystem == null ? null : loPositionToolSystem.Positions.FirstOrDefault(loPositionTmp => loPositionTmp.Position == EmbeddedBlob.ReadInt32(15472));

                    if (_PositionDisplay != null)
                    {
                        // The result comes from the occupant's Manager only when PositionState is
                        // 0. Any other state, or a missing position, gives false.
                        if (_PositionDisplay.PositionState == 0)
                        {
                            return _PositionDisplay.ToolArticle.Manager == EmbeddedBlob.ReadInt32(7608);
                        }
                    }
                    // The catalog type is not HP, and the fixed position was missing or its
                    // PositionState was not 0.
                    return false;
                }
            }
            // Null arguments and HP catalogs both leave the tool system visible.
            return true;
        }
        #endregion ListeFonction

    }
}
