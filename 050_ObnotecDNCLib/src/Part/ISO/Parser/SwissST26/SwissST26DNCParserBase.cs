/*
 * Parses part-program text into a Program made of ProgramChannel objects, and fills the part file
 * with one tool catalog per channel and, where a channel numbered 5500 exists, a list of notes.
 * ParseString normalizes the text and calls GetPrograms. GetPrograms cuts the text into channel
 * texts at the delimiter matches, sets aside a tool section in m_ToolArticle, and hands each piece
 * to GetProgram. Channels are then sorted by number, and only the first channel's catalog is
 * filled by GetTools. GetTools reads m_ToolArticle, so it depends on GetPrograms having run first
 * in the same parse. The regexes are static and shared, while the two instance fields hold
 * per-parse state, so one instance should not parse two contents at the same time.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;

using Obnotec.DNCLib.Common;
using Obnotec.DNCLib.Part.Data;

#endregion

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissST26
{
	/// <summary>
	/// Adds tool-section extraction and tool and geometry parsing to the base parser, reusing the
	/// base program-name and info regexes inside GetProgram.
	/// </summary>
	public abstract class SwissST26DNCParserBase : DNCParserBase
	{

		/// <summary>
		/// Multiline mode makes this match at every line start and at every line end. Each match's
		/// Index is used as a cut point between consecutive channel texts.
		/// </summary>
		protected static Regex s_ProgramDelimiterRegexSwissSt = new Regex(@"(^)|(\s*?$)", RegexOptions.Multiline);
		/// <summary>
		/// The second match, when there is one, is treated as the tool section. Its text is stored
		/// in m_ToolArticle and kept out of the channel texts.
		/// </summary>
		protected static Regex s_ToolsDelimiterSwissSt = new Regex(@"(^(OUTILS )(.*?)S/CYCLE:|EN:)|(\s*?$)", RegexOptions.Multiline);
		/// <summary>
		/// Each match is one tool entry in the tool section. GetTools reads its ToolNb group as the
		/// tool number and uses its Index to look up the geometry comment that comes before it.
		/// </summary>
		protected static Regex s_ParameterToolHolderSwissSt = new Regex(@"(?<=OUT.(?<ToolNb>((\d{3})(\d{3})?))*.*?POINTE.*?\d{2}.*?COUP:(?<TOOLNAME>.*?)\s)|(?<=OUT.(?<ToolNb>((\d{3})(\d{3})?))*.*?COUP:(?<TOOLNAME>.*?)(POINTE|RA.{0,1}YON):\s.*?)", RegexOptions.Singleline);
		protected static Regex s_ToolDataSwissSt = new Regex(@"(?:(?<Value>(N\d{3}).*))", RegexOptions.Multiline);
		protected static Regex s_HolderGeometry = new Regex(@"(N\d+ X(?<X>-?\d+\.?\d*) Z(?<Z>-?\d+\.?\d*))", RegexOptions.Multiline);
		protected static Regex s_ToolGeometry = new Regex(@"(?<=((N(?<GeometryNumber>(\d{2}))(\d{0,4}|(.))).*?new ((N(?<GeometryNumber>(\d{2}))((?<Number>(\d{4}))|(?<Number>(.))).*?_T.*?$){0}(N(?<GeometryNumber>(\d{2}))(\d{4}|.).*?$))))", RegexOptions.Multiline);
		/// <summary>
		/// Captures the text between ":(" and the next ")". GetTools keys each captured comment by
		/// its position in the tool section.
		/// </summary>
		protected static Regex s_ToolGeometryComment = new Regex(@"(?<=:\()(?<GeometryComment>(.*?)(?=\)))", RegexOptions.Multiline);

		/// <summary>
		/// Set by ParseString so that only the first channel, taken in ascending channel order,
		/// receives the parsed tools.
		/// </summary>
		private bool m_FirstProgram;
		/// <summary>
		/// Holds the tool section text cut out by GetPrograms, or an empty string when there is
		/// none. GetTools reads it later in the same parse.
		/// </summary>
		private string m_ToolArticle;

		#region Construction

		protected SwissST26DNCParserBase()
			:
			base()
		{
			return;
		}

		#endregion

		#region Base Overrides

		public override Program ParseString(PartFile _PartFile, string _Content)
		{
			// This is reset on every call, so a reused instance again gives the tools to the first
			// channel of the new content.
			m_FirstProgram = true;

			Program tmpProgram = new Program();
			tmpProgram.IsEmpty = true;

			Program tmpParsedProgram = tmpProgram;

			string normalizedFileContent = NormalizeFileContent(_Content);
			// Each GetProgram call inside GetPrograms writes FileName and Path onto this shared
			// Program, so the values from the last channel processed are the ones that remain.
			List<ProgramChannel> tmpProgramChannels = GetPrograms(tmpParsedProgram, normalizedFileContent);

			tmpProgram.GetProgramsReadOnly = tmpProgramChannels.OrderBy(p => p.ChannelNumber).ToList();

			foreach (ProgramChannel tmpProgramChannel in tmpParsedProgram.GetProgramsReadOnly)
			{
				ToolCatalog tmpCatalog = new ToolCatalog();
				tmpCatalog.ChannelNumber = tmpProgramChannel.ChannelNumber;

				// Later channels still get a catalog carrying their channel number, but their
				// Tools list is never assigned here.
				if (m_FirstProgram == true)
				{
					tmpCatalog.Tools = GetTools(tmpProgramChannel).ToList();
					m_FirstProgram = false;
				}

				_PartFile.Catalogs.Add(tmpCatalog);
			}

			ProgramChannel tmpProgramChannel1 = tmpParsedProgram.GetProgramsReadOnly.FirstOrDefault(p => p.ChannelNumber == 5500);

			if (tmpProgramChannel1 != null)
			{
				_PartFile.Notes = GetRemainingText(tmpProgramChannel1).ToList();
			}

			return (tmpParsedProgram);
		}

		protected override List<ProgramChannel> GetPrograms(Program _Program, string _FileContent)
		{
			//split file into programs
			MatchCollection tmpProgramDelimiters = s_ProgramDelimiterRegexSwissSt.Matches(_FileContent);

			// Content with no delimiter match at all is rejected before any channel is built.
			if (tmpProgramDelimiters.Count == 0)
				throw (new ParseException(Resource.Error3037));

			MatchCollection tmpToolsDelimiters = s_ToolsDelimiterSwissSt.Matches(_FileContent);

			int tmpRemainingTextLength = 0;
			m_ToolArticle = "";

			// Only a second tool-delimiter match counts as a tool section. With one match or none,
			// m_ToolArticle stays empty and GetTools returns an empty list.
			if (tmpToolsDelimiters.Count > 1)
			{
				tmpRemainingTextLength = tmpToolsDelimiters[1].Length;
				m_ToolArticle = _FileContent.Substring(tmpToolsDelimiters[1].Index, tmpToolsDelimiters[1].Length);
			}

			List<ProgramChannel> tmpPrograms = new List<ProgramChannel>();

			int tmpStartIndex = 0;
			while (tmpStartIndex < tmpProgramDelimiters.Count)
			{
				string tmpProgramContent;
				if (tmpStartIndex < (tmpProgramDelimiters.Count - 1))
				{
					//next item
					int tmpCopySize = tmpProgramDelimiters[tmpStartIndex + 1].Index - tmpProgramDelimiters[tmpStartIndex].Index;

					// When the tool section starts between this cut point and the next one, the
					// piece is shortened to end where the section starts. For example, with cuts
					// at 0 and 100 and the section at 60, the piece is 60 characters long.
					if (tmpToolsDelimiters.Count > 1)
					{
						if (tmpProgramDelimiters[tmpStartIndex].Index < tmpToolsDelimiters[1].Index)
						{
							if (tmpProgramDelimiters[tmpStartIndex + 1].Index > tmpToolsDelimiters[1].Index)
							{
								tmpCopySize = tmpToolsDelimiters[1].Index - tmpProgramDelimiters[tmpStartIndex].Index;
							}
						}
					}

					tmpProgramContent = _FileContent.Substring(tmpProgramDelimiters[tmpStartIndex].Index, tmpCopySize);
				}
				else
				{//last item
					if (tmpToolsDelimiters.Count > 1)
					{
						// If the tool section starts before the last cut point, it is not at the
						// tail of the text. In that case the last piece runs to the end of the
						// text and nothing is trimmed off.
						if (tmpToolsDelimiters[1].Index < tmpProgramDelimiters[tmpStartIndex].Index)
						{
							tmpRemainingTextLength = 0;
						}
					}

					tmpProgramContent = _FileContent.Substring(tmpProgramDelimiters[tmpStartIndex].Index, _FileContent.Length - tmpProgramDelimiters[tmpStartIndex].Index - tmpRemainingTextLength);
				}
				tmpPrograms.Add(GetProgram(_Program, tmpProgramContent));

				tmpStartIndex++;
			}

			return (tmpPrograms);
		}

		protected override ProgramChannel GetProgram(Program _Program, string _ProgramContent)
		{
			ProgramChannel tmpRetVal = new ProgramChannel();
			tmpRetVal.Parent = _Program;

			// Parse file name and path
			Match tmpProgramNameAndPath = s_ProgramNameAndPathRegex.Match(_ProgramContent);
			_Program.FileName = tmpProgramNameAndPath.Groups["FileName"].Value;
			// Enum.Parse throws when the captured Path text is neither a name nor a value of
			// EnumPathName.
			_Program.Path = (int)Enum.Parse(typeof(EnumPathName), tmpProgramNameAndPath.Groups["Path"].Value);
			tmpRetVal.PathName = (EnumPathName)Enum.Parse(typeof(EnumPathName), tmpProgramNameAndPath.Groups["Path"].Value);

			tmpRetVal.FileContent = _ProgramContent;

			List<Match> tmpProgramComments = tmpRetVal.SharpComments;

			MatchCollection tmpCommentMatchCollection = s_ProgramInfosRegexAll.Matches(_ProgramContent);

			if (tmpCommentMatchCollection.Count == 0)
			{
				// Without info or comment matches, the whole text after the name-and-path match
				// becomes Infos.
				tmpRetVal.Infos = FctUtils.NormalizeCRLF(_ProgramContent.Substring(tmpProgramNameAndPath.Index + tmpProgramNameAndPath.Length, _ProgramContent.Length - tmpProgramNameAndPath.Index - tmpProgramNameAndPath.Length));
			}
			else
			{
				string tmpFileInfos = FctUtils.NormalizeCRLF(_ProgramContent.Substring(tmpProgramNameAndPath.Index + tmpProgramNameAndPath.Length, _ProgramContent.Length - tmpProgramNameAndPath.Index - tmpProgramNameAndPath.Length));

				foreach (Match tmpMatch in tmpCommentMatchCollection)
				{
					string tmpComment = _ProgramContent.Substring(tmpMatch.Index, tmpMatch.Length);
					// Each matched comment is removed at its first occurrence in the normalized
					// text, so repeated identical comments are removed one at a time, in match
					// order.
					int tmpLastIndex = tmpFileInfos.IndexOf(tmpComment);
					int tmpCommentLength = tmpComment.Length;
					tmpFileInfos = tmpFileInfos.Remove(tmpLastIndex, tmpCommentLength);

					// Matches that are not program infos are kept as comments on the channel, in
					// addition to being removed from Infos.
					if (!s_ProgramInfosRegex.Match(tmpComment).Success)
					{
						tmpProgramComments.Add(tmpMatch);
					}
				}
				tmpRetVal.Infos = tmpFileInfos;
			}
			return (tmpRetVal);
		}

		private string GetCommentGeometry(int _Offset, Dictionary<int, string> _GeometryCommentDictionary)
		{
			string tmpGeometryComment = "";
			// Picks the comment with the greatest key that does not exceed the offset. With keys
			// 10 and 80 and an offset of 50, the comment at 10 is returned. If no key qualifies,
			// the default pair has a null Value and the method returns an empty string.
			KeyValuePair<int, string> tmpGeometryKeyValuePair = _GeometryCommentDictionary.OrderBy(_Val => _Val.Key).LastOrDefault(_Val => _Val.Key <= _Offset);
			if (tmpGeometryKeyValuePair.Value != null)
			{
				tmpGeometryComment = tmpGeometryKeyValuePair.Value;
			}
			return tmpGeometryComment;
		}

		protected override List<ToolArticle> GetTools(ProgramChannel _ProgramChannel)
		{
			List<ToolArticle> tmpRetVal = new List<ToolArticle>();

			if (!string.IsNullOrEmpty(m_ToolArticle) == true)
			{
				List<ToolArticle> tmpToolArticleList = new List<ToolArticle>();

				// Runs the tool-delimiter regex again on the saved section, keeps the first match,
				// drops its first 22 characters and trims what is left. All later offsets refer to
				// this trimmed string.
				string tmpToolArticle = s_ToolsDelimiterSwissSt.Matches(m_ToolArticle)[0].Value.Substring(22).Trim();
				MatchCollection tmpToolGeometryComment = s_ToolGeometryComment.Matches(tmpToolArticle);
				Dictionary<int, string> tmpGeometryCommentDictionary = new Dictionary<int, string>();
				foreach (Match tmpMatch in tmpToolGeometryComment)
				{
					string tmpComment = tmpMatch.Value.Trim();
					tmpGeometryCommentDictionary.Add(tmpMatch.Index, tmpComment);
				}

				foreach (Match tmpToolParametersHolder in s_ParameterToolHolderSwissSt.Matches(tmpToolArticle))
				{
					string tmpToolMatch = tmpToolParametersHolder.Value.Trim();
					int tmpToolDataLines = int.Parse(tmpToolParametersHolder.Groups["ToolDataLines"].Value);
					int tmpToolNumber = int.Parse(tmpToolParametersHolder.Groups["ToolNb"].Value);

					// Entries that repeat a tool number already seen go into that tool's existing
					// article, so their geometries build up on one Tool object.
					ToolArticle tmpToolArt = tmpToolArticleList.FirstOrDefault(_ToolArt => _ToolArt.Tools.Any(_Tool => _Tool.ToolNumber == tmpToolNumber));
					Tool tmpCurrentTool = null;
					Geometry tmpGeometry = null;

					if (tmpToolArt == null)
					{
						tmpToolArt = new ToolArticle();
						Tool tmpTool = new Tool();
						tmpTool.ToolNumber = tmpToolNumber;
						tmpTool.ToolIsValid = true;
						tmpCurrentTool = tmpTool;
						tmpToolArt.Tools.Add(tmpCurrentTool);
						tmpToolArticleList.Add(tmpToolArt);
					}
					else
					{
						tmpCurrentTool = tmpToolArt.Tools.FirstOrDefault(_Tool => _Tool.ToolNumber == tmpToolNumber);
					}

					if (tmpToolDataLines == 0)
					{
						MatchCollection tmpToolParameters = s_ToolDataSwissSt.Matches(tmpToolMatch);

						if (tmpToolParameters.Count > 5)
						{
							int tmpGeometryNumber = int.Parse(tmpToolParameters[5].Groups["Value"].Value.Trim().Substring(1, 3));
							tmpGeometry = tmpCurrentTool.Geometries.FirstOrDefault(_Geom => _Geom.GeometryNumber == tmpGeometryNumber);
							if (tmpGeometry == null)
							{
								Geometry tmpGeom = new Geometry();
								tmpGeom.GeometryNumber = tmpGeometryNumber;
								tmpGeometry = tmpGeom;
								tmpCurrentTool.Geometries.Add(tmpGeometry);
							}
							tmpToolArt.Comment = int.Parse(tmpToolParameters[10].Groups["Value"].Value.Trim().Substring(1, 3));

							tmpCurrentTool.Type = (EnumToolType)int.Parse(tmpToolParameters[1].Groups["Value"].Value.Trim().Substring(1, 3));
							tmpCurrentTool.SubType = int.Parse(tmpToolParameters[2].Groups["Value"].Value.Trim().Substring(1, 3));
							tmpToolArt.MachineType = int.Parse(tmpToolParameters[4].Groups["Value"].Value.Trim().Substring(1, 3));
						}
					}
					else if (tmpToolDataLines == 1)
					{
						// The comment is the nearest geometry comment that comes before this entry
						// in the tool section.
						string tmpCommentGeometry = GetCommentGeometry(tmpToolParametersHolder.Index, tmpGeometryCommentDictionary);

						MatchCollection tmpToolParameters = s_ToolGeometry.Matches(tmpToolMatch);

						if (tmpToolParameters.Count > 2)
						{
							int tmpGeometryNumber = int.Parse(tmpToolParameters[0].Groups["Value"].Value.Trim().Substring(1, 3));
							tmpGeometry = tmpCurrentTool.Geometries.FirstOrDefault(_Geom => _Geom.GeometryNumber == tmpGeometryNumber);
							if (tmpGeometry == null)
							{
								Geometry tmpGeom = new Geometry();
								tmpGeom.GeometryNumber = tmpGeometryNumber;
								tmpGeometry = tmpGeom;
								tmpCurrentTool.Geometries.Add(tmpGeometry);
							}

							tmpGeometry.Comment = tmpCommentGeometry;

							foreach (Match tmpToolMatchValue in tmpToolParameters)
							{
								// Matches with an empty Value group are skipped and set no field.
								if (string.IsNullOrEmpty(tmpToolMatchValue.Groups["Value"].Value.Trim()))
									continue;

								string tmpToolValue = tmpToolMatchValue.Groups["Value"].Value.Trim();
								// Each value has a three-character prefix, then the axis letter at
								// index 3, a sign flag at index 4 and the number from index 5. For
								// example, "N01X1 12.5" sets ToolLengthX to -12.5. The number is
								// read with a decimal point, whatever the current culture.
								double tmpRetValue = double.Parse(tmpToolValue.Substring(5).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture);

								bool tmpIsNegativeValue = (tmpToolValue.Substring(4, 1) == "1");
								tmpRetValue = tmpIsNegativeValue == true ? -tmpRetValue : tmpRetValue;

								// The character at index 3 picks the field to set. Any letter
								// other than X, Z, C, D or O throws a ParseException.
								if (tmpToolValue.Substring(3, 1) == "X")
									 tmpGeometry.ToolLengthX = tmpRetValue;
								else if (tmpToolValue.Substring(3, 1) == "Z")
									tmpGeometry.ToolLengthZ = tmpRetValue;
								else if (tmpToolValue.Substring(3, 1) == "C")
									tmpGeometry.ToolToReference = tmpRetValue;
								else if (tmpToolValue.Substring(3, 1) == "D")
									tmpGeometry.ToolToolTipRadius = tmpRetValue;
								else if (tmpToolValue.Substring(3, 1) == "O")
									tmpGeometry.AddressingDirection = (int)tmpRetValue;
								else
									throw (new ParseException(Resource.Error3056));
							}
						}
					}
				}

				// Articles are processed in ascending Comment order, so when several share a
				// Comment, the one added first receives the tools of the later ones.
				foreach (ToolArticle tmpToolArticle1 in tmpToolArticleList.OrderBy(_ToolArt => _ToolArt.Comment))
				{
					foreach (Tool tmpToolArt1 in tmpToolArticle1.Tools)
					{
						// Parent is set before merging. Tools later moved into another article
						// still refer to the article they were parsed into.
						tmpToolArt1.Parent = tmpToolArticle1;
					}

					// Articles with a Comment of 250 or more are merged by Comment value. Articles
					// below that are added one by one with their Name cleared.
					if (tmpToolArticle1.Comment >= 250)
					{
						ToolArticle tmpToolArticleTemp = tmpRetVal.FirstOrDefault(_ToolArt => _ToolArt.Comment == tmpToolArticle1.Comment);
						if (tmpToolArticleTemp == null)
						{
							tmpRetVal.Add(tmpToolArticle1);
						}
						else
						{
							// When merging into an article that already exists, only tools with
							// a tool number below 2000 are carried over.
							tmpToolArticleTemp.Tools.AddRange(tmpToolArticle1.Tools.Where(_ToolArt => _ToolArt.ToolNumber < 2000));
						}
					}
					else
					{
						tmpToolArticle1.Name = "";
						tmpRetVal.Add(tmpToolArticle1);
					}
				}
			}
			return tmpRetVal;
		}
		#endregion
	}
}
