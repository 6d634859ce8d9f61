/*
 * Serializes a part program and its part file into ISO NC text for a machine type that a subclass
 * supplies. Each program channel becomes a block with a header line built from the program name, a
 * cleaned version and the channel. The block then holds the part-information block, the tool-data
 * block and preserved sharp comments, followed by the channel's own content with blank lines
 * stripped. GetFullFile and GetFileContent join all channels into one text for WriteToFile and
 * WriteToString, while WriteForNC builds one NCProgram per channel with a shorter header and a
 * closing percent line. Part information is attached only to channel A, and tool data comes from
 * the first tool catalog whose channel matches.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Writer
{
    public abstract partial class DNCWriterBase
    {
        /// <summary>
        /// Supplies the machine type that GetPartInfos formats into the first part-information
        /// line, and each concrete writer decides it.
        /// </summary>
        protected abstract EnumMachineType GetMachineType();

        #region Public methods

        /// <summary>
        /// Write contents to file.
        /// </summary>
        public virtual void WriteToFile(PartFile _File, Program _Program, string _FileName)
        {
            // Saves the same text WriteToString returns, encoded with Windows code page 1252,
            // replacing any existing file at that path.
            File.WriteAllText(_FileName, GetFullFile(_File, _Program), Encoding.GetEncoding(1252));
        }

        /// <summary>
        /// Write contents to string.
        /// </summary>
        public virtual string WriteToString(PartFile _File, Program _Program)
        {
            return GetFullFile(_File, _Program);
        }

        /// <summary>
        /// Writes the content of the NC programs.
        /// </summary>
        public virtual List<NCProgram> WriteForNC(PartFile _File, Program _Program)
        {
            // Produces one NCProgram per program channel, in the order of _Program.ProgramChannel,
            // so an empty channel list gives an empty list.
            List<NCProgram> nCProgramList = new List<NCProgram>();

            foreach (ProgramChannel programChannel in _Program.ProgramChannel)
            {
                ProgramChannel lProgramChannel = programChannel;
                var ncProgram = new NCProgram();
                ncProgram.Channel = lProgramChannel.Channel;
                ncProgram.ProgramName = _Program.Name;

                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(ObnotecLang.ISO_Comment_Program_ident + Environment.NewLine);
                // The version loses spaces, newlines and tabs and has commas turned into dots, and
                // the channel number becomes a letter by adding it to 'A'. For example, name P100,
                // version "1, 2" and channel 1 give %"P100_1.2B.
                stringBuilder.Append(String.Format("%\"{0}_{1}{2}", _Program.Name, _Program.Version.Replace(" ", "").Replace(Environment.NewLine, "").Replace(",", ".").Replace("\t", ""), (char)(lProgramChannel.Channel + 'A')));

                // Only channel A carries the part-information block.
                if (lProgramChannel.Channel == (int)EnumPathName.A)
                {
                    stringBuilder.Append(GetPartInfos(_File.PartInfos));
                }

                // If several catalogs share the channel, only the first is used, and with none no
                // tool block is written.
                ToolCatalog toolCatalog = _File.ToolCatalog.FirstOrDefault(t => t.Channel == lProgramChannel.Channel);
                if (toolCatalog != null)
                    stringBuilder.Append(GetTools(toolCatalog.ToolArticles));

                // Tabs are dropped from the channel content before its blank lines are removed.
                string content = lProgramChannel.Content.Replace("\t", "");
                stringBuilder.Append(Environment.NewLine + RemoveEmptyLines(content));
                stringBuilder.Append(Environment.NewLine + "%");
                // The whole assembled text goes through RemoveEmptyLines once more, which also
                // trims every line and removes the final newline.
                ncProgram.Content = RemoveEmptyLines(stringBuilder.ToString());
                nCProgramList.Add(ncProgram);
            }
            return nCProgramList;
        }
        #endregion

        #region Protected methods
        /// <summary>
        /// Splits on carriage returns only and trims each piece, which also drops the line feed
        /// left at its start. Non-blank pieces are joined by Environment.NewLine with no trailing
        /// newline, so "G0 X1\r\n\r\n  G1 Y2 \r\n" becomes "G0 X1" and "G1 Y2" on two lines. Text
        /// that uses bare line feeds is not split, so blank lines inside it stay.
        /// </summary>
        protected string RemoveEmptyLines(string _Value)
        {
            StringBuilder lResult = new StringBuilder();
            foreach (var lLine in _Value.Split(new char[] { '\r' }))
            {
                if (!String.IsNullOrWhiteSpace(lLine.Trim()))
                {
                    lResult.Append(lLine.Trim() + Environment.NewLine);
                }
            }

            return lResult.ToString().Trim();
        }

        protected virtual string GetFullFile(PartFile _File, Program _Program)
        {
            // The full file text is the program identification comment, a newline, then every
            // channel block from GetFileContent.
            return String.Concat(new string[] { ObnotecLang.ISO_Comment_Program_ident, Environment.NewLine, GetFileContent(_File, _Program) });
        }

        protected virtual string GetFileContent(PartFile _File, Program _Program)
        {
            StringBuilder stringBuilder = new StringBuilder();

            foreach (ProgramChannel program in _Program.ProgramChannel)
            {
                PartInfos lPartInfos = null;
                IEnumerable<ToolArticle> lToolArticles = null;

                // Par défaut seul le canal A doit remonter le catalogue table/outil.
                if (program.Channel == (int)EnumPathName.A)
                {
                    lPartInfos = _File.PartInfos;
                }

                // Unlike part information, tool articles are passed for every channel that has a
                // matching catalog, and null means no tool block.
                ToolCatalog toolCatalog = _File.ToolCatalog.FirstOrDefault(t => t.Channel == program.Channel);
                if (toolCatalog != null)
                    lToolArticles = toolCatalog.ToolArticles;

                // Each channel block is followed by a newline, so consecutive channels start on
                // their own lines.
                stringBuilder.Append(GetProgramContent(_Program, program, lPartInfos, lToolArticles) + Environment.NewLine);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Builds one channel block: a header, then the part-information and tool blocks in the
        /// same relative order as their markers PartInfoIndex and ToolIndex. The channel's
        /// SharpComments matches are copied around those blocks by position, and the channel
        /// content comes last.
        /// </summary>
        protected virtual string GetProgramContent(Program _Program, ProgramChannel _ProgramChannel, PartInfos _PartInfos, IEnumerable<ToolArticle> _ToolArticles)
        {
            #region Intialization
            ProgramChannel lProgramChannel = _ProgramChannel;
            #endregion

            var result = new StringBuilder();
            // The header is the identification comment followed directly by %"name_version<channel
            // enum name>" with a closing quote, and the version is cleaned as in WriteForNC. No
            // newline is added after it.
            result.Append(String.Format(ObnotecLang.ISO_Comment_Program_ident + "%\"{0}_{1}{2}\"", _Program.Name, _Program.Version.Replace(" ", "").Replace(Environment.NewLine, "").Replace(",", ".").Replace("\t", ""), ((EnumPathName)_ProgramChannel.Channel).ToString()));

            // A ToolIndex of int.MaxValue takes this part-information-first branch. With
            // PartInfoIndex 10, ToolIndex 50 and comments at 0, 10, 30 and 70, the output is 0,
            // part infos, 30, tools, 70.
            if ((lProgramChannel.ToolIndex == int.MaxValue) || (lProgramChannel.PartInfoIndex < lProgramChannel.ToolIndex))
            {
                foreach (Match match in (from _Match in lProgramChannel.SharpComments orderby _Match.Index select _Match))
                {
                    // Because the matches are sorted, the loop can stop at the first one at or
                    // past the part-info marker.
                    if (match.Index >= lProgramChannel.PartInfoIndex)
                    {
                        break;
                    }
                    result.Append(match.Value);
                }

                if (_PartInfos != null)
                {
                    result.Append(GetPartInfos(_PartInfos));
                }

                // The strict greater-than here and the greater-or-equal stop above mean a match
                // starting exactly at PartInfoIndex is never copied, and the generated block takes
                // its place. The same holds for ToolIndex.
                foreach (Match match in from _Match in lProgramChannel.SharpComments orderby _Match.Index where _Match.Index > lProgramChannel.PartInfoIndex select _Match)
                {
                    if (match.Index >= lProgramChannel.ToolIndex)
                    {
                        break;
                    }
                    result.Append(match.Value);
                }

                if (_ToolArticles != null)
                {
                    result.Append(GetTools(_ToolArticles));
                }
                // When ToolIndex is int.MaxValue this loop yields nothing, since the previous loop
                // already took all remaining comments.
                foreach (Match match in from _Match in lProgramChannel.SharpComments orderby _Match.Index where _Match.Index > lProgramChannel.ToolIndex select _Match)
                {
                    result.Append(match.Value);
                }
            }
            else
            {
                // Mirrors the branch above for a tool marker before the part-info marker: comments
                // before ToolIndex, tools, comments between the markers, part infos, then the
                // rest.
                foreach (Match match in from _Match in lProgramChannel.SharpComments orderby _Match.Index select _Match)
                {
                    if (match.Index >= lProgramChannel.ToolIndex)
                    {
                        break;
                    }
                    result.Append(match.Value);
                }

                if (_ToolArticles != null)
                {
                    result.Append(GetTools(_ToolArticles));
                }

                foreach (Match match in from _Match in lProgramChannel.SharpComments orderby _Match.Index where _Match.Index > lProgramChannel.ToolIndex select _Match)
                {
                    if (match.Index >= lProgramChannel.PartInfoIndex)
                    {
                        break;
                    }
                    result.Append(match.Value);
                }

                if (_PartInfos != null)
                {
                    result.Append(GetPartInfos(_PartInfos));
                }
                foreach (Match match in from _Match in lProgramChannel.SharpComments orderby _Match.Index where _Match.Index > lProgramChannel.PartInfoIndex select _Match)
                {
                    result.Append(match.Value);
                }
            } 
            // Channel content is appended right after the comments with no separator, and its
            // blank lines are removed.
            result.Append(RemoveEmptyLines(lProgramChannel.Content));
            // Tabs are removed from the whole block, including generated part-info and tool text
            // and copied comments.
            result = result.Replace("\t", "");

            return result.ToString();
        }

        /// <summary>
        /// Writes one line per part-information field from the ObnotecLang templates with invariant
        /// culture, so numbers keep a dot decimal separator. Fields passed through
        /// NormalizePartInfoField must not be null, since Regex.Replace throws on null input, and
        /// the other fields are written as given, newlines included.
        /// </summary>
        protected virtual string GetPartInfos(PartInfos _PartInfos)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfos_ident + Environment.NewLine, GetMachineType()));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfos_Drawing + Environment.NewLine, _PartInfos.Drawing));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_PartName + Environment.NewLine, _PartInfos.PartRef));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_PartName + Environment.NewLine, NormalizePartInfoField(string.Concat(_PartInfos.PartName))));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_Designer + Environment.NewLine, NormalizePartInfoField(_PartInfos.DesignerName)));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_AmmendNum + Environment.NewLine, NormalizePartInfoField(_PartInfos.AmmendNum)));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_ProcessStageRef + Environment.NewLine, _PartInfos.ProcessStageRef));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_PartDescription + Environment.NewLine, NormalizePartInfoField(_PartInfos.PartDescription)));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_MaterialMatter + Environment.NewLine, _PartInfos.MaterialMatter));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_MaterialStandard + Environment.NewLine, NormalizePartInfoField(_PartInfos.MaterialStandard)));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_MaterialDimensions + Environment.NewLine, _PartInfos.MaterialDimensions));
            stringBuilder.Append(String.Format(CultureInfo.InvariantCulture, ObnotecLang.ISO_Comment_PartInfo_MaterialOthers + Environment.NewLine, NormalizePartInfoField(_PartInfos.MaterialOthers)));
            // The program-type line is written only when NCProgramType has visible text.
            if (!String.IsNullOrWhiteSpace(_PartInfos.NCProgramType))
            {
                stringBuilder.Append(String.Format(CultureInfo.InvariantCulture,ObnotecLang.ISO_Comment_PartInfo_NCProgramType + Environment.NewLine,NormalizePartInfoField( _PartInfos.NCProgramType)));
            }
            // The resource line needs both a program type and a positive ResourceNumber, so for
            // example 12 gives "#I=12".
            if (!String.IsNullOrWhiteSpace(_PartInfos.NCProgramType))
            {
                if (_PartInfos.ResourceNumber > 0)
                {
                    stringBuilder.Append(String.Format(CultureInfo.InvariantCulture,"#I={0}" + Environment.NewLine,_PartInfos.ResourceNumber));
                }
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Normalize part info field.
        /// </summary>
        private string NormalizePartInfoField(string _Value)
        {
            // Removes every run of carriage returns and line feeds without inserting a space, so
            // "AB\r\nCD" becomes "ABCD" and the field stays on one comment line.
            return Regex.Replace(_Value, "[\r\n]+", String.Empty);
        }

        /// <summary>
        /// Emits one tool-data clause per geometry of each used tool (IsUsed true) of each article,
        /// in enumeration order, and tools not in use contribute nothing.
        /// </summary>
        protected virtual string GetTools(IEnumerable<ToolArticle> _ToolArticles)
        {
            StringBuilder stringBuilder =new StringBuilder();
            foreach (ToolArticle toolArticle in _ToolArticles)
            {
                foreach (Tool tool in toolArticle.Tool.Where(t=>t.IsUsed == true))
                {
                    foreach (Geometry geometry in tool.Geometry)
                    {
                        // SubOp91 loses spaces, newlines and plus signs, so "+ 1.5" becomes "1.5",
                        // and a null SubOp91 stays null and formats as empty.
                        string lGeomSubDiam = (geometry.SubOp91 != null ? geometry.SubOp91.Replace(" ", "").Replace(Environment.NewLine, "").Replace("+", "") : null);
                        string SubDiameter = String.Empty;
                        if (geometry.SubDiameter != null)
                        {
                            // This sub-diameter text is formatted with the current culture, while
                            // the main clause below uses the invariant culture.
                            SubDiameter = String.Format(ObnotecLang.ToolDataClause_SubDiameter, new object[] { geometry.SubDiameter.Diameter, geometry.SubDiameter.Length, geometry.SubDiameter.Angle, geometry.SubDiameter.Digit });
                        }

                        string CWValue = String.Empty;

                        // A CW value is written only for a positive offset, as Length times ten
                        // truncated to an integer plus CWOfSet, so Length 12.34 with offset 2
                        // gives 123 + 2 = 125.
                        if (geometry.CWOfSet > 0)
                        {
                            int cWValue = (int)(geometry.Length * 10) + geometry.CWOfSet;
                            CWValue = ObnotecLang.CWValue + cWValue.ToString();
                        }

                        CultureInfo culture = CultureInfo.InvariantCulture;
                        // The argument order matches the numbered placeholders of
                        // ISO_Comment_ToolDataClause, so inserting or moving an entry shifts every
                        // later placeholder.
                        string lToolClause = String.Format(culture, ObnotecLang.ISO_Comment_ToolDataClause, new object[] {
                            tool.Introduction, 
                            geometry.Op11, 
                            toolArticle.Specifications, 
                            toolArticle.Reference, 
                            toolArticle.Designation, 
                            tool.Definition,
                            tool.Number, 
                            geometry.Tipcode, 
                            geometry.StructInsert, 
                            geometry.CornerRadius,
                            geometry.Op13, 
                            geometry.Length, 
                            SubDiameter,
                            geometry.IsFinished ? ObnotecLang.RadiusClauseFinished : ObnotecLang.RadiusClauseSemiFinished,
                            lGeomSubDiam,
                            CWValue
                        });

                        stringBuilder.Append(lToolClause);
                    }
                }
            }
            // Tabs are removed from all clauses together, including text from the resource
            // templates and from tool data.
            stringBuilder = stringBuilder.Replace("\t", "");
            return stringBuilder.ToString();
        }
        #endregion
    }
}
