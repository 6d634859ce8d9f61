/*
 * Supplies DNCParserBase with machine type SWISSDT26_5 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT26
{
    public class SwissDT26CE_5DNCParser : DNCParserBase
    {

        public SwissDT26CE_5DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT26_5;
    }
}
