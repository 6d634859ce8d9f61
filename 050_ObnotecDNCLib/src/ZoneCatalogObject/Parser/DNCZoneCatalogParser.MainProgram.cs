// The zone catalog document (027) writes a zone catalog back as text and copies
// it to another file. The machine-specific zone writers stand nowhere (their base is missing and
// they are left out), so the text is the inverse of what DNCParserBase reads: the Machine line, the
// U0..U4 header infos and one "Zone Init= Old= XOff= YOff= Angle= /* comment */" line per zone, in
// code page 850 like the files the parser reads.
using System.Globalization;
using System.IO;
using System.Text;
using Obnotec.DNCLib.ZoneCatalogObject.Data;

namespace Obnotec.DNCLib.ZoneCatalogObject.Parser
{
    public static class DNCZoneCatalogParser
    {
        /// <summary>The text of the catalog (_CatalogPath and _CatalogName are where it comes from and its name).</summary>
        public static string Generate(string _CatalogPath, ZoneCatalog _Catalog, string _CatalogName)
        {
            ZoneCatalogInfos infos = _Catalog.Informations;
            StringBuilder text = new StringBuilder();
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Machine = {0}", (int)infos.MachineType));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "U0 = \"{0}\";", infos.ActiveMeasureSystem));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "U1 = \"{0}\";", infos.Author));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "U2 = \"{0}\";", infos.Comment));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "U3 = \"{0}\";", infos.MachineType));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "U4 = \"{0}\";", infos.Unit));
            foreach (Zone zone in _Catalog.Zones)
            {
                text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Zone Init={0} Old={1} XOff={2} YOff={3} Angle={4} /* {5} */",
                    zone.Number, zone.RefZoneNumber, zone.XOffset, zone.YOffset, zone.Angle, zone.Comment));
            }
            return text.ToString();
        }

        /// <summary>Writes the catalog's text to the file _CopyName.</summary>
        public static void Copy(string _CatalogPath, ZoneCatalog _Catalog, string _CopyName)
        {
            File.WriteAllText(_CopyName, Generate(_CatalogPath, _Catalog, Path.GetFileNameWithoutExtension(_CopyName)), Encoding.GetEncoding(850));
        }
    }
}
