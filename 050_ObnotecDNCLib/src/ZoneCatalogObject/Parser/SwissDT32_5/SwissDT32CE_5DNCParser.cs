/*
 * Supplies DNCParserBase with machine type SWISSDT32 through GetMachineType and adds nothing else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT32_5
{
    public class SwissDT32CE_5DNCParser : DNCParserBase
    {
        public SwissDT32CE_5DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT32;
    }
}
