/*
 * Builds on SwissST26DNCParserBase and reports machine type SWISSST26_NCE through GetMachineType,
 * adding nothing else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissST26
{
    public class SwissST26NCEDNCParser : SwissST26DNCParserBase
    {
        public SwissST26NCEDNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSST26_NCE;
    }
}
