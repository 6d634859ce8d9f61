/*
 * Supplies DNCParserBase with machine type EVODECO10ISO_10 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.EvoDECO10_10
{
    public class EvoDECO10_10DNCParser : DNCParserBase
    {
        public EvoDECO10_10DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.EVODECO10ISO_10;
    }
}
