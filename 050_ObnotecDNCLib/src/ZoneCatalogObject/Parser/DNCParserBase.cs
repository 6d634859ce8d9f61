using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Obnotec.DNCLib.ZoneCatalogObject.Data;

namespace Obnotec.DNCLib.ZoneCatalogObject.Parser
{
	public abstract partial class DNCParserBase
	{
		/// <summary>
		/// Captures the digits after "Machine =" or "Machine &lt;", so "Machine = 7" gives "7".
		/// </summary>
		protected static Regex s_MachineTypeRegex = new Regex(@"Machine\s*[=<]\s*(\d+)");
		/// <summary>
		/// Matches from "Zone" to the end of that line, since . stops at a newline; text before
		/// "Zone" on the line is dropped.
		/// </summary>
		protected static Regex s_ZoneLinesRegex = new Regex(@"(?<ZoneLine>Zone.*)");
		protected static Regex s_ZoneCommentRegex = new Regex(@"(?<ZoneLine>.*?)/\*\s*(?<Comment>.*?)\s*\*/");
		/// <summary>
		/// Values match an optional sign followed by digits with an optional decimal point, so
		/// "XOff = -1.5" gives -1.5 for XOff.
		/// </summary>
		protected static Regex s_ZoneParametersRegex = new Regex(@"(?<Parameter>\w+)\s*=\s*(?<Value>[-+]?\d*\.?\d+)");
		/// <summary>
		/// The value runs lazily up to the first semicolon, so U2 = "text"; gives "text" with its
		/// quotes, which are stripped later.
		/// </summary>
		protected static Regex s_ZoneInfosRegex = new Regex(@"(?<Info>U\d+)\s*=\s*(?<Value>.*?);");

		#region Methodos
		public virtual ZoneCatalog GetZoneCatalog(string _FileName)
		{
			var l_oResult = new ZoneCatalog();
			// Decodes with code page 850, while the static GetMachineType reads files with the
			// default encoding.
			string l_sContent = File.ReadAllText(_FileName, Encoding.GetEncoding(850));

			// Zones are added before the header infos; GetArticlesWithContent does the same with
			// text already in memory.
			l_oResult.AddRange(GetZones(l_sContent));
			l_oResult.AddRange(GetZoneInfos(l_sContent));

			return l_oResult;
		}

		public virtual ZoneCatalog GetArticlesWithContent(string _Content)
		{
			var l_oResult = new ZoneCatalog();
			l_oResult.AddRange(GetZones(_Content));
			l_oResult.AddRange(GetZoneInfos(_Content));
			return l_oResult;
		}

		public virtual IEnumerable<Zone> GetZones(string _ZonesContent)
		{
			var l_oResult = new List<Zone>();

			//	Zonen aus der ZonenDatei cutten
			var l_oZoneMatches = s_ZoneLinesRegex.Matches(_ZonesContent);
			foreach (Match l_oMatch in l_oZoneMatches)
			{
				string l_sComment = "";
				// Parameters missing from a line keep these zero defaults, so a line without Old
				// gives RefZoneNumber 0.
				int l_nZone = default(int);
				int l_rOldZone = default(int);
				double l_nXOffset = default(double);
				double l_nYOffset = default(double);
				double l_nAngle = default(double);

				//	Zeile kommentar rausholen
				string l_sZoneLine = l_oMatch.Groups["ZoneLine"].Value;
				Match l_oCommentMatch = s_ZoneCommentRegex.Match(l_sZoneLine);
				// One zone line without a comment aborts the whole parse, not just that zone.
				if (!l_oCommentMatch.Success)
					throw new DNCParserException("Der Kommentar in der Nullpunktblock Zeile konnte nicht erkannt werden");

				try
				{
					//	Kommentar
					l_sComment = l_oCommentMatch.Groups["Comment"].Value;

					//	Zonen-Parameter extrahieren
					l_sZoneLine = l_oCommentMatch.Groups["ZoneLine"].Value;
					var l_oZoneParameterMatches = s_ZoneParametersRegex.Matches(l_sZoneLine);
					foreach (Match l_oZoneMatch in l_oZoneParameterMatches)
					{
						string l_sParameter = l_oZoneMatch.Groups["Parameter"].Value;
						string l_sValue = l_oZoneMatch.Groups["Value"].Value;

						// Names compare case-sensitively and unknown names are ignored; a repeated
						// name keeps its last value, and a decimal value for Init or Old makes
						// int.Parse throw.
						if (string.Equals(l_sParameter, "Init"))
							l_nZone = int.Parse(l_sValue, CultureInfo.InvariantCulture);
						else if (string.Equals(l_sParameter, "Old"))
							l_rOldZone = int.Parse(l_sValue, CultureInfo.InvariantCulture);
						else if (string.Equals(l_sParameter, "XOff"))
							l_nXOffset = double.Parse(l_sValue, CultureInfo.InvariantCulture);
						else if (string.Equals(l_sParameter, "YOff"))
							l_nYOffset = double.Parse(l_sValue, CultureInfo.InvariantCulture);
						else if (string.Equals(l_sParameter, "Angle"))
							l_nAngle = double.Parse(l_sValue, CultureInfo.InvariantCulture);
					}
				}
				catch (Exception ex)
				{
					// l_nZone holds only what was parsed before the failure, so it reads 0 when
					// Init is absent or comes after the failing parameter.
					throw new DNCParserException(string.Format("Der Nullpunktblock {0} hat nicht funktioniert", l_nZone), ex);
				}

				var l_oResultZone = new Zone();
				l_oResultZone.Number = l_nZone;
				l_oResultZone.RefZoneNumber = l_rOldZone;
				l_oResultZone.Comment = l_sComment;
				l_oResultZone.XOffset = l_nXOffset;
				l_oResultZone.YOffset = l_nYOffset;
				l_oResultZone.Angle = l_nAngle;

				l_oResult.Add(l_oResultZone);

			}

			return l_oResult;
		}

		public virtual ZoneCatalogInfos GetZoneInfos(string _Content)
		{
			var l_oResult = new ZoneCatalogInfos();
			// Scans the whole content, so U entries anywhere in the file count, and a later entry
			// with the same key overwrites an earlier one.
			var l_oInfoMatches = s_ZoneInfosRegex.Matches(_Content);
			foreach (Match l_oMatch in l_oInfoMatches)
			{
				string l_sInfo = l_oMatch.Groups["Info"].Value;
				string l_sValue = l_oMatch.Groups["Value"].Value;

				// Only U0 to U4 are read; other numbers such as U5 are ignored.
				if (string.Equals(l_sInfo, "U0"))
				{
					// Quotes are removed anywhere in the value, not just at its ends, before
					// trimming.
					l_oResult.ActiveMeasureSystem = l_sValue.Replace("\"", "").Trim();
				}
				else if (string.Equals(l_sInfo, "U1"))
				{
					l_oResult.Author = l_sValue.Replace("\"", "").Trim();
				}
				else if (string.Equals(l_sInfo, "U2"))
				{
					l_oResult.Comment = l_sValue.Replace("\"", "").Trim();
				}
				else if (string.Equals(l_sInfo, "U3"))
				{
					try
					{
						l_oResult.MachineType = (EnumMachineType)Enum.Parse(typeof(EnumMachineType), l_sValue.Replace("\"", "").Trim());
					}
					catch (Exception)
					{
						// A U3 value that is no known machine type falls back to UNKNOWN rather than
						// failing.
						l_oResult.MachineType = EnumMachineType.UNKNOWN;
					}
				}
				else if (string.Equals(l_sInfo, "U4"))
				{
					// U4 has no fallback, so a name that is not an EnumUnit member lets Enum.Parse
					// throw out of this method.
					l_oResult.Unit = (EnumUnit)Enum.Parse(typeof(EnumUnit), l_sValue.Replace("\"", "").Trim());
				}
            }
			return l_oResult;
		}
		#endregion

		#region Statische Methoden
		public static EnumMachineType GetMachineType(string _FileName)
		{
			string l_sContent = File.ReadAllText(_FileName);
			// Only the first Machine match in the file counts.
			Match l_oMatch = s_MachineTypeRegex.Match(l_sContent);
			if (l_oMatch.Success)
			{
				EnumMachineType l_eResult;
				// A numeric string parses to that underlying value even when it names no declared
				// member; a number too large for the underlying type fails and falls through to
				// UNKNOWN.
				if (Enum.TryParse(l_oMatch.Groups[1].Value, out l_eResult))
				{
					return l_eResult;
				}
			}

			return EnumMachineType.UNKNOWN;
		}

		/// <summary>
		/// Each concrete parser must implement this instance overload.
		/// </summary>
		protected abstract EnumMachineType GetMachineType();
		#endregion
	 
    }
}
