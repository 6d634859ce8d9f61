/*
 * Supplies DNCParserBase with machine type EVODECO16PTO_10 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO16PTO_10
{
    public class EvoDECO16PTO_10DNCParser : DNCParserBase
    {
        public EvoDECO16PTO_10DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO16PTO_10;
    }
}
