/*
 * Decides which tool-holder positions and catalog articles may be offered for one tool system
 * family. It uses two tables keyed by an article's System number as invariant-culture text:
 * PositionForbidden maps a system to position values, and ADForbidden lists systems that get extra
 * neighbour checks. ListViewItemEnable and SetPossiblePosition walk the displayed positions, test
 * each candidate with Machine.IsCompatible and pass survivors to ValidNextPosition, which inspects
 * neighbouring positions found through GetNextPosition. UsablePosition and UsableToolArticle run a
 * similar neighbour scan over catalog articles and write IsUsable on positions or TisIsUsable on
 * articles. Their results therefore depend on flags already present on the displays and articles.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Obnotec.TISIS.Database.Model;
using Obnotec.DNCLib.Part.Data;
using System.Collections.ObjectModel;
using System.Linq;
using DelegateBinding;

namespace Obnotec.TISIS.Database.ArticleRules
{
    using Obnotec.TISIS.Database.ArticleRules.DT_26_5_SIINames;
    /// <summary>
    /// Article rules for one tool system family; all lookups go through the two tables below plus
    /// the machine, catalog and display collections held by ArticleRulesBase.
    /// </summary>
    public class DT_26_5_SIIArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps a System number, written as invariant-culture text, to position values listed for
        /// that system; a missing key means the system is not restricted by position.
        /// </summary>
        Dictionary<string, List<int>> PositionForbidden;
        /// <summary>
        /// System numbers, as text, that are checked against neighbouring positions; each entry is
        /// read from a string index that also supplies a PositionForbidden key.
        /// </summary>
        List<string> ADForbidden;

        /// <summary>
        /// Builds only the rule tables; base members such as Machine, ToolCatalog and
        /// ToolSystemDisplays are whatever the base parameterless constructor leaves, so the lookup
        /// methods need the other constructor.
        /// </summary>
        public DT_26_5_SIIArticleRules()
        {
            // Keys come from the embedded string table and position values from the embedded
            // integer table; some systems carry two position values, others one.
            this.PositionForbidden = new Dictionary<string, List<int>>()
            {
                {Accessors.EmbeddedStrings.ReadString(26405), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8340), Accessors.EmbeddedBlob.ReadInt32(8344)}},
                {Accessors.EmbeddedStrings.ReadString(26509), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8348)}},
                {Accessors.EmbeddedStrings.ReadString(26353), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8352)}},
                {Accessors.EmbeddedStrings.ReadString(26496), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8356), Accessors.EmbeddedBlob.ReadInt32(8360)}},
                {Accessors.EmbeddedStrings.ReadString(26522), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8364)}},
                {Accessors.EmbeddedStrings.ReadString(26550), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8368)}},
                {Accessors.EmbeddedStrings.ReadString(26535), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8372), Accessors.EmbeddedBlob.ReadInt32(8376)}},
                {Accessors.EmbeddedStrings.ReadString(26617), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8380)}},
                {Accessors.EmbeddedStrings.ReadString(26366), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8384), Accessors.EmbeddedBlob.ReadInt32(8388)}},
                {Accessors.EmbeddedStrings.ReadString(26563), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8392), Accessors.EmbeddedBlob.ReadInt32(8396)}},
                {Accessors.EmbeddedStrings.ReadString(26301), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8400), Accessors.EmbeddedBlob.ReadInt32(8404)}},
                {Accessors.EmbeddedStrings.ReadString(26470), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8408)}},
                {Accessors.EmbeddedStrings.ReadString(26576), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8412), Accessors.EmbeddedBlob.ReadInt32(8416)}},
                {Accessors.EmbeddedStrings.ReadString(26589), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8420)}},
                {Accessors.EmbeddedStrings.ReadString(26314), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8424), Accessors.EmbeddedBlob.ReadInt32(8428)}},
                {Accessors.EmbeddedStrings.ReadString(26602), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8432)}},
                {Accessors.EmbeddedStrings.ReadString(26632), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8436)}},
                {Accessors.EmbeddedStrings.ReadString(26647), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8440)}},
                {Accessors.EmbeddedStrings.ReadString(26379), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8444)}},
                {Accessors.EmbeddedStrings.ReadString(26662), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8448)}},
                {Accessors.EmbeddedStrings.ReadString(26327), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8452)}},
                {Accessors.EmbeddedStrings.ReadString(26483), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8456)}},
                {Accessors.EmbeddedStrings.ReadString(26392), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8460)}},
                {Accessors.EmbeddedStrings.ReadString(26688), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8464)}}
            };

            // Same membership as the second constructor's list; the order only matters for
            // Contains, which ignores it.
            this.ADForbidden = new List<string>()
            {
                Accessors.EmbeddedStrings.ReadString(26379),
                Accessors.EmbeddedStrings.ReadString(26509),
                Accessors.EmbeddedStrings.ReadString(26353),
                Accessors.EmbeddedStrings.ReadString(26496),
                Accessors.EmbeddedStrings.ReadString(26366),
                Accessors.EmbeddedStrings.ReadString(26470),
                Accessors.EmbeddedStrings.ReadString(26589),
                Accessors.EmbeddedStrings.ReadString(26392),
                Accessors.EmbeddedStrings.ReadString(26314),
                Accessors.EmbeddedStrings.ReadString(26647)
            };
        }

        /// <summary>
        /// Passes the machine, part file, catalog, selected article, article list and displays to
        /// the base class, then fills the same two tables.
        /// </summary>
        public DT_26_5_SIIArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            // Same keys as the parameterless constructor, but the integer lists are read from a
            // separate run of blob offsets, so the two constructors need not produce equal
            // position lists.
            this.PositionForbidden = new Dictionary<string, List<int>>()
            {
                {Accessors.EmbeddedStrings.ReadString(26405), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8468), Accessors.EmbeddedBlob.ReadInt32(8472)}},
                {Accessors.EmbeddedStrings.ReadString(26509), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8476)}},
                {Accessors.EmbeddedStrings.ReadString(26353), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8480)}},
                {Accessors.EmbeddedStrings.ReadString(26496), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8484), Accessors.EmbeddedBlob.ReadInt32(8488)}},
                {Accessors.EmbeddedStrings.ReadString(26522), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8492)}},
                {Accessors.EmbeddedStrings.ReadString(26550), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8496)}},
                {Accessors.EmbeddedStrings.ReadString(26535), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8500), Accessors.EmbeddedBlob.ReadInt32(8504)}},
                {Accessors.EmbeddedStrings.ReadString(26617), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8508)}},
                {Accessors.EmbeddedStrings.ReadString(26366), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8512), Accessors.EmbeddedBlob.ReadInt32(8516)}},
                {Accessors.EmbeddedStrings.ReadString(26563), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8520), Accessors.EmbeddedBlob.ReadInt32(8524)}},
                {Accessors.EmbeddedStrings.ReadString(26301), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8528), Accessors.EmbeddedBlob.ReadInt32(8532)}},
                {Accessors.EmbeddedStrings.ReadString(26470), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8536)}},
                {Accessors.EmbeddedStrings.ReadString(26576), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8540), Accessors.EmbeddedBlob.ReadInt32(8544)}},
                {Accessors.EmbeddedStrings.ReadString(26589), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8548)}},
                {Accessors.EmbeddedStrings.ReadString(26314), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8552), Accessors.EmbeddedBlob.ReadInt32(8556)}},
                {Accessors.EmbeddedStrings.ReadString(26602), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8560)}},
                {Accessors.EmbeddedStrings.ReadString(26632), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8564)}},
                {Accessors.EmbeddedStrings.ReadString(26647), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8568)}},
                {Accessors.EmbeddedStrings.ReadString(26379), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8572)}},
                {Accessors.EmbeddedStrings.ReadString(26662), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8576)}},
                {Accessors.EmbeddedStrings.ReadString(26327), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8580)}},
                {Accessors.EmbeddedStrings.ReadString(26483), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8584)}},
                {Accessors.EmbeddedStrings.ReadString(26392), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8588)}},
                {Accessors.EmbeddedStrings.ReadString(26688), new List<int>(){Accessors.EmbeddedBlob.ReadInt32(8592)}}
            };

            // Membership check only; Contains compares the full string, so "12" does not match
            // "120".
            this.ADForbidden = new List<string>()
            {
                Accessors.EmbeddedStrings.ReadString(26379),
                Accessors.EmbeddedStrings.ReadString(26509),
                Accessors.EmbeddedStrings.ReadString(26353),
                Accessors.EmbeddedStrings.ReadString(26496),
                Accessors.EmbeddedStrings.ReadString(26366),
                Accessors.EmbeddedStrings.ReadString(26470),
                Accessors.EmbeddedStrings.ReadString(26589),
                Accessors.EmbeddedStrings.ReadString(26392),
                Accessors.EmbeddedStrings.ReadString(26314),
                Accessors.EmbeddedStrings.ReadString(26647)
            };
        }

        /// <summary>
        /// Reports whether any position in the given display group, among displays of the catalog's
        /// SubSystem2, can take a usable article. The nested loops stop as soon as ret becomes
        /// true, so the result is true at the first passing position/article pair, and otherwise
        /// whatever value the last visited step assigned.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Starting value, returned unchanged when no display matches both the SubSystem2 and
            // the display group.
            bool ret = Accessors.EmbeddedBlob.ReadInt32(7864) != 0;
            // Two filters: the display must belong to the catalog's SubSystem2 and to the
            // requested display group.
            foreach (var display in ToolSystemDisplays.Where(x => x.Struktur.SubSystem2 == ToolCatalog.SubSystem2).Where(x => x.Struktur.DisplayGroup == _DisplayGroup))
            {
                ret = Accessors.EmbeddedBlob.ReadInt32(7868) != 0;
                foreach (var p in display.PositionDisplays)
                {
                    ret = Accessors.EmbeddedBlob.ReadInt32(7872) != 0;
                    // Because && binds tighter than ?:, an article matching the selected System
                    // and the catalog's SubSystem2 is kept only when its Val equals the position's
                    // Val; any other article is kept or dropped by one shared flag.
                    var articles = ToolArticles.Where(x =>
                        x.System == ToolArticle.System && x.SubSystem2 == ToolCatalog.SubSystem2
                            ? p.Val == x.Val
                            : Accessors.EmbeddedBlob.ReadInt32(15484) != 0);
                    // Materialises the query once so Any, Count and the two foreach loops below do
                    // not each re-run the Where.
                    var usableArticles = articles as IList<ToolArticle> ?? articles.ToList();
                    // An empty candidate set for this position assigns its own flag, which the
                    // check after the article loop may use to stop the search.
                    if (!usableArticles.Any())
                    {
                        ret = Accessors.EmbeddedBlob.ReadInt32(7876) != 0;
                    }
                    foreach (var usableArticle in usableArticles)
                    {
                        ret = Accessors.EmbeddedBlob.ReadInt32(7872) != 0;
                        // Only positions with Status 0 go through the compatibility,
                        // article-number and neighbour checks; any other status takes the flag in
                        // the else branch.
                        if (p.Status == 0)
                        {
                            // One incompatible pairing with any catalog article is enough to set
                            // ret and stop checking this candidate.
                            foreach (var catalogArticle in ToolCatalog.ToolArticles)
                            {
                                if (!Machine.IsCompatible(usableArticle, catalogArticle))
                                {
                                    ret = Accessors.EmbeddedBlob.ReadInt32(7880) != 0;
                                    break;
                                }
                            }
                            // The article-number comparison runs only while ret is still true
                            // after the compatibility loop.
                            if (ret)
                            {
                                // Counts how many candidate articles have a catalog article of the
                                // same System whose number matches after the leading characters
                                // are skipped.
                                int matches = Accessors.EmbeddedBlob.ReadInt32(7884);
                                foreach (var article in usableArticles)
                                {
                                    foreach (var catalogArticle in ToolCatalog.ToolArticles)
                                    {
                                        // The length checks keep Substring from throwing: both
                                        // numbers must be longer than their offsets before
                                        // characters are skipped; the rest is trimmed so trailing
                                        // spaces do not block a match.
                                        if (catalogArticle.ArticleNumber.Length > Accessors.EmbeddedBlob.ReadInt32(7888) &&
                                            article.ArticleNumber.Length > Accessors.EmbeddedBlob.ReadInt32(7892) &&
                                            catalogArticle.System == article.System &&
                                            catalogArticle.ArticleNumber.Substring(Accessors.EmbeddedBlob.ReadInt32(7896)).Trim() == article.ArticleNumber.Substring(Accessors.EmbeddedBlob.ReadInt32(7900)).Trim())
                                        {
                                            // The inner break means each candidate contributes at
                                            // most one increment, however many catalog articles
                                            // share its number.
                                            matches += Accessors.EmbeddedBlob.ReadInt32(7904);
                                            break;
                                        }
                                    }
                                }
                                // Compares the tally against the candidate count, so it applies
                                // only when every candidate found a counterpart (assuming each
                                // increment adds one).
                                if (matches == usableArticles.Count)
                                {
                                    ret = Accessors.EmbeddedBlob.ReadInt32(7908) != 0;
                                }
                            }
                            // The neighbour rules in ValidNextPosition have the final say for this
                            // candidate, replacing ret.
                            if (ret)
                            {
                                ret = ValidNextPosition(usableArticle, p);
                            }
                        }
                        else
                        {
                            // Positions whose Status is not 0 take a fixed flag without any
                            // article checks.
                            ret = Accessors.EmbeddedBlob.ReadInt32(7912) != 0;
                        }
                        // These three checks let a true result from the innermost loop end the
                        // article, position and display loops in turn.
                        if (ret)
                        {
                            break;
                        }
                    }
                    if (ret)
                    {
                        break;
                    }
                }
                if (ret)
                {
                    break;
                }
            }
            return ret;
        }

        /// <summary>
        /// Returns the first PositionDisplay whose Val equals the given number, searching only
        /// displays of the catalog's SubSystem2 in collection order; returns null when none
        /// matches.
        /// </summary>
        private PositionDisplay GetNextPosition(int position)
        {
            PositionDisplay ret = null;

            // The SubSystem2 filter keeps positions from other subsystems with the same Val from
            // being returned.
            foreach (var x in ToolSystemDisplays.Where(z => z.Struktur.SubSystem2 == ToolCatalog.SubSystem2))
            {
                ret = x.PositionDisplays.FirstOrDefault(pos => pos.Val == position);
                if (ret != null)
                {
                    break;
                }
            }

            return ret;
        }

        /// <summary>
        /// Decides whether the article may sit on the given position by looking at nearby
        /// positions. Systems in neither table return the initial ret unchanged. One branch can
        /// also write article.TisIsUsable before returning, so calling this has a side effect on
        /// the article.
        /// </summary>
        private bool ValidNextPosition(ToolArticle article, PositionDisplay position)
        {
            // Default result for systems outside both tables and for paths that never assign ret.
            var ret = Accessors.EmbeddedBlob.ReadInt32(7916) != 0;
            // The System number is turned into invariant-culture text so it matches the string
            // keys whatever the current culture is; for example System 12 becomes "12".
            bool forbidden = PositionForbidden.ContainsKey(article.System.ToString(CultureInfo.InvariantCulture));
            bool adForbidden = ADForbidden.Contains(article.System.ToString(CultureInfo.InvariantCulture));
            // Every check below applies only to systems listed in at least one table.
            if (forbidden || adForbidden)
            {
                // FirstOrDefault on a dictionary yields a default KeyValuePair when nothing
                // matches, whose Value is null; the null check further down relies on that.
                var entry = PositionForbidden.FirstOrDefault(x => x.Key == article.System.ToString(CultureInfo.InvariantCulture));
                // Looks up one fixed position; its occupying article's System decides whether the
                // special cases below apply.
                var checkPosition = GetNextPosition(Accessors.EmbeddedBlob.ReadInt32(7920));
                // The Article null check guards the System read, since a position can exist
                // without an article.
                if (checkPosition != null && checkPosition.Article != null && checkPosition.Article.System == Accessors.EmbeddedBlob.ReadInt32(7924))
                {
                    // These early returns skip the table-based checks entirely for one System on
                    // two specific position values.
                    if (article.System == Accessors.EmbeddedBlob.ReadInt32(7928) &&
                        (position.Val == Accessors.EmbeddedBlob.ReadInt32(7932) || position.Val == Accessors.EmbeddedBlob.ReadInt32(7936)))
                    {
                        return Accessors.EmbeddedBlob.ReadInt32(7940) != 0;
                    }
                    // Status 0 at either of two fixed positions, or one System at one position,
                    // ends the check with a fixed result.
                    if ((position.Val == Accessors.EmbeddedBlob.ReadInt32(7944) && position.Status == 0) ||
                        (position.Val == Accessors.EmbeddedBlob.ReadInt32(7948) && position.Status == 0) ||
                        (article.System == Accessors.EmbeddedBlob.ReadInt32(7952) && position.Val == Accessors.EmbeddedBlob.ReadInt32(7956)))
                    {
                        return Accessors.EmbeddedBlob.ReadInt32(7960) != 0;
                    }
                }
                else if (article.System == Accessors.EmbeddedBlob.ReadInt32(7964))
                {
                    // Two fixed positions are checked when the candidate has one particular
                    // System; either may be null if no display holds that Val.
                    var firstPosition = GetNextPosition(Accessors.EmbeddedBlob.ReadInt32(7968));
                    var secondPosition = GetNextPosition(Accessors.EmbeddedBlob.ReadInt32(7972));
                    // A neighbour article of a different, excluded System whose own System is in
                    // either table blocks the candidate.
                    if (firstPosition != null && firstPosition.Article != null && firstPosition.Article.System != Accessors.EmbeddedBlob.ReadInt32(7976))
                    {
                        if (PositionForbidden.ContainsKey(firstPosition.Article.System.ToString(CultureInfo.InvariantCulture)) ||
                            ADForbidden.Contains(firstPosition.Article.System.ToString(CultureInfo.InvariantCulture)))
                        {
                            // Marks the candidate article itself before returning, so callers see
                            // this outcome on the article as well as in the return value.
                            article.TisIsUsable = Accessors.EmbeddedBlob.ReadInt32(7980) != 0;
                            return Accessors.EmbeddedBlob.ReadInt32(7984) != 0;
                        }
                    }
                    // Same test as for the first fixed position, applied to the second.
                    if (secondPosition != null && secondPosition.Article != null && secondPosition.Article.System != Accessors.EmbeddedBlob.ReadInt32(7988))
                    {
                        if (PositionForbidden.ContainsKey(secondPosition.Article.System.ToString(CultureInfo.InvariantCulture)) ||
                            ADForbidden.Contains(secondPosition.Article.System.ToString(CultureInfo.InvariantCulture)))
                        {
                            article.TisIsUsable = Accessors.EmbeddedBlob.ReadInt32(7992) != 0;
                            return Accessors.EmbeddedBlob.ReadInt32(7996) != 0;
                        }
                    }
                }

                // Reached only when the candidate's System has a PositionForbidden entry that
                // lists this exact position value; this branch always returns.
                if (entry.Value != null && entry.Value.Contains(position.Val))
                {
                    // Normally the neighbour is found by subtracting an offset from the position
                    // value; inside the range tested next it is found by adding one instead.
                    var previous = GetNextPosition(position.Val - Accessors.EmbeddedBlob.ReadInt32(8000));
                    // The range bounds pick the positions whose neighbour lies on the other side.
                    if (position.Val <= Accessors.EmbeddedBlob.ReadInt32(8004) && position.Val >= Accessors.EmbeddedBlob.ReadInt32(8008))
                    {
                        previous = GetNextPosition(position.Val + Accessors.EmbeddedBlob.ReadInt32(8012));
                    }
                    // Only systems in both tables look at the neighbour's Key; a neighbour whose
                    // Key is in ADForbidden gives a distinct result.
                    if (forbidden && adForbidden)
                    {
                        // previous is null when no position has the computed value, and then the
                        // shared result below applies.
                        if (previous != null && ADForbidden.Contains(previous.Key))
                        {
                            return Accessors.EmbeddedBlob.ReadInt32(8016) != 0;
                        }
                    }
                    // Result for a listed position when the neighbour test did not return.
                    return Accessors.EmbeddedBlob.ReadInt32(8020) != 0;
                }

                // The neighbour rules apply only inside two value ranges; outside them ret keeps
                // its starting value.
                if ((position.Val > Accessors.EmbeddedBlob.ReadInt32(8024) && position.Val <= Accessors.EmbeddedBlob.ReadInt32(8028)) ||
                    (position.Val < Accessors.EmbeddedBlob.ReadInt32(8032) && position.Val >= Accessors.EmbeddedBlob.ReadInt32(8036)))
                {
                    // Same idea as above: the neighbour is normally found by adding an offset, and
                    // by subtracting one inside the first range.
                    var ActualPosition = GetNextPosition(position.Val + Accessors.EmbeddedBlob.ReadInt32(8040));
                    if (position.Val > Accessors.EmbeddedBlob.ReadInt32(8044) && position.Val <= Accessors.EmbeddedBlob.ReadInt32(8048))
                    {
                        ActualPosition = GetNextPosition(position.Val - Accessors.EmbeddedBlob.ReadInt32(8052));
                    }
                    // An occupied (Status not 0) and usable neighbour is judged by its Key against
                    // the tables.
                    if (ActualPosition != null && ActualPosition.Status != 0 && ActualPosition.IsUsable)
                    {
                        // A neighbour without a position entry accepts a position-restricted
                        // candidate only if the neighbour is also outside ADForbidden; other
                        // candidates accept it outright.
                        if (!PositionForbidden.ContainsKey(ActualPosition.Key))
                        {
                            if (forbidden)
                            {
                                if (!ADForbidden.Contains(ActualPosition.Key))
                                {
                                    ret = Accessors.EmbeddedBlob.ReadInt32(8056) != 0;
                                }
                            }
                            else
                            {
                                ret = Accessors.EmbeddedBlob.ReadInt32(8060) != 0;
                            }
                        }
                        else if (ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26327) ||
                                 ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26353) ||
                                 ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26366) ||
                                 ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26379) ||
                                 ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26392) ||
                                 ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26688) ||
                                 ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26535))
                        {
                            // A fixed group of neighbour keys, all read from the same string table
                            // as the dictionary keys, gets one shared result.
                            ret = Accessors.EmbeddedBlob.ReadInt32(8064) != 0;
                        }
                        else if (adForbidden)
                        {
                            // Only systems in ADForbidden reach this test; for others ret stays at
                            // its starting value.
                            if (ADForbidden.Contains(ActualPosition.Key))
                            {
                                ret = Accessors.EmbeddedBlob.ReadInt32(8068) != 0;
                            }
                        }
                    }
                    else if (ActualPosition != null && ActualPosition.Status == 0 &&
                             (article.System == Accessors.EmbeddedBlob.ReadInt32(8072) ||
                              article.System == Accessors.EmbeddedBlob.ReadInt32(8076) ||
                              article.System == Accessors.EmbeddedBlob.ReadInt32(8080) ||
                              article.System == Accessors.EmbeddedBlob.ReadInt32(8084) ||
                              article.System == Accessors.EmbeddedBlob.ReadInt32(8088) ||
                              article.System == Accessors.EmbeddedBlob.ReadInt32(8092)))
                    {
                        // For the listed systems with an empty neighbour (Status 0), a position at
                        // a further offset is examined; two systems use a different offset.
                        ActualPosition = GetNextPosition(position.Val - Accessors.EmbeddedBlob.ReadInt32(8096));
                        if (article.System == Accessors.EmbeddedBlob.ReadInt32(8100) || article.System == Accessors.EmbeddedBlob.ReadInt32(8104))
                        {
                            ActualPosition = GetNextPosition(position.Val - Accessors.EmbeddedBlob.ReadInt32(8108));
                        }

                        // The branches run in order: empty, then not position-restricted, then
                        // occupied by one of the listed systems or Key; a null ActualPosition
                        // fails all three and ret is left as it was.
                        if (ActualPosition != null && ActualPosition.Status == 0)
                        {
                            ret = Accessors.EmbeddedBlob.ReadInt32(8112) != 0;
                        }
                        else if (ActualPosition != null && !PositionForbidden.ContainsKey(ActualPosition.Key))
                        {
                            ret = Accessors.EmbeddedBlob.ReadInt32(8116) != 0;
                        }
                        else if (ActualPosition != null && ActualPosition.Article != null &&
                                 (ActualPosition.Article.System == Accessors.EmbeddedBlob.ReadInt32(8120) ||
                                  ActualPosition.Key == Accessors.EmbeddedStrings.ReadString(26688) ||
                                  ActualPosition.Article.System == Accessors.EmbeddedBlob.ReadInt32(8124) ||
                                  ActualPosition.Article.System == Accessors.EmbeddedBlob.ReadInt32(8128)))
                        {
                            ret = Accessors.EmbeddedBlob.ReadInt32(8132) != 0;
                        }
                    }
                    else
                    {
                        // An unusable or missing neighbour that does not fit the branch above
                        // falls back to a fixed result.
                        ret = Accessors.EmbeddedBlob.ReadInt32(8136) != 0;
                    }
                }
            }

            // Reached by every path through the range checks and by systems outside both tables.
            return ret;

        }

        /// <summary>
        /// Sets TisIsPossible on every displayed position, across all subsystems, for the currently
        /// selected ToolArticle; does nothing when none is selected.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                foreach (var x in ToolSystemDisplays)
                {
                    foreach (var position in x.PositionDisplays)
                    {
                        // With ?: binding last, an article matching the selected System and this
                        // position's Val, on a position with Status 0, also needs the catalog's
                        // SubSystem2; for all other articles one shared flag decides.
                        var article = ToolArticles.FirstOrDefault(arti =>
                            arti.System == ToolArticle.System && position.Val == arti.Val && position.Status == 0
                                ? arti.SubSystem2 == ToolCatalog.SubSystem2
                                : Accessors.EmbeddedBlob.ReadInt32(15488) != 0);
                        if (article != null)
                        {
                            // An empty catalog skips the compatibility loop but still goes through
                            // the neighbour check when the flag it sets is true.
                            if (ToolCatalog.ToolArticles.Count == 0)
                            {
                                position.TisIsPossible = Accessors.EmbeddedBlob.ReadInt32(8140) != 0;
                            }
                            else
                            {
                                // Stops at the first incompatible catalog article; otherwise the
                                // assignment after the test runs once per compatible article.
                                foreach (var catalogArticle in ToolCatalog.ToolArticles)
                                {
                                    if (!Machine.IsCompatible(article, catalogArticle))
                                    {
                                        position.TisIsPossible = Accessors.EmbeddedBlob.ReadInt32(8144) != 0;
                                        break;
                                    }
                                    // Only the value from the last iteration remains, so a loop
                                    // that finishes without break leaves this flag.
                                    position.TisIsPossible = Accessors.EmbeddedBlob.ReadInt32(8148) != 0;
                                }
                            }
                            // ValidNextPosition runs only for positions still possible, and its
                            // result replaces the flag.
                            if (position.TisIsPossible)
                            {
                                position.TisIsPossible = ValidNextPosition(article, position);
                            }
                        }
                        else
                        {
                            // Positions with no matching article get a fixed flag without further
                            // checks.
                            position.TisIsPossible = Accessors.EmbeddedBlob.ReadInt32(8152) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets IsUsable on the positions that restricted catalog articles would occupy, unless a
        /// usable restricted neighbour blocks it. Because the neighbour test reads IsUsable values
        /// that this loop also writes, the processing order changes the outcome.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Default order is by Val descending, for example Vals 3, 1, 2 are visited as 3, 2, 1;
            // for one SubSystem2 value the order becomes ascending.
            var order = _ToolCatalog.ToolArticles.OrderByDescending(x => x.Val);
            if (_ToolCatalog.SubSystem2 == Accessors.EmbeddedBlob.ReadInt32(8216))
            {
                order = _ToolCatalog.ToolArticles.OrderBy(x => x.Val);
            }

            foreach (var article in order)
            {
                // Unrestricted systems are skipped entirely, so their positions' IsUsable values
                // are left as they are.
                bool forbidden = PositionForbidden.ContainsKey(article.System.ToString(CultureInfo.InvariantCulture));
                bool adForbidden = ADForbidden.Contains(article.System.ToString(CultureInfo.InvariantCulture));
                if (forbidden || adForbidden)
                {
                    // Default KeyValuePair with a null Value when the system has no dictionary
                    // entry.
                    var entry = PositionForbidden.FirstOrDefault(x => x.Key == article.System.ToString(CultureInfo.InvariantCulture));
                    // An article whose own Val is listed for its system is not marked.
                    if (entry.Value != null && entry.Value.Contains(article.Val))
                    {
                        continue;
                    }
                    // Only when Val is above the first bound or at or below the second are the
                    // third and fourth bounds applied, and either can skip the article.
                    if (article.Val > Accessors.EmbeddedBlob.ReadInt32(8220) || article.Val <= Accessors.EmbeddedBlob.ReadInt32(8224))
                    {
                        if (article.Val >= Accessors.EmbeddedBlob.ReadInt32(8228))
                        {
                            continue;
                        }
                        if (article.Val < Accessors.EmbeddedBlob.ReadInt32(8232))
                        {
                            continue;
                        }
                    }

                    // Picks the neighbour by adding an offset, or by subtracting one inside the
                    // range tested next.
                    var position = GetNextPosition(article.Val + Accessors.EmbeddedBlob.ReadInt32(8236));
                    if (article.Val <= Accessors.EmbeddedBlob.ReadInt32(8240) && article.Val > Accessors.EmbeddedBlob.ReadInt32(8244))
                    {
                        position = GetNextPosition(article.Val - Accessors.EmbeddedBlob.ReadInt32(8248));
                    }

                    // When the neighbour has a particular Status, a neighbour at a second pair of
                    // offsets is used instead.
                    if (position != null && (int)position.Status == Accessors.EmbeddedBlob.ReadInt32(8252))
                    {
                        position = GetNextPosition(article.Val + Accessors.EmbeddedBlob.ReadInt32(8256));
                        if (article.Val <= Accessors.EmbeddedBlob.ReadInt32(8260) && article.Val > Accessors.EmbeddedBlob.ReadInt32(8264))
                        {
                            position = GetNextPosition(article.Val - Accessors.EmbeddedBlob.ReadInt32(8268));
                        }
                    }
                    // Only a neighbour whose Key is in either table and which is already usable
                    // blocks the article.
                    if (position != null && position.Key != null)
                    {
                        if (PositionForbidden.ContainsKey(position.Key) ||
                            ADForbidden.Contains(position.Key))
                        {
                            // Reads IsUsable that an earlier iteration of this loop may have set,
                            // which is why the visiting order matters.
                            if (position.IsUsable)
                            {
                                continue;
                            }
                        }
                    }

                    // GetNextPosition returns null when no position of the catalog's SubSystem2
                    // has this Val, so this line needs one to exist.
                    GetNextPosition(article.Val).IsUsable = Accessors.EmbeddedBlob.ReadInt32(8272) != 0;
                }
            }
        }

        /// <summary>
        /// Same scan as UsablePosition, but the outcome is stored on each catalog article's
        /// TisIsUsable instead of on positions.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Descending by Val unless the catalog's SubSystem2 equals one value, in which case
            // ascending.
            var order = _ToolCatalog.ToolArticles.OrderByDescending(x => x.Val);
            if (_ToolCatalog.SubSystem2 == Accessors.EmbeddedBlob.ReadInt32(8276))
            {
                order = _ToolCatalog.ToolArticles.OrderBy(x => x.Val);
            }

            foreach (var article in order)
            {
                bool forbidden = PositionForbidden.ContainsKey(article.System.ToString(CultureInfo.InvariantCulture));
                bool adForbidden = ADForbidden.Contains(article.System.ToString(CultureInfo.InvariantCulture));
                // Every visited article, restricted or not, first gets this flag; skipped
                // restricted articles keep it.
                article.TisIsUsable = Accessors.EmbeddedBlob.ReadInt32(8280) != 0;
                if (forbidden || adForbidden)
                {
                    var entry = PositionForbidden.FirstOrDefault(x => x.Key == article.System.ToString(CultureInfo.InvariantCulture));
                    // A listed position value leaves the article with the flag set above.
                    if (entry.Value != null && entry.Value.Contains(article.Val))
                    {
                        continue;
                    }
                    // The same two-stage range test as in UsablePosition, with its own bounds.
                    if (article.Val > Accessors.EmbeddedBlob.ReadInt32(8284) || article.Val <= Accessors.EmbeddedBlob.ReadInt32(8288))
                    {
                        if (article.Val >= Accessors.EmbeddedBlob.ReadInt32(8292))
                        {
                            continue;
                        }
                        if (article.Val < Accessors.EmbeddedBlob.ReadInt32(8296))
                        {
                            continue;
                        }
                    }

                    // Neighbour chosen by adding an offset, or by subtracting one inside the range
                    // tested next.
                    var position = GetNextPosition(article.Val + Accessors.EmbeddedBlob.ReadInt32(8300));
                    if (article.Val <= Accessors.EmbeddedBlob.ReadInt32(8304) && article.Val > Accessors.EmbeddedBlob.ReadInt32(8308))
                    {
                        position = GetNextPosition(article.Val - Accessors.EmbeddedBlob.ReadInt32(8312));
                    }

                    // A neighbour with a particular Status is replaced by one at a second pair of
                    // offsets.
                    if (position != null && (int)position.Status == Accessors.EmbeddedBlob.ReadInt32(8316))
                    {
                        position = GetNextPosition(article.Val + Accessors.EmbeddedBlob.ReadInt32(8320));
                        if (article.Val <= Accessors.EmbeddedBlob.ReadInt32(8324) && article.Val > Accessors.EmbeddedBlob.ReadInt32(8328))
                        {
                            position = GetNextPosition(article.Val - Accessors.EmbeddedBlob.ReadInt32(8332));
                        }
                    }
                    // A restricted neighbour blocks the article only while the article on that
                    // neighbour is marked usable.
                    if (position != null && position.Key != null)
                    {
                        if (PositionForbidden.ContainsKey(position.Key) ||
                            ADForbidden.Contains(position.Key))
                        {
                            // position.Article must be set here, since its TisIsUsable is read
                            // without a null check.
                            if (position.Article.TisIsUsable)
                            {
                                continue;
                            }
                        }
                    }

                    // Articles that pass every check get this flag, replacing the value set at the
                    // start of the iteration.
                    article.TisIsUsable = Accessors.EmbeddedBlob.ReadInt32(8336) != 0;
                }
            }
        }

    }
}
