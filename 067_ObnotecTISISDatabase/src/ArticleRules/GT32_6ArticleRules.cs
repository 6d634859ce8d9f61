/*
 * Decides where tool articles may go among a machine's tool positions, with extra rules for
 * turning tools that pair a position with a neighbouring partner position. Both constructors fill
 * two lookup tables keyed on an article's ArticularPart written with the invariant culture: a map
 * from article key to its own listed position IDs, and a list of keys that also count as slave
 * tools. ListViewItemEnable and SetPossiblePosition first check each candidate against the catalog
 * through m_Machine.TestPositionListView, then pass it to TestPossiblePosition.
 * TestPossiblePosition finds neighbours by shifting a position ID and resolving it with
 * GetPositionSlave. TestRemoveTurningTool, UsablePosition and UsableToolArticle reuse that
 * neighbour search to judge removal and to flag positions or catalog articles, all reading the
 * shared base-class state.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DelegateBinding;
using DNC = Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.Database.ArticleRules
{
    public class GT32_6ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps an article key to the position IDs it may occupy as its own master slot. It is read
        /// by exact ContainsKey and also by FirstOrDefault with a substring Contains on the key;
        /// with no match FirstOrDefault returns a default KeyValuePair whose Value is null, which
        /// is why callers test Value != null.
        /// </summary>
        protected Dictionary<string, List<int>> m_MasterTurningTool;
        /// <summary>
        /// Article keys treated as slave tools. Every entry is read from the same string entry as
        /// one of the dictionary keys, so any article found here also passes ContainsKey on
        /// m_MasterTurningTool and gets isMaster and isSlave both true.
        /// </summary>
        protected List<string> m_SlaveTurningTool;

        #region Constructors

        /// <summary>
        /// Builds the same two tables as the other constructor, with the same keys. The position
        /// lists are read from separate stored entries.
        /// </summary>
        public GT32_6ArticleRules()
        {
            // A collection initializer calls Add for each pair, so if two key strings resolve to
            // the same text, construction throws ArgumentException.
            m_MasterTurningTool = new Dictionary<string, List<int>>(){
                { EmbeddedStrings.ReadString(26301), new List<int>{EmbeddedBlob.ReadInt32(13972), EmbeddedBlob.ReadInt32(13976)} },
                { EmbeddedStrings.ReadString(26470), new List<int>{EmbeddedBlob.ReadInt32(13980)} },
                { EmbeddedStrings.ReadString(26379), new List<int>{EmbeddedBlob.ReadInt32(13984)} },
                { EmbeddedStrings.ReadString(26327), new List<int>{EmbeddedBlob.ReadInt32(13988)} },
                { EmbeddedStrings.ReadString(26340), new List<int>{EmbeddedBlob.ReadInt32(13992)} },
                { EmbeddedStrings.ReadString(26353), new List<int>{EmbeddedBlob.ReadInt32(13996)} },
                { EmbeddedStrings.ReadString(26314), new List<int>{EmbeddedBlob.ReadInt32(14000)} },
                { EmbeddedStrings.ReadString(26483), new List<int>{EmbeddedBlob.ReadInt32(14004), EmbeddedBlob.ReadInt32(14008)} },
                { EmbeddedStrings.ReadString(26405), new List<int>{EmbeddedBlob.ReadInt32(14012), EmbeddedBlob.ReadInt32(14016)} },
                { EmbeddedStrings.ReadString(26509), new List<int>{EmbeddedBlob.ReadInt32(14020)} },
                { EmbeddedStrings.ReadString(26522), new List<int>{EmbeddedBlob.ReadInt32(14024), EmbeddedBlob.ReadInt32(14028)} },
                { EmbeddedStrings.ReadString(26496), new List<int>{EmbeddedBlob.ReadInt32(14032)} },
                { EmbeddedStrings.ReadString(26392), new List<int>{EmbeddedBlob.ReadInt32(14036)} },
                { EmbeddedStrings.ReadString(26418), new List<int>{EmbeddedBlob.ReadInt32(14040), EmbeddedBlob.ReadInt32(14044)} },
                { EmbeddedStrings.ReadString(26431), new List<int>{EmbeddedBlob.ReadInt32(14048), EmbeddedBlob.ReadInt32(14052)} },
                { EmbeddedStrings.ReadString(26444), new List<int>{EmbeddedBlob.ReadInt32(14056)} },
                { EmbeddedStrings.ReadString(26457), new List<int>{EmbeddedBlob.ReadInt32(14060)} },
                { EmbeddedStrings.ReadString(26366), new List<int>{EmbeddedBlob.ReadInt32(14064)} }
            };
            // Seven entries, each one also a key in the dictionary above.
            m_SlaveTurningTool = new List<string>{
                EmbeddedStrings.ReadString(26470),
                EmbeddedStrings.ReadString(26379),
                EmbeddedStrings.ReadString(26314),
                EmbeddedStrings.ReadString(26509),
                EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26353),
                EmbeddedStrings.ReadString(26392)
            };
        }

        /// <summary>
        /// Hands the machine, part file, catalog, current article and display collections to the
        /// base, then builds the tables the same way as the parameterless constructor.
        /// </summary>
        public GT32_6ArticleRules(MachineBase _Machine, DNC.PartFile _File, DNC.ToolCatalog _ToolCatalog, DNC.ToolArticle _ToolArticle, System.Collections.ObjectModel.ObservableCollection<DNC.ToolArticle> _Articles, System.Collections.ObjectModel.ObservableCollection<Model.ToolSystemDisplay> _ToolSystemDisplays)
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            // Same keys as the parameterless constructor. Each position list is read from its own
            // set of stored entries.
            m_MasterTurningTool = new Dictionary<string, List<int>>(){
                { EmbeddedStrings.ReadString(26301), new List<int>{EmbeddedBlob.ReadInt32(14068), EmbeddedBlob.ReadInt32(14072)} },
                { EmbeddedStrings.ReadString(26470), new List<int>{EmbeddedBlob.ReadInt32(14076)} },
                { EmbeddedStrings.ReadString(26379), new List<int>{EmbeddedBlob.ReadInt32(14080)} },
                { EmbeddedStrings.ReadString(26327), new List<int>{EmbeddedBlob.ReadInt32(14084)} },
                { EmbeddedStrings.ReadString(26340), new List<int>{EmbeddedBlob.ReadInt32(14088)} },
                { EmbeddedStrings.ReadString(26353), new List<int>{EmbeddedBlob.ReadInt32(14092)} },
                { EmbeddedStrings.ReadString(26314), new List<int>{EmbeddedBlob.ReadInt32(14096)} },
                { EmbeddedStrings.ReadString(26483), new List<int>{EmbeddedBlob.ReadInt32(14100), EmbeddedBlob.ReadInt32(14104)} },
                { EmbeddedStrings.ReadString(26405), new List<int>{EmbeddedBlob.ReadInt32(14108), EmbeddedBlob.ReadInt32(14112)} },
                { EmbeddedStrings.ReadString(26509), new List<int>{EmbeddedBlob.ReadInt32(14116)} },
                { EmbeddedStrings.ReadString(26522), new List<int>{EmbeddedBlob.ReadInt32(14120), EmbeddedBlob.ReadInt32(14124)} },
                { EmbeddedStrings.ReadString(26496), new List<int>{EmbeddedBlob.ReadInt32(14128)} },
                { EmbeddedStrings.ReadString(26392), new List<int>{EmbeddedBlob.ReadInt32(14132)} },
                { EmbeddedStrings.ReadString(26418), new List<int>{EmbeddedBlob.ReadInt32(14136), EmbeddedBlob.ReadInt32(14140)} },
                { EmbeddedStrings.ReadString(26431), new List<int>{EmbeddedBlob.ReadInt32(14144), EmbeddedBlob.ReadInt32(14148)} },
                { EmbeddedStrings.ReadString(26444), new List<int>{EmbeddedBlob.ReadInt32(14152)} },
                { EmbeddedStrings.ReadString(26457), new List<int>{EmbeddedBlob.ReadInt32(14156)} },
                { EmbeddedStrings.ReadString(26366), new List<int>{EmbeddedBlob.ReadInt32(14160)} }
            };
            // Same slave list as the parameterless constructor.
            m_SlaveTurningTool = new List<string>{
                EmbeddedStrings.ReadString(26470),
                EmbeddedStrings.ReadString(26379),
                EmbeddedStrings.ReadString(26314),
                EmbeddedStrings.ReadString(26509),
                EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26353),
                EmbeddedStrings.ReadString(26392)
            };
        }

        #endregion

        #region Methods

        /// <summary>
        /// Decides whether a display group gets enabled. It scans the tool systems for the
        /// catalog's machine function and this group, then each possible position in them, and
        /// stops at the first position whose checks leave result true. If no tool system matches,
        /// the stored starting value is returned unchanged.
        /// </summary>
        public override bool ListViewItemEnable(Int32 _DisplayGroup)
        {
            bool result = EmbeddedBlob.ReadInt32(13704) != 0;
            // Two where clauses: the machine function must match the catalog's, and the display
            // group must match the argument.
            foreach (Model.ToolSystemDisplay v in from e in m_ToolSystemDisplays
                                                  where e.ToolSystem.MachineFunction == m_ToolCatalog.MachineFunction
                                                  where e.ToolSystem.DisplayGroup == _DisplayGroup
                                                  select e)
            {
                // Reset for each tool system so a failed earlier system does not carry its value
                // into this one.
                result = EmbeddedBlob.ReadInt32(13708) != 0;
                foreach (Model.PositionDisplay p in v.PossiblePosition)
                {
                    // Reset for each position before its own articles are examined.
                    result = EmbeddedBlob.ReadInt32(13712) != 0;
                    // ToList runs the query once, so the Any, the two foreach loops and Count
                    // below all see the same snapshot.
                    IEnumerable<DNC.ToolArticle> articles = (from n in m_Articles
                                                             where n.ArticularPart == m_ToolArticle.ArticularPart && n.MachineFunction == m_ToolCatalog.MachineFunction && p.ID == n.Position
                                                             select n).ToList();
                    // With no article at this position the inner loop never runs, so this stored
                    // value alone decides whether the position loop breaks.
                    if (!articles.Any())
                        result = EmbeddedBlob.ReadInt32(13716) != 0;

                    foreach (DNC.ToolArticle a in articles)
                    {
                        result = EmbeddedBlob.ReadInt32(13712) != 0;
                        // Only positions in Normal state go through the catalog checks. Any other
                        // state takes the fixed value in the else branch.
                        if (p.State == PositionState.Normal)
                        {
                            // Every catalog article is tested against a. The first one the machine
                            // rejects sets result and ends the scan.
                            foreach (DNC.ToolArticle u in m_ToolCatalog.ToolArticles)
                            {
                                if (!m_Machine.TestPositionListView(a, u))
                                {
                                    result = EmbeddedBlob.ReadInt32(13720) != 0;
                                    break;
                                }
                            }
                            if (result)
                            {
                                // c counts how many articles at this position have a catalog
                                // article with the same ArticularPart and an equal parameter value
                                // at the stored index. The Count comparisons sit before the
                                // indexed reads and && short-circuits, so indexing only happens
                                // when both lists are longer than their thresholds.
                                Int32 c = EmbeddedBlob.ReadInt32(13724);
                                foreach (DNC.ToolArticle b in articles)
                                {
                                    foreach (DNC.ToolArticle k in m_ToolCatalog.ToolArticles)
                                    {
                                        if (k.Parameters.Count > EmbeddedBlob.ReadInt32(13728) && b.Parameters.Count > EmbeddedBlob.ReadInt32(13732) &&
                                            k.ArticularPart == b.ArticularPart &&
                                            k.Parameters[EmbeddedBlob.ReadInt32(13736)].Value == b.Parameters[EmbeddedBlob.ReadInt32(13740)].Value)
                                        {
                                            // Adds to c and stops at the first matching catalog
                                            // article, so each b adds at most once.
                                            c += EmbeddedBlob.ReadInt32(13744);
                                            break;
                                        }
                                    }
                                }
                                // Triggers only when every article at the position has such a
                                // catalog counterpart. It then overrides the result from the
                                // compatibility scan.
                                if (c == articles.Count())
                                    result = EmbeddedBlob.ReadInt32(13748) != 0;
                            }
                            if (result)
                            {
                                // Reached only when the earlier steps left result true; the
                                // pairing rules then have the final say.
                                result = TestPossiblePosition(a, p);
                            }
                        }
                        else
                        {
                            result = EmbeddedBlob.ReadInt32(13752) != 0;
                        }
                        // This break and the two below end all loops at the first position that
                        // yields true.
                        if (result)
                            break;
                    }
                    if (result)
                        break;
                }
                if (result)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Resolves a position ID among the displays for the catalog's machine function. It returns
        /// the first match in display order, or null when no display has that ID. Callers pass a
        /// shifted ID to reach a neighbour, so an ID past either end comes back null, and every
        /// caller checks for that.
        /// </summary>
        private Model.PositionDisplay GetPositionSlave(Int32 _TurningToolPosition)
        {
            Model.PositionDisplay result = null;
            foreach (Model.ToolSystemDisplay v in from e in m_ToolSystemDisplays where e.ToolSystem.MachineFunction == m_ToolCatalog.MachineFunction select e)
            {
                result = v.PossiblePosition.FirstOrDefault(q => q.ID == _TurningToolPosition);
                if (result != null)
                    break;
            }
            return result;
        }

        /// <summary>
        /// Decides whether article i_Master may sit at _ArticlePosition under the pairing rules. An
        /// article in neither table skips every rule and returns the stored starting value.
        /// </summary>
        private bool TestPossiblePosition(DNC.ToolArticle i_Master, Model.PositionDisplay _ArticlePosition)
        {
            bool result = EmbeddedBlob.ReadInt32(13756) != 0;
            bool isMaster = m_MasterTurningTool.ContainsKey(i_Master.ArticularPart.ToString(CultureInfo.InvariantCulture));
            bool isSlave = m_SlaveTurningTool.Contains(i_Master.ArticularPart.ToString(CultureInfo.InvariantCulture));

            // A non-short-circuit | on two already computed bools, so it gives the same result as
            // ||.
            if (isMaster | isSlave)
            {
                // A substring match, unlike ContainsKey above. It returns the first key in
                // dictionary enumeration order that contains the article text, which can be a
                // longer key rather than the exact one.
                var master = m_MasterTurningTool.FirstOrDefault(c => c.Key.Contains(i_Master.ArticularPart.ToString(CultureInfo.InvariantCulture)));
                // The article sits on one of its own listed positions. Only the neighbour at the
                // lower ID matters then, and only for articles in both tables; everything else
                // returns the other stored value.
                if (master.Value != null && master.Value.Contains(_ArticlePosition.ID))
                {
                    Model.PositionDisplay neighbour = GetPositionSlave(_ArticlePosition.ID - EmbeddedBlob.ReadInt32(13760));
                    if (isMaster & isSlave)
                    {
                        if (neighbour != null && m_SlaveTurningTool.Contains(neighbour.Article))
                            return EmbeddedBlob.ReadInt32(13764) != 0;
                    }
                    return EmbeddedBlob.ReadInt32(13768) != 0;
                }

                // Otherwise the rules apply only inside two ID ranges; a position outside both
                // keeps the starting value.
                if (_ArticlePosition.ID <= EmbeddedBlob.ReadInt32(13772) && _ArticlePosition.ID >= EmbeddedBlob.ReadInt32(13776) ||
                    _ArticlePosition.ID < EmbeddedBlob.ReadInt32(13780) && _ArticlePosition.ID >= EmbeddedBlob.ReadInt32(13784))
                {
                    // The partner lies above at a stored offset. One particular article part uses
                    // a different offset, replacing the first lookup.
                    Model.PositionDisplay slave = GetPositionSlave(_ArticlePosition.ID + EmbeddedBlob.ReadInt32(13788));
                    if (i_Master.ArticularPart == EmbeddedBlob.ReadInt32(13792))
                        slave = GetPositionSlave(_ArticlePosition.ID + EmbeddedBlob.ReadInt32(13796));

                    // Occupied partner flagged UseAsMaster: a non-master partner gives one value,
                    // a partner whose text contains any of five keys gives another, and a slave
                    // partner of a slave article gives a third. If none of the three tests
                    // matches, result stays as it was.
                    if (slave != null && slave.State != PositionState.Normal && slave.UseAsMaster)
                    {
                        if (!m_MasterTurningTool.ContainsKey(slave.Article))
                            result = EmbeddedBlob.ReadInt32(13800) != 0;
                        else if (slave.Article.Contains(EmbeddedStrings.ReadString(26327)) ||
                                 slave.Article.Contains(EmbeddedStrings.ReadString(26340)) ||
                                 slave.Article.Contains(EmbeddedStrings.ReadString(26353)) ||
                                 slave.Article.Contains(EmbeddedStrings.ReadString(26379)) ||
                                 slave.Article.Contains(EmbeddedStrings.ReadString(26392)))
                            result = EmbeddedBlob.ReadInt32(13804) != 0;
                        else if (isSlave && m_SlaveTurningTool.Contains(slave.Article))
                            result = EmbeddedBlob.ReadInt32(13808) != 0;
                    }
                    else if (slave != null && slave.State == PositionState.Normal &&
                             (i_Master.ArticularPart == EmbeddedBlob.ReadInt32(13812) || i_Master.ArticularPart == EmbeddedBlob.ReadInt32(13816)))
                    {
                        slave = GetPositionSlave(_ArticlePosition.ID + EmbeddedBlob.ReadInt32(13820));
                        if (slave != null && slave.State == PositionState.Normal)
                            result = EmbeddedBlob.ReadInt32(13824) != 0;
                        else if (slave != null && !m_MasterTurningTool.ContainsKey(slave.Article))
                            result = EmbeddedBlob.ReadInt32(13828) != 0;
                    }
                    else
                    {
                        // Any other partner state, including a missing partner, takes this fixed
                        // value.
                        result = EmbeddedBlob.ReadInt32(13832) != 0;
                    }

                    // The lower neighbour is checked after all the above. An occupied lower
                    // neighbour holding a slave article, when this article is also a slave,
                    // overrides whatever was decided.
                    slave = GetPositionSlave(_ArticlePosition.ID - EmbeddedBlob.ReadInt32(13836));
                    if (slave != null && slave.State != PositionState.Normal && isSlave && m_SlaveTurningTool.Contains(slave.Article))
                        result = EmbeddedBlob.ReadInt32(13840) != 0;
                }
            }
            return result;
        }

        /// <summary>
        /// Sets AssignByDefault on every position of every display. The outer loops do not filter
        /// by machine function; that filter is applied only in the article lookup. Nothing happens
        /// while m_ToolArticle is null.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (m_ToolArticle != null)
            {
                //Table 102
                foreach (Model.ToolSystemDisplay v in m_ToolSystemDisplays)
                    foreach (Model.PositionDisplay q in v.PossiblePosition)
                    {
                        //Table 103.2
                        var ArticlePosition = m_Articles.FirstOrDefault(a => a.ArticularPart == m_ToolArticle.ArticularPart && q.ID == a.Position &&
                                                                             q.State == PositionState.Normal && a.MachineFunction == m_ToolCatalog.MachineFunction);
                        // A position with no matching article, or not in Normal state, gets the
                        // fixed value below. For an empty catalog the flag takes a fixed value;
                        // otherwise each catalog article is tested, and the last result stands
                        // unless one fails first. A true flag is then narrowed by
                        // TestPossiblePosition.
                        if (ArticlePosition != null)
                        {
                            //Table 103.3
                            if (m_ToolCatalog.ToolArticles.Count == 0)
                                q.AssignByDefault = EmbeddedBlob.ReadInt32(13844) != 0;
                            else
                            {
                                //Table 103.4
                                foreach (DNC.ToolArticle a in m_ToolCatalog.ToolArticles)
                                {
                                    // The first rejection stops the scan, so the false value is
                                    // kept instead of being overwritten by later passes.
                                    if (!m_Machine.TestPositionListView(ArticlePosition, a))
                                    {
                                        q.AssignByDefault = EmbeddedBlob.ReadInt32(13848) != 0;
                                        break;
                                    }
                                    else
                                        q.AssignByDefault = EmbeddedBlob.ReadInt32(13852) != 0;
                                }
                            }

                            //Bug#1204 : "Assign by Default" corrigé
                            if (q.AssignByDefault)
                                q.AssignByDefault = TestPossiblePosition(ArticlePosition, q);
                        }
                        else
                        {
                            //Table 103.20
                            q.AssignByDefault = EmbeddedBlob.ReadInt32(13856) != 0;
                        }
                    }
            }
        }

        /// <summary>
        /// Decides whether the turning tool at this position can be removed by looking at what sits
        /// below it. A null position, a null article or an unqualified position falls through to
        /// the final stored value.
        /// </summary>
        public override bool TestRemoveTurningTool(Model.PositionDisplay _ArticlePosition)
        {
            if (_ArticlePosition != null)
            {
                if (_ArticlePosition.Article != null)
                {
                    // Substring match on keys, as in TestPossiblePosition; a null Value means no
                    // key contains the article text.
                    var v = m_MasterTurningTool.FirstOrDefault(c => c.Key.Contains(_ArticlePosition.Article));
                    if (v.Value != null)
                    {
                        // The position qualifies if it is one of the article's listed positions or
                        // lies in one of two ranges. Each range excludes its lower bound and
                        // includes its upper one.
                        if (v.Value.Contains(_ArticlePosition.ID) ||
                            _ArticlePosition.ID <= EmbeddedBlob.ReadInt32(13860) && _ArticlePosition.ID > EmbeddedBlob.ReadInt32(13864) ||
                            _ArticlePosition.ID <= EmbeddedBlob.ReadInt32(13868) && _ArticlePosition.ID > EmbeddedBlob.ReadInt32(13872))
                        {
                            // Starts at the position just below by the stored offset.
                            Model.PositionDisplay p = GetPositionSlave(_ArticlePosition.ID - EmbeddedBlob.ReadInt32(13876));
                            if (p != null)
                            {
                                // While the position's state, cast to int, equals a stored value,
                                // the walk keeps stepping down. Running off the end returns a
                                // stored value.
                                while ((int)p.State == EmbeddedBlob.ReadInt32(13888))
                                {
                                    p = GetPositionSlave(p.ID - EmbeddedBlob.ReadInt32(13880));
                                    if (p == null)
                                        return EmbeddedBlob.ReadInt32(13884) != 0;
                                }
                                // The first position that stops the walk decides: a master article
                                // there gives one result, a slave article gives another, and
                                // anything else falls through to the end.
                                var v2 = m_MasterTurningTool.FirstOrDefault(c => c.Key.Contains(p.Article));
                                if (v2.Value != null)
                                    return EmbeddedBlob.ReadInt32(13892) != 0;
                                if (m_SlaveTurningTool.Contains(p.Article))
                                    return EmbeddedBlob.ReadInt32(13896) != 0;
                            }
                        }
                    }
                }
            }
            return EmbeddedBlob.ReadInt32(13900) != 0;
        }

        /// <summary>
        /// Walks the catalog from the highest Position down. For a table article that is off its
        /// own listed positions but inside one of two ranges, it finds the partner above and may
        /// flag the article's own position via Usable.
        /// </summary>
        public override void UsablePosition(DNC.ToolCatalog _ToolCatalog)
        {
            foreach (DNC.ToolArticle i_Slave in _ToolCatalog.ToolArticles.OrderByDescending(t => t.Position))
            {
                bool a = m_MasterTurningTool.ContainsKey(i_Slave.ArticularPart.ToString(CultureInfo.InvariantCulture));
                bool b = m_SlaveTurningTool.Contains(i_Slave.ArticularPart.ToString(CultureInfo.InvariantCulture));

                if (a || b)
                {
                    var DisplaceTool = m_MasterTurningTool.FirstOrDefault(c => c.Key.Contains(i_Slave.ArticularPart.ToString(CultureInfo.InvariantCulture)));
                    // Because slave keys are also dictionary keys, a match is found whenever a or
                    // b is true. The substring search can still return a different key whose list
                    // does not hold this position.
                    if (DisplaceTool.Value == null || !DisplaceTool.Value.Contains(i_Slave.Position))
                    {
                        if (i_Slave.Position >= EmbeddedBlob.ReadInt32(13904) && i_Slave.Position < EmbeddedBlob.ReadInt32(13908) ||
                            i_Slave.Position < EmbeddedBlob.ReadInt32(13912) && i_Slave.Position >= EmbeddedBlob.ReadInt32(13916))
                        {
                            // If the partner's state, cast to int, equals a stored value, the
                            // lookup moves to a second offset instead.
                            Model.PositionDisplay i_MasterPosition = GetPositionSlave(i_Slave.Position + EmbeddedBlob.ReadInt32(13920));
                            if (i_MasterPosition != null && (int)i_MasterPosition.State == EmbeddedBlob.ReadInt32(13924))
                                i_MasterPosition = GetPositionSlave(i_Slave.Position + EmbeddedBlob.ReadInt32(13928));

                            // Marks this position's Usable flag when the partner is missing, holds
                            // no article, holds a non-master article, or is not flagged UseAsMaster.
                            if (i_MasterPosition == null || i_MasterPosition.Article == null || !m_MasterTurningTool.ContainsKey(i_MasterPosition.Article) || !i_MasterPosition.UseAsMaster)
                                GetPositionSlave(i_Slave.Position).Usable = EmbeddedBlob.ReadInt32(13932) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same walk and partner search as UsablePosition, but writes ForceUsed on the
        /// catalog article itself. It also reads UseAsMaster from the partner's ToolArticle instead
        /// of from the position.
        /// </summary>
        public override void UsableToolArticle(DNC.ToolCatalog _ToolCatalog)
        {
            foreach (DNC.ToolArticle i_Slave in _ToolCatalog.ToolArticles.OrderByDescending(t => t.Position))
            {
                bool a = m_MasterTurningTool.ContainsKey(i_Slave.ArticularPart.ToString(CultureInfo.InvariantCulture));
                bool b = m_SlaveTurningTool.Contains(i_Slave.ArticularPart.ToString(CultureInfo.InvariantCulture));

                // Reset for every article first, so articles outside both tables, or outside the
                // ranges, end with this value.
                i_Slave.ForceUsed = EmbeddedBlob.ReadInt32(13936) != 0;
                if (a || b)
                {
                    var DisplaceTool = m_MasterTurningTool.FirstOrDefault(c => c.Key.Contains(i_Slave.ArticularPart.ToString(CultureInfo.InvariantCulture)));
                    if (DisplaceTool.Value == null || !DisplaceTool.Value.Contains(i_Slave.Position))
                    {
                        if (i_Slave.Position >= EmbeddedBlob.ReadInt32(13940) && i_Slave.Position < EmbeddedBlob.ReadInt32(13944) ||
                            i_Slave.Position < EmbeddedBlob.ReadInt32(13948) && i_Slave.Position >= EmbeddedBlob.ReadInt32(13952))
                        {
                            Model.PositionDisplay i_MasterPosition = GetPositionSlave(i_Slave.Position + EmbeddedBlob.ReadInt32(13956));
                            if (i_MasterPosition != null && (int)i_MasterPosition.State == EmbeddedBlob.ReadInt32(13960))
                                i_MasterPosition = GetPositionSlave(i_Slave.Position + EmbeddedBlob.ReadInt32(13964));

                            // Same four partner conditions as UsablePosition: missing, empty,
                            // non-master, or not flagged as master. Here the flag comes from the
                            // partner's ToolArticle.
                            if (i_MasterPosition == null || i_MasterPosition.Article == null || !m_MasterTurningTool.ContainsKey(i_MasterPosition.Article) || !i_MasterPosition.ToolArticle.UseAsMaster)
                                i_Slave.ForceUsed = EmbeddedBlob.ReadInt32(13968) != 0;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
