/*
 * Applies tool placement rules for one machine type. It decides which machine positions can take
 * the current article, whether a tool may be removed, and which placed articles and positions stay
 * usable. Articles in the two number tables count as combined tools. Away from its listed
 * positions, a combined tool at positions 21 to 25 or 55 to 57 needs a suitable occupied neighbour
 * at the next higher position. ListViewItemEnable and SetPossiblePosition first check free
 * positions for compatibility and then apply that neighbour rule through TurningTool.
 * UsablePosition and UsableToolArticle walk a program's articles from the highest position down,
 * so a neighbour's flag is settled before the position below reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Document;
using Obnotec.TISIS.CommandManager;
using System.Globalization;
using Obnotec.DNCLib.Channel.Data;
using Obnotec.DNCLib.Workspace.Data;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Database.Model;
using Obnotec.TISIS.Localization.Server;
using Obnotec.TISIS.Localization.Common;

namespace Obnotec.TISIS.ArticleRules
{
    public class GT13_6ArticleRules : ArticleRulesBase
    {
        /// <summary>
        /// Maps a combined-tool article number to the positions where it is accepted without the
        /// neighbour check. Keys are compared with the invariant-culture string of
        /// ToolArticle.Number and with ArticlePosition.ArticleNumber.
        /// </summary>
        private Dictionary<string, List<int>> _combinedPositions;
        /// <summary>
        /// Article numbers that may not sit next to each other: TurningTool rejects a placement
        /// when both the article and its higher neighbour appear here. One entry is not a key of
        /// _combinedPositions, so TurningTool never accepts it as a neighbour.
        /// </summary>
        private List<string> _combinedPositionsFrom52To61;

        /// <summary>
        /// Leaves both lookup tables null; only the other constructor fills them.
        /// </summary>
        public GT13_6ArticleRules() : base() { }
        public GT13_6ArticleRules(Document.ProgramDocument _Document, Program _Program, ToolArticle _ToolArticle)
            : base(_Document, _Program, _ToolArticle)
		{
            _combinedPositions = new Dictionary<string, List<int>> { { "57674", new List<int> { 26, 58 } }, { "57726", new List<int> { 26, 58 } }, { "57739", new List<int> { 26 } }, { "57700", new List<int> { 26 } }, { "57713", new List<int> { 25 } }, { "57687", new List<int> { 26 } } };
            _combinedPositionsFrom52To61 = new List<string> { "57726", "57739", "57752", "57687" };
        }

        /// <summary>
        /// Returns true as soon as one position, in a tool system of this display group on the
        /// program's path, can take the current article. The machine must offer the article there
        /// and the position must be free. The article must be compatible with every program
        /// article, not every offered article may already be in the program, and TurningTool must
        /// accept it. With no matching tool system the initial true is returned; otherwise the
        /// result is the last combination checked.
        /// </summary>
        public override bool ListViewItemEnable(int _DisplayGroup)
        {
            bool usable = true;

            foreach (ToolSystem t in Document.ToolSystems.Where(c => c.PathNumber == UsedProgram.Path).Where(c => c.DisplayGroup == _DisplayGroup))
            {
                usable = true;
                foreach(ArticlePosition pos in t.ArticlePositions)
                {
                    usable = true;
                    // Machine articles of the current number at this position on the program path;
                    // an empty list marks the position unusable and the inner loop does not run.
                    if (Document.MachineArticles.Where(c => c.Number == UsedToolArticle.Number && c.PathNumber == UsedProgram.Path && pos.Position == c.Position).ToList() is var machineArticles && !machineArticles.Any())
                    {
                        usable = false;
                    }
                    foreach (ToolArticle machineArticle in machineArticles)
                    {
                        usable = true;
                        if (pos.PositionState == EnumPositionState.Free)
                        {
                            foreach(ToolArticle progArticle in UsedProgram.ToolArticles)
                            {
                                if (!Document.DBMachineAdapter.IsCompatibleArticles(machineArticle, progArticle))
                                {
                                    usable = false;
                                    break;
                                }
                            }
                            if(usable)
                            {
                                // Counts the machine articles at this position that are already in
                                // the program, matching by article number and first tool number;
                                // articles without tools never match. It covers the whole list,
                                // not just the current machineArticle.
                                var existingProgramArticles = 0;
                                foreach(ToolArticle machineArt in machineArticles)
                                {
                                    foreach(ToolArticle progArt in UsedProgram.ToolArticles)
                                    {
                                        if(progArt.Tools.Count > 0)
                                        {
                                            if (machineArt.Tools.Count > 0)
                                            {
                                                if (progArt.Number == machineArt.Number && progArt.Tools[0].ToolNumber == machineArt.Tools[0].ToolNumber)
                                                {
                                                    existingProgramArticles++;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                // If every offered article is already in the program, the position
                                // adds nothing and is rejected; for example, two offered and two
                                // matched gives false.
                                if(existingProgramArticles == machineArticles.Count())
                                {
                                    usable = false;
                                }
                            }
                            if (usable)
                            {
                                usable = TurningTool(machineArticle, pos);
                            }
                            
                        }
                        else
                        {
                            usable = false;
                        }
                        // This break and the two below stop all loops at the first usable
                        // combination.
                        if (usable)
                        {
                            break;
                        }
                    }
                    if (usable)
                    {
                        break;
                    }
                }
                if (usable)
                {
                    break;
                }
            }
            return usable;
        }

        /// <summary>
        /// Returns the first position with this number among tool systems on the program's path, or
        /// null if none has it.
        /// </summary>
        private ArticlePosition GetArticlePosition(int _Position)
        {
            ArticlePosition pos = null;
            foreach (ToolSystem t in Document.ToolSystems.Where(c => c.PathNumber == UsedProgram.Path))
            {
                pos = t.ArticlePositions.FirstOrDefault(c => c.Position == _Position);
                if (pos != null)
                {
                    break;
                }
            }
            return pos;
        }

        /// <summary>
        /// Accepts any article in neither table, and any placement at one of the article's listed
        /// positions. Positions outside 21 to 25 and 55 to 57 are also accepted. Inside those
        /// ranges, the position just above must be occupied and usable. It must hold a dictionary
        /// article other than 57700 or 57713, and it must not pair two entries of
        /// _combinedPositionsFrom52To61.
        /// </summary>
        private bool TurningTool(ToolArticle _MachineArticle, ArticlePosition _Pos)
        {
            bool toreturn = true;
            if (_combinedPositions.ContainsKey(_MachineArticle.Number.ToString(CultureInfo.InvariantCulture)) || _combinedPositionsFrom52To61.Contains(_MachineArticle.Number.ToString(CultureInfo.InvariantCulture))) //Kombinierte Werkzeuge
            {
                // A number found only in the second list yields a default pair with a null Value,
                // so the listed-position shortcut is skipped.
                KeyValuePair<string, List<int>> _keyValue = _combinedPositions.FirstOrDefault(c => c.Key == _MachineArticle.Number.ToString(CultureInfo.InvariantCulture));
                if (_keyValue.Value != null)
                {
                    if (_keyValue.Value.Contains(_Pos.Position))
                    {
                        return true;
                    }
                }
                // Example: article 57726 at position 23 checks position 24. If 24 holds 57674 and
                // is usable, the result is true; if it holds 57739, both are in the second list
                // and the result is false.
                if ((_Pos.Position < 26 && _Pos.Position >= 21) || (_Pos.Position < 58 && _Pos.Position >= 55))
                {
                    ArticlePosition pos = GetArticlePosition(_Pos.Position + 1);
                    if (pos != null && pos.PositionState != EnumPositionState.Free && pos.UsablePosition)
                    {
                        if (!_combinedPositions.ContainsKey(pos.ArticleNumber))
                        {
                            toreturn = false;
                        }
                        else if (pos.ArticleNumber == "57700" || pos.ArticleNumber == "57713")
                        {
                            toreturn = false;
                        }
                        else if (_combinedPositionsFrom52To61.Contains(_MachineArticle.Number.ToString(CultureInfo.InvariantCulture))
                            && _combinedPositionsFrom52To61.Contains(pos.ArticleNumber))
                        {
                            toreturn = false;
                        }
                    }
                    else
                    {
                        // A missing, free or unusable neighbour also rejects the placement.
                        toreturn = false;
                    }
                }
            }
            return toreturn;
        }

        /// <summary>
        /// Marks each position of every tool system as possible or not for the current article;
        /// nothing changes when no article is selected. A position qualifies only if it is free and
        /// the machine offers the article there on the program's path. Compatibility with all
        /// program articles then decides, and an empty program counts as compatible. TurningTool
        /// has the final say.
        /// </summary>
        public override void SetPossiblePosition()
        {
            // Prüfung auf mögliche Position
            if (UsedToolArticle != null)
            {
                foreach (ToolSystem t in Document.ToolSystems)
                {
                    foreach (ArticlePosition pos in t.ArticlePositions)
                    {
                        if (Document.MachineArticles.FirstOrDefault(c => c.Number == UsedToolArticle.Number && pos.Position == c.Position && pos.PositionState == EnumPositionState.Free && c.PathNumber == UsedProgram.Path) is var machineArticle && machineArticle != null)
                        {
                            if (UsedProgram.ToolArticles.Count == 0)
                            {
                                pos.PossiblePosition = true;
                            }
                            else
                            {
                                // The flag ends false at the first incompatible article and is
                                // true only if all of them pass.
                                foreach (ToolArticle prog in UsedProgram.ToolArticles)
                                {
                                    if (!Document.DBMachineAdapter.IsCompatibleArticles(machineArticle, prog))
                                    {
                                        pos.PossiblePosition = false;
                                        break;
                                    }
                                    else
                                    {
                                        pos.PossiblePosition = true;
                                    }
                                }
                            }
                            if(pos.PossiblePosition)
                            {
                                pos.PossiblePosition = TurningTool(machineArticle, pos);
                            }
                        }
                        else
                        {
                            pos.PossiblePosition = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// GT13_6-Maschinen: Das Werkzeug kann gelöscht werden, wenn kein kombiniertes Werkzeug auf der Position
        /// davor liegt.
        /// </summary>
        public override bool TestRemoveTurningTool(ArticlePosition _ArticlePosition)
        {
            // Removal is refused only for a dictionary article that sits at one of its listed
            // positions, or at 22 to 25 or 56 to 57. It is refused when the nearest non-Used
            // position below holds a dictionary article.
            if (_ArticlePosition != null)
            {
                if (_ArticlePosition.ArticleNumber != null)
                {
                    KeyValuePair<string, List<int>> _keyValue = _combinedPositions.FirstOrDefault(c => c.Key == _ArticlePosition.ArticleNumber);
                    if (_keyValue.Value != null)
                    {
                        if (_keyValue.Value.Contains(_ArticlePosition.Position) || ((_ArticlePosition.Position <= 25 && _ArticlePosition.Position > 21) || (_ArticlePosition.Position <= 57 && _ArticlePosition.Position > 55)))
                        {
                            ArticlePosition pos = GetArticlePosition(_ArticlePosition.Position - 1);
                            if (pos != null)
                            {
                                // Walks down past Used positions, and running out of positions
                                // permits removal. Example: removing at 25, with 24 Used and 23
                                // holding 57700, gives false.
                                while (pos.PositionState == EnumPositionState.Used)
                                {
                                    pos = GetArticlePosition(pos.Position - 1);
                                    if (pos == null)
                                    {
                                        return true;
                                    }
                                }
                                // A null or unlisted article number there yields a null Value, so
                                // removal is allowed.
                                if (_combinedPositions.FirstOrDefault(c => c.Key == pos.ArticleNumber).Value != null)
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Only clears UsablePosition; it never sets it back to true.
        /// </summary>
        public override void UsablePosition(Program _Program)
        {
            // Descending order settles higher positions first, so a cleared flag spreads downward.
            // With combined tools at 25 and 24 and no valid partner above 25, position 25 is
            // cleared first, and then 24 sees an unusable neighbour and is cleared too.
            foreach(ToolArticle art in _Program.ToolArticles.OrderByDescending(c => c.Position))
            {
                if (_combinedPositions.ContainsKey(art.Number.ToString(CultureInfo.InvariantCulture)))
                {
                    KeyValuePair<string, List<int>> _keyValue = _combinedPositions.FirstOrDefault(c => c.Key == art.Number.ToString(CultureInfo.InvariantCulture));
                    if (_keyValue.Value != null)
                    {
                        if (_keyValue.Value.Contains(art.Position))
                        {
                            continue;
                        }
                    }
                    if ((art.Position >= 21 && art.Position < 26) || (art.Position < 58 && art.Position >= 55))
                    {
                        ArticlePosition pos = GetArticlePosition(art.Position + 1);
                        // A Used neighbour is skipped by looking one position further up; that
                        // fallback position is not checked for Used again.
                        if (pos.PositionState == EnumPositionState.Used)
                        {
                            pos = GetArticlePosition(art.Position + 2);
                        }
                        if (pos.ArticleNumber != null)
                        {
                            if(_combinedPositions.ContainsKey(pos.ArticleNumber))
                            {
                                if(pos.UsablePosition)
                                {
                                    continue;
                                }
                            }
                        }
                        // Reached when the neighbour has no article, is not a combined tool or is
                        // already unusable; the flag is cleared on the article's own position.
                        GetArticlePosition(art.Position).UsablePosition = false;
                    }
                }
            }
        }

        /// <summary>
        /// Recomputes UsableToolArticle for every program article, starting from true. It uses the
        /// same neighbour rule as UsablePosition but reads the neighbour's article flag instead of
        /// its position flag.
        /// </summary>
        public override void UsableToolArticle(Program _Program)
        {
            foreach(ToolArticle art in _Program.ToolArticles.OrderByDescending(c => c.Position))
            {
                // The reset happens inside the descending loop. So when the neighbour's
                // ToolArticle is one of this program's articles, its flag has already been
                // recomputed in this pass.
                art.UsableToolArticle = true;
                if (_combinedPositions.ContainsKey(art.Number.ToString(CultureInfo.InvariantCulture)))
                {
                    KeyValuePair<string, List<int>> _keyValue = _combinedPositions.FirstOrDefault(c => c.Key == art.Number.ToString(CultureInfo.InvariantCulture));
                    if (_keyValue.Value != null)
                    {
                        if (_keyValue.Value.Contains(art.Position))
                        {
                            continue;
                        }
                    }
                    if ((art.Position >= 21 && art.Position < 26) || (art.Position < 58 && art.Position >= 55))
                    {
                        ArticlePosition pos = GetArticlePosition(art.Position + 1);
                        if(pos.PositionState == EnumPositionState.Used)
                        {
                            pos = GetArticlePosition(art.Position + 2);
                        }
                        if (pos.ArticleNumber != null)
                        {
                            if(_combinedPositions.ContainsKey(pos.ArticleNumber) && pos.ToolArticle.UsableToolArticle)
                            {
                                continue;
                            }
                        }
                        // Set when no usable combined partner sits one position above, or two
                        // above when the next position is Used.
                        art.UsableToolArticle = false;
                    }
                }
            }
        }
    }
}
