/*
 * Supplies DNCParserBase with machine type EVODECO10PTO_10 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO10PTO_10
{
    public class EvoDECO10PTO_10DNCParser : DNCParserBase
    {
        public EvoDECO10PTO_10DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO10PTO_10;
    }
}
