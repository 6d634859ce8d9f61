/*
 * Supplies DNCParserBase with machine type SWISSDT26_5TW through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT26_5TW
{
    public class SwissDT26CE_5TWDNCParser : DNCParserBase
    {
        public SwissDT26CE_5TWDNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT26_5TW;
    }

}
