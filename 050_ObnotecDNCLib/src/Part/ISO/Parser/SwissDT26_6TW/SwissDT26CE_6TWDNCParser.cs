/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSDT26_6TW machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_6TW
{
    public class SwissDT26CE_6TWDNCParser : DNCParserBase
    {
        public SwissDT26CE_6TWDNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_6TW;
        }
    }
}
