/*
 * Turns a parsed DNC file into machine text in two forms: one %-wrapped file listing every
 * program, or one standalone NC program per program. Both forms build each program from a header,
 * the part-information block (only for programs on path 1), the tool block and the program's ISO
 * code with blank lines dropped. The whole-file form also puts the program's saved # comments back
 * around those blocks according to their recorded positions. Subclasses supply the machine type
 * written into the part block and may override any layout step. The factory picks the subclass
 * from the file's machine type and falls back to a plain ISO writer.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

using Obnotec.DNCLib.Part.Data;
using System.Text.RegularExpressions;
using System.Globalization;

using Obnotec.DNCLib.Part.Writer.SwissNano;
using Obnotec.DNCLib.Part.Writer.SwissST26;
using Obnotec.DNCLib.Part.Writer.SwissGT26;
using Obnotec.DNCLib.Part.Writer.SwissGT32;
using Obnotec.DNCLib.Part.Writer.SwissCT20;
using Obnotec.DNCLib.Part.Writer.SwissCT20V2;
using Obnotec.DNCLib.Part.Writer.SwissDT13;
using Obnotec.DNCLib.Part.Writer.SwissDT26;
using Obnotec.DNCLib.Part.Writer.SwissGT13;
using Obnotec.DNCLib.Part.Writer.EvoDECO10_10;
using Obnotec.DNCLib.Part.Writer.EvoDECO16_10;
using Obnotec.DNCLib.Part.Writer.EvoDECO20_10;
using Obnotec.DNCLib.Part.Writer.EvoDECO32_10;

namespace Obnotec.DNCLib.Part.Writer
{
	#region DNCWriterBase

	public abstract class DNCWriterBase
	{
		/// <summary>
		/// Supplies the MACHINETYPE value in GetPartInfos, so the writer's class decides the
		/// machine type written out, not the stored part information.
		/// </summary>
		protected abstract EnumMachineType GetMachineType();

		/// <summary>
		/// Writes in a file the corresponding informations of {_File} 
		/// </summary>
		/// <param name="_File">DNCFile that need to be written</param>
		/// <param name="_FileName">Name of the file in which it will be written</param>
		public virtual void WriteToFile(DNCFile _File, string _FileName)
		{
			// Writes the same text WriteToString returns, encoded with Windows code page 1252;
			// File.WriteAllText replaces any existing file at that path.
			File.WriteAllText(_FileName, GetFullFile(_File), Encoding.GetEncoding(1252));
		}

		/// <summary>
		/// Returns the text from GetFullFile unencoded, so overriding GetFullFile changes both this
		/// and WriteToFile.
		/// </summary>
		public virtual string WriteToString(DNCFile _File)
		{
			return GetFullFile(_File);
		}

		/// <summary>
		/// Writes in a string the corresponding upload program to run the current DNC File {_File} 
		/// </summary>
		/// <param name="_File">The DNCFile to be written</param>
		/// <returns>Returns one NC program per program of the file, ready to send to the machine</returns>
		public virtual List<NCProgram> WriteForNC(DNCFile _File)
		{
			List<NCProgram> l_NcCode = new List<NCProgram>();

			foreach (var l_Program in _File.Programs)
			{
				NCProgram l_Nc = new NCProgram();
				l_Nc.Path = l_Program.Path;
				l_Nc.ProgramName = l_Program.Name;
				
                StringBuilder l_FullProgram = new StringBuilder();
				l_FullProgram.Append("%\r\n");
				// The header looks like 'O100 (comment+A)': parentheses and % are dropped from the
				// comment and + becomes a space so the comment cannot break the brackets, and path
				// number plus 0x40 gives the letter, so path 1 gives 'A' and path 2 gives 'B'.
				l_FullProgram.Append(string.Format("{0} ({1}+{2})\r\n", l_Program.Name, l_Program.Comment.Replace("(", "").Replace(")", "").Replace("+", " ").Replace("%", ""), (char)(l_Program.Path + 0x40)));
                // Only a path 1 program carries the part block; programs on other paths get only
                // their tools.
                if (l_Program.Path == 1)
                {
                    l_FullProgram.Append(this.GetPartInfos(_File.Informations));
                }
                l_FullProgram.Append(this.GetTools(l_Program.ToolArticles));
                // The ISO code's own % signs are removed because this program's opening and
                // closing % lines are added here.
                var l_ISO2Write = l_Program.ISOCode.Replace("%", "");
                l_FullProgram.Append("\r\n" + this.RemoveEmptyLines(l_ISO2Write));
				l_FullProgram.Append("\r\n%");
				// The final pass trims every line, which also strips each '\r', so the stored code
				// has '\n' breaks only, starts with '%' and ends with '%' with no trailing
				// newline.
				l_Nc.NcCode = RemoveEmptyLines(l_FullProgram.ToString());
				l_NcCode.Add(l_Nc);
			}

			return l_NcCode;
		}

		/// <summary>
		/// Splits on '\n', trims each line, drops the empty ones, then rejoins with '\n' and trims
		/// the result; ' G0 X1 \r\n\r\n M30' becomes 'G0 X1\nM30', and blank input gives an empty
		/// string.
		/// </summary>
		protected string RemoveEmptyLines(String _Value)
		{
			StringBuilder l_StrBld = new StringBuilder();
			foreach (string l_Str in _Value.Split('\n'))
			{
				if (!string.IsNullOrEmpty(l_Str.Trim()))
				{
					l_StrBld.Append(l_Str.Trim() + "\n");
				}
			}
			return l_StrBld.ToString().Trim();
		}

        #region Local methods

        /// <summary>
        /// For two programs the result is '%\n&lt;first&gt;\n&lt;second&gt;\n%'.
        /// </summary>
        protected virtual string GetFullFile(DNCFile _File)
        {
			return string.Format("%\n{0}%", GetFileContent(_File));
        }

        /// <summary>
        /// Visits programs in file order and ends each with '\n'; every path 1 program receives the
        /// file's part information, and every program receives its own tool articles.
        /// </summary>
        protected virtual string GetFileContent(DNCFile _File)
        {
            StringBuilder l_FullFile = new StringBuilder();
            foreach (var l_Program in _File.Programs)
            {
                PartInfos l_PartInfos = null;
                IEnumerable<ToolArticle> l_ToolArticles = null;

                if (l_Program.Path == 1)
                {
                    l_PartInfos = _File.Informations;
                }

                l_ToolArticles = l_Program.ToolArticles;

                l_FullFile.Append(GetProgramContent(l_Program, l_PartInfos, l_ToolArticles) + "\n");
            }
            return l_FullFile.ToString();
        }

        /// <summary>
        /// Writes the header, then the part block, tool block and saved # comments ordered by their
        /// recorded positions, then the ISO code. With PartInfoIndex 10, ToolIndex 50 and comments
        /// at 5, 20 and 60, the order is 5, part infos, 20, tools, 60. With the two indexes
        /// swapped, the order is 5, tools, 20, part infos, 60.
        /// </summary>
        protected virtual string GetProgramContent(Program _Program, PartInfos _PartInfos, IEnumerable<ToolArticle> _ToolArticles)
        {
            StringBuilder l_Content = new StringBuilder();

            // The header looks like 'O100(<comment+path>);', with the path written as its
            // EnumPathName name.
            l_Content.AppendLine(string.Format("{0}(<{1}+{2}>);", _Program.Name, _Program.Comment.Replace("(", "").Replace(")", "").Replace("+", " "), (EnumPathName)_Program.Path));

            // Part infos come first when their index is before the tool index or when no tool
            // index was recorded (-1).
            if (_Program.ToolIndex == -1 || _Program.PartInfoIndex < _Program.ToolIndex)
            {
                var l_CommentsToAppend = from l_Match in _Program.SharpComments
                                         orderby l_Match.Index
                                         select l_Match;
                foreach (Match l_Match in l_CommentsToAppend)
                {
                    if (l_Match.Index >= _Program.PartInfoIndex)
                    {
                        break;
                    }
                    l_Content.AppendLine(l_Match.ToString());
                }

                // _PartInfos is null for programs not on path 1, so those programs keep their
                // comments but get no part block.
                if (_PartInfos != null)
                {
                    l_Content.Append(GetPartInfos(_PartInfos));
                }

                var l_CommentsToAppend3 = from l_Match in _Program.SharpComments
                                          where l_Match.Index > _Program.PartInfoIndex
                                          orderby l_Match.Index
                                          select l_Match;
                foreach (Match l_Match in l_CommentsToAppend3)
                {
                    // When ToolIndex is -1, the first comment already meets this test, so this
                    // loop writes nothing.
                    if (l_Match.Index >= _Program.ToolIndex)
                    {
                        break;
                    }
                    l_Content.AppendLine(l_Match.ToString());
                }

                if (_ToolArticles != null)
                {
                    l_Content.Append(GetTools(_ToolArticles));
                }

                // In the part-first order with ToolIndex -1, this set starts after PartInfoIndex
                // instead.
                var l_CommentsToAppend2 = from l_Match in _Program.SharpComments
                                          where l_Match.Index > Math.Max(_Program.ToolIndex, _Program.PartInfoIndex)
                                          orderby l_Match.Index
                                          select l_Match;
                foreach (Match l_Match in l_CommentsToAppend2)
                {
                    l_Content.AppendLine(l_Match.ToString());
                }
            }
            else
            {
                var l_CommentsToAppend = from l_Match in _Program.SharpComments
                                         orderby l_Match.Index
                                         select l_Match;
                foreach (Match l_Match in l_CommentsToAppend)
                {
                    if (l_Match.Index >= _Program.ToolIndex)
                    {
                        break;
                    }
                    l_Content.AppendLine(l_Match.ToString());
                }
                if (_ToolArticles != null)
                {
                    l_Content.Append(GetTools(_ToolArticles));
                }


                var l_CommentsToAppend2 = from l_Match in _Program.SharpComments
                                          where l_Match.Index > _Program.ToolIndex
                                          orderby l_Match.Index
                                          select l_Match;
                // This loop writes the comments between the tool position and the part position.
                foreach (Match l_Match in l_CommentsToAppend2)
                {
                    if (l_Match.Index >= _Program.PartInfoIndex)
                    {
                        break;
                    }
                    l_Content.AppendLine(l_Match.ToString());
                }

                if (_PartInfos != null)
                {
                    l_Content.Append(GetPartInfos(_PartInfos));
                }


                // These are the remaining comments; in this branch PartInfoIndex is the later of
                // the two indexes.
                var l_CommentsToAppend3 = from l_Match in _Program.SharpComments
                                          where l_Match.Index > _Program.PartInfoIndex
                                          orderby l_Match.Index
                                          select l_Match;
                foreach (Match l_Match in l_CommentsToAppend3)
                {
                    l_Content.AppendLine(l_Match.ToString());
                }

            }

            l_Content.Append(RemoveEmptyLines(_Program.ISOCode));
            // Removing every % here leaves GetFullFile's opening and closing % as the only ones in
            // the base layout.
            l_Content = l_Content.Replace("%", "");

            return l_Content.ToString();
        }

        /// <summary>
        /// Writes one '(# KEY : "value" #)' line per field under the invariant culture, so numbers
        /// such as the diameter use '.' as the decimal separator.
        /// </summary>
        protected virtual string GetPartInfos(PartInfos _PartInfos)
        {
            StringBuilder l_PartInfos = new StringBuilder();
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# MACHINETYPE : \"{0}\" #)", GetMachineType()));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# MACHINESUBTYPE : \"{0}\" #)", _PartInfos.MachineSubtype));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# UNIT : \"{0}\" #)", _PartInfos.Unit));
            // Free-text fields pass through NormalizePartInfoField; MachineSubtype, Unit, Diameter
            // and ConnectivityPart are written as they are.
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# AUTHOR : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.Author)));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# DATE : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.Date)));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# DRAWING : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.Drawing)));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# MATERIAL : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.Material)));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# DIAMETER : \"{0}\" #)", _PartInfos.Diameter));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# CUSTOMER : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.Customer)));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# CONNECT_PART : \"{0}\" #)", _PartInfos.ConnectivityPart));
            l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# OTHER : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.Other)));
			// The work-order id line appears only when an id is set, and the parts count only when
			// that id is set and the count is above zero.
			if (!string.IsNullOrEmpty(_PartInfos.WorkOrderId))
			{
				l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# WORK_ORDER_ID : \"{0}\" #)", this.NormalizePartInfoField(_PartInfos.WorkOrderId)));
			}
			if (!string.IsNullOrEmpty(_PartInfos.WorkOrderId) && _PartInfos.WorkOrderPartsToProduce > 0)
			{
				l_PartInfos.AppendLine(string.Format(CultureInfo.InvariantCulture, "(# WORK_ORDER_PARTS_TO_PRODUCE : \"{0}\" #)", _PartInfos.WorkOrderPartsToProduce));
			}

			return l_PartInfos.ToString();
        }

        /// <summary>
        /// Removes every run of '(', ')', '#' or '%' so a value cannot add or close the '(# ... #)'
        /// markers; 'A(1)#%' becomes 'A1'.
        /// </summary>
        private string NormalizePartInfoField(string _Value)
        {
            return Regex.Replace(_Value, "[\\(\\)#%]+", "");
        }

        /// <summary>
        /// Writes one '(# TOOL : ... #)' line per geometry of each active tool of each article, in
        /// that nesting order; inactive tools are left out.
        /// </summary>
        protected virtual string GetTools(IEnumerable<ToolArticle> _ToolArticles)
        {
            StringBuilder l_Tools = new StringBuilder();
            foreach (ToolArticle l_Article in _ToolArticles)
            {

                foreach (Tool l_Tool in l_Article.Tools.Where(t => t.IsActive))
                {

                    foreach (Geometry l_Geom in l_Tool.Geometries)
                    {
                        // Parentheses and double quotes are removed because the comment sits
                        // inside quotes within a parenthesised line.
                        string l_StrComment = l_Geom.Comment.Replace("(", "").Replace(")", "").Replace("\"", "");
                        string l_StrWear = "";
                        // Wear fields appear only when the geometry has a wear record, placed
                        // between Q and S, e.g. ' WX0.1 WY0 WZ-0.02 WR0'.
                        if (l_Geom.Wear != null) l_StrWear = string.Format(CultureInfo.InvariantCulture, " WX{0} WY{1} WZ{2} WR{3}", l_Geom.Wear.X, l_Geom.Wear.Y, l_Geom.Wear.Z, l_Geom.Wear.Radius);
                        string l_ToolString = string.Format(CultureInfo.InvariantCulture, "(# TOOL : T{0} D{1} A{2} I{3} G{4} P{5} B{6} X{7} Y{8} Z{9} R{10} Q{11}{12} S{13} \"{14}\" #)",
																					l_Tool.ToolNumber, l_Geom.GeometryNumber, l_Article.Number, l_Article.PhysicalArticleIdentifier, l_Article.Position, l_Tool.ToolNumbering, (int)l_Tool.ToolType, l_Geom.X, l_Geom.Y, l_Geom.Z, l_Geom.Radius, l_Geom.Quadrant, l_StrWear, l_Geom.IsPreset ? "1" : "0", l_StrComment);

                        l_Tools.AppendLine(l_ToolString);
                    }
                }
            }
            // WriteForNC appends this block without any other % filter, so % signs are stripped
            // here.
            l_Tools = l_Tools.Replace("%", "");
            return l_Tools.ToString();
        }

        #endregion

    }

	#endregion

	#region DNCWriterFactory

	public static class DNCWriterFactory
	{
		/// <summary>
		/// Informations must be set, since its machine type picks the writer.
		/// </summary>
		public static DNCWriterBase GetWriterForFile(DNCFile _File)
		{
			return GetWriterForMachineType(_File.Informations.MachineType);
		}

		/// <summary>
		/// Returns a new writer on each call, so stateful writers such as the ST26 ones are never
		/// shared; any machine type not listed, ISOSTANDARD included, gets the ISO standard writer.
		/// </summary>
		public static DNCWriterBase GetWriterForMachineType(EnumMachineType _MachineType)
		{
			switch (_MachineType)
			{
				case EnumMachineType.SWISSNANO:
					return new SwissNanoDNCWriter();
				case EnumMachineType.SWISSST26:
					return new SwissST26DNCWriter();
                case EnumMachineType.SWISSST26_NCE:
                    return new SwissSt26NCEDNCWriter();
                case EnumMachineType.SWISSGT26_6:
                    return new SwissGT26_6DNCWriter();
                case EnumMachineType.SWISSGT32_6:
                    return new SwissGT32_6DNCWriter();
                case EnumMachineType.CT20CE_5:
                    return new SwissCT20CE_5DNCWriter();
                case EnumMachineType.CT20V2CE_5:
                    return new SwissCT20V2CE_5DNCWriter();
                case EnumMachineType.SWISSDT13_5:
                    return new SwissDT13CE_5DNCWriter();
                case EnumMachineType.SWISSDT26_5:
                    return new SwissDT26CE_5DNCWriter();
                case EnumMachineType.SWISSGT13_6:
                    return new SwissGT13_6DNCWriter();
                case EnumMachineType.EVODECO10ISO_10:
                    return new EvoDECO10_10DNCWriter();
                case EnumMachineType.EVODECO16ISO_10:
                    return new EvoDECO16_10DNCWriter();
                case EnumMachineType.EVODECO20ISO_10:
                    return new EvoDECO20_10DNCWriter();
                case EnumMachineType.EVODECO32ISO_10:
                    return new EvoDECO32_10DNCWriter();
				default:
					return new ISOStandardDNCWriter();
			}
		}
	}

	#endregion

	#region ISOStandardDNCWriter

	/// <summary>
	/// This fallback writer keeps the base layout and reports ISOSTANDARD as the machine type.
	/// </summary>
	public class ISOStandardDNCWriter : DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.ISOSTANDARD;
		}
	}

	#endregion
}
