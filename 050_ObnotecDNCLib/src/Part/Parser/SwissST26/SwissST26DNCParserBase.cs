/*
 * Parses Swiss ST26-style part text into a DNCFile. The content is split into programs at header
 * lines of the form <name+path>, and the first O9999…M0 tool section is cut out of the program
 * texts and kept in m_ToolArticle. Each program gets its name, path, comment and ISO code. Only
 * the first program in file order gets the tool articles built from the kept section; after the
 * programs are sorted by path, those articles move to the first sorted program. The part
 * information is taken from the program with path 1, if there is one.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.Parser.SwissST26
{
    public abstract class SwissST26DNCParserBase : DNCParserBase
    {
        /// <summary>
        /// Matches a line starting with '&lt;', a name, '+', a single path character and '&gt;',
        /// then an optional comment in parentheses. The greedy name runs to the last '+' before the
        /// path character.
        /// </summary>
        protected static Regex s_ProgramDelimiterRegexSwissSt = new Regex("^<(?<name>.*)(\\+)(?<path>.)>(\\(?)(?<comment>.*)(\\)?)", RegexOptions.Multiline);
        /// <summary>
        /// Greedy and Singleline, so the match runs from the first O9999 to the last M0 or m0 found
        /// after it, across lines.
        /// </summary>
        protected static Regex s_ToolsDelimiterSwissSt = new Regex(@"[oO]9999(?<tools>.*)[mM]0", RegexOptions.Singleline);
        /// <summary>
        /// Matches G110 P10, P20 or P60 with a three-digit tool number from 100 to 999. The rest of
        /// the line is captured as parameters; Multiline leaves '.' stopping at the line end.
        /// </summary>
        protected static Regex s_ParameterToolHolderSwissSt = new Regex(@"G110(\s*)P(?<type>[126]0)(\s*)(?<tool>[1-9][0-9][0-9])(\s*)(?<parameters>.*)", RegexOptions.Multiline);
        /// <summary>
        /// P60 data must give D, R, J, K and E in that order; R and J may be negative.
        /// </summary>
        protected static Regex s_ToolDataSwissSt = new Regex(@"D(?<geomNumber>[0-9]+)(\s*)R(?<position>[-0-9]+)(\s*)J(?<toolPosition>[-0-9]+)(\s*)K(?<toolType>[0-9]+)(\s*)E(?<holderNumber>[0-9]+)", RegexOptions.Singleline);
        protected static Regex s_HolderGeometry = new Regex(@"D(?<geomNumber>[0-9])(\s*)|((?<key>(X|Y|Z|E)+)(?<value>([0-9\-\.]+)))", RegexOptions.Singleline);
        /// <summary>
        /// Either a D geometry number or a run of key letters followed by a numeric value. Each
        /// match fills only one of these two branches.
        /// </summary>
        protected static Regex s_ToolGeometry = new Regex(@"D(?<geomNumber>[0-9]+)(\s*)|((?<key>(X|Y|Z|E|R|Q)+)(?<value>([0-9\-\.]+)))", RegexOptions.Singleline);
        /// <summary>
        /// Captures the text inside parentheses that follows a T and digits and an optional space.
        /// </summary>
        protected static Regex s_ToolGeometryComment = new Regex(@"\([T|t][0-9]+\ ?(?<comment>[^\)]*)\)", RegexOptions.Singleline); 

        /// <summary>
        /// Set by ParseString and cleared by GetProgram once the first program in file order has
        /// received the tools.
        /// </summary>
        private bool m_FirstProgram;
        /// <summary>
        /// Tool section text that GetPrograms stores before any GetProgram call; GetTools reads it.
        /// </summary>
        private string m_ToolArticle;

        public override DNCFile ParseString(string _Content)
        {
            // Reset on every parse, so a reused parser instance again gives tools to the first
            // program of the new text.
            m_FirstProgram = true;
            var dnCfile = new DNCFile();
            string partContent = GetFileContent(_Content);
            var programs = GetPrograms(partContent);
            dnCfile.Programs = new ObservableTrackableCollection<Program>(programs.OrderBy(p => p.Path));
            Program firstSorted = dnCfile.Programs[0];
            // Tools were attached to the first program in file order. If sorting put a different
            // program first, the two programs swap tool lists so the lowest path holds them.
            // GetPrograms throws when nothing is found, so programs[0] exists here.
            if (firstSorted != programs[0])
            {
                var firstTools = firstSorted.ToolArticles;
                firstSorted.ToolArticles = programs[0].ToolArticles;
                programs[0].ToolArticles = firstTools;
            }

            Program mainPrg = dnCfile.Programs.FirstOrDefault(p => p.Path == 1);
            if (mainPrg != null)
            {
                dnCfile.Informations = GetPartInfos(mainPrg);
            }

            return dnCfile;
        }        

        protected override List<Program> GetPrograms(string _FileContent)
        {
            MatchCollection programR = s_ProgramDelimiterRegexSwissSt.Matches(_FileContent);
            if (programR.Count==0)
            {
                throw new DNCParserException("Cannot find any program in the file!");
            }

            // Only the first tool-section match is used below.
            MatchCollection toolR = s_ToolsDelimiterSwissSt.Matches(_FileContent);
            var descLength = 0;
            m_ToolArticle = "";
            if (toolR.Count > 0)
            {
                // Starts as the length from the tool section's start to the file end so that the
                // last program's text stops before a trailing tool section.
                descLength = _FileContent.Length - toolR[0].Index;
                m_ToolArticle = _FileContent.Substring(toolR[0].Index, toolR[0].Length);
            }

            var programs = new List<Program>();
            // Each program runs to the next header, but stops earlier if the tool section starts
            // in between. Example: text length 1000, headers at 0 and 400, tool section at 700.
            // Program 0 covers 0–399. Program 1 gets 1000 − 400 − 300 = 300 characters, ending at
            // 699.
            for (int i = 0; i < programR.Count; i++)
            {
                string progContent;
                if (i < programR.Count-1)
                {
                    int length = programR[i + 1].Index - programR[i].Index;
                    // Example: with the tool section at 200 instead, program 0 is cut to 200
                    // characters. Any text from the tool section's start up to 399 is in no
                    // program.
                    if (toolR.Count > 0 && programR[i].Index < toolR[0].Index && programR[i + 1].Index > toolR[0].Index)
                    {
                        length = toolR[0].Index - programR[i].Index;
                    }
                    progContent = _FileContent.Substring(programR[i].Index, length);
                }
                else
                {
                    // When the tool section starts before the last header, the last program runs
                    // to the end of the text.
                    if (toolR.Count > 0 && toolR[0].Index < programR[i].Index)
                    {
                        descLength = 0;
                    }
                    progContent = _FileContent.Substring(programR[i].Index, _FileContent.Length - programR[i].Index - descLength);
                }
                
                programs.Add(GetProgram(progContent));
            }

            return programs;
        }

        protected override Program GetProgram(string _Program)
        {
            var program = new Program();                        
            Match progNameAndPath = s_ProgramNameAndPathRegex.Match(_Program);
            program.Name = progNameAndPath.Groups["name"].Value;
            program.Comment = progNameAndPath.Groups["comment"].Value;
            // Enum.Parse accepts a member name or a numeric string of EnumPathName; other text
            // throws.
            program.Path = (int)Enum.Parse(typeof(EnumPathName), progNameAndPath.Groups["path"].Value);
            program.OriginalText = _Program;

            if (m_FirstProgram)
            {
                // GetTools reads m_ToolArticle rather than this program's text, so the whole tool
                // section goes to this one program.
                program.ToolArticles = new ObservableTrackableCollection<ToolArticle>(GetTools(program));
                m_FirstProgram = false;
            }

            List<Match> sharpCommentsLst = program.SharpComments;

            // s_ProgramInfosRegexAll and s_ProgramInfosRegex come from the base parser; the ISO
            // code is the body after the header match, trimmed.
            MatchCollection programInfos = s_ProgramInfosRegexAll.Matches(_Program);

            if (programInfos.Count == 0)
            {
                program.ISOCode = _Program.Substring(
                    progNameAndPath.Index + progNameAndPath.Length,
                    _Program.Length - progNameAndPath.Index - progNameAndPath.Length).Trim();
            }
            else
            {
                var programContent = _Program.Substring(
                    progNameAndPath.Index + progNameAndPath.Length,
                    _Program.Length - progNameAndPath.Index - progNameAndPath.Length).Trim();

                foreach (Match mInfo in programInfos)
                {
                    // Each info match's text is removed at its first occurrence in the body.
                    // Matches that s_ProgramInfosRegex does not accept are appended to the list
                    // read from program.SharpComments.
                    var strToRemove = _Program.Substring(mInfo.Index, mInfo.Length);
                    var removeIdx = programContent.IndexOf(strToRemove);
                    var removeLength = strToRemove.Length;
                    programContent = programContent.Remove(removeIdx, removeLength);
                    if (!s_ProgramInfosRegex.Match(strToRemove).Success)
                    {
                        sharpCommentsLst.Add(mInfo);
                    }
                }
                // The remaining body is not trimmed again after the removals.
                program.ISOCode = programContent;
            }

            return program;
        }


        /// <summary>
        /// Returns the comment at the largest offset not after _Offset, or "" if none precedes it.
        /// Example: comments at 10 and 80 give the 10 comment for offset 50, and "" for offset 5.
        /// The default entry has a null Value.
        /// </summary>
        private string GetCommentGeometry(int _Offset, Dictionary<int,string> _GeometryCommentDictionary)
        {
            string comment = "";

            var nearestEntry = _GeometryCommentDictionary.OrderBy(_Val=>_Val.Key).LastOrDefault(_Val => _Val.Key <= _Offset);

            if (nearestEntry.Value != null)
                comment = nearestEntry.Value;

            return comment;
        }

        protected override List<ToolArticle> GetTools(Program _Program)
        {
            var toolArticles = new List<ToolArticle>();

            if (!string.IsNullOrEmpty(m_ToolArticle))
            {
                var paramTools = new List<ToolArticle>();
                // Re-matches the stored section to take only its inner "tools" text. The G110 and
                // comment offsets below are both positions in this text, so they can be compared
                // directly.
                string toolsContent = s_ToolsDelimiterSwissSt.Matches(m_ToolArticle)[0].Groups["tools"].Value;
                MatchCollection m_geometryComment = s_ToolGeometryComment.Matches(toolsContent);
                Dictionary<int, string> geometryCommentDict = new Dictionary<int, string>();

                foreach (Match m_comment in m_geometryComment)
                {
                    string comment = m_comment.Groups["comment"].Value;
                    geometryCommentDict.Add(m_comment.Index, comment);
                }

                foreach (Match m in s_ParameterToolHolderSwissSt.Matches(toolsContent))
                {
                    var parameterType = int.Parse(m.Groups["type"].Value, CultureInfo.InvariantCulture);
                    var toolNumber = int.Parse(m.Groups["tool"].Value, CultureInfo.InvariantCulture);
                    var toolParams = m.Groups["parameters"].Value;

                    // Each new article holds exactly one tool, and later lines for the same tool
                    // number find it again here. A P20 line creates the article and tool but sets
                    // nothing else.
                    var toolArt = paramTools.FirstOrDefault(_ToolArt => _ToolArt.Tools.Any(_Tool => _Tool.ToolNumber == toolNumber));

                    Tool tool = null;
                    Geometry geometry = null;

                    if (toolArt == null)
                    {
                        toolArt = new ToolArticle();
                        tool = new Tool { ToolNumber = toolNumber, IsActive = true };
                        toolArt.Tools.Add(tool);
                        paramTools.Add(toolArt);
                    }
                    else
                    {
                        tool = toolArt.Tools.FirstOrDefault(_Tool => _Tool.ToolNumber == toolNumber);
                    }

                    if (parameterType == 60)
                    {
                        var s_Params = s_ToolDataSwissSt.Matches(toolParams);
                        if (s_Params.Count > 0)
                        {
                            // Parameters are read only from the first P60 data match on the line.
                            int geometryNumber = int.Parse(s_Params[0].Groups["geomNumber"].Value, CultureInfo.InvariantCulture);

                            geometry = tool.Geometries.FirstOrDefault(_Geom => _Geom.GeometryNumber == geometryNumber);
                            if (geometry == null)
                            {
                                geometry = new Geometry { GeometryNumber = geometryNumber };
                                tool.Geometries.Add(geometry);
                            }

                            toolArt.Position = int.Parse(s_Params[0].Groups["position"].Value, CultureInfo.InvariantCulture);
                            // K is cast straight to EnumToolType without a range check.
                            tool.ToolType = (EnumToolType)int.Parse(s_Params[0].Groups["toolType"].Value, CultureInfo.InvariantCulture);
                            tool.ToolNumbering = int.Parse(s_Params[0].Groups["toolPosition"].Value, CultureInfo.InvariantCulture);
                            toolArt.Number = int.Parse(s_Params[0].Groups["holderNumber"].Value, CultureInfo.InvariantCulture);
                        }
                    }
                    else if (parameterType == 10)
                    {
                        // The geometry comment is the nearest (Tn …) comment that starts before
                        // this G110 line.
                        var comment = GetCommentGeometry(m.Index, geometryCommentDict);

                        MatchCollection s_Params = s_ToolGeometry.Matches(toolParams);

                        if (s_Params.Count > 0)
                        {
                            // The first match must be the D branch; otherwise the geomNumber group
                            // is empty and int.Parse throws.
                            int geometryNumber = int.Parse(s_Params[0].Groups["geomNumber"].Value, CultureInfo.InvariantCulture);
                            geometry = tool.Geometries.FirstOrDefault(_Geom => _Geom.GeometryNumber == geometryNumber);
                            if (geometry == null)
                            {
                                geometry = new Geometry { GeometryNumber = geometryNumber };
                                tool.Geometries.Add(geometry);
                            }

                            geometry.Comment = comment; 

                            foreach (Match m2 in s_Params)
                            {
                                // The D match has an empty key and is skipped. A key made of
                                // several letters, such as XY, reaches the default case and
                                // throws.
                                if (!String.IsNullOrEmpty(m2.Groups["key"].Value))
                                {
                                    string key = m2.Groups["key"].Value;
                                    double val = double.Parse(m2.Groups["value"].Value, CultureInfo.InvariantCulture);
                                    switch (key)
                                    {
                                        case "X":
                                            geometry.X = Math.Round(val, 3);
                                            break;
                                        case "Y":
                                            geometry.Y = Math.Round(val, 3);
                                            break;
                                        case "Z":
                                            geometry.Z = Math.Round(val, 3);
                                            break;
                                        case "E":
                                            geometry.FourthGeometry = Math.Round(val, 3);
                                            break;
                                        case "R":
                                            geometry.Radius = Math.Round(val, 3);
                                            break;
                                        case "Q":
                                            // The cast truncates toward zero, so Q2.7 becomes 2.
                                            geometry.Quadrant = (int)val;
                                            break;
                                        default:
                                            throw new DNCParserException("Bad parameter of type 20 in G110");
                                    }
                                }
                            }
                        }

                    }


                }
               

                // Articles are handled in Position order. Those with the same Number and Position
                // are merged by moving the later article's single tool into the first. Example:
                // tools 101 and 102, both with R3 E2, end up in one article.
                foreach (ToolArticle toolArticle in paramTools.OrderBy(_ToolArt => _ToolArt.Position))
                {
                    foreach (Tool tool in toolArticle.Tools)
                    {
                        tool.ToolArticle = toolArticle;
                    }

                    if (toolArticle.Position >= 0)
                    {
                        ToolArticle existingToolArt = toolArticles.FirstOrDefault(_ToolArt => _ToolArt.Number == toolArticle.Number && _ToolArt.Position == toolArticle.Position);
                        if (existingToolArt == null)
                        {
                            toolArticles.Add(toolArticle);
                        }
                        else
                        {
                            existingToolArt.Tools.Add(toolArticle.Tools[0]);
                        }
                    }
                    else
                    {
                        // Articles with a negative position are assigned path 1 and are never
                        // merged.
                        toolArticle.PathNumber = 1;
                        toolArticles.Add(toolArticle);
                    }
                }
            }

            return toolArticles;
        }
    }
}
