using System;

namespace Obnotec.DNCLib.ArticleCatalog.Parser
{
    /// <summary>
    /// The two steps DNCParserFactory chains: the raw content gives the catalog's machine type
    /// (the "_SYSTEM,(...),,((`iso'))" line DNCParserBase.GetMachineTypeFromContent reads), and the
    /// machine type gives the parser of GetParserForMachineType. The file extension alone names no
    /// machine: article catalogs are .wpf (.tibe when encrypted) whatever the machine, so no parser
    /// follows from it.
    /// </summary>
    internal static class DNCParserFactoryExtensions
    {
        internal static EnumMachineType ParseRawDigitizedCommand(this string _FileContent)
        {
            return DNCParserBase.GetMachineTypeFromContent(_FileContent);
        }

        internal static DNCParserBase ToParser(this EnumMachineType _MachineType)
        {
            return DNCParserFactory.GetParserForMachineType(_MachineType);
        }

        internal static DNCParserBase ToParser(this string _FileExtension)
        {
            throw new NotSupportedException("not determined: the extension '" + _FileExtension + "' does not say which machine's article catalog parser reads the file.");
        }
    }
}
