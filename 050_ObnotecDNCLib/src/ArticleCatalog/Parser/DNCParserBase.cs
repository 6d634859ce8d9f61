/*
 * Parses article-catalog text into a ToolArticleCatalog, taking it either from a file read in code
 * page 850 or from a string. Regular expressions pick out the article lines and the catalog-info
 * entries. GetArticles builds a tree of generic articles, physical articles, positions and tools,
 * and GetCatalogInfos fills the header fields. Both public entry points run GetArticles before
 * GetCatalogInfos on the same text, and the two parses share only the static regex fields. Static
 * helpers separately read the machine type from an 11-character field in the text and fall back to
 * UNKNOWN.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.ArticleCatalog.Data;

namespace Obnotec.DNCLib.ArticleCatalog.Parser
{
    /// <summary>
    /// Derived classes supply GetMachineType, and the parsing members are virtual so a derived
    /// class can replace any step.
    /// </summary>
    public abstract class DNCParserBase
    {
        // ------------------------------------------------------------------------
        protected static Regex s_MachineTypeRegex = new Regex(@"(?<=_SYSTEM,\().{11}(?=\),,\(\(`iso'\)\))");
        /// <summary>
        /// In multiline mode it matches a whole line that contains "(N", three digits, an optional
        /// character and 16 more before START-ARTIKEL_POSITION, and that also contains
        /// GANZ-ARTIKEL.
        /// </summary>
        protected static Regex s_ArticleLinesRegex = new Regex(@"(?=^.*\(N[0-9]{3}.{0,1}.{16}START-ARTIKEL_POSITION).*.*(\))(?=.*.*GANZ-ARTIKEL).*", RegexOptions.Multiline);
        /// <summary>
        /// Takes the text after a ")" or "*" that has at least nine characters before it, up to but
        /// excluding the next ",P"; a comma ends the match.
        /// </summary>
        protected static Regex s_ToolLineCommentRegex = new Regex(@"(?<=.{9}(\)|\*))[^,]*(?=,P)");
        /// <summary>
        /// Lazily matches from a comma up to the next comma or the end of the text, and GetArticles
        /// reads each match as a two-character key plus a value.
        /// </summary>
        protected static Regex s_ToolLineParametersRegex = new Regex(@"(?=,).{0,}?(?=,|$)");
        /// <summary>
        /// Without Multiline, ^ and $ anchor to the whole text; the match follows three characters
        /// and a comma, then needs three key characters and 16 more before a comma.
        /// </summary>
        protected static Regex s_ArticleCatalogInfosRegex = new Regex(@"(?<=^...,)[0-9A-Z_:]{3}.{16},.*?(?=,\)$)");

        // ------------------------------------------------------------------------
        protected abstract EnumMachineType GetMachineType();

        #region Public methods

        // ------------------------------------------------------------------------
        public virtual ToolArticleCatalog GetToolArticleCatalog(string _FileName)
        {
            ToolArticleCatalog toolArticCatal = new ToolArticleCatalog();
            // Code page 850 is fixed here, while GetMachineType(string) reads the file with the
            // default encoding.
            var fileContent = File.ReadAllText(_FileName, Encoding.GetEncoding(850));

            // Articles are parsed before infos, so a malformed article line throws before Infos is
            // set and no catalog is returned.
            toolArticCatal.AddArticles(GetArticles(fileContent));
            toolArticCatal.Infos = GetCatalogInfos(fileContent);

            return toolArticCatal;

        }

        // ------------------------------------------------------------------------
        public virtual ToolArticleCatalog GetArticlesWithContent(string _Content)
        {
            ToolArticleCatalog toolArticCatalog = new ToolArticleCatalog();
            // Runs the same steps as GetToolArticleCatalog without file I/O, so the content can
            // come from any source.
            toolArticCatalog.AddArticles(GetArticles(_Content));

            toolArticCatalog.Infos = GetCatalogInfos(_Content);

            return toolArticCatalog;
        }
        #endregion

        #region Parsing methods
        // ------------------------------------------------------------------------
        public virtual ArticleCatalogInfos GetCatalogInfos(string _Content)
        {
            ArticleCatalogInfos infos = new ArticleCatalogInfos();

            // Each match yields one key/value pair; a later match with the same key overwrites the
            // earlier one, and unknown keys are ignored.
            foreach (Match match in s_ArticleCatalogInfosRegex.Matches(_Content))
            {
                // Characters 3 to 6 form the key, for example "#CBT". The value starts at index 10
                // and each case keeps its first 15 characters, so a shorter value makes Substring
                // throw.
                string key = match.Value.Substring(3, 4);
                string value = match.Value.Substring(10);

                switch (key)
                {
                    case "#CBT":
                        infos.CreatedBy = value.Substring(0, 15);
                        break;
                    case "#CDT":
                        infos.CreationDate = value.Substring(0, 15);
                        break;
                    case "#SLT":
                        infos.SavedTime = value.Substring(0, 15);
                        break;
                    case "#GST":
                        {
                            try
                            {
                                infos.GrindingStoneType = (EnumMachineType)Enum.Parse(typeof(EnumMachineType), value.Substring(0, 15));
                            }
                            catch (Exception)
                            {
                                infos.GrindingStoneType = EnumMachineType.UNKNOWN;
                            }
                        }
                        break;
                    case "#DCM":
                        // This parse has no fallback, unlike #GST, so an unknown unit name throws
                        // out of GetCatalogInfos.
                        infos.DcmUnit = (EnumUnit)Enum.Parse(typeof(EnumUnit), value.Substring(0, 15));
                        break;
                }
            }

            return infos;
        }

        /// <summary>
        /// Each matched line adds exactly one Tool under the article, physical article and position
        /// it names. Existing nodes with the same number are reused, so lines that share an article
        /// number end up in one GenericToolArticle.
        /// </summary>
        public virtual IEnumerable<GenericToolArticle> GetArticles(string _ArticlesContent)
        {
            List<GenericToolArticle> articles = new List<GenericToolArticle>();
            GenericToolArticle gen;
            PhysicalToolArticle phys;
            Position pos;
            Tool tool;

            foreach (Match matchedLine in s_ArticleLinesRegex.Matches(_ArticlesContent))
            {
                // Fields missing from a line keep these zero defaults, so such a line is filed
                // under article 0, identifier 0, position 0.
                string comment = "";
                int articleNumber = 0;
                int identifier = 0;
                int position = 0;
                int drummagazine = 0;
                int toolplace = 0;
                double drumdiam = 0.0;
                double ohoffset1 = 0;
                double ohoffset2 = 0;
                // The first nine characters of the line are dropped before the comment and
                // parameters are looked for.
                string toolLine = matchedLine.Value.Substring(9);
                Match matchComment = s_ToolLineCommentRegex.Match(toolLine);
                // A line without a recognisable comment aborts the whole parse instead of being
                // skipped.
                if (matchComment == null || !matchComment.Success)
                {
                    throw (new Exception("ToolLine hat ein unbekanntes Format."));
                }
                try
                {
                    // The comment is the first 35 characters, and parameters are searched from
                    // index 9 of the same match.
                    comment = matchComment.Value.Substring(0, 35);
                    string rawParameters = matchComment.Value.Substring(9);
                    foreach (Match matchParameter in s_ToolLineParametersRegex.Matches(rawParameters))
                    {
                        string parameter = matchParameter.Value.Substring(0, 2);
                        string value = matchParameter.Value.Substring(1);
                        // Keys other than the eight listed are ignored, and numbers are read in
                        // invariant culture, so decimals need a dot.
                        switch (parameter)
                        {
                            case "=A":
                                articleNumber = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                break;
                            case "=I":
                                identifier = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                break;
                            case "=P":
                                position = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                break;
                            case "=L":
                                drummagazine = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                break;
                            case "=W":
                                toolplace = Convert.ToInt32(value, CultureInfo.InvariantCulture);
                                break;
                            case "=M":
                                drumdiam = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                                break;
                            case "=N":
                                ohoffset1 = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                                break;
                            case "=O":
                                ohoffset2 = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Wraps any failure, including Substring and number-format errors.
                    // articleNumber holds whatever was parsed before the failure, or 0 if the =A
                    // entry had not been reached.
                    throw (new Exception(string.Format("Unerwarter Fehler bei beim parsen des ToolLines; Artikel id {0}", articleNumber), ex));
                }

                // Searches the list once per line, and a reused article keeps the comment from its
                // first line.
                gen = articles.FirstOrDefault(_ToolArt => _ToolArt.ArticleNumber == articleNumber);
                if (gen == null)
                {
                    GenericToolArticle addGentool = new GenericToolArticle();
                    addGentool.ArticleNumber = articleNumber;
                    addGentool.Comment = comment;
                    gen = addGentool;
                    articles.Add(gen);
                }

                phys = gen.PhysicalArticles.FirstOrDefault(_I => _I.Identifier == identifier);
                if (phys == null)
                {
                    PhysicalToolArticle addToolPhys = new PhysicalToolArticle();
                    addToolPhys.Identifier = identifier;
                    phys = addToolPhys;
                    gen.PhysicalArticles.Add(phys);
                }

                pos = phys.Positions.FirstOrDefault(_Pos => _Pos.Item == position);

                if (pos == null)
                {
                    Position addToolPos = new Position();
                    addToolPos.Item = position;
                    pos = addToolPos;
                    phys.Positions.Add(pos);
                }

                // A new Tool is appended every time, so a repeated line gives a duplicate tool at
                // the same position.
                Tool addTool = new Tool();
                addTool.DrumMagazine = drummagazine;
                addTool.ToolPlace = toolplace;
                tool = addTool;
                MachineToolSupportGeometry mtsgeo = new MachineToolSupportGeometry();
                mtsgeo.DrumDiam = drumdiam;
                mtsgeo.OhOffset1 = ohoffset1;
                mtsgeo.OhOffset2 = ohoffset2;
                addTool.MachineToolSupportGeometry = mtsgeo;

                pos.Tools.Add(tool);
            }

            return articles;
        }
        #endregion

        /// <summary>
        /// Reads the whole file and hands its text to GetMachineTypeFromContent.
        /// </summary>
        public static EnumMachineType GetMachineType(string _FileName)
        {
            return GetMachineTypeFromContent(File.ReadAllText(_FileName));
        }

        public static EnumMachineType GetMachineTypeFromContent(string _FileContent)
        {
            Match match = s_MachineTypeRegex.Match(_FileContent);
            if (match.Success)
            {
                // Only the first match is used, and a missing or unparsable field returns UNKNOWN
                // instead of throwing.
                if (Enum.TryParse(match.Value.Trim(), out EnumMachineType type))
                {
                    return type;
                }
            }

            return (EnumMachineType.UNKNOWN);
        }
    }
}
