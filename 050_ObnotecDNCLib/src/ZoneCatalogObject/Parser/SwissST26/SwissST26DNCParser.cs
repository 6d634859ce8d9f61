/*
 * Builds on SwissST26DNCParserBase and reports machine type SWISSST26 through GetMachineType,
 * adding nothing else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissST26
{
    public class SwissST26DNCParser : SwissST26DNCParserBase
    {
        public SwissST26DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSST26;
    }
}
