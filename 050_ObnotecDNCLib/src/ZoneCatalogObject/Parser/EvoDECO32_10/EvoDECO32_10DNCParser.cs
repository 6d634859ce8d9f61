/*
 * Supplies DNCParserBase with machine type EVODECO32ISO_10 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO32_10
{
    public class EvoDECO32_10DNCParser : DNCParserBase
    {
        public EvoDECO32_10DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO32ISO_10;
    }
}
