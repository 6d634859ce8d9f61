/*
 * Reports ISOSTANDARD, derives from the DNCParserBase named in full in
 * Obnotec.DNCLib.Part.ISO.Parser, and has no explicit constructor.
 */
using Obnotec.DNCLib.ArticleCatalog.Parser;
using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ArticleCatalog.Parser
{
    public class ISOStandardDNCParser : Obnotec.DNCLib.Part.ISO.Parser.DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.ISOSTANDARD;
        }
    }
}
