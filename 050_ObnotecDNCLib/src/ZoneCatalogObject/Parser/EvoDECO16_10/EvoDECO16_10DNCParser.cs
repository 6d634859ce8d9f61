/*
 * Supplies DNCParserBase with machine type EVODECO16ISO_10 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO16_10
{
    public class EvoDECO16_10DNCParser : DNCParserBase
    {
        public EvoDECO16_10DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO16ISO_10;
    }
}
