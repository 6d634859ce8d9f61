/*
 * Supplies DNCParserBase with machine type SWISSNANO through GetMachineType and adds nothing else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissNano
{
    public class SwissNanoDNCParser : DNCParserBase
    {
        public SwissNanoDNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSNANO;
    }
}
