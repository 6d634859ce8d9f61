/*
 * Decides where articles of a tool type may be placed on this tool-system layout, using two tables
 * built in the constructors. ValidPosition maps a tool type key to the positions that accept it
 * outright, and NoComplementii lists keys that get extra neighbour handling. ListViewItemEnable
 * and SetPossiblePosition first test each position with Machine.AreCompatible and then with
 * VisiblePositionModel, which inspects neighbouring positions through the private
 * ToolSystemDisplay lookup. UsablePosition and UsableToolArticle walk the catalogue's articles in
 * position order and set IsEnabled on positions or Selected on articles. VisibleToolSystem decides
 * whether a non-standard tool system is offered.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.TISIS.CommandManager;
using System.Collections.ObjectModel;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Database.ArticleRules;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Common;
using DelegateBinding;


namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// The overrides read the base members Machine, ToolCatalog, ToolArticle, Articles and
    /// ToolSystemDisplays. The constructor with arguments hands these to the base; the
    /// parameterless one fills only the two tables.
    /// </summary>
    public class DT_26_5TWArticleRules : ArticleRulesBase
    {

        /// <summary>
        /// Keys are tool types written as invariant-culture strings. The same keys are also
        /// compared with a position's MainCode. When an article's key is present and its position
        /// is in the list, each rule method settles that article early, before the neighbour tests
        /// that follow. Most keys list one position and some list two.
        /// </summary>
        private Dictionary<string, List<int>> ValidPosition;

        /// <summary>
        /// Seven of its ten keys are also ValidPosition keys, so for those types both flags are
        /// true and the combined branch in VisiblePositionModel applies. It is a List, so Contains
        /// is a linear, ordinal string comparison.
        /// </summary>
        private List<string> NoComplementii;

        /// <summary>
        /// This constructor builds both tables without passing anything to the base. Its position
        /// numbers are read from a different block of stored values than the other constructor's,
        /// so the allowed positions of the two constructors need not match.
        /// </summary>
        public DT_26_5TWArticleRules()
        {
            // Twenty-two keys. The collection initializer calls Add for each entry, so a repeated
            // key would throw ArgumentException while the object is being built.
            ValidPosition = new Dictionary<string, List<int>>()
            {
                 { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(11288) } }
                ,{ EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(11292), EmbeddedBlob.ReadInt32(11296) } }
                ,{ EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(11300) } }
                ,{ EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(11304) } }
                ,{ EmbeddedStrings.ReadString(26718), new List<int>() { EmbeddedBlob.ReadInt32(11308) } }
                ,{ EmbeddedStrings.ReadString(26496), new List<int>() { EmbeddedBlob.ReadInt32(11312), EmbeddedBlob.ReadInt32(11316) } }
                ,{ EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(11320) } }
                ,{ EmbeddedStrings.ReadString(26550), new List<int>() { EmbeddedBlob.ReadInt32(11324) } }
                ,{ EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(11328) } }
                ,{ EmbeddedStrings.ReadString(26662), new List<int>() { EmbeddedBlob.ReadInt32(11332) } }
                ,{ EmbeddedStrings.ReadString(26535), new List<int>() { EmbeddedBlob.ReadInt32(11336), EmbeddedBlob.ReadInt32(11340) } }
                ,{ EmbeddedStrings.ReadString(26632), new List<int>() { EmbeddedBlob.ReadInt32(11344) } }
                ,{ EmbeddedStrings.ReadString(26563), new List<int>() { EmbeddedBlob.ReadInt32(11348), EmbeddedBlob.ReadInt32(11352) } }
                ,{ EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(11356) } }
                ,{ EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(11360) } }
                ,{ EmbeddedStrings.ReadString(26576), new List<int>() { EmbeddedBlob.ReadInt32(11364), EmbeddedBlob.ReadInt32(11368) } }
                ,{ EmbeddedStrings.ReadString(26589), new List<int>() { EmbeddedBlob.ReadInt32(11372) } }
                ,{ EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(11376), EmbeddedBlob.ReadInt32(11380) } }
                ,{ EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(11384) } }
                ,{ EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(11388), EmbeddedBlob.ReadInt32(11392) } }
                ,{ EmbeddedStrings.ReadString(26602), new List<int>() { EmbeddedBlob.ReadInt32(11396) } }
                ,{ EmbeddedStrings.ReadString(26647), new List<int>() { EmbeddedBlob.ReadInt32(11400) } }
            };
            // Contains compares ordinally. A repeated entry would do no harm here, because the
            // list is only ever searched.
            NoComplementii = new List<string>() {
                EmbeddedStrings.ReadString(26379),
                EmbeddedStrings.ReadString(26509),
                EmbeddedStrings.ReadString(26353),
                EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26675),
                EmbeddedStrings.ReadString(26470),
                EmbeddedStrings.ReadString(26589),
                EmbeddedStrings.ReadString(26392),
                EmbeddedStrings.ReadString(26314),
                EmbeddedStrings.ReadString(26647),
            };
        }

        /// <summary>
        /// This is the constructor that makes the rule methods usable. It passes the machine, the
        /// part file, the catalogue, the current article, the article collection and the display
        /// collection to the base, then builds the tables.
        /// </summary>
        public DT_26_5TWArticleRules(MachineBase _Machine
            , PartFile _File
            , ToolCatalog _ToolCatalog
            , ToolArticle _ToolArticle
            , ObservableCollection<ToolArticle> _Articles
            , ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {
            // The keys are the same as in the parameterless constructor and in the same order.
            // Only the position values come from the next block of stored values.
            ValidPosition = new Dictionary<string, List<int>>()
            {
                 { EmbeddedStrings.ReadString(26340), new List<int>() { EmbeddedBlob.ReadInt32(11404) } }
                ,{ EmbeddedStrings.ReadString(26405), new List<int>() { EmbeddedBlob.ReadInt32(11408), EmbeddedBlob.ReadInt32(11412) } }
                ,{ EmbeddedStrings.ReadString(26509), new List<int>() { EmbeddedBlob.ReadInt32(11416) } }
                ,{ EmbeddedStrings.ReadString(26353), new List<int>() { EmbeddedBlob.ReadInt32(11420) } }
                ,{ EmbeddedStrings.ReadString(26718), new List<int>() { EmbeddedBlob.ReadInt32(11424) } }
                ,{ EmbeddedStrings.ReadString(26496), new List<int>() { EmbeddedBlob.ReadInt32(11428), EmbeddedBlob.ReadInt32(11432) } }
                ,{ EmbeddedStrings.ReadString(26522), new List<int>() { EmbeddedBlob.ReadInt32(11436) } }
                ,{ EmbeddedStrings.ReadString(26550), new List<int>() { EmbeddedBlob.ReadInt32(11440) } }
                ,{ EmbeddedStrings.ReadString(26366), new List<int>() { EmbeddedBlob.ReadInt32(11444) } }
                ,{ EmbeddedStrings.ReadString(26662), new List<int>() { EmbeddedBlob.ReadInt32(11448) } }
                ,{ EmbeddedStrings.ReadString(26535), new List<int>() { EmbeddedBlob.ReadInt32(11452), EmbeddedBlob.ReadInt32(11456) } }
                ,{ EmbeddedStrings.ReadString(26632), new List<int>() { EmbeddedBlob.ReadInt32(11460) } }
                ,{ EmbeddedStrings.ReadString(26563), new List<int>() { EmbeddedBlob.ReadInt32(11464), EmbeddedBlob.ReadInt32(11468) } }
                ,{ EmbeddedStrings.ReadString(26327), new List<int>() { EmbeddedBlob.ReadInt32(11472) } }
                ,{ EmbeddedStrings.ReadString(26483), new List<int>() { EmbeddedBlob.ReadInt32(11476) } }
                ,{ EmbeddedStrings.ReadString(26576), new List<int>() { EmbeddedBlob.ReadInt32(11480), EmbeddedBlob.ReadInt32(11484) } }
                ,{ EmbeddedStrings.ReadString(26589), new List<int>() { EmbeddedBlob.ReadInt32(11488) } }
                ,{ EmbeddedStrings.ReadString(26301), new List<int>() { EmbeddedBlob.ReadInt32(11492), EmbeddedBlob.ReadInt32(11496) } }
                ,{ EmbeddedStrings.ReadString(26470), new List<int>() { EmbeddedBlob.ReadInt32(11500) } }
                ,{ EmbeddedStrings.ReadString(26314), new List<int>() { EmbeddedBlob.ReadInt32(11504), EmbeddedBlob.ReadInt32(11508) } }
                ,{ EmbeddedStrings.ReadString(26602), new List<int>() { EmbeddedBlob.ReadInt32(11512) } }
                ,{ EmbeddedStrings.ReadString(26647), new List<int>() { EmbeddedBlob.ReadInt32(11516) } }
            };
            // The same ten keys as the parameterless constructor.
            NoComplementii = new List<string>() {
                EmbeddedStrings.ReadString(26379),
                EmbeddedStrings.ReadString(26509),
                EmbeddedStrings.ReadString(26353),
                EmbeddedStrings.ReadString(26496),
                EmbeddedStrings.ReadString(26675),
                EmbeddedStrings.ReadString(26470),
                EmbeddedStrings.ReadString(26589),
                EmbeddedStrings.ReadString(26392),
                EmbeddedStrings.ReadString(26314),
                EmbeddedStrings.ReadString(26647),
            };

        }

        /// <summary>
        /// Reports whether a display group offers a position for an article of the current
        /// ToolArticle's type. It walks the group's tool systems of the catalogue's location type,
        /// then their positions, then the matching articles at each position. On a position with
        /// Status 0 it runs three tests in turn: compatibility with the catalogue, a
        /// reference-suffix match count and VisiblePositionModel. Each loop breaks as soon as
        /// enable is true. The result is therefore the value from the first position that passes,
        /// or whatever the last test left.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Only tool systems with the catalogue's article location type are considered. The
            // display-group filter is applied in the foreach below.
            var tool = ToolSystemDisplays.Where(n => n.ToolSystem.LocationType == ToolCatalog.ToolArticleLocationType);
            // This starting value is returned unchanged when the group has no matching tool
            // system.
            bool enable = EmbeddedBlob.ReadInt32(10712) != 0;
            foreach (ToolSystemDisplay ts in tool.Where(n => n.ToolSystem.DisplayGroup == _DisplayGroup))
            {
                enable = EmbeddedBlob.ReadInt32(10716) != 0;
                foreach (PositionDisplay pos in ts.PositionDisplays)
                {
                    enable = EmbeddedBlob.ReadInt32(10720) != 0;
                    // For an article of the current type and location, the predicate keeps it only
                    // if its Position equals this position. For any other article it returns a
                    // stored flag, which decides whether unrelated articles are collected too.
                    var articles = Articles.Where(n =>
                    {
                        if (n.ToolType == ToolArticle.ToolType && n.LocationType == ToolCatalog.ToolArticleLocationType)
                        {
                            return pos.Position == n.Position;
                        }
                        return EmbeddedBlob.ReadInt32(15540) != 0;
                    });
                    // Where never returns a list, so this always calls ToList. The filter then
                    // runs once, and Any, the foreach and Count() all work on the same
                    // materialised items.
                    var articleList = articles as IList<ToolArticle> ?? articles.ToList();
                    // With no article at this position, enable takes a stored flag. The foreach
                    // below then does nothing, so that flag is what the outer break tests.
                    if (!articleList.Any())
                    {
                        enable = EmbeddedBlob.ReadInt32(10724) != 0;
                    }
                    foreach (ToolArticle article in articleList)
                    {
                        enable = EmbeddedBlob.ReadInt32(10720) != 0;
                        // Only positions whose Status is 0 get the compatibility, reference and
                        // layout tests. Any other Status sets enable from its own stored flag.
                        if (pos.Status == 0)
                        {
                            // The scan stops at the first catalogue article that
                            // Machine.AreCompatible rejects. An empty catalogue leaves enable as
                            // set just above this scan.
                            foreach (ToolArticle other in ToolCatalog.ToolArticles)
                            {
                                if (!Machine.AreCompatible(article, other))
                                {
                                    enable = EmbeddedBlob.ReadInt32(10728) != 0;
                                    break;
                                }
                            }
                            if (enable)
                            {
                                // Counts how many of this position's articles have a catalogue
                                // article of the same tool type and an equal reference suffix. The
                                // inner break makes each article add the stored step at most once.
                                // When the count reaches the number of articles found, enable is
                                // replaced by another stored flag.
                                int count = EmbeddedBlob.ReadInt32(10732);
                                foreach (ToolArticle current in articleList)
                                {
                                    foreach (ToolArticle other in ToolCatalog.ToolArticles)
                                    {
                                        // The length checks come first, so && skips Substring on
                                        // short references. Substring throws when its start index
                                        // is past the end of the string. Both suffixes are trimmed
                                        // before they are compared.
                                        if (other.Reference.Length > EmbeddedBlob.ReadInt32(10736)
                                            && current.Reference.Length > EmbeddedBlob.ReadInt32(10740)
                                            && other.ToolType == current.ToolType
                                            && other.Reference.Substring(EmbeddedBlob.ReadInt32(10744)).Trim() == current.Reference.Substring(EmbeddedBlob.ReadInt32(10748)).Trim())
                                        {
                                            count += EmbeddedBlob.ReadInt32(10752);
                                            break;
                                        }
                                    }
                                }
                                if (count == articleList.Count())
                                {
                                    enable = EmbeddedBlob.ReadInt32(10756) != 0;
                                }
                            }
                            if (enable)
                            {
                                // The layout rules run last and only when the earlier tests left
                                // enable true. Their result replaces it.
                                enable = VisiblePositionModel(article, pos);
                            }
                        }
                        else
                        {
                            enable = EmbeddedBlob.ReadInt32(10760) != 0;
                        }
                        if (enable)
                        {
                            break;
                        }
                    }
                    if (enable)
                    {
                        break;
                    }
                }
                if (enable)
                {
                    break;
                }
            }
            return enable;
        }

        /// <summary>
        /// Returns the PositionDisplay with the given number from the first article-location tool
        /// system that has one, or null when none does. The neighbour lookups in the rule methods
        /// go through it, so a computed number outside the layout simply gives null.
        /// </summary>
        private PositionDisplay ToolSystemDisplay(int _Position)
        {
            PositionDisplay position = null;
            foreach (ToolSystemDisplay ts in ToolSystemDisplays.Where(n => n.ToolSystem.LocationType == ToolCatalog.ToolArticleLocationType))
            {
                position = ts.PositionDisplays.FirstOrDefault(n => n.Position == _Position);
                if (position != null)
                {
                    break;
                }
            }
            return position;

        }

        /// <summary>
        /// Decides whether previousArticle may sit at pd from its tool type key and from what
        /// nearby positions hold. A type found in neither table returns the starting value. A type
        /// allowed at this exact position is answered in the first branch. Other positions in two
        /// numeric bands are judged by a partner position holding a parting-grooving tool. One
        /// specific tool type is finally judged by the article at a fixed position.
        /// </summary>
        private bool VisiblePositionModel(ToolArticle previousArticle, PositionDisplay pd)
        {
            bool ret = EmbeddedBlob.ReadInt32(10764) != 0;
            // ToolType is a number turned into an invariant-culture string so that it can match
            // the table keys. Every rule method in this class uses the same conversion.
            bool validType = ValidPosition.ContainsKey(previousArticle.ToolType.ToString(CultureInfo.InvariantCulture));
            bool noComplement = NoComplementii.Contains(previousArticle.ToolType.ToString(CultureInfo.InvariantCulture));

            // The non-short-circuit | and & only combine two booleans that are already computed,
            // so they behave like || and && here.
            if (validType | noComplement)
            {
                // FirstOrDefault over the dictionary yields a default KeyValuePair with a null
                // Value when the key is absent. The null check below covers types that are only in
                // NoComplementii.
                var entry = ValidPosition.FirstOrDefault(n => n.Key == previousArticle.ToolType.ToString(CultureInfo.InvariantCulture));
                if (entry.Value != null && entry.Value.Contains(pd.Position))
                {
                    // The neighbour is normally the position a stored offset lower. Within one
                    // band of position numbers the position a stored offset higher is used
                    // instead.
                    PositionDisplay neighbour = ToolSystemDisplay(pd.Position - EmbeddedBlob.ReadInt32(10768));
                    if (pd.Position <= EmbeddedBlob.ReadInt32(10772) && pd.Position >= EmbeddedBlob.ReadInt32(10776))
                    {
                        neighbour = ToolSystemDisplay(pd.Position + EmbeddedBlob.ReadInt32(10780));
                    }
                    // Only types found in both tables can be turned down here, and only when the
                    // neighbour exists and its MainCode is in NoComplementii. Otherwise the
                    // allowed-position result below is returned.
                    if (validType & noComplement)
                    {
                        if (neighbour != null && NoComplementii.Contains(neighbour.MainCode))
                        {
                            return EmbeddedBlob.ReadInt32(10784) != 0;
                        }
                    }
                    return EmbeddedBlob.ReadInt32(10788) != 0;
                }

                // Reached when the type is not allowed at this exact position. Because && binds
                // tighter than ||, this condition is two separate ranges of position numbers.
                if (pd.Position > EmbeddedBlob.ReadInt32(10792) && pd.Position <= EmbeddedBlob.ReadInt32(10796)
                    || pd.Position < EmbeddedBlob.ReadInt32(10800) && pd.Position >= EmbeddedBlob.ReadInt32(10804))
                {
                    // ParGroove is the partner position. It is a stored offset higher by default
                    // and a stored offset lower inside the first range.
                    PositionDisplay ParGroove = ToolSystemDisplay(pd.Position + EmbeddedBlob.ReadInt32(10808));
                    if (pd.Position > EmbeddedBlob.ReadInt32(10812) && pd.Position <= EmbeddedBlob.ReadInt32(10816))
                    {
                        ParGroove = ToolSystemDisplay(pd.Position - EmbeddedBlob.ReadInt32(10820));
                    }

                    // A partner with non-zero Status that holds a parting-grooving tool is judged
                    // by its MainCode. A code outside ValidPosition gives a result that depends on
                    // whether this type has allowed positions and on NoComplementii. A code from a
                    // fixed set gives one result, and a NoComplementii code gives another only for
                    // NoComplementii types.
                    if (ParGroove != null && ParGroove.Status != 0 && ParGroove.IsPartingGrooving)
                    {
                        if (!ValidPosition.ContainsKey(ParGroove.MainCode))
                        {
                            if (validType)
                            {
                                if (!NoComplementii.Contains(ParGroove.MainCode))
                                {
                                    ret = EmbeddedBlob.ReadInt32(10824) != 0;
                                }
                            }
                            else
                            {
                                ret = EmbeddedBlob.ReadInt32(10828) != 0;
                            }
                        }
                        else if (ParGroove.MainCode == EmbeddedStrings.ReadString(26353) ||
                            ParGroove.MainCode == EmbeddedStrings.ReadString(26327) ||
                            ParGroove.MainCode == EmbeddedStrings.ReadString(26535) ||
                            ParGroove.MainCode == EmbeddedStrings.ReadString(26340) ||
                            ParGroove.MainCode == EmbeddedStrings.ReadString(26535) ||
                            ParGroove.MainCode == EmbeddedStrings.ReadString(26379) ||
                            ParGroove.MainCode == EmbeddedStrings.ReadString(26392))
                        {
                            ret = EmbeddedBlob.ReadInt32(10832) != 0;
                        }
                        else if (noComplement && NoComplementii.Contains(ParGroove.MainCode))
                        {
                            ret = EmbeddedBlob.ReadInt32(10836) != 0;
                        }
                    }
                    else if (ParGroove != null && ParGroove.Status == 0
                        && (previousArticle.ToolType == EmbeddedBlob.ReadInt32(10840)
                        || previousArticle.ToolType == EmbeddedBlob.ReadInt32(10844)
                        || previousArticle.ToolType == EmbeddedBlob.ReadInt32(10848)
                        || previousArticle.ToolType == EmbeddedBlob.ReadInt32(10852)
                        || previousArticle.ToolType == EmbeddedBlob.ReadInt32(10856)))
                    {
                        // When the partner has Status 0 and the article is one of five tool types,
                        // the check moves to another lower position. Two of those types use a
                        // different stored offset. That position's Status, MainCode and article
                        // type then decide the result.
                        ParGroove = ToolSystemDisplay(pd.Position - EmbeddedBlob.ReadInt32(10860));
                        if (previousArticle.ToolType == EmbeddedBlob.ReadInt32(10864) || previousArticle.ToolType == EmbeddedBlob.ReadInt32(10868))
                        {
                            ParGroove = ToolSystemDisplay(pd.Position - EmbeddedBlob.ReadInt32(10872));
                        }
                        // The tests run in order: Status 0 first, then a MainCode missing from
                        // ValidPosition, then the tool type of the position's article. A null
                        // lookup matches none of them and leaves ret unchanged.
                        if (ParGroove != null && ParGroove.Status == 0)
                        {
                            ret = EmbeddedBlob.ReadInt32(10876) != 0;
                        }
                        else if (ParGroove != null && !ValidPosition.ContainsKey(ParGroove.MainCode))
                        {
                            ret = EmbeddedBlob.ReadInt32(10880) != 0;
                        }
                        else if (ParGroove != null && ParGroove.ToolArticle != null
                            && (ParGroove.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10884)
                            || ParGroove.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10888)
                            || ParGroove.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10892)
                            || ParGroove.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10896)
                            || ParGroove.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10900)))
                        {
                            ret = EmbeddedBlob.ReadInt32(10904) != 0;
                        }
                    }
                    else
                    {
                        // Any other partner state, including no partner at all, sets ret from this
                        // flag.
                        ret = EmbeddedBlob.ReadInt32(10908) != 0;
                    }
                }

                // This test is separate from the range tests. For one tool type, the article at a
                // fixed position decides, and each of its branches overwrites any ret set above.
                if (previousArticle.ToolType == EmbeddedBlob.ReadInt32(10912))
                {
                    PositionDisplay first = ToolSystemDisplay(EmbeddedBlob.ReadInt32(10916));
                    if (first.Status != 0)
                    {
                        // Eight tool types at that position give one result, and any other type
                        // gives the other.
                        if (first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10920) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10924) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10928) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10932) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10936) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10940) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10944) ||
                            first.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(10948))
                        {
                            ret = EmbeddedBlob.ReadInt32(10952) != 0;
                        }
                        else
                        {
                            ret = EmbeddedBlob.ReadInt32(10956) != 0;
                        }
                    }
                    else
                    {
                        ret = EmbeddedBlob.ReadInt32(10960) != 0;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets Usable on each position of each tool system for the current ToolArticle, with no
        /// filter on location type. Nothing changes when there is no current article.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                foreach (ToolSystemDisplay ts in ToolSystemDisplays)
                {
                    foreach (PositionDisplay pd in ts.PositionDisplays)
                    {

                        // Takes the first article of the current type that sits at this position,
                        // provided the position has Status 0 and the article shares the
                        // catalogue's location type. For non-matching articles the predicate
                        // returns a stored flag.
                        ToolArticle ArticleVerify = Articles.FirstOrDefault(n =>
                        {
                            if (n.ToolType == ToolArticle.ToolType && pd.Position == n.Position && pd.Status == 0)
                            {
                                return n.LocationType == ToolCatalog.ToolArticleLocationType;
                            }
                            return EmbeddedBlob.ReadInt32(15544) != 0;
                        });
                        if (ArticleVerify != null)
                        {
                            // An empty catalogue sets Usable from its own flag, because the loop
                            // below would leave it untouched.
                            if (ToolCatalog.ToolArticles.Count == 0)
                            {
                                pd.Usable = EmbeddedBlob.ReadInt32(10964) != 0;
                            }
                            else
                            {
                                // Usable is rewritten for each compatible catalogue article, and
                                // the first incompatible one fixes it and ends the loop. If any
                                // catalogue article is incompatible, the incompatible flag is what
                                // remains.
                                foreach (ToolArticle artic in ToolCatalog.ToolArticles)
                                {
                                    if (!Machine.AreCompatible(ArticleVerify, artic))
                                    {
                                        pd.Usable = EmbeddedBlob.ReadInt32(10968) != 0;
                                        break;
                                    }
                                    pd.Usable = EmbeddedBlob.ReadInt32(10972) != 0;
                                }
                            }
                            // VisiblePositionModel runs only when the earlier steps left Usable
                            // true, and its answer replaces it.
                            if (pd.Usable)
                            {
                                pd.Usable = VisiblePositionModel(ArticleVerify, pd);
                            }
                        }
                        else
                        {
                            // Positions with no qualifying article get this flag, so a stale value
                            // from an earlier call does not remain.
                            pd.Usable = EmbeddedBlob.ReadInt32(10976) != 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks the catalogue's articles in descending position order, or in ascending order when
        /// the location type equals a stored value. It sets IsEnabled on the position of each
        /// article that survives every skip. Articles are skipped when their type is in neither
        /// table or their position is allowed for that type. They are also skipped when they lie
        /// outside the checked bands or when the partner holds a listed parting-grooving tool. At
        /// one fixed position they are skipped when the forward scan finds one of seven tool types.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            IOrderedEnumerable<ToolArticle> ToolsSet = _ToolCatalog.ToolArticles.OrderByDescending(n => n.Position);
            if (_ToolCatalog.ToolArticleLocationType == EmbeddedBlob.ReadInt32(11052))
            {
                ToolsSet = _ToolCatalog.ToolArticles.OrderBy(n => n.Position);
            }
            foreach (ToolArticle ta in ToolsSet)
            {
                bool posicionImportada = ValidPosition.ContainsKey(ta.ToolType.ToString(CultureInfo.InvariantCulture));
                bool noComplementaria = NoComplementii.Contains(ta.ToolType.ToString(CultureInfo.InvariantCulture));
                if (!posicionImportada && !noComplementaria)
                {
                    continue;
                }

                var entry = ValidPosition.FirstOrDefault(n => n.Key == ta.ToolType.ToString(CultureInfo.InvariantCulture));
                if (entry.Value != null && entry.Value.Contains(ta.Position))
                {
                    continue;
                }
                // Outside the band between two stored bounds, an article is skipped unless it
                // falls in a second band or sits at one particular position.
                if (ta.Position > EmbeddedBlob.ReadInt32(11056) || ta.Position <= EmbeddedBlob.ReadInt32(11060))
                {
                    if ((ta.Position >= EmbeddedBlob.ReadInt32(11064) || ta.Position < EmbeddedBlob.ReadInt32(11068))
                        && ta.Position != EmbeddedBlob.ReadInt32(11072))
                    {
                        continue;
                    }
                }

                // Every position except one fixed number is judged by a partner position. That one
                // number is judged by scanning forward from a start position instead.
                if (ta.Position != EmbeddedBlob.ReadInt32(11076))
                {
                    PositionDisplay pdGuardar = ToolSystemDisplay(ta.Position + EmbeddedBlob.ReadInt32(11080));
                    if (ta.Position <= EmbeddedBlob.ReadInt32(11084) && ta.Position > EmbeddedBlob.ReadInt32(11088))
                    {
                        pdGuardar = ToolSystemDisplay(ta.Position - EmbeddedBlob.ReadInt32(11092));
                    }
                    // If the first partner has the stored Status, a second lookup with other
                    // offsets replaces it. A null first lookup stays null.
                    if (pdGuardar != null && (int)pdGuardar.Status == EmbeddedBlob.ReadInt32(11096))
                    {
                        pdGuardar = ToolSystemDisplay(ta.Position + EmbeddedBlob.ReadInt32(11100));
                        if (ta.Position <= EmbeddedBlob.ReadInt32(11104) && ta.Position > EmbeddedBlob.ReadInt32(11108))
                        {
                            pdGuardar = ToolSystemDisplay(ta.Position - EmbeddedBlob.ReadInt32(11112));
                        }
                    }

                    // A partner that is parting-grooving and has a MainCode from either table
                    // leaves this article's position untouched.
                    if (pdGuardar != null && pdGuardar.MainCode != null
                        && (ValidPosition.ContainsKey(pdGuardar.MainCode) || NoComplementii.Contains(pdGuardar.MainCode))
                        && pdGuardar.IsPartingGrooving)
                    {
                        continue;
                    }
                }
                else
                {
                    // posG advances by a stored step while the position found has the stored
                    // Status. The loop stops at the first other Status, or when the lookup runs
                    // past the layout and returns null.
                    int posG = EmbeddedBlob.ReadInt32(11116);
                    var pd = ToolSystemDisplay(posG);
                    while ((int)pd.Status == EmbeddedBlob.ReadInt32(11124))
                    {
                        pd = ToolSystemDisplay(posG += EmbeddedBlob.ReadInt32(11120));
                        if (pd == null)
                        {
                            break;
                        }
                    }

                    if (pd != null && pd.ToolArticle != null)
                    {
                        if (pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11128) ||
                            pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11132) ||
                            pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11136) ||
                            pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11140) ||
                            pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11144) ||
                            pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11148) ||
                            pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11152))
                        {
                            continue;
                        }
                    }
                }
                // Only articles that passed every skip reach this write. Positions of skipped
                // articles keep whatever IsEnabled they already had.
                ToolSystemDisplay(ta.Position).IsEnabled = EmbeddedBlob.ReadInt32(11156) != 0;


            }
        }

        /// <summary>
        /// Sets Selected on each catalogue article, in the same position order as UsablePosition.
        /// Each article is first reset from a stored flag. It is then set from another flag when
        /// the partner test or the forward scan finds no supporting neighbour. Articles whose type
        /// is in neither table, or whose position is allowed, keep the reset value.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            IOrderedEnumerable<ToolArticle> toolsSet = _ToolCatalog.ToolArticles.OrderByDescending(n => n.Position);
            if (_ToolCatalog.ToolArticleLocationType == EmbeddedBlob.ReadInt32(11160))
            {
                toolsSet = _ToolCatalog.ToolArticles.OrderBy(n => n.Position);
            }
            foreach (ToolArticle ta in toolsSet)
            {
                bool posicionImportada = ValidPosition.ContainsKey(ta.ToolType.ToString(CultureInfo.InvariantCulture));
                bool noComplementaria = NoComplementii.Contains(ta.ToolType.ToString(CultureInfo.InvariantCulture));
                // The reset happens before any skip, so each article's Selected is written at
                // least once per call.
                ta.Selected = EmbeddedBlob.ReadInt32(11164) != 0;
                if (!posicionImportada && !noComplementaria)
                {
                    continue;
                }

                var entry = ValidPosition.FirstOrDefault(n => n.Key == ta.ToolType.ToString(CultureInfo.InvariantCulture));
                if (entry.Value != null && entry.Value.Contains(ta.Position))
                {
                    continue;
                }

                // Two bands of position numbers, with && binding before ||, get the partner test,
                // and one fixed position gets the forward scan. All other positions keep the reset
                // value.
                if (ta.Position <= EmbeddedBlob.ReadInt32(11168) && ta.Position > EmbeddedBlob.ReadInt32(11172)
                    || ta.Position < EmbeddedBlob.ReadInt32(11176) && ta.Position >= EmbeddedBlob.ReadInt32(11180))
                {
                    PositionDisplay pdGuardar = ToolSystemDisplay(ta.Position + EmbeddedBlob.ReadInt32(11184));
                    if (ta.Position <= EmbeddedBlob.ReadInt32(11188) && ta.Position > EmbeddedBlob.ReadInt32(11192))
                    {
                        pdGuardar = ToolSystemDisplay(ta.Position - EmbeddedBlob.ReadInt32(11196));
                    }
                    if (pdGuardar != null && (int)pdGuardar.Status == EmbeddedBlob.ReadInt32(11200))
                    {
                        pdGuardar = ToolSystemDisplay(ta.Position + EmbeddedBlob.ReadInt32(11204));
                        if (ta.Position <= EmbeddedBlob.ReadInt32(11208) && ta.Position > EmbeddedBlob.ReadInt32(11212))
                        {
                            pdGuardar = ToolSystemDisplay(ta.Position - EmbeddedBlob.ReadInt32(11216));
                        }
                    }
                    // The flag is applied when the partner is missing, has no MainCode, or has a
                    // MainCode in neither table. It is also applied when the partner's ToolArticle
                    // is not parting-grooving; that last test reads IsPartingGrooving from the
                    // article.
                    if (pdGuardar == null || pdGuardar.MainCode == null
                        || !ValidPosition.ContainsKey(pdGuardar.MainCode) && !NoComplementii.Contains(pdGuardar.MainCode)
                        || !pdGuardar.ToolArticle.IsPartingGrooving)
                    {
                        ta.Selected = EmbeddedBlob.ReadInt32(11220) != 0;
                    }
                }
                else if (ta.Position == EmbeddedBlob.ReadInt32(11224))
                {
                    // The forward scan works like the one in UsablePosition, but reads its start,
                    // step and Status value from its own stored numbers.
                    int posG = EmbeddedBlob.ReadInt32(11228);
                    var pdG = this.ToolSystemDisplay(posG);
                    while ((int)pdG.Status == EmbeddedBlob.ReadInt32(11236))
                    {
                        pdG = ToolSystemDisplay(posG += EmbeddedBlob.ReadInt32(11232));
                        if (pdG == null)
                        {
                            break;
                        }
                    }
                    // The flag is applied unless the scan reached a position whose article has one
                    // of seven tool types.
                    if (pdG == null || pdG.ToolArticle == null
                        || pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11240)
                        && pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11244)
                        && pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11248)
                        && pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11252)
                        && pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11256)
                        && pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11260)
                        && pdG.ToolArticle.ToolType != EmbeddedBlob.ReadInt32(11264))
                    {
                        ta.Selected = EmbeddedBlob.ReadInt32(11268) != 0;
                    }
                }
            }
        }

        /// <summary>
        /// Null arguments and standard next tool systems return the final stored flag. For a
        /// non-standard next system, a fixed position decides. If that position's Status equals a
        /// stored value, the system is shown only when its article has one specific tool type;
        /// otherwise another stored flag is returned.
        /// </summary>
        public override bool VisibleToolSystem(ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays, ToolSystemDisplay _NexToolSystemDisplay)
        {
            if (_ToolSystemDisplays != null && _NexToolSystemDisplay != null)
            {
                if (!_NexToolSystemDisplay.ToolSystem.IsStandard)
                {
                    // The tool system is chosen by one stored position number and the position
                    // inside it by another. The null-conditional operator gives null when no tool
                    // system holds the first number.
                    PositionDisplay pd = _ToolSystemDisplays.FirstOrDefault(n => n.PositionDisplays.Any(e => e.Position == EmbeddedBlob.ReadInt32(15532)))?.PositionDisplays.FirstOrDefault(e => e.Position == EmbeddedBlob.ReadInt32(15536));
                    if (pd != null && (int)pd.Status == EmbeddedBlob.ReadInt32(11272))
                    {
                        return pd.ToolArticle.ToolType == EmbeddedBlob.ReadInt32(11276);
                    }
                    return EmbeddedBlob.ReadInt32(11280) != 0;
                }
            }
            return EmbeddedBlob.ReadInt32(11284) != 0;


        }
    }

}
