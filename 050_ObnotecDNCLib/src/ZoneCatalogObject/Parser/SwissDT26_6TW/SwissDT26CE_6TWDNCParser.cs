/*
 * Supplies DNCParserBase with machine type SWISSDT26_6TW through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT26_6TW
{
    public class SwissDT26CE_6TWDNCParser : DNCParserBase
    {
        public SwissDT26CE_6TWDNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT26_6TW;
    }

}
