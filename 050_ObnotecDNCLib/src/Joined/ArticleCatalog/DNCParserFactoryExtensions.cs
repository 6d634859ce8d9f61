namespace Obnotec.DNCLib.ArticleCatalog.Parser
{
    /// <summary>
    /// The two steps DNCParserFactory chains: the raw content gives the catalog's machine type
    /// (the "_SYSTEM,(...),,((`iso'))" line DNCParserBase.GetMachineTypeFromContent reads), and the
    /// machine type gives the parser of GetParserForMachineType.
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
    }
}
