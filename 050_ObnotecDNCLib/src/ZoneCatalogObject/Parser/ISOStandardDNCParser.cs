/*
 * Derives from the fully qualified Part.ISO DNCParserBase and reports machine type UNKNOWN, so no
 * specific machine type is attached.
 */
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ZoneCatalogObject.Parser
{
    public class ISOStandardDNCParser : Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase
    {
        public ISOStandardDNCParser() : base() { }

        protected override EnumMachineType GetMachineType() => EnumMachineType.UNKNOWN;
    }

}
