/*
 * Applies placement rules for tool articles on machine positions: which display groups and
 * positions can take the current article, and which catalog articles and positions stay usable
 * given what neighbouring positions hold. Two tables drive everything: a map from article type to
 * the positions where that type may sit without further checks, and a list of types that also
 * count as acceptable neighbours. ListViewItemEnable and SetPossiblePosition filter stored
 * articles by type, machine format and position, compare them through the machine with every
 * catalog article, then call LoadFilePositions to check the partner position 100 away.
 * UsableToolArticle and UsablePosition run one neighbour walk over the catalog, the first flagging
 * articles and the second flagging their positions. Position lookups go through
 * FindPositionFromDisplayGroup, which searches only displays of the catalog's machine format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.DNCLib.Kinematic.Data;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database.Model;

namespace Obnotec.TISIS.Database.ArticleRules
{
    /// <summary>
    /// Reads the base class's Machine, ToolCatalog, ToolArticle, Articles and ToolSystemDisplays as
    /// shared state; every override uses them, and SetPossiblePosition and the two Usable methods
    /// also write flags on articles or positions.
    /// </summary>
    public class SwissST26ArticleRules: ArticleRulesBase
    {
        /// <summary>
        /// Keys are article type names as produced by Type.ToString(); values are the position
        /// numbers where that type passes LoadFilePositions and both Usable methods without a
        /// neighbour check. A position display whose Type is one of these keys also counts as an
        /// acceptable neighbour.
        /// </summary>
        private Dictionary<String, List<Int32>> DisplayGroupAndPosition = new Dictionary<string, List<int>> { { "ToolPositions.Group1", new List<int>{14, 13, 16, 15 } }, { "ToolPositions.Group2", new List<int>{18, 17, 20, 19 } },
            { "ToolPositions.Group3", new List<int>{22, 21, 24, 23 } },{ "ToolPositions.Group4", new List<int>{26, 25, 28, 27 } }, {"ToolPositions.Group4.LongTools",new List<int>{29 } },{"ToolPositions.Group11", new List<int>{ 30, 32 } },
            {"ToolPositions.Group6", new List<int>{ 65, 66} }, { "ToolPositions.Group7", new List<int>{ 81,82} } };

        /// <summary>
        /// Types listed here go through the same neighbour checks as grouped types, and a
        /// neighbouring position holding one of them passes the walks in UsableToolArticle and
        /// UsablePosition. Group5 is listed as a plain string, the P types through their enum
        /// names.
        /// </summary>
        private List<String> RequiredZeroPointOffset = new List<string>() { "ToolPositions.Group5", TypesEnum.P1.ToString(), TypesEnum.P2.ToString(), TypesEnum.P3.ToString()};

        /// <summary>
        /// Leaves all setup to the base; the other overload passes the shared state through
        /// unchanged.
        /// </summary>
        public SwissST26ArticleRules(): base()
        {

        }

        public SwissST26ArticleRules(MachineBase _Machine, PartFile _File, ToolCatalog _ToolCatalog, ToolArticle _ToolArticle,
            ObservableCollection<ToolArticle> _Articles, ObservableCollection<ToolSystemDisplay> _ToolSystemDisplays)
            : base(_Machine, _File, _ToolCatalog, _ToolArticle, _Articles, _ToolSystemDisplays)
        {

        }

        /// <summary>
        /// Returns true as soon as one position of the given display group can take the current
        /// article type. Returns false if no display of the catalog's format has that number or no
        /// position passes. Result is reset per display and per position, so when nothing succeeds
        /// the last position checked decides.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            // Displays for other machine formats are ignored entirely.
            var ToolSystemDisplay1 = ToolSystemDisplays.Where(x => x.ToolSystem1.MachineFormatID == ToolCatalog.MachineFormatID);
            bool Result = false;
            foreach (var toolSystemDisplay in ToolSystemDisplay1.Where(x => x.ToolSystem1.Number == _DisplayGroup))
            {
                Result = false;
                foreach (var Position in toolSystemDisplay.Positions)
                {
                    var position = Position;
                    Result = true;
                    var Articles1 = Articles.Where(x => x.Type == ToolArticle.Type && x.MachineFormatID == ToolCatalog.MachineFormatID && position.PositionNumber == x.PositionID);
                    var listToolArticle = Articles1 as IList<ToolArticle> ?? Articles1.ToList();
                    // A position with no stored article of this type and format fails, and the
                    // inner loop below then does not run.
                    if (!listToolArticle.Any()) { Result = false; }

                    foreach (var toolArticle in listToolArticle)
                    {
                        Result = true;
                        // Only Main-side positions are checked against the catalog; any other side
                        // passes once it has a matching stored article.
                        if (position.Side == PositionSide.Main)
                        {
                            // Every catalog article must be compatible with the stored one; an
                            // empty catalog skips the loop and keeps Result true.
                            foreach (var catalogArticle in ToolCatalog.ToolArticles)
                            {
                                if (!Machine.CompareToolArticle(toolArticle, catalogArticle))
                                {
                                    Result = false;
                                    break;
                                }
                            }

                            if (Result)
                            {
                                // Counts stored articles whose third reference character matches,
                                // ignoring case, that of some catalog article of the same type;
                                // references of two characters or fewer never match. The count
                                // only ever sets Result to true and never clears it.
                                var ResultPosition = 0;
                                foreach (var article in listToolArticle)
                                {
                                    foreach (var catalogArticle in ToolCatalog.ToolArticles)
                                    {
                                        if (catalogArticle.Reference.Length > 2 && article.Reference.Length > 2 && catalogArticle.Type == article.Type &&
                                            char.ToUpper(catalogArticle.Reference[2]) == char.ToUpper(article.Reference[2]))
                                        {
                                            ResultPosition += 1; break;
                                        }
                                    }
                                }

                                if (ResultPosition == listToolArticle.Count()) { Result = true; }
                            }

                            // Final check on the partner position, see LoadFilePositions.
                            if (Result) { Result = LoadFilePositions(toolArticle, position); }
                        }
                        else
                        {
                            Result = true;
                        }

                        // These breaks, with the two below, stop all loops at the first success so
                        // true is returned.
                        if (Result) { break; }
                    }

                    if (Result) { break; }
                }

                if (Result) { break; }
            }
            return Result;
        }

        /// <summary>
        /// Returns the first position with the given number across displays of the catalog's
        /// machine format, in display order, or null when none has it.
        /// </summary>
        private PositionDisplay FindPositionFromDisplayGroup(int _Position)
        {
            PositionDisplay Result = null;

            var ToolSystemDisplay1 = ToolSystemDisplays.Where(x => x.ToolSystem1.MachineFormatID == ToolCatalog.MachineFormatID);
            foreach (var toolSystemDisplay in ToolSystemDisplay1)
            {

                Result = toolSystemDisplay.Positions.FirstOrDefault(x => x.PositionNumber == _Position);
                if (Result != null) { break; }
            }

            return Result;
        }

        /// <summary>
        /// Returns false only when the article's type is grouped or needs an offset, the position
        /// is Main side and not in the type's group list, and the partner position is used on a
        /// non-Main side by a type that is not accepted. Every other case returns true.
        /// </summary>
        private Boolean LoadFilePositions(ToolArticle _ToolArticle, PositionDisplay _PositionDisplay)
        {
            bool Result = true;
            var RequiredGroup = DisplayGroupAndPosition.ContainsKey(_ToolArticle.Type.ToString());
            var RequiredOffset = RequiredZeroPointOffset.Contains(_ToolArticle.Type.ToString());

            if (RequiredGroup | RequiredOffset)
            {
                if (_PositionDisplay.Side == PositionSide.Main)
                {
                    // FirstOrDefault on the dictionary yields a default pair with a null Value
                    // when the type has no key, so offset-only types skip the next check. A
                    // non-null list means the type is a key, so that branch returns true.
                    var PossibleGroup = DisplayGroupAndPosition.FirstOrDefault(x => x.Key == _ToolArticle.Type.ToString()).Value;
                    if (PossibleGroup != null && PossibleGroup.Contains(_PositionDisplay.PositionNumber))
                    {
                        if (!RequiredGroup) { Result = false; }
                        return Result;
                    }

                    var positionNumber = _PositionDisplay.PositionNumber;
                    // The partner position is 100 away: numbers up to 99 or from 200 add 100,
                    // numbers 100 to 199 subtract 100. Example: 14 becomes 114, 150 becomes 50,
                    // 210 becomes 310.
                    var position = (positionNumber <= 99 || positionNumber >= 200) ? positionNumber + 100 : positionNumber - 100;

                    var PositionDisplay = FindPositionFromDisplayGroup(position);
                    // A missing, Main-side or unused partner leaves Result true.
                    if (PositionDisplay != null && PositionDisplay.Side != PositionSide.Main && PositionDisplay.IsUsed)
                    {
                        // The partner's type passes if it is a grouped type, or if it needs an
                        // offset and the article's own type is grouped.
                        Result = DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || (RequiredGroup && RequiredZeroPointOffset.Contains(PositionDisplay.Type));
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Sets Enable on every position of every display, not only those of the catalog's format,
        /// for the current article type; does nothing when ToolArticle is null. The side test sits
        /// inside the article filter, so non-Main positions find no articles and are disabled.
        /// </summary>
        public override void SetPossiblePosition()
        {
            if (ToolArticle != null)
            {
                foreach (var toolSystemDisplay in ToolSystemDisplays)
                {
                    foreach (var Position in toolSystemDisplay.Positions)
                    {
                        var position = Position;
                        var PositionArticles = Articles.Where(x => x.Type == ToolArticle.Type && position.PositionNumber == x.PositionID && position.Side == PositionSide.Main && x.MachineFormatID == ToolCatalog.MachineFormatID);
                        ToolArticle SelectedArticle = null;
                        var listToolArticle = PositionArticles as IList<ToolArticle> ?? PositionArticles.ToList();
                        if (listToolArticle.Any())
                        {
                            // Only the first matching stored article is compared with the catalog
                            // and passed to LoadFilePositions.
                            SelectedArticle = listToolArticle.ElementAt(0);
                        }

                        if (SelectedArticle == null)
                        {
                            position.Enable = false;
                            continue;
                        }

                        // An empty catalog enables the position without any comparison.
                        if (ToolCatalog.ToolArticles.Count == 0)
                        {
                            position.Enable = true;
                        }
                        else
                        {
                            // Enable ends true only if every catalog article compares as
                            // compatible; the first mismatch sets false and stops.
                            foreach (var toolArticle in ToolCatalog.ToolArticles)
                            {
                                if (!Machine.CompareToolArticle(SelectedArticle, toolArticle))
                                {
                                    position.Enable = false;
                                    break;
                                }
                                position.Enable = true;
                            }

                            if (position.Enable)
                            {
                                // Same reference-character count as in ListViewItemEnable; it only
                                // ever sets Enable to true.
                                var ResultPosition = 0;
                                foreach (var toolArticle in listToolArticle)
                                {
                                    foreach (var catalogArticle in ToolCatalog.ToolArticles)
                                    {
                                        if (catalogArticle.Reference.Length > 2 && toolArticle.Reference.Length > 2 && catalogArticle.Type == toolArticle.Type &&
                                            char.ToUpper(catalogArticle.Reference[2]) == char.ToUpper(toolArticle.Reference[2]))
                                        {
                                            ResultPosition += 1; break;
                                        }
                                    }
                                }

                                if (ResultPosition == listToolArticle.Count) { position.Enable = true; }
                            }

                        }

                        // LoadFilePositions can still clear a position enabled above.
                        if (position.Enable)
                        {
                            position.Enable = LoadFilePositions(SelectedArticle, position);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Marks each catalog article usable, then clears the flag for grouped or offset types
        /// placed off their group list when a chain of neighbouring positions holds something not
        /// accepted. A neighbour is accepted if its Type is a group key or in the offset list; a
        /// missing position or a null Type fails.
        /// </summary>
        public override void UsableToolArticle(ToolCatalog _ToolCatalog)
        {
            foreach (var ToolArticle1 in _ToolCatalog.ToolArticles.OrderByDescending(x => x.PositionID))
            {
                var RequiredGroup = DisplayGroupAndPosition.ContainsKey(ToolArticle1.Type.ToString());
                var RequiredOffset = RequiredZeroPointOffset.Contains(ToolArticle1.Type.ToString());
                // Set first so every article gets a fresh value; types in neither table stay
                // usable.
                ToolArticle1.UsableTool = true;
                if (!RequiredGroup && !RequiredOffset) { continue; }

                var PossibleGroup = DisplayGroupAndPosition.FirstOrDefault(x => x.Key == ToolArticle1.Type.ToString()).Value;
                if (PossibleGroup != null && PossibleGroup.Contains(ToolArticle1.PositionID)) { continue; }

                // Position 0 is judged by position 14 alone: it stays usable only if 14 holds a
                // grouped type.
                if (ToolArticle1.PositionID == 0)
                {
                    var PositionDisplay = FindPositionFromDisplayGroup(14);
                    if (PositionDisplay?.Type != null && DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type)) { continue; }
                    ToolArticle1.UsableTool = false;
                }
                else if (ToolArticle1.PositionID <= 99)
                {
                    // Walks down in steps of 4 from eight below the article's position while at or
                    // above 18. Example: 34 checks 26, 22 and 18; 25 starts at 17, checks nothing
                    // and stays usable.
                    for (int currentposition = ToolArticle1.PositionID - 8; currentposition >= 18; currentposition -= 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }

                        ToolArticle1.UsableTool = false;
                        break;
                    }
                }
                else if (ToolArticle1.PositionID > 184 && ToolArticle1.PositionID <= 192)
                {
                    // Same walk for 185 to 192, starting 22 below and staying at or above 164; 192
                    // checks 170 and 166.
                    for (int currentposition = ToolArticle1.PositionID - 22; currentposition >= 164; currentposition -= 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        ToolArticle1.UsableTool = false;
                        break;
                    }
                }
                else if (ToolArticle1.PositionID > 204 && ToolArticle1.PositionID <= 212)
                {
                    // Same walk for 205 to 212, starting 23 below and staying at or above 192.
                    for (int currentposition = ToolArticle1.PositionID - 23; currentposition >= 192; currentposition -= 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        ToolArticle1.UsableTool = false;
                        break;
                    }
                }

                else if (ToolArticle1.PositionID >= 108 && ToolArticle1.PositionID < 136)
                {
                    // For 108 to 135 the walk goes up from seven above in steps of 4 while at most
                    // 156; 108 checks 115, 119 and so on up to 155. Positions in none of these
                    // ranges keep UsableTool true.
                    for (int currentposition = ToolArticle1.PositionID + 7; currentposition <= 156; currentposition += 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        ToolArticle1.UsableTool = false;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same rules as UsableToolArticle but clears Usable on the article's own
        /// position display instead of flagging the article. It never sets Usable to true, so
        /// positions not cleared keep their previous value.
        /// </summary>
        public override void UsablePosition(ToolCatalog _ToolCatalog)
        {
            foreach (var ToolArticle1 in _ToolCatalog.ToolArticles.OrderByDescending(x => x.PositionID))
            {
                var RequiredGroup = DisplayGroupAndPosition.ContainsKey(ToolArticle1.Type.ToString());
                var RequiredOffset = RequiredZeroPointOffset.Contains(ToolArticle1.Type.ToString());
                if (!RequiredGroup && !RequiredOffset) { continue; }

                var PossibleGroup = DisplayGroupAndPosition.FirstOrDefault(x => x.Key == ToolArticle1.Type.ToString()).Value;
                if (PossibleGroup != null && PossibleGroup.Contains(ToolArticle1.PositionID)) { continue; }

                if (ToolArticle1.PositionID == 0)
                {
                    var PositionDisplay = FindPositionFromDisplayGroup(14);
                    if (PositionDisplay?.Type == null || !DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type))
                    {
                        FindPositionFromDisplayGroup(ToolArticle1.PositionID).Usable = false;
                    }
                }
                else if (ToolArticle1.PositionID <= 99)
                {
                    // Same walk as in UsableToolArticle; the first unaccepted neighbour clears the
                    // article's position and ends the walk.
                    for (int currentposition = ToolArticle1.PositionID - 8; currentposition >= 18; currentposition -= 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        FindPositionFromDisplayGroup(ToolArticle1.PositionID).Usable = false;
                        break;
                    }
                }
                else if (ToolArticle1.PositionID > 184 && ToolArticle1.PositionID <= 192)
                {
                    for (int currentposition = ToolArticle1.PositionID - 22; currentposition >= 164; currentposition -= 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        FindPositionFromDisplayGroup(ToolArticle1.PositionID).Usable = false;
                        break;
                    }
                }
                else if (ToolArticle1.PositionID > 204 && ToolArticle1.PositionID <= 212)
                {
                    for (int currentposition = ToolArticle1.PositionID - 23; currentposition >= 192; currentposition -= 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        FindPositionFromDisplayGroup(ToolArticle1.PositionID).Usable = false;
                        break;
                    }
                }

                else if (ToolArticle1.PositionID >= 108 && ToolArticle1.PositionID < 136)
                {
                    for (int currentposition = ToolArticle1.PositionID + 7; currentposition <= 156; currentposition += 4)
                    {
                        var PositionDisplay = FindPositionFromDisplayGroup(currentposition);
                        if (PositionDisplay?.Type != null)
                        {
                            if (DisplayGroupAndPosition.ContainsKey(PositionDisplay.Type) || RequiredZeroPointOffset.Contains(PositionDisplay.Type)) { continue; }
                        }
                        FindPositionFromDisplayGroup(ToolArticle1.PositionID).Usable = false;
                        break;
                    }
                }
            }
        }
    }
}
