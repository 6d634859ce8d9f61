/*
 * Supplies DNCParserBase with machine type CT20V2CE_5 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissCT20V2
{
    public class SwissCT20V2CE_5DNCParser : DNCParserBase
    {
        public SwissCT20V2CE_5DNCParser() : base() { }
      
        protected override EnumMachineType GetMachineType() => EnumMachineType.CT20V2CE_5;
    }
}
