/*
 * Supplies the Part.ISO DNCParserBase with machine type SWISSDT26_S through GetMachineType and
 * adds nothing else.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ZoneCatalogObject.Parser.SwissDT26S
{
    public class SwissDT26CE_SDNCParser : DNCParserBase
    {
        public SwissDT26CE_SDNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.SWISSDT26_S;
    }
}
