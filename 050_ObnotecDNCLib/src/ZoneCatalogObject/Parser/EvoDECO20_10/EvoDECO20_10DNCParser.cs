/*
 * Supplies DNCParserBase with machine type EVODECO20ISO_10 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO20_10
{
    public class EvoDECO20_10DNCParser : DNCParserBase
    {
        public EvoDECO20_10DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO20ISO_10;
    }
}
