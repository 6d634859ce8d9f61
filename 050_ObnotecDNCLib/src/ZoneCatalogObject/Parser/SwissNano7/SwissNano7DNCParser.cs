/*
 * Supplies DNCParserBase with machine type SWISSNANO7 through GetMachineType and adds nothing
 * else.
 */
namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissNano7
{
    public class SwissNano7DNCParser : DNCParserBase
    {
        public SwissNano7DNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSNANO7;
    }
}
