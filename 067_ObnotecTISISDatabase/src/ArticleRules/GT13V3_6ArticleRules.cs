/*
 * Decides, for one machine's tool catalog, which magazine positions an article may occupy, whether
 * a display group can be enabled, whether a mounted article may be removed, and which positions
 * and catalog articles stay usable. It does this by combining Machine.TestToolCompatibility with
 * position rules keyed on article code. mRuleDictionary maps an article code string to the PLC
 * addresses where that article is allowed directly, and mRadialToolList marks codes treated as
 * radially mounted; both are only read. Neighbouring positions are found by PLC address through
 * SearchArticlePositionDisplay. Machine, ToolCatalog, ToolArticle, Articles and ToolSystemDisplays
 * come from the base class, which the second constructor feeds with its arguments.
 */
namespace Obnotec.TISIS.Database.ArticleRules
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using DelegateBinding;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.CommandManager;
    using Obnotec.TISIS.Database.Model;

    /// <summary>
    /// Article rules for one machine type, built on ArticleRulesBase and overriding its position,
    /// removal and usability checks.
    /// </summary>
    public class GT13V3_6ArticleRules : ArticleRulesBase
    {
        #region Definición de variables

        /// <summary>
        /// Keys are article codes as strings, matched against
        /// ArticleCode.ToString(CultureInfo.InvariantCulture) and against
        /// PositionDisplay.ArticleNumber; each value lists one or two PLC addresses. Callers look
        /// entries up with FirstOrDefault, which yields a default KeyValuePair whose Value is null
        /// when the code is absent, so they test Value != null before using the list.
        /// </summary>
        private readonly Dictionary<string, List<int>> mRuleDictionary = new Dictionary<string, List<int>>
        {
            { EmbeddedStrings.ReadString(26301), new List<int> { EmbeddedBlob.ReadInt32(12540), EmbeddedBlob.ReadInt32(12544) } },
            { EmbeddedStrings.ReadString(26470), new List<int> { EmbeddedBlob.ReadInt32(12548), EmbeddedBlob.ReadInt32(12552) } },
            { EmbeddedStrings.ReadString(26379), new List<int> { EmbeddedBlob.ReadInt32(12556) } },
            { EmbeddedStrings.ReadString(26327), new List<int> { EmbeddedBlob.ReadInt32(12560) } },
            { EmbeddedStrings.ReadString(26392), new List<int> { EmbeddedBlob.ReadInt32(12564) } },
            { EmbeddedStrings.ReadString(26353), new List<int> { EmbeddedBlob.ReadInt32(12568) } },
            { EmbeddedStrings.ReadString(26731), new List<int> { EmbeddedBlob.ReadInt32(12572) } },
            { EmbeddedStrings.ReadString(26314), new List<int> { EmbeddedBlob.ReadInt32(12576), EmbeddedBlob.ReadInt32(12580) } },
            { EmbeddedStrings.ReadString(26340), new List<int> { EmbeddedBlob.ReadInt32(12584) } },
            { EmbeddedStrings.ReadString(26405), new List<int> { EmbeddedBlob.ReadInt32(12588), EmbeddedBlob.ReadInt32(12592) } },
            { EmbeddedStrings.ReadString(26509), new List<int> { EmbeddedBlob.ReadInt32(12596), EmbeddedBlob.ReadInt32(12600) } },
            { EmbeddedStrings.ReadString(26483), new List<int> { EmbeddedBlob.ReadInt32(12604) } },
            { EmbeddedStrings.ReadString(26418), new List<int> { EmbeddedBlob.ReadInt32(12608), EmbeddedBlob.ReadInt32(12612) } },
            { EmbeddedStrings.ReadString(26431), new List<int> { EmbeddedBlob.ReadInt32(12616), EmbeddedBlob.ReadInt32(12620) } },
            { EmbeddedStrings.ReadString(26366), new List<int> { EmbeddedBlob.ReadInt32(12624) } },
            { EmbeddedStrings.ReadString(26444), new List<int> { EmbeddedBlob.ReadInt32(12628) } },
            { EmbeddedStrings.ReadString(26457), new List<int> { EmbeddedBlob.ReadInt32(12632) } },
            { EmbeddedStrings.ReadString(26496), new List<int> { EmbeddedBlob.ReadInt32(12636), EmbeddedBlob.ReadInt32(12640) } },
            { EmbeddedStrings.ReadString(26522), new List<int> { EmbeddedBlob.ReadInt32(12644), EmbeddedBlob.ReadInt32(12648) } },
        };

        // Lista de útiles que están montados radialmente
        private readonly List<string> mRadialToolList = new List<string>
        {
            EmbeddedStrings.ReadString(26470),
            EmbeddedStrings.ReadString(26379),
            EmbeddedStrings.ReadString(26483),
            EmbeddedStrings.ReadString(26314),
            EmbeddedStrings.ReadString(26496),
            EmbeddedStrings.ReadString(26522),
            EmbeddedStrings.ReadString(26392),
            EmbeddedStrings.ReadString(26509),
            EmbeddedStrings.ReadString(26353),
            EmbeddedStrings.ReadString(26731),
        };

        #endregion

        #region Constructores
        /// <summary>
        /// Leaves all initialisation to the base constructor.
        /// </summary>
        public GT13V3_6ArticleRules()
            : base()
        {

        }

        /// <summary>
        /// Forwards the machine, part file, catalog, current article, article collection and system
        /// displays unchanged to the base class.
        /// </summary>
        public GT13V3_6ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog,
            ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }

        #endregion

        /// <summary>
        /// Walks the systems of this machine in the given display group, their positions and the
        /// articles matching each position, and stops at the first level that produces true. When
        /// nothing succeeds, the value returned is whatever the last step assigned, not a combined
        /// result.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Only displays whose configured system belongs to the catalog's machine are
            // considered here and in the group filter below.
            var vSystemDisplays = ToolSystemDisplays.Where(sp => sp.ConfiguredSystem.MachineId == this.ToolCatalog.MachineId);

            // Returned unchanged when no system of this machine is in the requested group.
            bool vResult = EmbeddedBlob.ReadInt32(12284) != 0;

            foreach (ToolSystemDisplay vToolSystem in vSystemDisplays.Where(sp => sp.ConfiguredSystem.Group == _DisplayGroup))
            {
                // Reassigned for each system, and again for each position below, so an outcome
                // from an earlier position does not carry into the next one.
                vResult = EmbeddedBlob.ReadInt32(12288) != 0;

                foreach (var ArticlePosition in vToolSystem.PositionDisplays)
                {
                    vResult = EmbeddedBlob.ReadInt32(12292) != 0;

                    // Articles with the current article code on this machine are kept only if
                    // their PlcAddress equals this position's; every other article is kept or
                    // dropped by one stored flag, the same for all of them. Example: current code
                    // 500, position address 7; a code 500 article on this machine at address 7 is
                    // kept, one at address 9 is dropped.
                    var vArticles = this.Articles.Where(a => (a.ArticleCode == this.ToolArticle.ArticleCode && a.MachineId == this.ToolCatalog.MachineId)
                                                                 ? ArticlePosition.PlcAddress == a.PlcAddress
                                                                 : EmbeddedBlob.ReadInt32(15564) != 0).ToList();

                    // With an empty list the inner foreach does not run, so this assignment is
                    // what the position-level break check sees.
                    if (!vArticles.Any())
                    {
                        vResult = EmbeddedBlob.ReadInt32(12296) != 0;
                    }

                    foreach (var vArticle in vArticles)
                    {
                        vResult = EmbeddedBlob.ReadInt32(12292) != 0;
                        // Compatibility and rules are evaluated only when the position's
                        // ArticleState is zero; any other state takes the flag assigned in the
                        // else branch.
                        if (ArticlePosition.ArticleState == 0)
                        {
                            // The first catalog article that the machine reports as incompatible
                            // with this article settles the result and ends the scan.
                            foreach (var ArticleInPosition in this.ToolCatalog.ToolArticles)
                            {
                                if (!this.Machine.TestToolCompatibility(vArticle, ArticleInPosition))
                                {
                                    vResult = EmbeddedBlob.ReadInt32(12300) != 0;
                                    break;
                                }
                            }

                            if (vResult)
                            {
                                // Counts how many of the filtered articles have a match in the
                                // catalog; compared with the list size below.
                                int vArticlesinMagazinesCount = EmbeddedBlob.ReadInt32(12304);

                                foreach (var vMountedArticle in vArticles)
                                {
                                    foreach (var vCatalogArticle in this.ToolCatalog.ToolArticles)
                                    {
                                        // A match needs both designations longer than a threshold,
                                        // the same article code, and equal suffixes from a fixed
                                        // offset after ToUpper, so the comparison ignores letter
                                        // case.
                                        if (vCatalogArticle.ColloquialDesignation.Length > EmbeddedBlob.ReadInt32(12308)
                                            && vMountedArticle.ColloquialDesignation.Length > EmbeddedBlob.ReadInt32(12312)
                                            && vCatalogArticle.ArticleCode == vMountedArticle.ArticleCode
                                            && vCatalogArticle.ColloquialDesignation.Substring(EmbeddedBlob.ReadInt32(12316)).ToUpper() == vMountedArticle.ColloquialDesignation.Substring(EmbeddedBlob.ReadInt32(12320)).ToUpper())
                                        {
                                            vArticlesinMagazinesCount += EmbeddedBlob.ReadInt32(12324);
                                            // The break stops further catalog checks, so each
                                            // mounted article adds to the counter at most once.
                                            break;
                                        }
                                    }
                                }

                                // Only when every filtered article found a catalog match is the
                                // result overwritten.
                                if (vArticlesinMagazinesCount == vArticles.Count())
                                {
                                    vResult = EmbeddedBlob.ReadInt32(12328) != 0;
                                }
                            }

                            if (vResult)
                            {
                                // Position rules run only if compatibility and the magazine count
                                // check left the result true.
                                vResult = this.TestPositionRules(vArticle, ArticlePosition);
                            }
                        }
                        else
                        {
                            vResult = EmbeddedBlob.ReadInt32(12332) != 0;
                        }

                        // The three breaks cascade so that the first true result ends the article,
                        // position and system loops in turn.
                        if (vResult)
                        {
                            break;
                        }
                    }

                    if (vResult)
                    {
                        break;
                    }
                }

                if (vResult)
                {
                    break;
                }
            }

            return vResult;
        }

        /// <summary>
        /// Returns the first position with the given PLC address among this machine's systems, in
        /// ToolSystemDisplays order, or null. Callers pass addresses shifted by fixed offsets to
        /// reach neighbours, and an address with no display simply yields null.
        /// </summary>
        private PositionDisplay SearchArticlePositionDisplay(int PositionDisplayCounter)
        {
            PositionDisplay vResult = null;

            foreach (var vToolSystemDisplay in this.ToolSystemDisplays.Where(td => td.ConfiguredSystem.MachineId == this.ToolCatalog.MachineId))
            {
                vResult = vToolSystemDisplay.PositionDisplays.FirstOrDefault(ap => ap.PlcAddress == PositionDisplayCounter);

                if (vResult != null)
                {
                    break;
                }
            }

            return vResult;
        }

        /// <summary>
        /// Articles neither in mRuleDictionary nor in mRadialToolList get the initial flag
        /// unchanged. Otherwise it checks the article's own listed addresses first, then two
        /// address windows in which the neighbouring positions decide.
        /// </summary>
        private bool TestPositionRules(ToolArticle ToolArticle, PositionDisplay ArticlePosition)
        {
            bool vResult = EmbeddedBlob.ReadInt32(12336) != 0;

            // The code is formatted with the invariant culture so that it compares with the string
            // keys the same way under any locale, for example code 1234 becomes "1234".
            bool vIsRuleArticle = this.mRuleDictionary.ContainsKey(ToolArticle.ArticleCode.ToString(CultureInfo.InvariantCulture));
            bool vIsRadial = this.mRadialToolList.Contains(ToolArticle.ArticleCode.ToString(CultureInfo.InvariantCulture));

            if (vIsRuleArticle | vIsRadial)
            {
                // For an article that is only in the radial list, Value is null and the
                // listed-address branch is skipped.
                KeyValuePair<string, List<int>> vItem = this.mRuleDictionary.FirstOrDefault(rd => rd.Key == ToolArticle.ArticleCode.ToString(CultureInfo.InvariantCulture));

                // On one of the article's own listed addresses the result is returned at once;
                // only an article that is both a rule and a radial article can get the other flag,
                // when the preceding neighbour also holds a radial article.
                if (vItem.Value != null && vItem.Value.Contains(ArticlePosition.PlcAddress))
                {
                    PositionDisplay vPreviousPosition = this.SearchArticlePositionDisplay(ArticlePosition.PlcAddress - EmbeddedBlob.ReadInt32(12340));

                    if (vIsRuleArticle & vIsRadial)
                    {
                        if (vPreviousPosition != null && mRadialToolList.Contains(vPreviousPosition.ArticleNumber))
                        {
                            return EmbeddedBlob.ReadInt32(12344) != 0;
                        }
                    }

                    return EmbeddedBlob.ReadInt32(12348) != 0;
                }

                // Both windows are half-open, including the lower bound and excluding the upper
                // one; addresses outside both keep the initial flag.
                if ((ArticlePosition.PlcAddress < EmbeddedBlob.ReadInt32(12352) && ArticlePosition.PlcAddress >= EmbeddedBlob.ReadInt32(12356))
                    || (ArticlePosition.PlcAddress < EmbeddedBlob.ReadInt32(12360) && ArticlePosition.PlcAddress >= EmbeddedBlob.ReadInt32(12364)))
                {
                    // Looks at the neighbour at a fixed offset from this position.
                    PositionDisplay vArticlePosition = this.SearchArticlePositionDisplay(ArticlePosition.PlcAddress + EmbeddedBlob.ReadInt32(12368));

                    // An occupied and mounted neighbour is judged by its article: not a rule
                    // article, one of six specific rule codes, or radial alongside a radial
                    // current article. Any other neighbour leaves the result as it was.
                    if (vArticlePosition != null && vArticlePosition.ArticleState != 0 && vArticlePosition.IsMounted)
                    {
                        if (!this.mRuleDictionary.ContainsKey(vArticlePosition.ArticleNumber))
                        {
                            vResult = EmbeddedBlob.ReadInt32(12372) != 0;
                        }
                        else if (vArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26327)
                                 || vArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26340)
                                 || vArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26353)
                                 || vArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26366)
                                 || vArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26379)
                                 || vArticlePosition.ArticleNumber == EmbeddedStrings.ReadString(26392))
                        {
                            vResult = EmbeddedBlob.ReadInt32(12376) != 0;
                        }
                        else if (vIsRadial && mRadialToolList.Contains(vArticlePosition.ArticleNumber))
                        {
                            vResult = EmbeddedBlob.ReadInt32(12380) != 0;
                        }
                    }
                    else if (vArticlePosition != null && vArticlePosition.ArticleState == 0
                             && (ToolArticle.ArticleCode == EmbeddedBlob.ReadInt32(12384) || ToolArticle.ArticleCode == EmbeddedBlob.ReadInt32(12388)))
                    {
                        vArticlePosition = this.SearchArticlePositionDisplay(ArticlePosition.PlcAddress + EmbeddedBlob.ReadInt32(12392));

                        if (vArticlePosition != null && vArticlePosition.ArticleState == 0)
                        {
                            // Set when that further position is also empty; a further neighbour
                            // holding a rule article, or no further position at all, leaves the
                            // result unchanged.
                            vResult = EmbeddedBlob.ReadInt32(12396) != 0;
                        }
                        else if (vArticlePosition != null && !this.mRuleDictionary.ContainsKey(vArticlePosition.ArticleNumber))
                        {
                            vResult = EmbeddedBlob.ReadInt32(12400) != 0;
                        }
                    }
                    else
                    {
                        // Reached also when the neighbour does not exist, or is empty for any
                        // other article code.
                        vResult = EmbeddedBlob.ReadInt32(12404) != 0;
                    }

                    // This check runs last and overrides the earlier outcome when both the current
                    // article and the occupied neighbour at the other offset are radial.
                    vArticlePosition = this.SearchArticlePositionDisplay(ArticlePosition.PlcAddress - EmbeddedBlob.ReadInt32(12408));

                    if (vArticlePosition != null && vArticlePosition.ArticleState != 0)
                    {
                        if (vIsRadial && mRadialToolList.Contains(vArticlePosition.ArticleNumber))
                        {
                            vResult = EmbeddedBlob.ReadInt32(12412) != 0;
                        }
                    }
                }
            }

            return vResult;
        }

        /// <summary>
        /// Función virtual para que ponga en la lista de posiciones disponibles todas las que cumplen los criterios para montar el artículo actual
        /// </summary>
        public override void SetPossiblePosition()
        {
            // With no current article nothing is changed, and every position keeps its previous
            // PossiblePosition.
            if (this.ToolArticle != null)
            {
                foreach (var vToolSystemDisplay in this.ToolSystemDisplays)
                {
                    foreach (var vPositionDisplay in vToolSystemDisplay.PositionDisplays)
                    {
                        // An article with the current code at this address on an empty position
                        // must belong to this machine; every other article is accepted or rejected
                        // by one stored flag. FirstOrDefault takes the first accepted article in
                        // Articles order.
                        ToolArticle vArticleInList = this.Articles.FirstOrDefault(a => (a.ArticleCode == this.ToolArticle.ArticleCode
                                                                                          && vPositionDisplay.PlcAddress == a.PlcAddress
                                                                                          && vPositionDisplay.ArticleState == 0)
                                                                                             ? a.MachineId == this.ToolCatalog.MachineId
                                                                                             : EmbeddedBlob.ReadInt32(15568) != 0);

                        if (vArticleInList != null)
                        {
                            // An empty catalog leaves nothing to test for compatibility, so the
                            // flag is assigned directly.
                            if (this.ToolCatalog.ToolArticles.Count == 0)
                            {
                                vPositionDisplay.PossiblePosition = EmbeddedBlob.ReadInt32(12416) != 0;
                            }
                            else
                            {
                                // Each compatible catalog article reassigns the flag; the first
                                // incompatible one assigns the other flag and stops the loop, so
                                // the final value reflects whether any incompatibility was found.
                                foreach (var ArticleInPosition in this.ToolCatalog.ToolArticles)
                                {
                                    if (!this.Machine.TestToolCompatibility(vArticleInList, ArticleInPosition))
                                    {
                                        vPositionDisplay.PossiblePosition = EmbeddedBlob.ReadInt32(12420) != 0;
                                        break;
                                    }

                                    vPositionDisplay.PossiblePosition = EmbeddedBlob.ReadInt32(12424) != 0;
                                }
                            }

                            if (vPositionDisplay.PossiblePosition)
                            {
                                // Position rules can only further change a position that passed
                                // the compatibility stage.
                                vPositionDisplay.PossiblePosition = this.TestPositionRules(vArticleInList, vPositionDisplay);
                            }
                        }
                        else
                        {
                            // Positions with no accepted article get this flag regardless of the
                            // rules.
                            vPositionDisplay.PossiblePosition = EmbeddedBlob.ReadInt32(12428) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Función virtual para comprobar que se pueda borrar el articulo actual de la posición indicada dentro de la máquina
        /// </summary>
        /// <param name="_ArticlePosition">Score que relaciona un artículo de composición de sistemas de retención y la posición en la que se puede usar</param>
        /// <returns></returns>
        public override bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
        {
            // A null position or one without an article number skips every check and returns the
            // final flag.
            if (_ArticlePosition != null && _ArticlePosition.ArticleNumber != null)
            {
                KeyValuePair<string, List<int>> vItem = this.mRuleDictionary.FirstOrDefault(rd => rd.Key == _ArticlePosition.ArticleNumber);

                if (vItem.Value != null)
                {
                    // The rules apply on the article's listed addresses or inside two windows;
                    // unlike TestPositionRules these windows exclude the lower bound and include
                    // the upper one.
                    if (vItem.Value.Contains(_ArticlePosition.PlcAddress)
                        || (_ArticlePosition.PlcAddress <= EmbeddedBlob.ReadInt32(12432) && _ArticlePosition.PlcAddress > EmbeddedBlob.ReadInt32(12436))
                        || (_ArticlePosition.PlcAddress <= EmbeddedBlob.ReadInt32(12440) && _ArticlePosition.PlcAddress > EmbeddedBlob.ReadInt32(12444)))
                    {
                        // Steps to a neighbouring position, then keeps stepping while the
                        // neighbour's state equals a stored value; running off the known addresses
                        // returns immediately.
                        PositionDisplay vArticlePosition = this.SearchArticlePositionDisplay(_ArticlePosition.PlcAddress - EmbeddedBlob.ReadInt32(12448));

                        if (vArticlePosition != null)
                        {
                            while ((int)vArticlePosition.ArticleState == EmbeddedBlob.ReadInt32(12460))
                            {
                                vArticlePosition = this.SearchArticlePositionDisplay(vArticlePosition.PlcAddress - EmbeddedBlob.ReadInt32(12452));

                                if (vArticlePosition == null)
                                {
                                    return EmbeddedBlob.ReadInt32(12456) != 0;
                                }
                            }

                            // If the first neighbour found outside that state holds a rule
                            // article, the stored result is returned; otherwise control falls
                            // through to the final flag.
                            KeyValuePair<string, List<int>> vItemPosition = this.mRuleDictionary.FirstOrDefault(rd => rd.Key == vArticlePosition.ArticleNumber);

                            if (vItemPosition.Value != null)
                            {
                                return EmbeddedBlob.ReadInt32(12464) != 0;
                            }
                        }
                    }
                }
            }

            return EmbeddedBlob.ReadInt32(12468) != 0;
        }

        /// <summary>
        /// Función que indica cuales son las posiciones que se pueden usar por cada útil a través de las reglas mecánicas establecidad en la máquina
        /// </summary>
        /// <param name="_ToolCatalog"></param>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Visits the catalog's tools from the highest PLC address down; addresses 3, 10 and 6
            // are visited as 10, 6, 3. Only rule articles are processed, and a skipped tool leaves
            // its position's IsUsable untouched.
            foreach (var Tool in _ToolCatalog.ToolArticles.OrderByDescending(p => p.PlcAddress))
            {
                if (this.mRuleDictionary.ContainsKey(Tool.ArticleCode.ToString(CultureInfo.InvariantCulture)))
                {
                    KeyValuePair<string, List<int>> vItem = this.mRuleDictionary.FirstOrDefault(p => p.Key == Tool.ArticleCode.ToString(CultureInfo.InvariantCulture));

                    // A tool already on one of its own listed addresses is skipped.
                    if (vItem.Value != null && vItem.Value.Contains(Tool.PlcAddress))
                    {
                        continue;
                    }

                    // Outside the first window a tool continues only if its address is below the
                    // upper limit and at or above the lower limit of the second check; all other
                    // tools are skipped.
                    if (Tool.PlcAddress < EmbeddedBlob.ReadInt32(12472) || Tool.PlcAddress >= EmbeddedBlob.ReadInt32(12476))
                    {
                        if (Tool.PlcAddress >= EmbeddedBlob.ReadInt32(12480))
                        {
                            continue;
                        }

                        if (Tool.PlcAddress < EmbeddedBlob.ReadInt32(12484))
                        {
                            continue;
                        }
                    }

                    // Picks the neighbour at one offset, or at a second offset when the first
                    // neighbour is in a particular state.
                    PositionDisplay vPositionDisplay = SearchArticlePositionDisplay(Tool.PlcAddress + EmbeddedBlob.ReadInt32(12488));

                    if (vPositionDisplay != null && (int)vPositionDisplay.ArticleState == EmbeddedBlob.ReadInt32(12492))
                    {
                        vPositionDisplay = SearchArticlePositionDisplay(Tool.PlcAddress + EmbeddedBlob.ReadInt32(12496));
                    }

                    // A neighbour holding a mounted rule article prevents the tool's position from
                    // being marked.
                    if (vPositionDisplay != null && vPositionDisplay.ArticleNumber != null)
                    {
                        if (this.mRuleDictionary.ContainsKey(vPositionDisplay.ArticleNumber))
                        {
                            if (vPositionDisplay.IsMounted)
                            {
                                continue;
                            }
                        }
                    }

                    // The lookup by the tool's own address is dereferenced directly, so a display
                    // for that address must exist on this machine.
                    SearchArticlePositionDisplay(Tool.PlcAddress).IsUsable = EmbeddedBlob.ReadInt32(12500) != 0;
                }
            }
        }

        /// <summary>
        /// Virtual function to indicate which tool can be mounted in each position
        /// </summary>
        /// <param name="_ToolCatalog"> Tools that can be mounted</param>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Follows the same ordering and skip rules as UsablePosition but writes
            // WorkingToolArticle on the catalog article instead of IsUsable on its position.
            foreach (var Tool in _ToolCatalog.ToolArticles.OrderByDescending(p => p.PlcAddress))
            {
                bool vIsRuleArticle = this.mRuleDictionary.ContainsKey(Tool.ArticleCode.ToString(CultureInfo.InvariantCulture));

                // Every tool first gets this default, and tools that are not rule articles, or are
                // skipped below, keep it.
                Tool.WorkingToolArticle = EmbeddedBlob.ReadInt32(12504) != 0;

                if (vIsRuleArticle)
                {
                    KeyValuePair<string, List<int>> vItem = this.mRuleDictionary.FirstOrDefault(p => p.Key == Tool.ArticleCode.ToString(CultureInfo.InvariantCulture));

                    if (vItem.Value != null && vItem.Value.Contains(Tool.PlcAddress))
                    {
                        continue;
                    }

                    if (Tool.PlcAddress < EmbeddedBlob.ReadInt32(12508) || Tool.PlcAddress >= EmbeddedBlob.ReadInt32(12512))
                    {
                        if (Tool.PlcAddress >= EmbeddedBlob.ReadInt32(12516))
                        {
                            continue;
                        }

                        if (Tool.PlcAddress < EmbeddedBlob.ReadInt32(12520))
                        {
                            continue;
                        }
                    }

                    PositionDisplay vPositionDisplay = this.SearchArticlePositionDisplay(Tool.PlcAddress + EmbeddedBlob.ReadInt32(12524));

                    if (vPositionDisplay != null && (int)vPositionDisplay.ArticleState == EmbeddedBlob.ReadInt32(12528))
                    {
                        vPositionDisplay = this.SearchArticlePositionDisplay(Tool.PlcAddress + EmbeddedBlob.ReadInt32(12532));
                    }

                    if (vPositionDisplay != null && vPositionDisplay.ArticleNumber != null)
                    {
                        if (this.mRuleDictionary.ContainsKey(vPositionDisplay.ArticleNumber))
                        {
                            // Here the neighbour's ArticleSelected.Mounted is read instead of
                            // IsMounted, so ArticleSelected must be set whenever the neighbour
                            // holds a rule article.
                            if (vPositionDisplay.ArticleSelected.Mounted)
                            {
                                continue;
                            }
                        }
                    }

                    // Only rule articles that pass every skip reach this second assignment.
                    Tool.WorkingToolArticle = EmbeddedBlob.ReadInt32(12536) != 0;
                }
            }
        }
    }
}
