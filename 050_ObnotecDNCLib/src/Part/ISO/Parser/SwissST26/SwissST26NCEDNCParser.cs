/*
 * Parser built on SwissST26DNCParserBase rather than DNCParserBase. It inherits that base's
 * behaviour and only reports the SWISSST26_NCE machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissST26
{
    public class SwissST26NCEDNCParser : SwissST26DNCParserBase
    {
        public SwissST26NCEDNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSST26_NCE;
        }
    }
}
