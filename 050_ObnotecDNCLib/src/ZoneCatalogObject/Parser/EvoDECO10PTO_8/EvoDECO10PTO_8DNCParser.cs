/*
 * Supplies DNCParserBase with machine type EVODECO10PTO_8 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO10PTO_8
{
    public class EvoDECO10PTO_8DNCParser : DNCParserBase
    {
        public EvoDECO10PTO_8DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO10PTO_8;
    }
}
