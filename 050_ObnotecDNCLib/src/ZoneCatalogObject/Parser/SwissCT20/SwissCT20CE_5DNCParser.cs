/*
 * Supplies DNCParserBase with machine type CT20CE_5 through GetMachineType and adds nothing else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissCT20
{
    public class SwissCT20CE_5DNCParser : DNCParserBase
    {
        public SwissCT20CE_5DNCParser() : base() {}

        protected override EnumMachineType GetMachineType() => EnumMachineType.CT20CE_5;
    }
}
