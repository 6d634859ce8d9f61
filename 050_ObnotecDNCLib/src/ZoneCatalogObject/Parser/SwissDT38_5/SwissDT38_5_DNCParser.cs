/*
 * Supplies DNCParserBase with machine type SWISSDT38 through GetMachineType and adds nothing else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT38_5
{
    public class SwissDT38_5_DNCParser : DNCParserBase
    {
        public SwissDT38_5_DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT38;
    }
}
