/*
 * Supplies DNCParserBase with machine type SWISSDT13_5 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT13
{
    public class SwissDT13CE_5DNCParser : DNCParserBase
    {
        public SwissDT13CE_5DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT13_5;
    }
}
