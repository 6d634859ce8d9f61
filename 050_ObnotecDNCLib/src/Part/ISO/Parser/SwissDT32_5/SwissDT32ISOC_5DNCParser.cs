/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSDT32 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT32_5
{
    public class SwissDT32ISOC_5DNCParser : DNCParserBase
    {
        public SwissDT32ISOC_5DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT32;
        }
    }
}
