/*
 * Decides, for one machine layout, where a tool article may be placed and which positions and
 * articles stay enabled. It relies on two lookups keyed by master-position names: a table of
 * position indexes each master position may occupy directly, and a group list that neighbour
 * checks compare against. ListViewItemEnable and SetPossiblePosition validate placed articles
 * against the catalog through ToolArticleService, then defer to the private UsablePosition check,
 * which looks at the display one or two indexes away from the target. UsablePosition(ToolCatalog)
 * and UsableToolArticle walk the catalog's articles in position order and clear IsUsable or
 * IsEnable flags that later iterations read back, so the walk order changes their results.
 * GetPositionDisplay is the shared helper that turns an index into a position display of the
 * current catalog type, and VisibleToolSystem decides visibility from the display at index 1.
 */
namespace Obnotec.TISIS.Database.ArticleRules
{
    using Obnotec.TISIS.Database.ArticleRules.DT_38Names;
    using ToolCatalogType = Obnotec.TISIS.Database.ArticleRules.DT_38Names.ToolCatalogType;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Globalization;
    using System.Linq;
    using Obnotec.DNCLib.Part.Data;
    using Obnotec.TISIS.Database.Model;

    #region Class DT_38_ArticleRules

    /// <summary>
    /// Uses Machine, ToolCatalog, ToolArticle, Articles and ToolSystemDisplays from its base. It
    /// keeps its own lookup state in two fields that are filled at construction and only read by
    /// the methods below.
    /// </summary>
    public class DT_38_ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps a master-position name to the position indexes where an article of that master
        /// position is accepted without the unlisted-index neighbour rules. UsablePosition,
        /// UsablePosition(ToolCatalog) and UsableToolArticle all return or skip early when the
        /// index is listed. Keys must equal the invariant ToString of ToolPositionController
        /// values, because every lookup builds its key that way.
        /// </summary>
        Dictionary<string, List<int>> DictionarySlide;
        /// <summary>
        /// Master-position names compared as a group. A master position listed here passes the
        /// first membership test even without a DictionarySlide entry, and several neighbour rules
        /// test both the article's key and the neighbour's key against this list. As a field
        /// initializer it is set for both constructors. Every entry except ToolCartridge_14 is also
        /// a DictionarySlide key.
        /// </summary>
        List<string> Rotari = new List<string>()
        {
            ToolPositionController.ToolCartridge_9.ToString(),
            ToolPositionController.Controller_B.ToString(),
            ToolPositionController.FrontExtPinza.ToString(),
            ToolPositionController.FrontExtST.ToString(),
            ToolPositionController.ToolCartridge_14.ToString(),
            ToolPositionController.ToolCartridge_1.ToString(),
            ToolPositionController.ToolCartridge_3.ToString(),
            ToolPositionController.ToolCartridge_13.ToString(),
            ToolPositionController.ToolCartridge_4.ToString()
        };

        #region Contructors

        /// <summary>
        /// Constructors
        /// </summary>
        public DT_38_ArticleRules()
        {
            // Some master positions list more than one index, as Controller_A does. Each key may
            // appear only once, because the collection initializer calls Dictionary.Add, which
            // throws on a duplicate key and would fail construction.
            DictionarySlide = new Dictionary<string, List<int>>()
            {
                { ToolPositionController.Controller_A.ToString(), new List<int>()
                    {
                        ToolKindDisplay.NoPosition,
                        ToolKindDisplay.ReverseUsed
                    }  
                },
                { ToolPositionController.Controller_B.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.FrontExtPinza.ToString(), new List<int>
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.FrontExtST.ToString(), new List<int>
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.FrontTorreta.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.BackExtPinza.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.BackTorreta.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.BackExtST.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.BackTridle.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.Controller_C.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.Controller_D.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.ToolCartridge_1.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_2.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.ToolCartridge_3.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_4.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.ToolCartridge_5.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_6.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_7.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_8.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_9.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_10.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_11.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_12.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_13.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                }
            };
        }

        /// <summary>
        /// Constructors
        /// </summary>
        public DT_38_ArticleRules(
            MachineBase _Machine,
            DNCLib.Part.Data.PartFile _File,
            ToolCatalog _ToolCatalog,
            ToolArticle _ToolArticle,
            ObservableCollection<ToolArticle> _Articles,
            ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays) :
            base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            // Same table as the parameterless constructor; a change to one must be copied to the
            // other.
            DictionarySlide = new Dictionary<string, List<int>>()
            {
                { ToolPositionController.Controller_A.ToString(), new List<int>()
                    {
                        ToolKindDisplay.NoPosition,
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.Controller_B.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.FrontExtPinza.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.FrontExtST.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.FrontTorreta.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.BackExtPinza.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.BackTorreta.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.BackExtST.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.BackTridle.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.Controller_C.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.Controller_D.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.ToolCartridge_1.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_2.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.ToolCartridge_3.ToString(), new List<int>()
                    {
                        ToolKindDisplay.ReverseUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_4.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed,
                        ToolKindDisplay.UsedSlideAndCounterSlide
                    }
                },
                {
                    ToolPositionController.ToolCartridge_5.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_6.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_7.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_8.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_9.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_10.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_11.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_12.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                },
                {
                    ToolPositionController.ToolCartridge_13.ToString(), new List<int>()
                    {
                        ToolKindDisplay.StandarUsed
                    }
                }
            };
        }

        #endregion

        #region ListViewItemEnable

        /// <summary>
        /// Returns true when at least one position in the given display group can still take the
        /// current ToolArticle's master position. A position with no matching placed article counts
        /// at once. A Standard position counts when its placed article passes catalog validation
        /// and UsablePosition. The search stops at the first success. When no tool system of this
        /// catalog type has the group, or none of them has positions, the result is false.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Stays false when the filtered sequence below is empty, which is the result for a
            // group with no matching tool system.
            bool _return = false;
            // Only tool systems of the current catalog type take part, the same filter
            // GetPositionDisplay applies.
            var _ToolSystemDisplays = ToolSystemDisplays.Where(a => a.ToolSystem.ToolCatalogType == ToolCatalog.ToolCatalogType);
            foreach (var item in _ToolSystemDisplays.Where(a => a.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                // Reset for each tool system, so a tool system without position displays ends with
                // false and the search moves on.
                _return = false;
                foreach (var item1 in item.PositionDisplays)
                {
                    // Set before the lookup so that a position with no matching placed article
                    // yields true and leaves all three loops through the breaks below.
                    _return = true;
                    // Articles already placed at this index that share the master position of the
                    // article being placed and the catalog type.
                    var _Query = Articles.Where(a =>
                        a.MasterPosition == ToolArticle.MasterPosition &&
                        a.ToolCatalogType == ToolCatalog.ToolCatalogType &&
                        item1.Index == a.Position);
                    // Reuses the query if it is already a list, otherwise materializes it once,
                    // since it is enumerated several times below.
                    var _ToolArticleListItems = _Query as IList<ToolArticle> ?? _Query.ToList();
                    if (!_ToolArticleListItems.Any())
                    {
                        _return = true;
                    }
                    foreach (var itemToolArtnicle in _ToolArticleListItems)
                    {
                        _return = true;
                        // Only Standard positions can succeed; any other kind sets false, and the
                        // next placed article or position is tried.
                        if (item1.Kind == PositionKind.Standard)
                        {
                            // Every catalog article must accept this placed article through
                            // ToolArticleService, and one rejection fails it. With an empty
                            // catalog the loop does not run and the result stays true.
                            foreach (var itemCatalog in ToolCatalog.ToolArticles)
                            {
                                if (!ToolArticleService.IsValidMasterPositionStandardUse(Machine, itemToolArtnicle, itemCatalog))
                                {
                                    _return = false;
                                    break;
                                }
                            }
                            if (_return)
                            {
                                // Counts placed articles for which some catalog article on the
                                // same master position has the same second reference character,
                                // ignoring case. The Length > 1 checks guard the access to index
                                // 1, so references shorter than two characters never count.
                                var _Count = 0;
                                foreach (var itemPosition in _ToolArticleListItems)
                                {
                                    foreach (var itemCatalog in ToolCatalog.ToolArticles)
                                    {
                                        if (itemCatalog.Reference.Length > 1 &&
                                            itemPosition.Reference.Length > 1 &&
                                            itemCatalog.MasterPosition == itemPosition.MasterPosition &&
                                            char.ToUpper(itemCatalog.Reference[1]) == char.ToUpper(itemPosition.Reference[1]))
                                        {
                                            _Count += 1;
                                            break;
                                        }
                                    }
                                }
                                if (_Count == _ToolArticleListItems.Count())
                                {
                                    _return = true;
                                }
                            }
                            // The article passed the catalog checks; the neighbour rules in
                            // UsablePosition decide the final result.
                            if (_return)
                                _return =
                                    UsablePosition(itemToolArtnicle, item1);
                        }
                        else
                        {
                            _return = false;
                        }
                        // These breaks carry the first success out of the article, position and
                        // tool-system loops.
                        if (_return)
                            break;
                    }
                    if (_return)
                        break;
                }
                if (_return)
                    break;
            }
            return _return;
        }

        #endregion

        #region GetPositionDisplay

        /// <summary>
        /// Finds the position display with the given index among tool systems of the current
        /// catalog type. It returns the first match in ToolSystemDisplays order, or null when no
        /// display carries that index. The neighbour checks call it with the index plus or minus
        /// one or two, so they must cope with a null result.
        /// </summary>
        PositionDisplay GetPositionDisplay(int _IndexPosition)
        {
            PositionDisplay _result = null;
            foreach (var item in ToolSystemDisplays.Where(a => a.ToolSystem.ToolCatalogType == ToolCatalog.ToolCatalogType))
            {
                _result =
                    item.PositionDisplays.FirstOrDefault(r => r.Index == _IndexPosition);
                    
                // Stops at the first tool system that has the index, so an index shared by two
                // tool systems resolves to the earlier one.
                if (_result != null)
                    break;
            }
            return _result;
        }

        #endregion

        #region UsablePosition

        /// <summary>
        /// Decides whether the article may sit at the given position. Only master positions found
        /// in DictionarySlide or Rotari can pass. A listed index passes unless the Rotari-neighbour
        /// rule refuses it. An unlisted index in 1–4 or 6–9 is judged by a neighbouring display,
        /// and any other index fails. Controller_B is then judged by the display at index 1 alone,
        /// which overrides the neighbour result.
        /// </summary>
        bool UsablePosition(ToolArticle _toolArticle, PositionDisplay _positionDisplay)
        {
            bool _return = false;
            // Uses the same invariant key format as the DictionarySlide and Rotari entries.
            var _Key = _toolArticle.MasterPosition.ToString(CultureInfo.InvariantCulture);
            var _Contains = DictionarySlide.ContainsKey(_Key);
            var _ContainsRotari = Rotari.Contains(_Key);
            // Both flags are already computed and are reused below. When neither is set, the
            // method returns false.
            if (_Contains | _ContainsRotari)
            {
                // A missing key yields a default pair whose Value is null, and the null check
                // below handles that case.
                var _Slide = DictionarySlide.FirstOrDefault(a =>
                    a.Key == _toolArticle.MasterPosition.ToString(CultureInfo.InvariantCulture));
                if (_Slide.Value != null && _Slide.Value.Contains(_positionDisplay.Index))
                {
                    // The neighbour is the previous index, except for indexes 2 to 4, which use
                    // the next one. For example, index 3 checks 4, index 1 checks 0, and index 7
                    // checks 6.
                    var _neighbourPositionDisplay = GetPositionDisplay(_positionDisplay.Index - 1);
                    if (_positionDisplay.Index <= 4)
                    {
                        if (_positionDisplay.Index >= 2)
                        {
                            _neighbourPositionDisplay = GetPositionDisplay(_positionDisplay.Index + 1);
                        }
                    }
                    // A master position in both lookups is refused when its neighbour's key is
                    // also in Rotari. For example, ToolCartridge_9 at a listed index fails if the
                    // neighbour's key is FrontExtST.
                    if (_Contains & _ContainsRotari)
                    {
                        if (Rotari.Contains(_neighbourPositionDisplay.MasterPositionKey))
                            return false;
                    }
                    return true;
                }

                // For an unlisted index, only 1–4 and 6–9 get a neighbour check; other indexes
                // keep false.
                var _Index = _positionDisplay.Index;
                if (_Index > 0 && _Index <= 4 || _Index < 10 && _Index >= 6)
                {
                    // The neighbour is the next index, except for 2–4, which look back. So 1
                    // checks 2, 3 checks 2, 4 checks 3, 6 checks 7, and 9 checks 10.
                    PositionDisplay _tmpPositionDisplay = GetPositionDisplay(_Index + 1);
                    if (_Index > 1)
                    {
                        if (_Index <= 4)
                        {
                            _tmpPositionDisplay = GetPositionDisplay(_Index - 1);
                        }
                    }
                    // For a usable, non-Standard neighbour, the result depends on the neighbour's
                    // master-position key.
                    if (_tmpPositionDisplay != null &&
                        _tmpPositionDisplay.Kind != PositionKind.Standard &&
                        _tmpPositionDisplay.IsUsable)
                    {
                        // When the neighbour's key is outside DictionarySlide, the result stays
                        // false in both sub-cases.
                        if (!DictionarySlide.ContainsKey(_tmpPositionDisplay.MasterPositionKey))
                        {
                            if (_Contains)
                            {
                                if (!Rotari.Contains(_tmpPositionDisplay.MasterPositionKey))
                                    _return = false;
                            }
                            else
                            {
                                _return = false;
                            }
                        }
                        else if (_tmpPositionDisplay.MasterPositionKey == ToolPositionController.FrontExtPinza.ToString() ||
                            _tmpPositionDisplay.MasterPositionKey == ToolPositionController.ToolCartridge_11.ToString() ||
                            _tmpPositionDisplay.MasterPositionKey == ToolPositionController.ToolCartridge_8.ToString() ||
                            _tmpPositionDisplay.MasterPositionKey == ToolPositionController.BackExtST.ToString() ||
                            _tmpPositionDisplay.MasterPositionKey == ToolPositionController.ToolCartridge_9.ToString() ||
                            _tmpPositionDisplay.MasterPositionKey == ToolPositionController.ToolCartridge_13.ToString())
                        {
                            // Any article reaching this point is accepted next to one of these six
                            // neighbour keys.
                            _return = true;
                        }
                        else if (_ContainsRotari && Rotari.Contains(_tmpPositionDisplay.MasterPositionKey))
                        {
                            // Otherwise, success needs both the article's key and the neighbour's
                            // key to be in the Rotari group.
                            _return = true;
                        }
                    }
                    else if (_tmpPositionDisplay != null &&
                        _tmpPositionDisplay.Kind == PositionKind.Standard &&
                        (_toolArticle.MasterPosition == ToolPositionController.Controller_A ||
                        _toolArticle.MasterPosition == ToolPositionController.FrontExtST ||
                        _toolArticle.MasterPosition == ToolPositionController.BackExtST ||
                        _toolArticle.MasterPosition == ToolPositionController.Controller_C ||
                        _toolArticle.MasterPosition == ToolPositionController.Controller_D))
                    {
                        // A Standard neighbour is handled only for Controller_A, FrontExtST,
                        // BackExtST, Controller_C and Controller_D. The display before the target
                        // then decides: index − 1, or index − 2 for Controller_C and Controller_D.
                        // For example, Controller_C at 8 checks 6.
                        _tmpPositionDisplay = GetPositionDisplay(_Index - 1);
                        if (_toolArticle.MasterPosition == ToolPositionController.Controller_C ||
                            _toolArticle.MasterPosition == ToolPositionController.Controller_D)
                        {
                            _tmpPositionDisplay = GetPositionDisplay(_Index - 2);
                        }
                        // A Standard display there passes, and one whose key is outside
                        // DictionarySlide fails. Otherwise it passes only if it holds a
                        // Controller_A, Controller_C or Controller_D article, or if its key is
                        // ToolCartridge_8.
                        if (_tmpPositionDisplay != null && _tmpPositionDisplay.Kind == PositionKind.Standard)
                        {
                            _return = true;
                        }
                        else if (_tmpPositionDisplay != null && !DictionarySlide.ContainsKey(_tmpPositionDisplay.MasterPositionKey))
                        {
                            _return = false;
                        }
                        else if (_tmpPositionDisplay != null &&
                            _tmpPositionDisplay.ToolArticle != null &&
                            (_tmpPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_A ||
                            _tmpPositionDisplay.MasterPositionKey == ToolPositionController.ToolCartridge_8.ToString() ||
                            _tmpPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_C ||
                            _tmpPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_D))
                        {
                            _return = true;
                        }
                    }
                    else
                    {
                        // A missing neighbour, an unusable non-Standard neighbour, or a Standard
                        // neighbour for any other master position fails.
                        _return = false;
                    }
                }

                // Reached only for an unlisted index, and it replaces the neighbour result.
                // Controller_B passes when index 1 is Standard, or when the article at index 1 is
                // not one of the seven listed master positions.
                if (_toolArticle.MasterPosition == ToolPositionController.Controller_B)
                {
                    var _firstPositionDisplay = GetPositionDisplay(1);
                    if (_firstPositionDisplay.Kind != PositionKind.Standard)
                    {
                        if (_firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_A ||
                            _firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.FrontExtPinza ||
                            _firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.FrontExtST ||
                            _firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.BackExtPinza ||
                            _firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.BackExtST ||
                            _firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_C ||
                            _firstPositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_D)
                        {
                            _return = false;
                        }
                        else
                        {
                            _return = true;
                        }
                    }
                    else
                    {
                        _return = true;
                    }
                }
            }
            return _return;
        }

        #endregion

        #region SetPossiblePosition

        /// <summary>
        /// For every position of every tool system, sets IsEnable for placing the current
        /// ToolArticle; it does nothing when ToolArticle is null. A position with no placed article
        /// of that master position and catalog type on a Standard slot is enabled without further
        /// checks.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                // Unlike ListViewItemEnable, tool systems are not filtered by catalog type here.
                // The article match below does require the catalog type, though.
                foreach (var a in ToolSystemDisplays)
                    foreach (var b in a.PositionDisplays)
                    {
                        // Matches only Standard positions, so every non-Standard position finds
                        // nothing and is enabled.
                        var _ToolArticleList = Articles.FirstOrDefault(c =>
                            c.MasterPosition == ToolArticle.MasterPosition &&
                            b.Index == c.Position &&
                            b.Kind == PositionKind.Standard &&
                            c.ToolCatalogType == ToolCatalog.ToolCatalogType);
                        if (_ToolArticleList == null)
                        {
                            b.IsEnable = true;
                            continue;
                        }
                        // With an empty catalog there is nothing to validate against. Otherwise
                        // one rejecting catalog article disables the position, and the flag is
                        // reset to true after each accepting one.
                        if (ToolCatalog.ToolArticles.Count == 0)
                        {
                            b.IsEnable = true;
                        }
                        else
                        {
                            foreach (var item in ToolCatalog.ToolArticles)
                            {
                                if (!ToolArticleService.IsValidMasterPositionStandardUse(Machine, _ToolArticleList, item))
                                {
                                    b.IsEnable = false;
                                    break;
                                }
                                b.IsEnable = true;
                            }
                        }
                        // Only positions that passed catalog validation go on to the neighbour
                        // rules in UsablePosition.
                        if (b.IsEnable)
                        {
                            b.IsEnable = UsablePosition(_ToolArticleList, b);
                        }
                    }
            }
        }

        #endregion

        #region UsablePosition

        /// <summary>
        /// Clears IsUsable on the position display of a catalog article when all of these hold: its
        /// master position is in DictionarySlide or Rotari, it sits at an unlisted index in 1–4,
        /// 6–9 or 100, and its neighbour check fails. It never sets IsUsable to true, so flags
        /// cleared earlier stay cleared.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            // The order is descending by position, or ascending for ToolHead catalogs. Order
            // matters because a neighbour's IsUsable, possibly cleared earlier in this loop, is
            // read below. In descending order, for example, the article at 8 is handled before the
            // one at 7, which checks 8.
            var _ToolArticleListItems = _ToolCatalog.ToolArticles.OrderByDescending(a => a.Position);
            if (_ToolCatalog.ToolCatalogType == ToolCatalogType.ToolHead)
            {
                _ToolArticleListItems = _ToolCatalog.ToolArticles.OrderBy(a => a.Position);
            }

            foreach (var item in _ToolArticleListItems)
            {
                var _Key = item.MasterPosition.ToString(CultureInfo.InvariantCulture);
                var _Contains = DictionarySlide.ContainsKey(_Key);
                var _ContainsRotari = Rotari.Contains(_Key);
                // Articles whose master position is in neither lookup leave their display
                // untouched.
                if (_Contains || _ContainsRotari)
                {
                    var _Slide = DictionarySlide.FirstOrDefault(a =>
                        a.Key == item.MasterPosition.ToString(CultureInfo.InvariantCulture));
                    // A listed index leaves its display usable.
                    if (_Slide.Value != null && _Slide.Value.Contains(item.Position))
                        continue;

                    // Other indexes, such as 5 or 10, are not touched.
                    if (item.Position <= 4 && item.Position > 0 || item.Position < 10 && item.Position >= 6 || item.Position == 100)
                    {
                        if (item.Position != 100)
                        {
                            // Neighbour selection matches the private UsablePosition: the next
                            // index, or the previous one for 2–4. The NoTool step below goes one
                            // further in the same direction, for example 7 → 8 → 9 or 4 → 3 → 2.
                            // For index 2 the back step would reach 0, so it checks 4 instead.
                            var _PositionDisplay = GetPositionDisplay(item.Position + 1);
                            if (item.Position <= 4)
                            {
                                if (item.Position > 1)
                                {
                                    _PositionDisplay = GetPositionDisplay(item.Position - 1);
                                }
                            }
                            if (_PositionDisplay != null && _PositionDisplay.Kind == PositionKind.NoTool)
                            {
                                _PositionDisplay = GetPositionDisplay(item.Position + 2);
                                if (item.Position <= 4 && item.Position > 2)
                                {
                                    _PositionDisplay = GetPositionDisplay(item.Position - 2);
                                }
                            }
                            // The display stays usable only when the chosen neighbour has a key
                            // found in either lookup and is itself still usable.
                            if (_PositionDisplay?.MasterPositionKey != null &&
                                (DictionarySlide.ContainsKey(_PositionDisplay.MasterPositionKey) || Rotari.Contains(_PositionDisplay.MasterPositionKey)) &&
                                _PositionDisplay.IsUsable)
                            {
                                continue;
                            }
                        }
                        else
                        {
                            // For index 100, the first display from index 1 upward that is not
                            // NoTool decides. The scan stops when an index has no display.
                            var _incremental = 1;
                            var _PositionDisplay = GetPositionDisplay(_incremental);
                            while (_PositionDisplay.Kind == PositionKind.NoTool)
                            {
                                _PositionDisplay = GetPositionDisplay(++_incremental);
                                if (_PositionDisplay == null)
                                    break;
                            }
                            // The display stays usable only when that display holds an article of
                            // one of the seven listed master positions.
                            if (_PositionDisplay != null &&
                                _PositionDisplay.ToolArticle != null &&
                                (_PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.FrontExtPinza || 
                                _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_A || 
                                _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.FrontExtST ||
                                _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.BackExtPinza ||
                                _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.BackExtST ||
                                _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_C ||
                                _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Controller_D ))
                            {
                                continue;
                            }
                        }
                        // Requires a display to exist at the article's own position.
                        GetPositionDisplay(item.Position).IsUsable = false;
                    }
                }

            }
        }

        #endregion

        #region UsableToolArticle

        /// <summary>
        /// Enables every catalog article, then disables those that meet all of these: the master
        /// position is in DictionarySlide or Rotari, the index is unlisted and in 1–4, 6–9 or 100,
        /// and the neighbour check fails. The neighbour rules mirror UsablePosition(ToolCatalog),
        /// but they test the neighbour article's IsEnable instead of the display's IsUsable.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            // Uses the same walk order as UsablePosition(ToolCatalog): descending, or ascending
            // for ToolHead catalogs.
            var list0 = _ToolCatalog.ToolArticles.OrderByDescending(a => a.Position);
            if (_ToolCatalog.ToolCatalogType == ToolCatalogType.ToolHead)
            {
                list0 = _ToolCatalog.ToolArticles.OrderBy(a => a.Position);
            }
            foreach (var item in list0)
            {
                var _Key = item.MasterPosition.ToString(CultureInfo.InvariantCulture);
                var _Contains = DictionarySlide.ContainsKey(_Key);
                var _ContainsRotari = Rotari.Contains(_Key);
                // Reset before any check, so articles outside both lookups, and those skipped by
                // continue, end up enabled.
                item.IsEnable = true;
                if (_Contains || _ContainsRotari)
                {
                    var _Slide = DictionarySlide.FirstOrDefault(a =>
                        a.Key == item.MasterPosition.ToString(CultureInfo.InvariantCulture));
                    if (_Slide.Value != null && _Slide.Value.Contains(item.Position))
                        continue;

                    // Indexes outside 1–4, 6–9 and 100 keep the article enabled.
                    if (item.Position <= 4 && item.Position > 0 || item.Position < 10 && item.Position >= 6)
                    {
                        // The neighbour is the next index, or the previous one for 2–4. A NoTool
                        // neighbour moves one step further, and index 2 falls back to 4.
                        var _PositionDisplay = GetPositionDisplay(item.Position + 1);
                        if (item.Position <= 4)
                        {
                            if (item.Position > 1)
                            {
                                _PositionDisplay = GetPositionDisplay(item.Position - 1);
                            }
                        }
                        if (_PositionDisplay != null && _PositionDisplay.Kind == PositionKind.NoTool)
                        {
                            _PositionDisplay = GetPositionDisplay(item.Position + 2);
                            if (item.Position <= 4)
                            {
                                if (item.Position > 2)
                                {
                                    _PositionDisplay = GetPositionDisplay(item.Position - 2);
                                }
                            }
                        }
                        // Disabled when the neighbour is missing or has no key, when its key is in
                        // neither lookup, or when its article is disabled.
                        if (_PositionDisplay?.MasterPositionKey == null ||
                            (!DictionarySlide.ContainsKey(_PositionDisplay.MasterPositionKey) &&
                            !Rotari.Contains(_PositionDisplay.MasterPositionKey)) ||
                            !_PositionDisplay.ToolArticle.IsEnable)
                        {
                            item.IsEnable = false;
                        }

                    }
                    else if (item.Position == 100)
                    {
                        // Uses the same upward scan from index 1 as UsablePosition(ToolCatalog),
                        // skipping NoTool displays.
                        var _incremental = 1;
                        var _PositionDisplay = GetPositionDisplay(_incremental);
                        while (_PositionDisplay.Kind == PositionKind.NoTool)
                        {
                            _PositionDisplay = GetPositionDisplay(++_incremental);
                            if (_PositionDisplay == null)
                                break;
                        }
                        // Disabled unless the display found holds an article of one of the seven
                        // listed master positions.
                        if (_PositionDisplay == null ||
                            _PositionDisplay.ToolArticle == null ||
                            (_PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.FrontExtPinza &&
                            _PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.Controller_A &&
                            _PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.FrontExtST &&
                            _PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.BackExtPinza &&
                            _PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.BackExtST &&
                            _PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.Controller_C &&
                            _PositionDisplay.ToolArticle.MasterPosition != ToolPositionController.Controller_D ))
                        {
                            item.IsEnable = false;
                        }
                    }
                }

            }
        }

        #endregion

        #region VisibleToolSystem

        /// <summary>
        /// Decides whether the next tool system is shown. Separators, and calls with a null
        /// argument, are always visible. Any other tool system is shown only when the display at
        /// index 1 is NoTool and its article's master position is Standard. Otherwise it is hidden,
        /// including when no display has index 1.
        /// </summary>
        public override bool VisibleToolSystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NexToolSystemDisplay)
        {
            if (_ToolSystemDisplays != null && _NexToolSystemDisplay != null)
            {
                if (!_NexToolSystemDisplay.ToolSystem.IsSeparator)
                {
                    // The first tool system in the collection that has a position with index 1
                    // supplies the display to test.
                    var _ToolSystemDisplayFirst = _ToolSystemDisplays.FirstOrDefault(a => a.PositionDisplays.Any(p => p.Index == 1));
                    var _PositionDisplay = _ToolSystemDisplayFirst?.PositionDisplays.FirstOrDefault(a => a.Index == 1);
                    // Beyond the separator test and the null check, the next tool system's own
                    // contents do not affect the result.
                    if (_PositionDisplay != null && _PositionDisplay.Kind == PositionKind.NoTool)
                        return _PositionDisplay.ToolArticle.MasterPosition == ToolPositionController.Standard;
                    return false;
                }
            }
            return true;
        }

        #endregion

    }

    #endregion

}
