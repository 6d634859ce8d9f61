/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSDT26_5TW machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT26_5TW
{
    public class SwissDT26CE_5TWDNCParser : DNCParserBase
    {
        public SwissDT26CE_5TWDNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5TW;
        }
    }
}
