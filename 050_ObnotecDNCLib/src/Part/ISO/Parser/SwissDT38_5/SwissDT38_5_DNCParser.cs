/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSDT38 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT38_5
{
    public class SwissDT38_5_DNCParser : DNCParserBase
    {
        public SwissDT38_5_DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT38;
        }
    }
}
