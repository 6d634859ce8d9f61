/*
 * Turns a DNC text file into a DNCFile. The text between the outer percent signs is cut into
 * programs at each program header line. Each program's (#TOOL:...#) lines become tool articles
 * holding tools and geometries, and its (#...#) blocks are removed from its ISO code. Part
 * information is then read from the path-1 program. Parse normalises line breaks and hands off to
 * ParseString, which runs GetFileContent, GetPrograms (calling GetProgram and GetTools per
 * program) and GetPartInfos in that order. UpdateProgramOperations is a separate pass that splits
 * a program's ISO code into operations at synchro lines and (***title***) headers.
 */
namespace Obnotec.DNCLib.Part.Parser
{
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using System.Collections.Generic;
    using System.Text.RegularExpressions;
    using Obnotec.DNCLib.Part.Data;
    using System.Globalization;
    using System.IO;
    using Obnotec.TISIS.CommandManager;

    /// <summary>
    /// Base for the machine-specific DNC parsers; every parsing step is virtual, so a subclass can
    /// replace one step and keep the others. The static regexes below are shared by all instances
    /// and subclasses.
    /// </summary>
    public abstract class DNCParserBase
    {
        #region Attributs
        
        #region static
        /// <summary>
        /// Without Multiline, ^ is the start of the whole string, so only whitespace may come
        /// before the first percent sign. Singleline plus the greedy content group makes the
        /// content run up to the last percent sign, across newlines: "%\nO1(X+1)\nG0\n%" gives
        /// "\nO1(X+1)\nG0\n".
        /// </summary>
        protected static Regex s_FileDelimiterRegex = new Regex("^\\s*\\%(?<content>.*)\\%.*$", RegexOptions.Singleline);
        /// <summary>
        /// Finds where programs start; Multiline makes ^ match at each line start. It accepts three
        /// header shapes: "&lt;name+p&gt;(comment)", "&lt;name&gt;...(comment+p...)", or a name
        /// starting with O, o or ':' followed by "(comment+p...)". The path is always a single
        /// character after a plus sign; for example "&lt;PART+1&gt;(MAIN)" gives name PART, path 1
        /// and comment MAIN.
        /// </summary>
        protected static Regex s_ProgramDelimiterRegex = new Regex("^\\<(?<name>.*)\\+(?<path>.)\\>[^(]*\\((?<comment>[^)]*)\\);?"
                                                                 + "|^\\<(?<name>.*)\\>.*\\((?<comment>.*)\\+(?<path>.).*\\);?"
                                                                 + "|^(?<name>(?:O|o|\\:).*)\\((?<comment>.*)\\+(?<path>.).*\\);?", RegexOptions.Multiline);
        /// <summary>
        /// Same header shapes as s_ProgramDelimiterRegex, but the parentheses after
        /// "&lt;name+p&gt;" are optional, and one more shape, "O...(&lt;comment+p&gt;)", is
        /// accepted. GetProgram uses it to take the name, comment and path out of the text of a
        /// single program.
        /// </summary>
        protected static Regex s_ProgramNameAndPathRegex = new Regex("^\\<(?<name>.*)\\+(?<path>.)\\>[^(]*\\(?(?<comment>[^)]*)\\)?;?"
                                                                   + "|^\\<(?<name>.*)\\>.*\\((?<comment>.*)\\+(?<path>.).*\\);?"
                                                                   + "|^(?<name>(?:O|o|\\:).*)\\(\\<(?<comment>.*)\\+(?<path>.).*\\>\\);?"
                                                                   + "|^(?<name>(?:O|o|\\:).*)\\((?<comment>.*)\\+(?<path>.).*\\);?", RegexOptions.Multiline);
        /// <summary>
        /// The colon after the key is optional and a trailing line break is consumed. This catches
        /// every (#...#) block, including plain ones with no key:value form, and removing a match
        /// also removes its line break.
        /// </summary>
        protected static Regex s_ProgramInfosRegexAll = new Regex("\\(#\\s*(?<key>[A-Z,a-z,\\-,_]*)\\s*\\:?\\s*(?<value>\\\"?.*\\\"?)\\s*#\\)\\r?\\n?");
        /// <summary>
        /// Needs "key : value". Since . does not cross a newline, each match stays on one line; if
        /// a line holds two (#...#) blocks, the greedy value runs to the last "#)" on that line.
        /// </summary>
        protected static Regex s_ProgramInfosRegex = new Regex("\\(#\\s*(?<key>[A-Z,a-z,\\-,_]*)\\s*\\:\\s*(?<value>\\\"?.*\\\"?)\\s*#\\)");
        protected static Regex s_MachineTypeRegex = new Regex("\\(#\\s*MACHINETYPE\\s*\\:\\s*(?<value>\\\"?.*\\\"?)\\s*#\\)");
        protected static Regex s_ToolLinesRegex = new Regex("\\(#\\s*TOOL\\s*\\:\\s*(?<parameters>\\\"?.*\\\"?)\\s*#\\)");
        /// <summary>
        /// The greedy parameters group makes the comment the text between the last two double
        /// quotes. For example, T1 D1 X10.5 "DRILL" gives parameters "T1 D1 X10.5 " and comment
        /// DRILL.
        /// </summary>
        protected static Regex s_ToolLineCommentRegex = new Regex("(?<parameters>.*)\\\"(?<comment>.*)\\\"");
        /// <summary>
        /// Letters, an optional '=', then a signed integer or decimal: "T=3" gives T and 3,
        /// "WX-0.05" gives WX and -0.05, and "T1D2" gives two pairs.
        /// </summary>
        protected static Regex s_ToolLineParametersRegex = new Regex("(?<key>[A-Z,a-z]+)(\\=?)(?<value>-?[0-9]+(\\.[0-9]*)?)");
        protected static Regex s_OperationHeaderRegex = new Regex("\\(\\*\\*\\*(?<title>.*)\\*\\*\\*\\)");
        #endregion

        #endregion

        #region Properties
        public Regex OperationHeaderRegex { get { return s_OperationHeaderRegex; } }
        #endregion

        #region Methodes
        /// <summary>
        /// Each concrete parser supplies the machine type it handles.
        /// </summary>
        protected abstract EnumMachineType GetMachineType();

        /// <summary>
        /// The file is read as Windows-1252. Each "\r" becomes "\n", and then each "\n\n" pair
        /// becomes one "\n", so a CRLF line break ends as a single "\n". The replacement is one
        /// pass, so "\r\n\r\n" leaves "\n\n".
        /// </summary>
        public virtual DNCFile Parse(string _FileName)
        {
            string oContent = File.ReadAllText(_FileName, Encoding.GetEncoding(1252));
            oContent = oContent.Replace("\r", "\n");
            oContent = oContent.Replace("\n\n", "\n");

            return ParseString(oContent);
        }

        /// <summary>
        /// Throws DNCParserException when the percent delimiters or any program header are missing.
        /// Programs are ordered by path.
        /// </summary>
        public virtual DNCFile ParseString(string _Content)
        {
            var oDNCFile = new DNCFile();
            string oFileContent = GetFileContent(_Content);
            var oPrograms = GetPrograms(oFileContent);
            oDNCFile.Programs = new ObservableTrackableCollection<Program>(oPrograms.OrderBy(p => p.Path).ToList());

            // Part information comes only from the program on path 1. If no program has that path,
            // Informations keeps whatever DNCFile sets by default.
            var oProgramChannel1 = oDNCFile.Programs.FirstOrDefault(p => p.Path == 1);
            if (oProgramChannel1 != null)
            {
                oDNCFile.Informations = GetPartInfos(oProgramChannel1);
            }
            return oDNCFile;
        }

        /// <summary>
        /// Reads key:value blocks from the program's original text into a PartInfos. Keys it does
        /// not know are ignored, and when a key repeats, the later value wins. Quotes are stripped
        /// from every value before it is used.
        /// </summary>
        protected virtual PartInfos GetPartInfos(Program _Program)
        {
            var oPrginfos = new PartInfos();

            MatchCollection oInfos_Collection = s_ProgramInfosRegex.Matches(_Program.OriginalText);

            // On first use (PartInfoIndex below zero), this records where the part information
            // starts: the position in OriginalText of the first block after any leading TOOL
            // blocks. For example, matches TOOL, TOOL, AUTHOR give offset 2, so the index is
            // AUTHOR's. If every block is a TOOL block, the index is left unchanged.
            if (_Program.PartInfoIndex < 0 && oInfos_Collection.Count > 0)
            {
                int offset = 0;
                foreach (Match itmatch in oInfos_Collection)
                {
                    if (itmatch.Groups["key"].Value == "TOOL")
                    {
                        offset++;
                        continue;
                    }
                    break;
                }
                if (offset < oInfos_Collection.Count)
                {
                    _Program.PartInfoIndex = oInfos_Collection[offset].Index;
                }
            }

            foreach (Match oPartInfos in oInfos_Collection)
            {
                string oKey = oPartInfos.Groups["key"].Value;
                string oValue = oPartInfos.Groups["value"].Value;
                if (oKey == "AUTHOR")
                {
                    oPrginfos.Author = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "DATE")
                {
                    oPrginfos.Date = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "DRAWING")
                {
                    oPrginfos.Drawing = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "MATERIAL")
                {
                    oPrginfos.Material = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "DIAMETER")
                {
                    double oDiameter;
                    // TryParse here uses the invariant culture, like the tool values, so the
                    // decimal separator is a point whatever the machine's settings.
                    if (double.TryParse(oValue.Replace("\"", ""), NumberStyles.Float, CultureInfo.InvariantCulture, out oDiameter))
                        oPrginfos.Diameter = oDiameter;
                    else
                        oPrginfos.Diameter = 0.0;
                }
                else if (oKey == "CUSTOMER")
                {
                    oPrginfos.Customer = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "OTHER")
                {
                    oPrginfos.Other = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "MACHINETYPE")
                {
                    try
                    {
                        // Machine type and subtype are matched ignoring case; a value that no enum
                        // member matches falls back to UNKNOWN or None.
                        oPrginfos.MachineType = (EnumMachineType)Enum.Parse(typeof(EnumMachineType), oValue.Replace("\"", "").Trim(), true);
                    }
                    catch (Exception)
                    {
                        oPrginfos.MachineType = EnumMachineType.UNKNOWN;
                    }
                }
                else if (oKey == "MACHINESUBTYPE")
                {
                    try
                    {
                        oPrginfos.MachineSubtype = (EnumMachineSubtype)Enum.Parse(typeof(EnumMachineSubtype), oValue.Replace("\"", "").Trim(), true);
                    }
                    catch (Exception)
                    {
                        oPrginfos.MachineSubtype = EnumMachineSubtype.None;
                    }
                }
                else if (oKey == "UNIT")
                {
                    try
                    {
                        // Unlike the machine type, UNIT and LANGUAGE are parsed case-sensitively,
                        // so "mm" falls back to MM only if no member is spelled that way.
                        oPrginfos.Unit = (EnumUnit)Enum.Parse(typeof(EnumUnit), oValue.Replace("\"", "").Trim());
                    }
                    catch (Exception)
                    {
                        oPrginfos.Unit = EnumUnit.MM;
                    }
                }
                else if (oKey == "LANGUAGE")
                {
                    try
                    {
                        oPrginfos.Language = (EnumLanguage)Enum.Parse(typeof(EnumLanguage), oValue.Replace("\"", "").Trim());
                    }
                    catch (Exception)
                    {
                        oPrginfos.Language = EnumLanguage.NONE;
                    }
                }
                else if (oKey == "TEMPLATE_NAME")
                {
                    oPrginfos.TemplateName = oValue.Replace("\"", "").Trim();
                }
                else if (oKey == "CONNECT_PART")
                {
                    try
                    {
                        // A value that is not a whole number, or is out of range for long, leaves
                        // ConnectivityPart at 0.
                        oPrginfos.ConnectivityPart = long.Parse(oValue.Replace("\"", "").Trim());
                    }
                    catch (Exception)
                    {
                        oPrginfos.ConnectivityPart = 0;
                    }
                }
                else if (oKey == "WORK_ORDER_ID")
                {
                    try
                    {
                        oPrginfos.WorkOrderId = oValue.Replace("\"", "").Trim();
                    }
                    catch (Exception)
                    {
                        oPrginfos.WorkOrderId = "";
                    }
                }
                else if (oKey == "WORK_ORDER_PARTS_TO_PRODUCE")
                {
                    try
                    {
                        // A value that is not a whole number, or is out of range for int, leaves
                        // WorkOrderPartsToProduce at 0.
                        oPrginfos.WorkOrderPartsToProduce = int.Parse(oValue.Replace("\"", "").Trim());
                    }
                    catch (Exception)
                    {
                        oPrginfos.WorkOrderPartsToProduce = 0;
                    }
                }
            }
            return oPrginfos;
        }

        /// <summary>
        /// Builds the program's tool articles from its TOOL lines, in file order. Each line adds
        /// one geometry. Lines are grouped into a tool by tool number, and tools are grouped into
        /// an article by article number and position.
        /// </summary>
        protected virtual List<ToolArticle> GetTools(Program _Program)
        {
            var oToolList = new List<ToolArticle>();
            string oFullFile = _Program.OriginalText;
            MatchCollection oToolsLine_Collection = s_ToolLinesRegex.Matches(oFullFile);
            // IndexPosition is 1-based and counts articles in the order they are first created
            // within this program.
            int oArticleIndexPosition = 1;

            // Records the position of the first TOOL line in OriginalText, but only if it has not
            // been set yet.
            if (oToolsLine_Collection.Count > 0 && _Program.ToolIndex < 0)
            {
                _Program.ToolIndex = oToolsLine_Collection[0].Index;
            }

            foreach (Match oToolLine in oToolsLine_Collection)
            {
                #region Variables temporaires
                // Defaults used when a key is absent: the index (I) is 1, numbering (P) and
                // position (G) are -1, the article (A) is 0, and all offsets are 0.
                int oToolNumber = 0;
                int oToolNumbering = -1;
                int oArticlePosition = -1;
                int oGeometria = 0;
                int oArticle = 0;
                int oIndex = 1;
                EnumToolType oTollType = EnumToolType.Unknown;
                double oXWear = 0;
                double oYWear = 0;
                double oZWear = 0;
                double oRWear = 0;
                double oX = 0;
                double oY = 0;
                double oZ = 0;
                double oR = 0;
                bool oIncludeWear = false;
                int oQuadrant = 0;
                string oComment = "";
                bool oIsGeometryPreset = false;
                Dictionary<string, string> oParams = new Dictionary<string, string>();
                #endregion
                #region Get tool parameters
                string oParameters = oToolLine.Groups["parameters"].Value;
                Match oCommentMatch = s_ToolLineCommentRegex.Match(oParameters);
                // Every tool line must end with a quoted comment; a line without a pair of double
                // quotes stops the whole parse.
                if(!oCommentMatch.Success)
                    throw new DNCParserException("Cannot parse tool structure");
                try
                {
                    // The comment is cut to its first 30 characters before it is stored on the
                    // geometry and used in error messages.
                    oComment = String.Concat(oCommentMatch.Groups["comment"].Value.Take(30));
                    string oToolParameters = oCommentMatch.Groups["parameters"].Value;
                    var oParametersMatch_Collection = s_ToolLineParametersRegex.Matches(oToolParameters);
                    foreach (Match oParameterValue in oParametersMatch_Collection)
                    {
                        string oKey = oParameterValue.Groups["key"].Value;
                        string oValue = oParameterValue.Groups["value"].Value;
                        if (oKey == "T")
                        {
                            // The value pattern allows decimals, so a decimal on an integer key
                            // such as T fails int.Parse. It is then reported through the catch
                            // below, together with the line's comment.
                            oToolNumber = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "I")
                        {
                            oIndex = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "D")
                        {
                            oGeometria = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "A")
                        {
                            oArticle = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "B")
                        {
                            oTollType = (EnumToolType)int.Parse(oValue, CultureInfo.InvariantCulture);
                            // A B value with no matching EnumToolType member is stored as Unknown
                            // rather than as a raw number.
                            if (!Enum.IsDefined(typeof(EnumToolType), oTollType))
                            {
                                oTollType = EnumToolType.Unknown;
                            }
                        }
                        else if (oKey == "X")
                        {
                            oX = double.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "Y")
                        {
                            oY = double.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "Z")
                        {
                            oZ = double.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "R")
                        {
                            oR = double.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "WX")
                        {
                            oXWear = double.Parse(oValue, CultureInfo.InvariantCulture);
                            oIncludeWear = true;
                        }
                        else if (oKey == "WY")
                        {
                            oYWear = double.Parse(oValue, CultureInfo.InvariantCulture);
                            oIncludeWear = true;
                        }
                        else if (oKey == "WZ")
                        {
                            oZWear = double.Parse(oValue, CultureInfo.InvariantCulture);
                            oIncludeWear = true;
                        }
                        else if (oKey == "WR")
                        {
                            oRWear = double.Parse(oValue, CultureInfo.InvariantCulture);
                            oIncludeWear = true;
                        }
                        else if (oKey == "Q")
                        {
                            oQuadrant = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "G")
                        {
                            oArticlePosition = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "P")
                        {
                            oToolNumbering = int.Parse(oValue, CultureInfo.InvariantCulture);
                        }
                        else if (oKey == "S")
                        {
                            oIsGeometryPreset = int.Parse(oValue, CultureInfo.InvariantCulture) == 0 ? false : true;
                        }
                        else
                        {
                            // Keys not handled above are kept for the geometry; when a key repeats
                            // on the same line, the first value wins.
                            if (!oParams.ContainsKey(oKey))
                            {
                                oParams.Add(oKey, oValue);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    throw new DNCParserException("Cannot parse tool parameters : " + oComment, ex);
                }


                #endregion

                // An article with a non-zero number is shared by all lines with the same A and G
                // values.
                var oToolArticle = oToolList.FirstOrDefault(a => a.Number == oArticle && oArticle != 0 && a.Position == oArticlePosition);
                if (oToolArticle == null)
                {
                    if (oArticle > 0)
                    {
                        oToolArticle = new ToolArticle { Number = oArticle, Description = "", Position = oArticlePosition, PathNumber = _Program.Path };
                        oToolArticle.IndexPosition = oArticleIndexPosition;
                        oToolArticle.PhysicalArticleIdentifier = oIndex;
                        oArticleIndexPosition++;

                        oToolList.Add(oToolArticle);
                    }
                    else
                    {
                        //Article Zero => recherche un autre article zero
                        oToolArticle = oToolList.FirstOrDefault(_Art => _Art.Number == 0 && _Art.Tools.Any(_Tool=>_Tool.ToolNumber==oToolNumber));

                        if (oToolArticle == null)
                        {
                            oToolArticle = new ToolArticle { Number = oArticle, Description = "", Position = oArticlePosition, PathNumber = _Program.Path };
                            oToolArticle.IndexPosition = oArticleIndexPosition;
                            oArticleIndexPosition++;

                            oToolList.Add(oToolArticle);
                        }
                    }
                }


                #region Recupération de l'outil existant ou creation de l'outil
                // The tool's type and numbering come only from the first line with this tool
                // number in the article; later lines for it only add geometries. The tool is added
                // as soon as an article is created, so every article built here holds at least one
                // tool.
                var oTool = oToolArticle.Tools.FirstOrDefault(t => t.ToolNumber == oToolNumber);
                if (oTool == null)
                {
                    oTool = new Tool { ToolNumber = oToolNumber, ToolNumbering = oToolNumbering, ToolType = oTollType, IsActive = true, ToolArticle = oToolArticle };
                    oToolArticle.Tools.Add(oTool);
                }
                #endregion

                Wear oWear1 = null;
                // Wear is set only when at least one of WX, WY, WZ or WR appears; keys not given
                // stay at 0.
                if (oIncludeWear)
                {
                    oWear1 = new Wear { X = oXWear, Y = oYWear, Z = oZWear, Radius = oRWear };
                }
                var oGeometry = new Geometry { GeometryNumber = oGeometria, Quadrant = oQuadrant, Radius = oR, X = oX, Y = oY, Z = oZ, Comment = oComment, Wear = oWear1, IsPreset = oIsGeometryPreset };
                // The extra keys are copied, so each geometry owns its own dictionary.
                oGeometry.NotUsedParameters = new Dictionary<string, string>(oParams);
                oTool.Geometries.Add(oGeometry);
            }
            return oToolList;
        }

        /// <summary>
        /// Throws DNCParserException when no percent-delimited block is found. The content is
        /// trimmed, so the first program header starts at the beginning of the string.
        /// </summary>
        protected virtual string GetFileContent(string _FullFile)
        {
            var oMatch = s_FileDelimiterRegex.Match(_FullFile);
            if (!oMatch.Success)
            {
                throw new DNCParserException("Cannot get file content!");
            }
            return oMatch.Groups["content"].Value.Trim();
        }

        /// <summary>
        /// Each program's text runs from the start of its header match to the start of the next
        /// one; the last program runs to the end of the content. For example, headers at offsets 0
        /// and 120 in a 300-character text give slices [0,120) and [120,300).
        /// </summary>
        protected virtual List<Program> GetPrograms(string _FileContent)
        {
            MatchCollection oProgramStarts_Collection = s_ProgramDelimiterRegex.Matches(_FileContent);
            if (oProgramStarts_Collection.Count == 0)
            {
                throw new DNCParserException("Cannot find any program in the file!");
            }
            var oPrograms_List = new List<Program>();
            for (int i = 0; i < oProgramStarts_Collection.Count; i++)
            {
                string oProgramText;
                if (i < oProgramStarts_Collection.Count - 1)
                {
                    oProgramText = _FileContent.Substring(oProgramStarts_Collection[i].Index, oProgramStarts_Collection[i + 1].Index - oProgramStarts_Collection[i].Index);
                }
                else
                {
                    oProgramText = _FileContent.Substring(oProgramStarts_Collection[i].Index, _FileContent.Length - oProgramStarts_Collection[i].Index);
                }
                oPrograms_List.Add(GetProgram(oProgramText));
            }

            //Ajoute les articles orphelins des autres programmes au premier programme.
            var oProgramChannel1 = oPrograms_List.OrderBy(_P => _P.Path).FirstOrDefault();
            if (oProgramChannel1 != null)
            {
                foreach (var oProgram in oPrograms_List.Where(_P => _P != oProgramChannel1))
                {
                    var oOrpanArticles = oProgram.ToolArticles.Where(_Art => _Art.Number == 0).ToList();
                    foreach (var oFreeArticle in oOrpanArticles)
                    {
                        // A zero article is moved unless the collecting program already has a zero
                        // article with its first tool's number. Its PathNumber is changed to the
                        // collecting program's path.
                        if (!oProgramChannel1.ToolArticles.Any(_A => _A.Number == 0 && _A.Tools.Any(_T => _T.ToolNumber == oFreeArticle.Tools[0].ToolNumber)))
                        {
                            oFreeArticle.PathNumber = oProgramChannel1.Path;
                            oProgramChannel1.ToolArticles.Add(oFreeArticle);
                        }
                    }
                    // Every zero article is removed from its own program, including those not
                    // moved because a matching one already existed. So the other programs end with
                    // no zero articles.
                    foreach (var oToTakeOut in oOrpanArticles)
                    {
                        oProgram.ToolArticles.Remove(oToTakeOut);
                    }
                }
            }
            return oPrograms_List;
        }

        /// <summary>
        /// Builds one Program from its slice of text. Tools are read from the full text first,
        /// which sets ToolIndex against OriginalText. The ISO code is then the text after the
        /// header with its (#...#) blocks removed.
        /// </summary>
        protected virtual Program GetProgram(string _Program)
        {
            var oPrograms = new Program();
            var oNameAndPathMatch = DNCParserBase.s_ProgramNameAndPathRegex.Match(_Program);
            oPrograms.Name = oNameAndPathMatch.Groups["name"].Value;
            oPrograms.Comment = oNameAndPathMatch.Groups["comment"].Value;
            // The path character is parsed as an EnumPathName member name or as a numeric string.
            // If the header regex did not match, the empty group makes Enum.Parse throw
            // ArgumentException, not DNCParserException.
            oPrograms.Path = (int)Enum.Parse(typeof(EnumPathName), oNameAndPathMatch.Groups["path"].Value);
            oPrograms.OriginalText = _Program;

            oPrograms.ToolArticles = new ObservableTrackableCollection<ToolArticle>(GetTools(oPrograms));

            var oSharpComments = oPrograms.SharpComments;
            var oProgramInfos_Collection = s_ProgramInfosRegexAll.Matches(_Program);
            if (oProgramInfos_Collection.Count == 0)
            {
                oPrograms.ISOCode = _Program.Substring(oNameAndPathMatch.Index + oNameAndPathMatch.Length, _Program.Length - oNameAndPathMatch.Index - oNameAndPathMatch.Length).Trim();
            }
            else
            {
                string oISOCode = _Program.Substring(oNameAndPathMatch.Index + oNameAndPathMatch.Length, _Program.Length - oNameAndPathMatch.Index - oNameAndPathMatch.Length);
                foreach (Match oProgramInfo in oProgramInfos_Collection)
                {
                    string oProgramInfoString = _Program.Substring(oProgramInfo.Index, oProgramInfo.Length);
                    // Each block is removed at the first place its exact text occurs in the
                    // remaining ISO code. The matches are taken in order, so repeated identical
                    // blocks are removed one after another.
                    int oStartIndex = oISOCode.IndexOf(oProgramInfoString);
                    int oLength = oProgramInfoString.Length;

                    oISOCode = oISOCode.Remove(oStartIndex, oLength);

                    var oToolMatch = s_ToolLinesRegex.Match(oProgramInfoString);
                    var oInfoMatch = s_ProgramInfosRegex.Match(oProgramInfoString);

                    // Blocks that are neither TOOL lines nor key:value part information, such as a
                    // plain (# note #), are kept in SharpComments, though they are still removed
                    // from the ISO code.
                    if (!(oToolMatch.Success || oInfoMatch.Success))
                    {
                        oSharpComments.Add(oProgramInfo);
                    }
                }
                oPrograms.ISOCode = oISOCode.Trim();
            }
            return oPrograms;
        }

        /// <summary>
        /// The file is read with File.ReadAllText's default encoding, not the Windows-1252 encoding
        /// used by Parse; only the MACHINETYPE tag matters here.
        /// </summary>
        public static EnumMachineType GetMachineType(string _FileName)
        {
            string oContent = File.ReadAllText(_FileName);
            return GetMachineTypeFromContent(oContent);
        }

        /// <summary>
        /// Uses the first MACHINETYPE tag anywhere in the text, matched ignoring case after quotes
        /// are removed. It returns UNKNOWN when there is no tag or its value names no member.
        /// </summary>
        public static EnumMachineType GetMachineTypeFromContent(string _FileContent)
        {
            var oMatch = s_MachineTypeRegex.Match(_FileContent);
            EnumMachineType eRes;
            if (oMatch.Success && Enum.TryParse(oMatch.Groups["value"].Value.Replace("\"", ""), true, out eRes))
            {
                return eRes;
            }
            return EnumMachineType.UNKNOWN;
        }

        /// <summary>
        /// Splits the program's ISO code into operations. The break points are the program's
        /// synchro lines (flag true, no title) and (***title***) headers (flag false, with their
        /// trimmed title). An empty list returns an empty collection.
        /// </summary>
        public virtual ObservableCollection<Operation> UpdateProgramOperations(Program _Program)
        {
            var  updateDatas = new List<Tuple<CodeLine, string, bool>>();
            var chosenOperations = new ObservableCollection<Operation>();
            var syncLines = _Program.GetSynchroLines();

            // Add syncro lines
            foreach (var syncLine in syncLines)
            {
                updateDatas.Add(new Tuple<CodeLine, string, bool>(syncLine, "", true));
            }


            // Add operations headers
            var OperationHeaders = s_OperationHeaderRegex.Matches(_Program.ISOCode);
            foreach (Match match in OperationHeaders)
            {
                string oTitle = match.Groups["title"].ToString().Trim();
                // The line number is 1-based: one plus the count of newlines before the header.
                updateDatas.Add(new Tuple<CodeLine, string, bool>(new CodeLine { StartOffset = match.Index, EndOffset = match.Length, LineNumber = _Program.ISOCode.Substring(0, match.Index).Count(c => c == '\n') + 1 }, oTitle.Trim(), false));
            }

            // OrderBy is stable, so when a synchro line and a header share a start offset, the
            // synchro line, added first, stays first.
            updateDatas = updateDatas.OrderBy(m => m.Item1.StartOffset).ToList();
            // Generate Operation objects
            for (int ii = 0; ii < updateDatas.Count; ii++)
            {
                var curData = updateDatas[ii];

                if (ii == 0)
                {
                    if (curData.Item1.LineNumber != 1)
                    {
                        var op = new Operation(_Program.TextChannel);
                        op.StartOffset = 0;
                        op.EndOffset = curData.Item1.StartOffset;
                        op.IsEmpty = false;
                        chosenOperations.Add(op);
                    }
                }

                Tuple<CodeLine, string, bool> nextData = null;

                if (ii + 1 < updateDatas.Count)
                {
                    nextData = updateDatas[ii + 1];
                }

                var operation = new Operation(_Program.TextChannel);
                // A header operation starts at the header itself, so the header is included. An
                // operation after a synchro line starts at the end of that line.
                if (!curData.Item3)
                {
                    operation.StartOffset = curData.Item1.StartOffset;
                }
                else
                {
                    operation.StartOffset = curData.Item1.EndOffset;
                }
                operation.Title = curData.Item2;

                if (nextData != null)
                {
                    // An operation that runs into a synchro line ends at that line's end offset.
                    // It is marked empty when the text from its start to just before the synchro
                    // line is whitespace only, or when that span has no length.
                    if (nextData.Item3)
                    {
                        operation.EndOffset = nextData.Item1.EndOffset;

                        //Verify that this operation is empty
                        if ((nextData.Item1.StartOffset - 1) - operation.StartOffset > 0 && _Program.ISOCode.Substring(operation.StartOffset, (nextData.Item1.StartOffset - 1) - operation.StartOffset).Trim() == string.Empty)
                        {
                            operation.IsEmpty = true;
                        }
                        else if ((nextData.Item1.StartOffset - 1) - operation.StartOffset <= 0)
                        {
                            operation.IsEmpty = true;
                        }
                    }
                    else
                    {
                        operation.EndOffset = nextData.Item1.StartOffset;
                    }

                    //Skip operation between a synchro line and a header on the following line
                    if (curData.Item3 && nextData.Item3 == false && curData.Item1.LineNumber == nextData.Item1.LineNumber - 1)
                    {
                        continue;
                    }
                }
                else
                {
                    operation.EndOffset = _Program.ISOCode.Length - 1;
                }
                chosenOperations.Add(operation);
            }
            return chosenOperations;
        }
        #endregion
    }
    /// <summary>
    /// Thrown by the parser when the file structure or a tool line cannot be read; tool parameter
    /// errors keep the original exception as the inner exception.
    /// </summary>
    public class DNCParserException : Exception
    {
        public DNCParserException() { }
        public DNCParserException(string message) : base(message) { }
        public DNCParserException(string message, Exception innerException) : base(message, innerException) { }
    }
}
