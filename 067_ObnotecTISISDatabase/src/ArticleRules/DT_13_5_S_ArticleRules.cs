/*
 * Works out where tool articles may be placed among the positions of a tool catalog for one
 * machine kind, and writes the results as flags on position displays and articles. m_Position maps
 * article type ids, as invariant-culture strings, to the positions listed for that type, and
 * m_Position_BottomArticle holds the bottom types. CheckMachiningPosition uses both tables to
 * judge a position by looking up its neighbours through GetDisplay. ListViewItemEnable and
 * SetPossiblePosition first filter articles by catalog and Machine.IsCompatible, and only then
 * call CheckMachiningPosition. UsablePosition and UsableToolArticle walk the catalog's articles in
 * position order and set display positioning or article ChangingPocket, which later neighbour
 * checks read back.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using DelegateBinding;
using Obnotec.DNCLib.Interface;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISOAnalyzer.Data;
using Obnotec.TISIS.CommandManager;
using Obnotec.TISIS.Database.Common;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.MachineBackend.Common;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Rule set that overrides the base class hooks; both lookup tables are instance fields, built
    /// again for every instance.
    /// </summary>
    public class DT_13_5_S_ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Keys are compared against TypeId.ToString(CultureInfo.InvariantCulture), and each value
        /// holds one or two positions tested with Contains. Duplicate keys would make the
        /// collection initializer throw ArgumentException when the object is constructed.
        /// </summary>
        private Dictionary<string, List<int>> m_Position = new Dictionary<string, List<int>>
        {
            {EmbeddedStrings.ReadString(26405),new List<int> {EmbeddedBlob.ReadInt32(6764),EmbeddedBlob.ReadInt32(6768)} },
            {EmbeddedStrings.ReadString(26509),new List<int> {EmbeddedBlob.ReadInt32(6772)} },
            {EmbeddedStrings.ReadString(26353),new List<int> {EmbeddedBlob.ReadInt32(6776)} },
            {EmbeddedStrings.ReadString(26522),new List<int> {EmbeddedBlob.ReadInt32(6780)} },
            {EmbeddedStrings.ReadString(26550),new List<int> {EmbeddedBlob.ReadInt32(6784)} },
            {EmbeddedStrings.ReadString(26535),new List<int> {EmbeddedBlob.ReadInt32(6788),EmbeddedBlob.ReadInt32(6792)} },
            {EmbeddedStrings.ReadString(26563),new List<int> {EmbeddedBlob.ReadInt32(6796),EmbeddedBlob.ReadInt32(6800)} },
            {EmbeddedStrings.ReadString(26576),new List<int> {EmbeddedBlob.ReadInt32(6804),EmbeddedBlob.ReadInt32(6808)} },
            {EmbeddedStrings.ReadString(26589),new List<int> {EmbeddedBlob.ReadInt32(6812)} },
            {EmbeddedStrings.ReadString(26314),new List<int> {EmbeddedBlob.ReadInt32(6816),EmbeddedBlob.ReadInt32(6820)} },
            {EmbeddedStrings.ReadString(26602),new List<int> {EmbeddedBlob.ReadInt32(6824)} },
            {EmbeddedStrings.ReadString(26617),new List<int> {EmbeddedBlob.ReadInt32(6828)} },
            {EmbeddedStrings.ReadString(26632),new List<int> {EmbeddedBlob.ReadInt32(6832)} },
            {EmbeddedStrings.ReadString(26647),new List<int> {EmbeddedBlob.ReadInt32(6836)} },
            {EmbeddedStrings.ReadString(26662),new List<int> {EmbeddedBlob.ReadInt32(6840)} },
            {EmbeddedStrings.ReadString(26301),new List<int> {EmbeddedBlob.ReadInt32(6844),EmbeddedBlob.ReadInt32(6848)} },
            {EmbeddedStrings.ReadString(26470),new List<int> {EmbeddedBlob.ReadInt32(6852)} },
            {EmbeddedStrings.ReadString(26327),new List<int> {EmbeddedBlob.ReadInt32(6856)} },
            {EmbeddedStrings.ReadString(26483),new List<int> {EmbeddedBlob.ReadInt32(6860)} }
        };

        /// <summary>
        /// Entries use the same string form as the m_Position keys, and every entry here is also a
        /// key of m_Position. So an article that counts as a bottom article always counts as a
        /// position article too.
        /// </summary>
        private List<string> m_Position_BottomArticle = new List<string>
        {
            EmbeddedStrings.ReadString(26509),
            EmbeddedStrings.ReadString(26353),
            EmbeddedStrings.ReadString(26470),
            EmbeddedStrings.ReadString(26589),
            EmbeddedStrings.ReadString(26314),
            EmbeddedStrings.ReadString(26647)
        };

        /// <summary>
        /// Only the field initializers run here; any context comes from the base constructor.
        /// </summary>
        public DT_13_5_S_ArticleRules() : base()
        {
        }

        /// <summary>
        /// Hands every argument unchanged to the base constructor; the methods below read Machine,
        /// ToolCatalog, ToolArticle, ToolArticles and ToolSystemDisplays.
        /// </summary>
        public DT_13_5_S_ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle, ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) :
            base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
        }

        /// <summary>
        /// Decides whether the list item for a display group is enabled. It walks each position
        /// display in the group's tool systems of the current catalog, then each matching article,
        /// and returns as soon as Retval is true after an article. Otherwise it returns the last
        /// value assigned.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Yields one PositionDisplays collection per tool system display in this catalog and
            // group; if none match, the loops never run and the initial flag is returned.
            var Query = from item in ToolSystemDisplays
                        where item.ToolSystem.CatalogId == ToolCatalog.Id
                        where item.ToolSystem.DisplayGroup == _DisplayGroup
                        select item.PositionDisplays;

            // Initial result, kept only when the query yields nothing.
            bool Retval = EmbeddedBlob.ReadInt32(6300) != 0;

            foreach (var Item in Query)
            {
                // Reset for each tool system display, so an empty PositionDisplays collection
                // leaves this value as the result.
                Retval = EmbeddedBlob.ReadInt32(6304) != 0;

                foreach (var Insert in Item)
                {
                    Retval = EmbeddedBlob.ReadInt32(6308) != 0;

                    // Because the conditional operator binds loosest, articles of the selected
                    // type in this catalog must sit on the insert's position, while every other
                    // article is kept or dropped together by one embedded flag. ToList evaluates
                    // the query once for the loops and for the count below.
                    var ArticleQuery = (from item in ToolArticles
                                        where item.TypeId == ToolArticle.TypeId && item.CatalogId == ToolCatalog.Id ? Insert.Position == item.Position : EmbeddedBlob.ReadInt32(15460) != 0
                                        select item).ToList();

                    // With no candidate article the flag from offset 6312 applies, and the article
                    // loop is skipped.
                    if (!ArticleQuery.Any())
                    {
                        Retval = EmbeddedBlob.ReadInt32(6312) != 0;
                    }

                    foreach (var Article in ArticleQuery)
                    {
                        Retval = EmbeddedBlob.ReadInt32(6308) != 0;
                        // Only displays with State 0 go through compatibility and placement
                        // checks; any other state takes a fixed flag.
                        if (Insert.State == 0)
                        {
                            // The first incompatible catalog article sets a flag and stops the
                            // scan. An empty ToolCatalog.ToolArticles leaves Retval as reset
                            // above.
                            foreach (var CatalogArticle in ToolCatalog.ToolArticles)
                            {
                                if (!Machine.IsCompatible(Article, CatalogArticle))
                                {
                                    Retval = EmbeddedBlob.ReadInt32(6316) != 0;
                                    break;
                                }
                            }

                            if (Retval)
                            {
                                // Counts the candidates whose article number, cut and trimmed,
                                // equals that of a catalog article of the same type. The break
                                // lets each candidate add at most once, e.g. 3 candidates with 2
                                // matches never reach the equality below.
                                int Count = EmbeddedBlob.ReadInt32(6320);
                                foreach (var NInsert in ArticleQuery)
                                {
                                    foreach (var CatalogArticle in ToolCatalog.ToolArticles)
                                    {
                                        // The length tests come first and && short-circuits, so
                                        // Substring is reached only by numbers longer than the
                                        // tested lengths.
                                        if (CatalogArticle.ArticleNumber.Length > EmbeddedBlob.ReadInt32(6324) &&
                                            NInsert.ArticleNumber.Length > EmbeddedBlob.ReadInt32(6328) &&
                                            CatalogArticle.TypeId == NInsert.TypeId &&
                                            CatalogArticle.ArticleNumber.Substring(EmbeddedBlob.ReadInt32(6332)).Trim() == NInsert.ArticleNumber.Substring(EmbeddedBlob.ReadInt32(6336)).Trim())
                                        {
                                            Count += EmbeddedBlob.ReadInt32(6340);
                                            break;
                                        }
                                    }
                                }

                                // Applies only when every candidate matched a catalog article.
                                if (Count == ArticleQuery.Count())
                                {
                                    Retval = EmbeddedBlob.ReadInt32(6344) != 0;
                                }
                            }

                            // CheckMachiningPosition gets the last word only when the earlier
                            // checks left Retval true; it may also set ChangingPocket on the
                            // article.
                            if (Retval)
                            {
                                Retval = CheckMachiningPosition(Article, Insert);
                            }
                        }
                        else
                        {
                            Retval = EmbeddedBlob.ReadInt32(6348) != 0;
                        }

                        // A true result ends the article loop, and the two checks below pass the
                        // stop outward so the first enabling combination is returned.
                        if (Retval)
                        {
                            break;
                        }
                    }

                    if (Retval)
                    {
                        break;
                    }
                }

                if (Retval)
                {
                    break;
                }
            }
            return Retval;
        }

        /// <summary>
        /// Returns the first display at the given position, searching tool systems of the current
        /// catalog in ToolSystemDisplays order, or null. Neighbour positions computed by callers
        /// that match no display therefore come back as null.
        /// </summary>
        private PositionDisplay GetDisplay(int LevelRowExt)
        {
            PositionDisplay Retval = null;
            foreach (var Item in ToolSystemDisplays.Where(c => c.ToolSystem.CatalogId == ToolCatalog.Id))
            {
                Retval = Item.PositionDisplays.FirstOrDefault(c => c.Position == LevelRowExt);
                if (Retval != null)
                {
                    break;
                }
            }

            return Retval;
        }

        /// <summary>
        /// Judges one article on one position display, starting from a default flag that is
        /// returned for types in neither table. Rules are tried in order: a fixed display holding
        /// an article of a fixed type, then upper and lower neighbours for one type, then the
        /// positions listed for the type, then neighbour ranges. The first three can return early,
        /// and one writes ChangingPocket on the passed article.
        /// </summary>
        bool CheckMachiningPosition(ToolArticle _ToolArticleSelected, PositionDisplay _PositionDisplay)
        {
            bool Retval = EmbeddedBlob.ReadInt32(6352) != 0;

            // Invariant culture keeps the string form of TypeId identical to the table keys on
            // every thread culture.
            bool IsPositionArticle = m_Position.ContainsKey(_ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));
            bool IsBottomArticle = m_Position_BottomArticle.Contains(_ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));

            // Both operands are plain bools, so | behaves like ||. Since bottom types are all keys
            // of m_Position, this reduces to IsPositionArticle.
            if (IsPositionArticle | IsBottomArticle)
            {
                // For a type that is not a key, FirstOrDefault returns the default pair with a
                // null Value, which the Value null test below handles.
                KeyValuePair<string, List<int>> Item = m_Position.FirstOrDefault(c => c.Key == _ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));
                // The article type held at this fixed position decides whether the first rule
                // group applies at all.
                PositionDisplay SelectedPosition = GetDisplay(EmbeddedBlob.ReadInt32(6356));

                if (SelectedPosition != null && SelectedPosition.ToolArticle != null && SelectedPosition.ToolArticle.TypeId == EmbeddedBlob.ReadInt32(6360))
                {
                    // Within that group, one article type on either of two positions returns at
                    // once.
                    if (_ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6364) &&
                        (_PositionDisplay.Position == EmbeddedBlob.ReadInt32(6368) || _PositionDisplay.Position == EmbeddedBlob.ReadInt32(6372)))
                    {
                        return EmbeddedBlob.ReadInt32(6376) != 0;
                    }

                    // Empty displays at two positions, or one type at one position, return a fixed
                    // flag; otherwise control falls through to the listed-position rules.
                    if ((_PositionDisplay.Position == EmbeddedBlob.ReadInt32(6380) && _PositionDisplay.State == 0) ||
                        (_PositionDisplay.Position == EmbeddedBlob.ReadInt32(6384) && _PositionDisplay.State == 0) ||
                        (_ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6388) && _PositionDisplay.Position == EmbeddedBlob.ReadInt32(6392)))
                    {
                        return EmbeddedBlob.ReadInt32(6396) != 0;
                    }
                }
                else if (_ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6400))
                {
                    // For one article type, checks the displays at an upper and a lower position;
                    // a neighbour holding an article of a tabled type, other than one excluded
                    // type, sets ChangingPocket on the selected article and returns.
                    PositionDisplay UpperPosition = GetDisplay(EmbeddedBlob.ReadInt32(6404));
                    PositionDisplay LowerPosition = GetDisplay(EmbeddedBlob.ReadInt32(6408));

                    if (UpperPosition != null && UpperPosition.ToolArticle != null && UpperPosition.ToolArticle.TypeId != EmbeddedBlob.ReadInt32(6412) &&
                        (m_Position.ContainsKey(UpperPosition.ToolArticle.TypeId.ToString(CultureInfo.InvariantCulture)) ||
                         m_Position_BottomArticle.Contains(UpperPosition.ToolArticle.TypeId.ToString(CultureInfo.InvariantCulture))))
                    {
                        _ToolArticleSelected.ChangingPocket = EmbeddedBlob.ReadInt32(6416) != 0;
                        return EmbeddedBlob.ReadInt32(6420) != 0;
                    }

                    // Reached only when the upper neighbour did not cause a return.
                    if (LowerPosition != null && LowerPosition.ToolArticle != null && LowerPosition.ToolArticle.TypeId != EmbeddedBlob.ReadInt32(6424) &&
                        (m_Position.ContainsKey(LowerPosition.ToolArticle.TypeId.ToString(CultureInfo.InvariantCulture)) ||
                         m_Position_BottomArticle.Contains(LowerPosition.ToolArticle.TypeId.ToString(CultureInfo.InvariantCulture))))
                    {
                        _ToolArticleSelected.ChangingPocket = EmbeddedBlob.ReadInt32(6428) != 0;
                        return EmbeddedBlob.ReadInt32(6432) != 0;
                    }
                }

                // Applies when the display sits on a position listed for the article's type. The
                // neighbour is found by subtracting an offset, or by adding one inside a
                // sub-range, and the result depends on whether that neighbour's ToolType is a
                // bottom type.
                if (Item.Value != null && Item.Value.Contains(_PositionDisplay.Position))
                {
                    SelectedPosition = GetDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(6436));
                    if (_PositionDisplay.Position <= EmbeddedBlob.ReadInt32(6440) && _PositionDisplay.Position >= EmbeddedBlob.ReadInt32(6444))
                    {
                        SelectedPosition = GetDisplay(_PositionDisplay.Position + EmbeddedBlob.ReadInt32(6448));
                    }

                    // & binds tighter than &&, so the first operand is IsPositionArticle &
                    // IsBottomArticle, which here equals IsBottomArticle.
                    if (IsPositionArticle & IsBottomArticle && SelectedPosition != null && m_Position_BottomArticle.Contains(SelectedPosition.ToolType))
                    {
                        return EmbeddedBlob.ReadInt32(6452) != 0;
                    }

                    return EmbeddedBlob.ReadInt32(6456) != 0;
                }

                // && binds tighter than ||, giving two ranges: above one bound up to another, or
                // from one bound up to but excluding another. Positions outside both keep the
                // default result.
                if (_PositionDisplay.Position > EmbeddedBlob.ReadInt32(6460) && _PositionDisplay.Position <= EmbeddedBlob.ReadInt32(6464) ||
                    _PositionDisplay.Position < EmbeddedBlob.ReadInt32(6468) && _PositionDisplay.Position >= EmbeddedBlob.ReadInt32(6472))
                {
                    // The neighbour is normally found by adding an offset; inside the narrower
                    // range it is found by subtracting one instead.
                    SelectedPosition = GetDisplay(_PositionDisplay.Position + EmbeddedBlob.ReadInt32(6476));
                    if (_PositionDisplay.Position > EmbeddedBlob.ReadInt32(6480) && _PositionDisplay.Position <= EmbeddedBlob.ReadInt32(6484))
                    {
                        SelectedPosition = GetDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(6488));
                    }

                    // For an occupied neighbour with positioning enabled, the result depends on
                    // its ToolType: not a key of m_Position, one of three listed types, or a
                    // bottom type when the article is also one. Any other type keeps the default.
                    if (SelectedPosition != null && SelectedPosition.State != 0 && SelectedPosition.IsPositioningEnabled)
                    {
                        if (!m_Position.ContainsKey(SelectedPosition.ToolType))
                        {
                            if (IsPositionArticle)
                            {
                                if (!m_Position_BottomArticle.Contains(SelectedPosition.ToolType))
                                {
                                    Retval = EmbeddedBlob.ReadInt32(6492) != 0;
                                }
                            }
                            else
                            {
                                Retval = EmbeddedBlob.ReadInt32(6496) != 0;
                            }
                        }
                        else if (SelectedPosition.ToolType == EmbeddedStrings.ReadString(26353) ||
                                 SelectedPosition.ToolType == EmbeddedStrings.ReadString(26327) ||
                                 SelectedPosition.ToolType == EmbeddedStrings.ReadString(26535))
                        {
                            Retval = EmbeddedBlob.ReadInt32(6500) != 0;
                        }
                        else if (IsBottomArticle && m_Position_BottomArticle.Contains(SelectedPosition.ToolType))
                        {
                            Retval = EmbeddedBlob.ReadInt32(6504) != 0;
                        }
                    }
                    else if (SelectedPosition != null && SelectedPosition.State == 0 &&
                             (_ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6508) ||
                              _ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6512) ||
                              _ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6516) ||
                              _ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6520)))
                    {
                        // For an empty neighbour and one of four article types, looks further back
                        // by an offset that differs for one type.
                        SelectedPosition = GetDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(6524));
                        if (_ToolArticleSelected.TypeId == EmbeddedBlob.ReadInt32(6528))
                        {
                            SelectedPosition = GetDisplay(_PositionDisplay.Position - EmbeddedBlob.ReadInt32(6532));
                        }

                        // Tried in order: that display empty, its type not a key of m_Position, or
                        // its article one of three types. A null display or no match keeps the
                        // current Retval.
                        if (SelectedPosition != null && SelectedPosition.State == 0)
                        {
                            Retval = EmbeddedBlob.ReadInt32(6536) != 0;
                        }
                        else if (SelectedPosition != null && !m_Position.ContainsKey(SelectedPosition.ToolType))
                        {
                            Retval = EmbeddedBlob.ReadInt32(6540) != 0;
                        }
                        else if (SelectedPosition != null && SelectedPosition.ToolArticle != null &&
                                 (SelectedPosition.ToolArticle.TypeId == EmbeddedBlob.ReadInt32(6544) ||
                                  SelectedPosition.ToolArticle.TypeId == EmbeddedBlob.ReadInt32(6548) ||
                                  SelectedPosition.ToolArticle.TypeId == EmbeddedBlob.ReadInt32(6552)))
                        {
                            Retval = EmbeddedBlob.ReadInt32(6556) != 0;
                        }
                    }
                    else
                    {
                        // Covers a null neighbour, an occupied one without positioning enabled,
                        // and an empty one with an article of another type.
                        Retval = EmbeddedBlob.ReadInt32(6560) != 0;
                    }
                }
            }

            return Retval;
        }

        /// <summary>
        /// Recomputes IsPossiblePosition for every display of every tool system, not only those of
        /// the current catalog. With no selected ToolArticle nothing is written, and earlier flags
        /// stay as they were.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                foreach (var CurrentToolSystemDisplay in ToolSystemDisplays)
                {
                    foreach (var Display in CurrentToolSystemDisplay.PositionDisplays)
                    {
                        // Read as (type matches && position matches && State 0) ? in current
                        // catalog : embedded flag, so only empty displays require the catalog
                        // match. Every other article is accepted or rejected together.
                        var ToolArticleSelected = ToolArticles.FirstOrDefault(c => c.TypeId == ToolArticle.TypeId && Display.Position == c.Position && Display.State == 0 ? c.CatalogId == ToolCatalog.Id : EmbeddedBlob.ReadInt32(15464) != 0);
                        if (ToolArticleSelected != null)
                        {
                            // An empty catalog article list skips the compatibility loop and uses
                            // a fixed flag.
                            if (ToolCatalog.ToolArticles.Count == 0)
                            {
                                Display.IsPossiblePosition = EmbeddedBlob.ReadInt32(6564) != 0;
                            }
                            else
                            {
                                // Each compatible article writes one flag, and the first
                                // incompatible one writes another and stops. For compatible,
                                // compatible, incompatible, the incompatible flag remains.
                                foreach (var Item in ToolCatalog.ToolArticles)
                                {
                                    if (!Machine.IsCompatible(ToolArticleSelected, Item))
                                    {
                                        Display.IsPossiblePosition = EmbeddedBlob.ReadInt32(6568) != 0;
                                        break;
                                    }
                                    else
                                    {
                                        Display.IsPossiblePosition = EmbeddedBlob.ReadInt32(6572) != 0;
                                    }
                                }
                            }

                            // Placement rules run only when the compatibility step left the flag
                            // true.
                            if (Display.IsPossiblePosition)
                            {
                                Display.IsPossiblePosition = CheckMachiningPosition(ToolArticleSelected, Display);
                            }
                        }
                        else
                        {
                            // Displays with no matching article get a fixed flag.
                            Display.IsPossiblePosition = EmbeddedBlob.ReadInt32(6576) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// posso posizionare un inserto su una posizione se essa è non utilizzata
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // Articles are visited by descending position, or ascending for one catalog id. Order
            // matters because EnablePositioning on one display changes IsPositioningEnabled, which
            // later articles read through their neighbour.
            var Query = _ToolCatalog.ToolArticles.OrderByDescending(c => c.Position);

            if (_ToolCatalog.Id == EmbeddedBlob.ReadInt32(6640))
            {
                Query = _ToolCatalog.ToolArticles.OrderBy(c => c.Position);
            }

            foreach (var ToolArticleSelected in Query)
            {
                bool IsPositionArticle = m_Position.ContainsKey(ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));
                bool IsBottomArticle = m_Position_BottomArticle.Contains(ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));

                // Only articles whose type is in a table are handled, and those already on a
                // position listed for their type are skipped.
                if (IsPositionArticle || IsBottomArticle)
                {
                    var FirstOrDefault = m_Position.FirstOrDefault(c => c.Key == ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));
                    if (FirstOrDefault.Value == null || !FirstOrDefault.Value.Contains(ToolArticleSelected.Position))
                    {
                        // These are the same two-range tests as in CheckMachiningPosition, with
                        // offsets read separately.
                        if (ToolArticleSelected.Position <= EmbeddedBlob.ReadInt32(6644) && ToolArticleSelected.Position > EmbeddedBlob.ReadInt32(6648) ||
                            ToolArticleSelected.Position < EmbeddedBlob.ReadInt32(6652) && ToolArticleSelected.Position >= EmbeddedBlob.ReadInt32(6656))
                        {
                            // The first neighbour is found by adding an offset, or by subtracting
                            // one inside the narrower range.
                            PositionDisplay Display = GetDisplay(ToolArticleSelected.Position + EmbeddedBlob.ReadInt32(6660));

                            if (ToolArticleSelected.Position <= EmbeddedBlob.ReadInt32(6664) && ToolArticleSelected.Position > EmbeddedBlob.ReadInt32(6668))
                            {
                                Display = GetDisplay(ToolArticleSelected.Position - EmbeddedBlob.ReadInt32(6672));
                            }

                            // When the neighbour's State equals the embedded value, the lookup
                            // moves one step further using a second pair of offsets.
                            if (Display != null && (int)Display.State == EmbeddedBlob.ReadInt32(6676))
                            {
                                Display = GetDisplay(ToolArticleSelected.Position + EmbeddedBlob.ReadInt32(6680));
                                if (ToolArticleSelected.Position <= EmbeddedBlob.ReadInt32(6684) && ToolArticleSelected.Position > EmbeddedBlob.ReadInt32(6688))
                                {
                                    Display = GetDisplay(ToolArticleSelected.Position - EmbeddedBlob.ReadInt32(6692));
                                }
                            }

                            // Short-circuit || keeps ToolType from being read on a null display. A
                            // missing or untyped neighbour, an untabled type, or disabled
                            // positioning sends the embedded flag to EnablePositioning on the
                            // article's own display.
                            if (Display == null || Display.ToolType == null ||
                                (!m_Position.ContainsKey(Display.ToolType) && !m_Position_BottomArticle.Contains(Display.ToolType)) ||
                                !Display.IsPositioningEnabled)
                            {
                                GetDisplay(ToolArticleSelected.Position).EnablePositioning(EmbeddedBlob.ReadInt32(6696) != 0);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// posso posizionare un inserto su una posizione se essa è non utilizzata
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Walks the same order as UsablePosition, but writes ChangingPocket on the articles
            // themselves. An article's flag is reset just before its neighbour check, so a
            // neighbour article visited earlier in this pass already holds its new value.
            var Query = _ToolCatalog.ToolArticles.OrderByDescending(c => c.Position);

            if (_ToolCatalog.Id == EmbeddedBlob.ReadInt32(6700))
            {
                Query = _ToolCatalog.ToolArticles.OrderBy(c => c.Position);
            }

            foreach (var ToolArticleSelected in Query)
            {
                bool IsPositionArticle = m_Position.ContainsKey(ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));
                bool IsBottomArticle = m_Position_BottomArticle.Contains(ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));

                //il ChangingPocket è l'inserto momentaneo che l'inserto che sto utilizzando può montare
                ToolArticleSelected.ChangingPocket = EmbeddedBlob.ReadInt32(6704) != 0;

                // The type filter and the skipping of positions listed for the type match
                // UsablePosition.
                if (IsPositionArticle || IsBottomArticle)
                {
                    var FirstOrDefault = m_Position.FirstOrDefault(c => c.Key == ToolArticleSelected.TypeId.ToString(CultureInfo.InvariantCulture));
                    if (FirstOrDefault.Value == null || !FirstOrDefault.Value.Contains(ToolArticleSelected.Position))
                    {
                        if (ToolArticleSelected.Position <= EmbeddedBlob.ReadInt32(6708) && ToolArticleSelected.Position > EmbeddedBlob.ReadInt32(6712) ||
                            ToolArticleSelected.Position < EmbeddedBlob.ReadInt32(6716) && ToolArticleSelected.Position >= EmbeddedBlob.ReadInt32(6720))
                        {
                            // The neighbour lookup mirrors UsablePosition, with its own offsets.
                            PositionDisplay Display = GetDisplay(ToolArticleSelected.Position + EmbeddedBlob.ReadInt32(6724));

                            if (ToolArticleSelected.Position <= EmbeddedBlob.ReadInt32(6728) && ToolArticleSelected.Position > EmbeddedBlob.ReadInt32(6732))
                            {
                                Display = GetDisplay(ToolArticleSelected.Position - EmbeddedBlob.ReadInt32(6736));
                            }

                            // When the neighbour's State equals the embedded value, the lookup
                            // moves one step further.
                            if (Display != null && (int)Display.State == EmbeddedBlob.ReadInt32(6740))
                            {
                                Display = GetDisplay(ToolArticleSelected.Position + EmbeddedBlob.ReadInt32(6744));
                                if (ToolArticleSelected.Position <= EmbeddedBlob.ReadInt32(6748) && ToolArticleSelected.Position > EmbeddedBlob.ReadInt32(6752))
                                {
                                    Display = GetDisplay(ToolArticleSelected.Position - EmbeddedBlob.ReadInt32(6756));
                                }
                            }

                            // The last test reads ChangingPocket from the neighbour's article, so
                            // results can depend on the visiting order set above.
                            if (Display == null || Display.ToolType == null ||
                                (!m_Position.ContainsKey(Display.ToolType) && !m_Position_BottomArticle.Contains(Display.ToolType)) ||
                                !Display.ToolArticle.ChangingPocket)
                            {
                                // Overwrites the value set at the start of this iteration for
                                // articles whose neighbour fails any of the tests.
                                ToolArticleSelected.ChangingPocket = EmbeddedBlob.ReadInt32(6760) != 0;
                            }
                        }
                    }
                }
            }
        }
    }
}
