/*
 * Turns ISO/DNC part-program text into a Program of channels, plus per-channel tool catalogues and
 * part information stored on a PartFile. ParseString is the core path: it cuts the text to the
 * file content and splits it into channel slices at lines starting with '%'. Each slice is parsed
 * by GetProgram, GetTools builds tool articles from the tool lines, and GetPartInfos reads
 * key;value lines from channel 989. Articles at IndexPosition 989 in other catalogues are then
 * moved into the lowest-numbered catalogue. The static regex fields are shared by every step, and
 * static helpers read the machine type from a leading "K;" line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.CommandManager;

namespace Obnotec.DNCLib.Part.ISO.Parser
{
	public abstract partial class DNCParserBase
	{
		protected abstract EnumMachineType GetMachineType();

		/// <summary>
		/// Reads the file as Windows-1252 and strips every ".DNC" and ".ISO" substring anywhere in
		/// the text, not only in header names, before delegating to ParseString; ParseContent does
		/// the same for text already in memory.
		/// </summary>
		public virtual Program Parse(PartFile _PartFile, string _FileName)
		{
			string content = File.ReadAllText(_FileName, Encoding.GetEncoding(1252));
			content = content.Replace(".DNC", string.Empty);
			content = content.Replace(".ISO", string.Empty);
			return ParseString(_PartFile, content);
		}

		public virtual Program ParseContent(PartFile _PartFile, string _Content)
		{
			_Content = _Content.Replace(".DNC", string.Empty);
			_Content = _Content.Replace(".ISO", string.Empty);
			return ParseString(_PartFile, _Content);
		}

		/// <summary>
		/// The returned Program is flagged as saved in centimeters, not volume, not degrees. Side
		/// effects land on _PartFile: one ToolCatalog is appended per channel, and PartInfos is
		/// replaced only when a channel 989 exists.
		/// </summary>
		public virtual Program ParseString(PartFile _PartFile, string _Content)
		{
			Program program = new Program
			{
				SavedInCentimeter = true,
				SavedInVolume = false,
				SavedInDegree = false
			};
			string fileContent = GetFileContent(_Content);
			List<ProgramChannel> programs = GetPrograms(program, fileContent);
			// Channels are stored in ascending Channel order, so the catalogues below are appended
			// in that same order.
			program.Channels.AddRange(from p in programs
			orderby p.Channel
			select p);
			foreach (ProgramChannel programChannel in program.Channels)
			{
				// Each channel gets its own catalogue numbered after the channel; catalogues are
				// appended, so any already in the PartFile stay.
				ToolCatalog toolCatalog = new ToolCatalog();
				toolCatalog.NumeroDeCatalogue = programChannel.Channel;
				toolCatalog.Articles = new ObservableTrackableCollection<ToolArticle>(GetTools(programChannel));
				_PartFile.ToolCatalogCollection.Add(toolCatalog);
			}
			// The target is the lowest-numbered catalogue in the whole PartFile collection,
			// including catalogues present before this call, not only those added here.
			ToolCatalog toolCat = (from _T in _PartFile.ToolCatalogCollection
			               orderby _T.NumeroDeCatalogue
			               select _T).FirstOrDefault<ToolCatalog>();
			if (toolCat != null)
			{
				foreach (ToolCatalog catalogue in from _T in _PartFile.ToolCatalogCollection
				where _T != toolCat
				select _T)
				{
					// Articles at IndexPosition 989 are collected into a list first, because the
					// catalogue's collection cannot be changed while it is being enumerated.
					List<ToolArticle> freeArticles = (from _Art in catalogue.Articles
						where _Art.IndexPosition == 989
						select _Art).ToList();
					foreach (ToolArticle _A in freeArticles)
					{
						ToolArticle freeArticle = _A;
						// An article is skipped when the target already has an IndexPosition 0
						// article holding a tool with the same number as the article's first tool;
						// a moved article takes the target's catalogue number.
						if (!toolCat.Articles.Any(_T => _T.IndexPosition == 0 && _T.Tools.Any(_Tool => _Tool.NumeroOutil == freeArticle.Tools[0].NumeroOutil)))
						{
							freeArticle.NumberMagasin = toolCat.NumeroDeCatalogue;
							toolCat.Articles.Add(freeArticle);
						}
					}
					// Every 989 article leaves its source catalogue, skipped ones included, so a
					// duplicate is dropped rather than kept in two places.
					foreach (ToolArticle toolArticle in freeArticles)
					{
						catalogue.Articles.Remove(toolArticle);
					}
				}
			}
			// Channel 989 carries the part information lines.
			ProgramChannel infoChannel = (from p in program.Channels
			                          where p.Channel == 989
			                          select p).FirstOrDefault<ProgramChannel>();
			if (infoChannel != null)
			{
				_PartFile.PartInfos = GetPartInfos(infoChannel);
			}
			return program;
		}

		/// <summary>
		/// Key is the text before the first semicolon, value the text between the first and second;
		/// tabs in values become spaces. Free-text keys accumulate lists, enum and number keys keep
		/// the last parsed value with a fallback on failure, and unknown keys go to
		/// ExtendedAttribs, where the first occurrence wins and tabs are kept.
		/// </summary>
		protected virtual PartInfos GetPartInfos(ProgramChannel _ProgramChannel)
		{
			PartInfos partInfos = new PartInfos();
			MatchCollection matchCollection = s_ProgramInfosRegex.Matches(_ProgramChannel.FullContent);
			// While PartInfoIndex is below 700 and there are at least two matches, it is moved to
			// the first info line whose key is not "D". Example: keys D, D, A give matchIndex 2,
			// so PartInfoIndex becomes the offset of the A line in FullContent.
			if (_ProgramChannel.PartInfoIndex < 700 && matchCollection.Count > 1)
			{
				int matchIndex = 0;
				foreach (object entry in matchCollection)
				{
					Match match = (Match)entry;
					if (string.Compare(match.Value.Split(new char[]
					{
						';'
					})[0], "D") != 0)
					{
						break;
					}
					matchIndex += 1;
				}
				_ProgramChannel.PartInfoIndex = matchCollection[matchIndex].Index;
			}
			foreach (object infoEntry in matchCollection)
			{
				Match infoMatch = (Match)infoEntry;
				string key = infoMatch.Value.Split(new char[]
				{
					';'
				})[0];
				string value = infoMatch.Value.Split(new char[]
				{
					';'
				})[1];
				if (string.Compare(key, "D") == 0)
				{
					partInfos.Comments.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "E") == 0)
				{
					partInfos.SubMachineManualCode.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "A") == 0)
				{
					partInfos.MachineManualCode.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "B") == 0)
				{
					partInfos.MaterialManualCode.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "M") == 0)
				{
					partInfos.ModificationCode.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "N") == 0)
				{
					partInfos.PartLength.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "J") == 0)
				{
					try
					{
						// Enum names are matched case-insensitively; an unknown material is stored
						// as -1, which need not be a named member.
						partInfos.MaterialChoice = (MaterialEnum)Enum.Parse(typeof(MaterialEnum), value.Replace("\t"," "), true);
					}
					catch (Exception)
					{
						partInfos.MaterialChoice = (MaterialEnum)(-1);
					}
				}
				else if (string.Compare(key, "K") == 0)
				{
					try
					{
						partInfos.MachineType = (EnumMachineType)Enum.Parse(typeof(EnumMachineType), value.Replace("\t"," "), true);
					}
					catch (Exception)
					{
						partInfos.MachineType = EnumMachineType.UNKNOWN;
					}
				}
				else if (string.Compare(key, "L") == 0)
				{
					try
					{
						partInfos.MachineSubtype = (EnumMachineSubtype)Enum.Parse(typeof(EnumMachineSubtype), value.Replace("\t"," "), true);
					}
					catch (Exception)
					{
						partInfos.MachineSubtype = EnumMachineSubtype.None;
					}
				}
				else if (string.Compare(key, "U") == 0)
				{
					try
					{
						partInfos.Unit = (EnumUnit)Enum.Parse(typeof(EnumUnit), value.Replace("\t"," "), true);
					}
					catch (Exception)
					{
						partInfos.Unit = EnumUnit.NONE;
					}
				}
				else if (string.Compare(key, "W") == 0)
				{
					try
					{
						partInfos.Language = (EnumLanguage)Enum.Parse(typeof(EnumLanguage), value.Replace("\t"," "), true);
					}
					catch (Exception)
					{
						partInfos.Language = EnumLanguage.FRENCH;
					}
				}
				else if (string.Compare(key, "I") == 0)
				{
					partInfos.PartName.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "R") == 0)
				{
					partInfos.EditDate.Add(value.Replace("\t"," "));
				}
				else if (string.Compare(key, "S") == 0)
				{
					try
					{
						// Dates are parsed with the current culture, and an unparsable date falls
						// back to the fixed default string parsed the same way.
						partInfos.F10_EditDate = DateTime.Parse(value.Replace("\t"," "));
					}
					catch (Exception)
					{
						partInfos.F10_EditDate = DateTime.Parse("01/01/2000");
					}
				}
				else if (string.Compare(key, "H") == 0)
				{
					try
					{
						partInfos.LastRunDate = DateTime.Parse(value.Replace("\t"," "));
					}
					catch (Exception)
					{
						partInfos.LastRunDate = DateTime.Parse("01/01/2000");
					}
				}
				else if (string.Compare(key, "X") == 0)
				{
					try
					{
						partInfos.NumerOfRunningParts = Convert.ToInt32(value.Replace("\t"," "));
					}
					catch (Exception)
					{
						partInfos.NumerOfRunningParts = 0;
					}
				}
				else if (string.Compare(key, "Y") == 0)
				{
					try
					{
						// ToUInt32 rejects negative text, so "-1" lands in the catch and gives
						// false, while any positive number gives true.
						partInfos.LittleToolDiameter = Convert.ToUInt32(value.Replace("\t"," ")) > 0u;
					}
					catch (Exception)
					{
						partInfos.LittleToolDiameter = false;
					}
				}
				else if (!partInfos.ExtendedAttribs.ContainsKey(key))
				{
					partInfos.ExtendedAttribs.Add(key, value);
				}
			}
			return partInfos;
		}

		/// <summary>
		/// A tool line without the "*T...**" section aborts the whole parse, and any conversion
		/// error inside a line is rethrown with the line's first 40 comment characters. Article
		/// positions start at 6000 and advance by 100 for each newly created article; an S
		/// parameter resets the counter.
		/// </summary>
		protected virtual List<ToolArticle> GetTools(ProgramChannel _ProgramChannel)
		{
			List<ToolArticle> articles = new List<ToolArticle>();
			MatchCollection matchCollection = s_ToolLinesRegex.Matches(_ProgramChannel.FullContent);
			int articlePosition = 6000;
			// ToolIndex is moved to the first tool line's offset only while it is still below
			// 2000.
			if (matchCollection.Count > 0 && _ProgramChannel.ToolIndex < 2000)
			{
				_ProgramChannel.ToolIndex = matchCollection[0].Index;
			}
			foreach (object entry in matchCollection)
			{
				Match match = (Match)entry;
				int toolNumber = 0;
				int magazineNumber = 0;
				int goupille = 0;
				int article = 0;
				int articleToolType = 9999;
				EnumToolType eToolType = EnumToolType.TurnFrontLeft;
				int nLifetime = 0;
				double dLengthCompensation = 0.0;
				double dRadiusCompensation = 0.0;
				double fLength = 0.0;
				double dJetLength = 0.0;
				double dLimit1Length = 0.0;
				double dLimit2Length = 0.0;
				bool isMagasin = false;
				double fWearLength = 0.0;
				double fWearDiameter = 0.0;
				double fWearHaut = 0.0;
				double fWearBas = 0.0;
				int maxLifeDefinedInF = 0;
				string comment = "";
				bool hasWear = false;
				Dictionary<string, string> extendedAttributes = new Dictionary<string, string>();
				string toolLine = match.Value;
				Match commentMatch = s_ToolLineCommentRegex.Match(toolLine);
				if (!commentMatch.Success)
				{
					throw new ApplicationException("Le format de l'outil est incorrecte (i.e. symboles\"*\"non ajoutés)");
				}
				try
				{
					// The kept comment is the first 40 characters of the whole comment match,
					// which begins at the start of the line; the parameters are read from that
					// same match text.
					comment = new string(commentMatch.Value.Take(40).ToArray<char>());
					string parameters = commentMatch.Value;
					// Each parameter is one word character followed by a signed decimal or a lone
					// '-'. "E-1.5" gives key E and value -1.5; "A-" gives value "-", which fails
					// Convert for integer or double keys and raises the wrapped error.
					MatchCollection parameterMatches = s_ToolLineParametersRegex.Matches(parameters);
					foreach (object parameterObj in parameterMatches)
					{
						Match parameterMatch = (Match)parameterObj;
						string key = parameterMatch.Groups[1].Value;
						string value = parameterMatch.Groups[2].Value;
						if (string.Compare(key, "C") == 0)
						{
							toolNumber = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "F") == 0)
						{
							maxLifeDefinedInF = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "D") == 0)
						{
							magazineNumber = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "P") == 0)
						{
							// The P code is cast to EnumToolType and replaced by TurnFrontLeft
							// when the number is not a defined member.
							eToolType = (EnumToolType)Convert.ToInt32(value, CultureInfo.InvariantCulture);
							if (!Enum.IsDefined(typeof(EnumToolType), eToolType))
							{
								eToolType = EnumToolType.TurnFrontLeft;
							}
						}
						else if (string.Compare(key, "E") == 0)
						{
							dLengthCompensation = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "G") == 0)
						{
							dRadiusCompensation = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "H") == 0)
						{
							fLength = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "I") == 0)
						{
							dJetLength = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "T") == 0)
						{
							dLimit1Length = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "V") == 0)
						{
							dLimit2Length = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "A") == 0)
						{
							nLifetime = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "R") == 0)
						{
							article = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "S") == 0)
						{
							articlePosition = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "B") == 0)
						{
							// Casting to uint makes any nonzero value true, negatives included: -1
							// becomes 4294967295, which is above zero. The Y flag below works the
							// same way.
							hasWear = (uint)Convert.ToInt32(value, CultureInfo.InvariantCulture) > 0u;
						}
						else if (string.Compare(key, "J") == 0)
						{
							fWearLength = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "K") == 0)
						{
							fWearDiameter = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "L") == 0)
						{
							fWearHaut = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "M") == 0)
						{
							fWearBas = Convert.ToDouble(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "Q") == 0)
						{
							goupille = Convert.ToInt32(value, CultureInfo.InvariantCulture);
						}
						else if (string.Compare(key, "Y") == 0)
						{
							isMagasin = (uint)Convert.ToInt32(value, CultureInfo.InvariantCulture) > 0u;
						}
						else if (!extendedAttributes.ContainsKey(key))
						{
							extendedAttributes.Add(key, value);
						}
					}
				}
				catch (Exception ex)
				{
					throw new ApplicationException(string.Format("Erreur de conversion dans l'outil ,{0}", comment), ex);
				}
				ToolArticle toolArticle = articles.FirstOrDefault(_A => _A.IndexPosition == article);
				if (toolArticle == null)
				{
					// An R above zero creates an article that takes the current position counter
					// as its IndexPosition and type 9999. An R of zero or less first looks for an
					// article at IndexPosition 0.
					if (article > 0)
					{
						toolArticle = new ToolArticle
						{
							IndexPosition = article,
							Label = "",
							IndexGoupille = goupille,
							NumberMagasin = _ProgramChannel.Channel
						};
						toolArticle.IndexPosition = articlePosition;
						toolArticle.ToolType = articleToolType;
						articlePosition += 100;
						articles.Add(toolArticle);
					}
					else
					{
						toolArticle = articles.FirstOrDefault(_Art => _Art.IndexPosition == 0);
						if (toolArticle == null)
						{
							toolArticle = new ToolArticle
							{
								IndexPosition = article,
								Label = "",
								IndexGoupille = goupille,
								NumberMagasin = _ProgramChannel.Channel
							};
							toolArticle.IndexPosition = articlePosition;
							articlePosition += 100;
							articles.Add(toolArticle);
						}
					}
				}
				// Tools are unique by number within an article. A repeated number adds another
				// Geometry to the existing tool, so its magazine number and type come from the
				// first line only; IsMandatory is set when D is above zero.
				Tool tool = toolArticle.Tools.FirstOrDefault(_Tool => _Tool.NumeroOutil == toolNumber);
				if (tool == null)
				{
					tool = new Tool
					{
						NumeroOutil = toolNumber,
						NumberMagasin = magazineNumber,
						eToolType = eToolType,
						IsMandatory = (magazineNumber > 0),
						Article = toolArticle
					};
					toolArticle.Tools.Add(tool);
				}
				Wear wear = null;
				// Wear is attached only when B is nonzero; otherwise the J, K, L and M values are
				// read but discarded.
				if (hasWear)
				{
					wear = new Wear
					{
						Length = fWearLength,
						Diameter = fWearDiameter,
						Haut = fWearHaut,
						Bas = fWearBas
					};
				}
				Geometry geometry = new Geometry
				{
					NLifetime = nLifetime,
					MaxLifeUsage = maxLifeDefinedInF,
					DLengthCompensation = dLengthCompensation,
					DRadiusCompensation = dRadiusCompensation,
					Length = fLength,
					JetLength = dJetLength,
					Limit1Length = dLimit1Length,
					Limit2Length = dLimit2Length,
					Comment = comment,
					Wear = wear,
					IsMagasin = isMagasin
				};
				geometry.ExtendedAttribs = new Dictionary<string, string>(extendedAttributes);
				// Integer arithmetic splits D into a revolver position and a correction index. For
				// D = 12034, IndexCorrection is 34 and PositionRevolver is (12034 - 34) / 100 =
				// 120.
				geometry.PositionRevolver = (magazineNumber - magazineNumber % 1000) / 100;
				geometry.IndexCorrection = magazineNumber % 1000;
				tool.Geometries.Add(geometry);
			}
			return articles;
		}

		protected virtual string GetFileContent(string _FullFile)
		{
			Match match = DNCParserBase.s_FileDelimiterRegex.Match(_FullFile);
			// The delimiter pattern needs at least one '%'; without one, the file is rejected.
			if (!match.Success)
			{
				throw new ApplicationException("Erreur dans le fichier. Aucune fin de programme trouvée.");
			}
			return match.Groups["content"].Value.Trim();
		}

		public static MatchCollection GetProgramChannelHeaders(string _FileContent)
		{
			return s_ProgramDelimiterRegex.Matches(_FileContent);
		}

		/// <summary>
		/// Each header starts a slice that runs to the next header, or to the end of the text for
		/// the last one. Example: headers at offsets 0 and 50 in 120 characters give slices [0,50)
		/// and [50,120). Text with no header is rejected.
		/// </summary>
		protected virtual List<ProgramChannel> GetPrograms(Program _Program, string _FileContent)
		{
			MatchCollection programChannelHeaders = GetProgramChannelHeaders(_FileContent);
			if (programChannelHeaders.Count == 0)
			{
				throw new ApplicationException("Le fichier ne semble pas correct");
			}
			List<ProgramChannel> channels = new List<ProgramChannel>();
			int i = 0;
			while (i < programChannelHeaders.Count)
			{
				int length = (i >= programChannelHeaders.Count - 1)
					? (_FileContent.Length - programChannelHeaders[i].Index)
					: (programChannelHeaders[i + 1].Index - programChannelHeaders[i].Index);
				string content = _FileContent.Substring(programChannelHeaders[i].Index, length);
				channels.Add(GetProgram(_Program, content));
				i += 1;
			}
			return channels;
		}

		/// <summary>
		/// Every channel writes ProgramName and Comment on the shared Program, so the last channel
		/// parsed decides them. The path group is parsed as an EnumPathName name, and its numeric
		/// value becomes Channel.
		/// </summary>
		protected virtual ProgramChannel GetProgram(Program _Program, string _ProgramContent)
		{
			ProgramChannel programChannel = new ProgramChannel();
			programChannel.Parent = _Program;
			Match match = s_ProgramNameAndPathRegex.Match(_ProgramContent);
			_Program.ProgramName = match.Groups["name"].Value;
			_Program.Comment = match.Groups["comment"].Value;
			programChannel.Channel = (int)Enum.Parse(typeof(EnumPathName), match.Groups["path"].Value);
			programChannel.FullContent = _ProgramContent;
			List<Match> sharpComments = programChannel.SharpComments;
			MatchCollection matchCollection = s_ProgramInfosRegexAll.Matches(_ProgramContent);

			// With no semicolon lines, Content is just the text after the header match.
			if (matchCollection.Count == 0)
			{
				programChannel.Content = _ProgramContent.Substring(match.Index + match.Length, _ProgramContent.Length - match.Index - match.Length).Trim();
				return programChannel;
			}
			string body = _ProgramContent.Substring(match.Index + match.Length, _ProgramContent.Length - match.Index - match.Length);
			foreach (object entry in matchCollection)
			{
				Match infoMatch = (Match)entry;
				string value = infoMatch.Value;
				// Each semicolon line is cut from the body at its first occurrence. The header
				// line, if it holds a semicolon, is not in the body and is skipped.
				int index = body.IndexOf(value);
				if (index < 0)
				{
					continue;
				}
				int length = value.Length;
				body = body.Remove(index, length);
				Match toolMatch = s_ToolLinesRegex.Match(value);
				Match infosMatch = s_ProgramInfosRegex.Match(value);
				// Lines that are neither tool lines nor accepted info lines go to SharpComments,
				// so they leave Content but stay available.
				if (!toolMatch.Success && !infosMatch.Success)
				{
					sharpComments.Add(infoMatch);
				}
			}
			programChannel.Content = body.Trim();
			return programChannel;
		}

		public static EnumMachineType GetMachineType(string _FileName)
		{
			// Reads with File.ReadAllText's default encoding, not the Windows-1252 used by Parse.
			return GetMachineTypeFromContent(File.ReadAllText(_FileName));
		}

		public static EnumMachineType GetMachineTypeFromContent(string _FileContent)
		{
			// The pattern has no Multiline option, so it matches only when the text itself begins
			// with "K;". The second semicolon field, with tabs as spaces, is parsed
			// case-insensitively; anything else gives UNKNOWN.
			Match match = s_MachineTypeRegex.Match(_FileContent);
			if (match.Success)
			{
				EnumMachineType result;
				if (Enum.TryParse<EnumMachineType>(match.Value.Split(new char[] { ';' })[1].Replace("\t"," "), true, out result))
				{
					return result;
				}
			}
			return EnumMachineType.UNKNOWN;
		}

		/// <summary>
		/// Singleline lets the greedy .* cross newlines, so the match runs from the start to the
		/// last '%'.
		/// </summary>
		protected static Regex s_FileDelimiterRegex = new Regex("(?s).*%", RegexOptions.Singleline);

		/// <summary>
		/// Each line starting with '%' is a channel header.
		/// </summary>
		protected static Regex s_ProgramDelimiterRegex = new Regex("^%.+", RegexOptions.Multiline);

		public static Regex s_ProgramNameAndPathRegex = new Regex("^%[A-Z][A-Z0-9\\-_]+;?.*", RegexOptions.Multiline);

		/// <summary>
		/// The info patterns use the Multiline option, so ^ anchors at the start of each line.
		/// </summary>
		protected static Regex s_ProgramInfosRegexAll = new Regex("^(.+;.+).*", RegexOptions.Multiline);

		/// <summary>
		/// Like the pattern above, but a semicolon followed by T or P does not count, so a line
		/// whose semicolons are all followed by T or P fails it.
		/// </summary>
		protected static Regex s_ProgramInfosRegex = new Regex("^(.+;(?!T|P).+).*", RegexOptions.Multiline);

		protected static Regex s_MachineTypeRegex = new Regex("^(K;.+)");

		/// <summary>
		/// Tool lines start with C and contain an S followed by digits.
		/// </summary>
		protected static Regex s_ToolLinesRegex = new Regex("^C.+S\\d+", RegexOptions.Multiline);

		/// <summary>
		/// Requires "*T" and a later "**" on the line.
		/// </summary>
		protected static Regex s_ToolLineCommentRegex = new Regex(".+\\*(T.*)\\*\\*");

		protected static Regex s_ToolLineParametersRegex = new Regex("(\\w)(-?\\d+\\.?\\d*|-)");
	}
}
