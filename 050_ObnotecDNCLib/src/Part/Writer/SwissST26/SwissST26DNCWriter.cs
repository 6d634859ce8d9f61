/*
 * Provides the writer layout shared by the two ST26 machine types, which differ only in the
 * machine type they report. Comments and part infos are written inside each program, but tools are
 * not: GetProgramContent appends them to a per-instance buffer. GetFileContent clears that buffer
 * first and emits it once after the last program, under an O9999 block ending in M0. Because of
 * that buffer, GetFileContent is the entry point, and two files written at once on one instance
 * would share the tool text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using Obnotec.DNCLib.Part.Data;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Obnotec.DNCLib.Part.Writer.SwissST26
{
	public class SwissST26DNCWriter : SwissST26DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSST26;
		}
	}

	public class SwissSt26NCEDNCWriter : SwissST26DNCWriterBase
	{
		protected override EnumMachineType GetMachineType()
		{
			return EnumMachineType.SWISSST26_NCE;
		}
	}

	public abstract class SwissST26DNCWriterBase : DNCWriterBase
	{
		protected override string GetFileContent(DNCFile _File)
		{
			m_ToolArticle.Clear();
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
			l_FullFile.Append("O9999\n");
			l_FullFile.Append(m_ToolArticle);
			l_FullFile.Append("M0\n");
			return l_FullFile.ToString();
		}

		protected override string GetProgramContent(Program _Program, PartInfos _PartInfos, IEnumerable<ToolArticle> _ToolArticles)
		{
			StringBuilder l_Content = new StringBuilder();

			// The header looks like '<O100+path>(comment)'; the comment is kept unaltered here,
			// and unlike the base version no % is removed from the program text.
			l_Content.AppendLine(string.Format("<{0}+{2}>({1})", _Program.Name, _Program.Comment, (EnumPathName)_Program.Path));

			var l_CommentsToAppend = from l_Match in _Program.SharpComments
									 orderby l_Match.Index
									 select l_Match;
			foreach (Match l_Match in l_CommentsToAppend)
			{
				if(l_Match.Index >= _Program.PartInfoIndex)
				{
					break;
				}
				l_Content.AppendLine(l_Match.ToString());
			}

			if (_PartInfos != null)
			{
				l_Content.Append(GetPartInfos(_PartInfos));
			}

			// Every comment at or after PartInfoIndex follows the part block; this layout never
			// uses ToolIndex.
			var l_CommentsToAppend3 = from l_Match in _Program.SharpComments
									  where l_Match.Index >= _Program.PartInfoIndex
									  orderby l_Match.Index
									  select l_Match;
			foreach (Match l_Match in l_CommentsToAppend3)
			{
				l_Content.AppendLine(l_Match.ToString());
			}

			if (_ToolArticles != null)
			{
				// Tools accumulate in a field that is cleared at the start of each file, so a file
				// carries only its own tools.
				m_ToolArticle.Append(GetTools(_ToolArticles));
			}

			l_Content.Append(RemoveEmptyLines(_Program.ISOCode));

			return l_Content.ToString();
		}

		protected override string GetTools(IEnumerable<ToolArticle> _ToolArticles)
		{
			StringBuilder l_Tools = new StringBuilder();
			foreach (ToolArticle l_Article in _ToolArticles)
			{

				foreach (Tool l_Tool in l_Article.Tools.Where(t => t.IsActive))
				{

					foreach (Geometry l_Geom in l_Tool.Geometries)
					{
						// Each geometry gives four lines: '(T3 comment)', a G110P10 line, a
						// G110P60 line and '()'. The tool number follows P10 directly, so tool 3
						// gives 'G110P103'.
						string l_ToolString = string.Format(CultureInfo.InvariantCulture,
																	"(T{0} {10})\nG110P10{0}D{1}X{4}Z{6}Y{5}E{11}R{7}Q{8}\nG110P60{0}D{1}R{3}J{12}K{9}E{2}\n()",
																	l_Tool.ToolNumber, l_Geom.GeometryNumber, l_Article.Number, l_Article.Position, l_Geom.X, l_Geom.Y, l_Geom.Z, l_Geom.Radius, l_Geom.Quadrant, (int)l_Tool.ToolType, l_Geom.Comment, l_Geom.FourthGeometry, l_Tool.ToolNumbering);

						l_Tools.AppendLine(l_ToolString);
					}
				}
			}

			return l_Tools.ToString();
		}

		/// <summary>
		/// Holds the tool text collected across the programs of the file being written.
		/// </summary>
		private StringBuilder m_ToolArticle = new StringBuilder();
	}
}
