/*
 * Applies the placement rules for tool articles on the catalog's sub-machine. It decides which
 * display groups are enabled, which positions can take the current article, whether a placed tool
 * may be removed, and which positions and catalog tools stay usable or selectable. Two tables
 * drive the rules: a map from article-code text to its listed absolute positions, and a list of
 * codes that form a substitution group. The public overrides filter ToolSystemDisplays and
 * Articles, check compatibility through Machine.GetTypePosition, and then defer to
 * CanAddTurningTool, which judges neighbouring positions found by GetArticlePosition. Every
 * constant, flag, offset and key comes from EmbeddedBlob or EmbeddedStrings, so the outcome of
 * each branch rests on those stored values.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using DelegateBinding;
using TISIS.Common;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Every rule reads Machine, ToolCatalog, ToolArticle, Articles and ToolSystemDisplays from
    /// ArticleRulesBase. The class's own state is only the two rule tables, which field
    /// initializers fill for each instance.
    /// </summary>
    public class GT13_6ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Lista dei valori delle posizioni consentite per il Codice Articolo
        /// </summary>
        private Dictionary<string, List<int>> AllowedPositionsWithArticleCode = new Dictionary<string, List<int>>()
        {
            { EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(13020), EmbeddedBlob.ReadInt32(13024) } },
            { EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(13028), EmbeddedBlob.ReadInt32(13032) } },
            { EmbeddedStrings.ReadString(26379), new List<int>() { EmbeddedBlob.ReadInt32(13036) } },
            { EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(13040) } },
            { EmbeddedStrings.ReadString(26392), new List<int>() { EmbeddedBlob.ReadInt32(13044) } },
            { EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(13048) } },
            { EmbeddedStrings.ReadString(26731), new List<int>() { EmbeddedBlob.ReadInt32(13052) } },
            { EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(13056), EmbeddedBlob.ReadInt32(13060) } },
            { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(13064) } },
            { EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(13068), EmbeddedBlob.ReadInt32(13072) } },
            { EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(13076), EmbeddedBlob.ReadInt32(13080) } },
            { EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(13084) } },
            { EmbeddedStrings.ReadString(26418), new List<int>() { EmbeddedBlob.ReadInt32(13088), EmbeddedBlob.ReadInt32(13092) } },
            { EmbeddedStrings.ReadString(26431), new List<int>() { EmbeddedBlob.ReadInt32(13096), EmbeddedBlob.ReadInt32(13100) } },
            { EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(13104) } },
            { EmbeddedStrings.ReadString(26444), new List<int>() { EmbeddedBlob.ReadInt32(13108) } },
            { EmbeddedStrings.ReadString(26457), new List<int>() { EmbeddedBlob.ReadInt32(13112) } },
            { EmbeddedStrings.ReadString(26496), new List<int>() { EmbeddedBlob.ReadInt32(13116), EmbeddedBlob.ReadInt32(13120) } },
            { EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(13124), EmbeddedBlob.ReadInt32(13128) } }
        };
        /// <summary>
        /// Lista dei gruppi di valori delle posizioni consentite, questi gruppi sono indicati nel dizionario "AllowedPositionsWithArticleCode" e sono quelle che possono essere sostituiti tra di loro
        /// </summary>
        private List<string> AllowedPositionsSubstitutionGroup = new List<string>()
        {
            { EmbeddedStrings.ReadString(26470) },
            { EmbeddedStrings.ReadString(26379) },
            { EmbeddedStrings.ReadString(26483) },
            { EmbeddedStrings.ReadString(26314) },
            { EmbeddedStrings.ReadString(26496) },
            { EmbeddedStrings.ReadString(26522) },
            { EmbeddedStrings.ReadString(26392) },
            { EmbeddedStrings.ReadString(26509) },
            { EmbeddedStrings.ReadString(26353) },
            { EmbeddedStrings.ReadString(26731) }
        };

        public GT13_6ArticleRules() : base()
        {
        }

        /// <summary>
        /// Only forwards to the base constructor; both constructors end up with the same two
        /// tables.
        /// </summary>
        public GT13_6ArticleRules(MachineBase _Machine,
                              PartFile _File,
                              ToolCatalog _ToolCatalog,
                              ToolArticle _ToolArticle,
                              ObservableCollection<ToolArticle> _Articles,
                              ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }

        /// <summary>
        /// Searches the display group for any position where the current article could be placed,
        /// stopping at the first one found. When nothing passes, it returns whatever value the last
        /// evaluated check left, not a fixed failure value.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // The query is deferred, so it runs again when the next loop filters it by display
            // group.
            IEnumerable<ToolSystemDisplay> systems = ToolSystemDisplays.Where(x => x.ToolSystem.SubMachine == ToolCatalog.SubMachine);
            // This starting value is returned only when no system on this sub-machine belongs to
            // the group.
            bool bRet = EmbeddedBlob.ReadInt32(12764) != 0;

            foreach (ToolSystemDisplay system in systems.Where(x => x.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                // bRet is set again for each system, each position and each article, so a result
                // from an earlier position or article never carries over.
                bRet = EmbeddedBlob.ReadInt32(12768) != 0;
                foreach (PositionDisplay _ArticlePosition in system.Position)
                {
                    bRet = EmbeddedBlob.ReadInt32(12772) != 0;
                    // These are the articles with the current code on this sub-machine whose Position
                    // equals this position. ToList makes the filter run once, although Any and
                    // Count both read it.
                    IEnumerable<ToolArticle> userArticles = Articles.Where(x =>
                    {
                        if (x.Code == ToolArticle.Code && x.SubMachine == ToolCatalog.SubMachine)
                        {
                            return _ArticlePosition.Absolute == x.Position;
                        }
                        return EmbeddedBlob.ReadInt32(15572) != 0;
                    }).ToList();
                    // With no matching article the inner loop is skipped, so this stored value is
                    // the position's result.
                    if (!userArticles.Any()) bRet = EmbeddedBlob.ReadInt32(12776) != 0;
                    foreach (ToolArticle _ToolArticle in userArticles)
                    {
                        bRet = EmbeddedBlob.ReadInt32(12772) != 0;
                        // Only positions with Status 0 go through the compatibility, name and rule
                        // checks; any other status takes the stored value below.
                        if (_ArticlePosition.Status == 0)
                        {
                            // Stops at the first catalog tool that GetTypePosition rejects. An
                            // empty catalog leaves bRet at the value set at the top of the article
                            // loop.
                            foreach (ToolArticle ta in ToolCatalog.Tools)
                            {
                                if (!Machine.GetTypePosition(_ToolArticle, ta))
                                {
                                    bRet = EmbeddedBlob.ReadInt32(12780) != 0;
                                    break;
                                }
                            }
                            if (bRet)
                            {
                                // Found counts the user articles that have a catalog tool with the
                                // same Code and a matching character (case-insensitive) at the
                                // stored index. The break means each user article adds at most one
                                // step.
                                Int32 Found = EmbeddedBlob.ReadInt32(12784);
                                foreach (ToolArticle ta in userArticles)
                                {
                                    foreach (ToolArticle ta2 in ToolCatalog.Tools)
                                    {
                                        // Both length tests come before either name is indexed,
                                        // and a catalog tool is only compared when both tests
                                        // pass.
                                        if (ta2.Name.Length > EmbeddedBlob.ReadInt32(12788))
                                        {
                                            if (ta.Name.Length > EmbeddedBlob.ReadInt32(12792) && ta2.Code == ta.Code)
                                            {
                                                if (char.ToUpper(ta2.Name[EmbeddedBlob.ReadInt32(12796)]) == char.ToUpper(ta.Name[EmbeddedBlob.ReadInt32(12800)]))
                                                {
                                                    Found += EmbeddedBlob.ReadInt32(12804);
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // Only when the count equals the number of user articles is bRet
                                // replaced; otherwise it keeps the result of the compatibility
                                // loop.
                                if (Found == userArticles.Count())
                                {
                                    bRet = EmbeddedBlob.ReadInt32(12808) != 0;
                                }
                            }
                            if (bRet)
                            {
                                // The code-based rules have the last word, and only when the
                                // earlier checks left bRet true.
                                bRet = CanAddTurningTool(_ToolArticle, _ArticlePosition);
                            }
                        }
                        else
                        {
                            bRet = EmbeddedBlob.ReadInt32(12812) != 0;
                        }
                        // This cascade of breaks keeps the first true result, so later articles,
                        // positions or systems cannot overwrite it.
                        if (bRet) break;
                    }
                    if (bRet) break;
                }
                if (bRet) break;
            }

            return bRet;
        }

        /// <summary>
        /// Returns the first position with this absolute number, searching the current
        /// sub-machine's systems in ToolSystemDisplays order, or null if there is none. The rule
        /// methods use it to reach neighbours at stored offsets above or below a position.
        /// </summary>
        private PositionDisplay GetArticlePosition(int Position)
        {
            PositionDisplay retPos = null;

            foreach (ToolSystemDisplay systems in ToolSystemDisplays.Where(x => x.ToolSystem.SubMachine == ToolCatalog.SubMachine))
            {
                retPos = systems.Position.FirstOrDefault(x => x.Absolute == Position);
                if (retPos != null) break;
            }

            return retPos;
        }

        /// <summary>
        /// Decides whether an article may go at a position under the code tables. A code in neither
        /// table skips every rule and gets the starting value. Each substitution-group entry is
        /// read with an ID that is also used for a map key.
        /// </summary>
        private bool CanAddTurningTool(ToolArticle _ToolArticle, PositionDisplay _ArticlePosition)
        {
            bool bRet = EmbeddedBlob.ReadInt32(12816) != 0;

            #region Regole per il posizionamento per codice articolo
            // The invariant culture keeps the text form of the code independent of the current
            // culture, so it compares the same way against the table keys.
            string code = _ToolArticle.Code.ToString(CultureInfo.InvariantCulture);
            bool bAllowed = AllowedPositionsWithArticleCode.ContainsKey(code);
            bool bSubstitution = AllowedPositionsSubstitutionGroup.Contains(code);
            // Both flags are already computed, so the non-short-circuit operator gives the same
            // result as ||.
            if (bAllowed | bSubstitution)
            {
                // For a missing key, FirstOrDefault on the dictionary yields a default pair whose
                // Value is null, which the next test handles.
                KeyValuePair<string, List<int>> _KeyValuePair = AllowedPositionsWithArticleCode.FirstOrDefault(x => x.Key == _ToolArticle.Code.ToString(CultureInfo.InvariantCulture));
                // A position listed for the code returns from inside this block, so the range
                // checks below never run for it.
                if (_KeyValuePair.Value != null && _KeyValuePair.Value.Contains(_ArticlePosition.Absolute))
                {
                    // The earlier neighbour only matters for a code that is in both tables. If
                    // that neighbour's Uid is in the substitution group, the result is the first
                    // stored value; otherwise it is the second.
                    PositionDisplay precedente = this.GetArticlePosition(_ArticlePosition.Absolute - EmbeddedBlob.ReadInt32(12820));
                    if (bAllowed & bSubstitution)
                    {
                        if (precedente != null && AllowedPositionsSubstitutionGroup.Contains(precedente.Uid))
                        {
                            return EmbeddedBlob.ReadInt32(12824) != 0;
                        }
                    }
                    return EmbeddedBlob.ReadInt32(12828) != 0;
                }
                // Each range includes its lower bound and excludes its upper bound. A position
                // outside both ranges, and not listed for the code, keeps the starting value.
                if ((_ArticlePosition.Absolute < EmbeddedBlob.ReadInt32(12832) && _ArticlePosition.Absolute >= EmbeddedBlob.ReadInt32(12836)) || (_ArticlePosition.Absolute < EmbeddedBlob.ReadInt32(12840) && _ArticlePosition.Absolute >= EmbeddedBlob.ReadInt32(12844)))
                {
                    // The later neighbour falls into one of three cases. If it has non-zero Status
                    // and is InUse, its Uid decides the result. If it has Status 0 and the article
                    // has one of two stored codes, the position one step further decides. Any
                    // other case, including a missing neighbour, takes the final stored value.
                    PositionDisplay sostitutivo = this.GetArticlePosition(_ArticlePosition.Absolute + EmbeddedBlob.ReadInt32(12848));
                    if (sostitutivo != null && sostitutivo.Status != 0 && sostitutivo.InUse)
                    {
                        // Position Uids are compared with the same strings as the article-code
                        // keys. A Uid that is not a key is checked first, then six named Uids, and
                        // then substitution-group membership, which only applies when the
                        // article's own code is in the group.
                        if (!AllowedPositionsWithArticleCode.ContainsKey(sostitutivo.Uid))
                        {
                            bRet = EmbeddedBlob.ReadInt32(12852) != 0;
                        }
                        else if (sostitutivo.Uid == EmbeddedStrings.ReadString(26327) || sostitutivo.Uid == EmbeddedStrings.ReadString(26340) || sostitutivo.Uid == EmbeddedStrings.ReadString(26353) || sostitutivo.Uid == EmbeddedStrings.ReadString(26366) || sostitutivo.Uid == EmbeddedStrings.ReadString(26379) || sostitutivo.Uid == EmbeddedStrings.ReadString(26392))
                        {
                            bRet = EmbeddedBlob.ReadInt32(12856) != 0;
                        }
                        else if (bSubstitution)
                        {
                            if (AllowedPositionsSubstitutionGroup.Contains(sostitutivo.Uid))
                            {
                                bRet = EmbeddedBlob.ReadInt32(12860) != 0;
                            }
                        }
                    }
                    else if (sostitutivo != null && sostitutivo.Status == 0 && (_ToolArticle.Code == EmbeddedBlob.ReadInt32(12864) || _ToolArticle.Code == EmbeddedBlob.ReadInt32(12868)))
                    {
                        // When the further position also has Status 0, that alone sets the result.
                        // Otherwise only a further position whose Uid is not a map key changes
                        // bRet, and a missing one leaves the starting value.
                        sostitutivo = this.GetArticlePosition(_ArticlePosition.Absolute + EmbeddedBlob.ReadInt32(12872));
                        if (sostitutivo != null && sostitutivo.Status == 0)
                        {
                            bRet = EmbeddedBlob.ReadInt32(12876) != 0;
                        }
                        else if (sostitutivo != null && !AllowedPositionsWithArticleCode.ContainsKey(sostitutivo.Uid))
                        {
                            bRet = EmbeddedBlob.ReadInt32(12880) != 0;
                        }
                    }
                    else
                    {
                        bRet = EmbeddedBlob.ReadInt32(12884) != 0;
                    }

                    // This earlier-neighbour check runs after the later-neighbour cases and can
                    // overwrite their result, but only for a substitution-group article next to a
                    // non-zero-Status group member.
                    sostitutivo = this.GetArticlePosition(_ArticlePosition.Absolute - EmbeddedBlob.ReadInt32(12888));
                    if (sostitutivo != null && sostitutivo.Status != 0 && bSubstitution)
                    {
                        if (AllowedPositionsSubstitutionGroup.Contains(sostitutivo.Uid))
                        {
                            bRet = EmbeddedBlob.ReadInt32(12892) != 0;
                        }
                    }
                }
            }
            #endregion
            return bRet;
        }

        /// <summary>
        /// Recomputes CanInsert for every position of every system when a current article is set;
        /// with no current article the flags are left untouched. Systems are not filtered by
        /// sub-machine here, but the article lookup is.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (this.ToolArticle != null)
            {
                foreach (ToolSystemDisplay systems in ToolSystemDisplays)
                {
                    foreach (PositionDisplay _position in systems.Position)
                    {
                        // Finds an article with the current code and sub-machine whose Position is
                        // this position's Absolute. It only matches while the position's Status is
                        // 0, so positions with any other status fall to the else branch.
                        ToolArticle _article = Articles.FirstOrDefault(x =>
                        {
                            if (x.Code == ToolArticle.Code && _position.Absolute == x.Position && _position.Status == 0)
                            {
                                return x.SubMachine == ToolCatalog.SubMachine;
                            }
                            return EmbeddedBlob.ReadInt32(15576) != 0;
                        });

                        if (_article != null)
                        {
                            // With tools in the catalog, each compatible tool writes one stored
                            // value and the first rejected tool writes another and stops the loop.
                            // The compatible value therefore stays only when every tool passes.
                            if (ToolCatalog.Tools.Count == 0)
                            {
                                _position.CanInsert = EmbeddedBlob.ReadInt32(12896) != 0;
                            }
                            else
                            {
                                foreach (ToolArticle userArt in ToolCatalog.Tools)
                                {
                                    if (!Machine.GetTypePosition(_article, userArt))
                                    {
                                        _position.CanInsert = EmbeddedBlob.ReadInt32(12900) != 0;
                                        break;
                                    }
                                    _position.CanInsert = EmbeddedBlob.ReadInt32(12904) != 0;
                                }
                            }
                            if (_position.CanInsert)
                            {
                                // The code-based rules run only on positions that passed the
                                // compatibility step.
                                _position.CanInsert = CanAddTurningTool(_article, _position);
                            }
                        }
                        else
                        {
                            // Positions without a matching article, including every position whose
                            // Status is non-zero, get this stored value.
                            _position.CanInsert = EmbeddedBlob.ReadInt32(12908) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Verifica se un'utensile può essere rimosso
        /// </summary>
        /// <param name="_ArticlePosition">Posizione dell'utensile</param>
        /// <returns>true se l'utensile può essere rimosso</returns>
        public override bool TestRemoveTurningTool(PositionDisplay _ArticlePosition)
        {
            // A null position, a null Uid, or a Uid that is not a map key all fall through to the
            // final return.
            if (_ArticlePosition != null)
            {
                if (_ArticlePosition.Uid != null)
                {
                    KeyValuePair<string, List<int>> _KeyValuePair = AllowedPositionsWithArticleCode.FirstOrDefault(x => x.Key == _ArticlePosition.Uid);
                    if (_KeyValuePair.Value != null)
                    {
                        // These ranges exclude the lower bound and include the upper one, the
                        // reverse of the ranges in the other rule methods.
                        if (_KeyValuePair.Value.Contains(_ArticlePosition.Absolute) || (_ArticlePosition.Absolute <= EmbeddedBlob.ReadInt32(12912) && _ArticlePosition.Absolute > EmbeddedBlob.ReadInt32(12916)) || (_ArticlePosition.Absolute <= EmbeddedBlob.ReadInt32(12920) && _ArticlePosition.Absolute > EmbeddedBlob.ReadInt32(12924)))
                        {
                            PositionDisplay ritorno = GetArticlePosition(_ArticlePosition.Absolute - EmbeddedBlob.ReadInt32(12928));
                            if (ritorno != null)
                            {
                                // Walks downward, skipping positions whose Status equals the
                                // stored value, until it reaches one with another status. If the
                                // walk leaves the sub-machine's positions, the method returns
                                // early.
                                while ((int)ritorno.Status == EmbeddedBlob.ReadInt32(12940))
                                {
                                    ritorno = GetArticlePosition(ritorno.Absolute - EmbeddedBlob.ReadInt32(12932));
                                    if (ritorno == null)
                                    {
                                        return EmbeddedBlob.ReadInt32(12936) != 0;
                                    }
                                }
                                // The removal result depends on whether the position reached by
                                // the walk carries a Uid that is one of the map keys.
                                KeyValuePair<string, List<int>> _ReturnKeyValuePair = AllowedPositionsWithArticleCode.FirstOrDefault(x => x.Key == ritorno.Uid);
                                if (_ReturnKeyValuePair.Value != null)
                                {
                                    return EmbeddedBlob.ReadInt32(12944) != 0;
                                }
                            }
                        }
                    }
                }
            }
            return EmbeddedBlob.ReadInt32(12948) != 0;
        }

        /// <summary>
        /// Only catalog tools whose code is a map key but whose Position is not listed for it, and
        /// which lie in one of two ranges, are examined. Neighbour lookups use the base
        /// ToolCatalog's sub-machine, not the parameter's.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Descending Position order means higher positions are looked at first. IsUsable is only
            // ever set here, never reset, so earlier values stay unless cleared elsewhere.
            foreach (ToolArticle _article in _ToolCatalog.Tools.OrderByDescending(x => x.Position))
            {
                if (AllowedPositionsWithArticleCode.ContainsKey(_article.Code.ToString(CultureInfo.InvariantCulture)))
                {
                    KeyValuePair<string, List<int>> _KeyValuePair = AllowedPositionsWithArticleCode.FirstOrDefault(x => x.Key == _article.Code.ToString(CultureInfo.InvariantCulture));
                    // A missing key gives a default pair whose Value is null; that case and a Position
                    // outside the listed positions both fall through to the range check.
                    if (_KeyValuePair.Value == null || !_KeyValuePair.Value.Contains(_article.Position))
                    {
                        if ((_article.Position >= EmbeddedBlob.ReadInt32(12952) && _article.Position < EmbeddedBlob.ReadInt32(12956)) || (_article.Position < EmbeddedBlob.ReadInt32(12960) && _article.Position >= EmbeddedBlob.ReadInt32(12964)))
                        {
                            // If the first neighbour has the stored Status, the neighbour at the
                            // second offset is judged instead.
                            PositionDisplay sostitutivo = this.GetArticlePosition(_article.Position + EmbeddedBlob.ReadInt32(12968));
                            if (sostitutivo != null && (int)sostitutivo.Status == EmbeddedBlob.ReadInt32(12972))
                            {
                                sostitutivo = this.GetArticlePosition(_article.Position + EmbeddedBlob.ReadInt32(12976));
                            }
                            // A missing neighbour, a null Uid, a Uid that is not a map key, or a
                            // neighbour that is not InUse all mark the tool's own position.
                            if (sostitutivo == null || sostitutivo.Uid == null || !AllowedPositionsWithArticleCode.ContainsKey(sostitutivo.Uid) || !sostitutivo.InUse)
                            {
                                this.GetArticlePosition(_article.Position).IsUsable = EmbeddedBlob.ReadInt32(12980) != 0;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Has the same shape as UsablePosition, but it writes CanSelect on the catalog tools
        /// themselves.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // The descending order matters here because the rule below reads a neighbour tool's
            // CanSelect. When that neighbour is a catalog tool at a higher Position, its value has
            // already been set in this pass.
            foreach (ToolArticle _ToolArticle in _ToolCatalog.Tools.OrderByDescending(x => x.Position))
            {
                bool bAllowed = AllowedPositionsWithArticleCode.ContainsKey(_ToolArticle.Code.ToString(CultureInfo.InvariantCulture));
                // Every tool is first reset to this stored value, so, unlike IsUsable in
                // UsablePosition, each pass replaces earlier results.
                _ToolArticle.CanSelect = EmbeddedBlob.ReadInt32(12984) != 0;
                if (bAllowed)
                {
                    KeyValuePair<string, List<int>> _KeyValuePair = AllowedPositionsWithArticleCode.FirstOrDefault(x => x.Key == _ToolArticle.Code.ToString(CultureInfo.InvariantCulture));
                    if (_KeyValuePair.Value == null || !_KeyValuePair.Value.Contains(_ToolArticle.Position))
                    {
                        if ((_ToolArticle.Position >= EmbeddedBlob.ReadInt32(12988) && _ToolArticle.Position < EmbeddedBlob.ReadInt32(12992)) || (_ToolArticle.Position < EmbeddedBlob.ReadInt32(12996) && _ToolArticle.Position >= EmbeddedBlob.ReadInt32(13000)))
                        {
                            PositionDisplay sostitutivo = this.GetArticlePosition(_ToolArticle.Position + EmbeddedBlob.ReadInt32(13004));
                            if (sostitutivo != null && (int)sostitutivo.Status == EmbeddedBlob.ReadInt32(13008))
                            {
                                sostitutivo = this.GetArticlePosition(_ToolArticle.Position + EmbeddedBlob.ReadInt32(13012));
                            }
                            // This is the same test as in UsablePosition, except that a neighbour
                            // whose tool cannot be selected stands in for a neighbour that is not
                            // InUse.
                            if (sostitutivo == null || sostitutivo.Uid == null || !AllowedPositionsWithArticleCode.ContainsKey(sostitutivo.Uid) || !sostitutivo.ToolArticle.CanSelect)
                            {
                                _ToolArticle.CanSelect = EmbeddedBlob.ReadInt32(13016) != 0;
                            }
                        }
                    }
                }
            }
        }
    }
}
