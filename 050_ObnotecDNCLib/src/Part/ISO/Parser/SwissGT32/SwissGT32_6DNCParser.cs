/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSGT32_6 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissGT32
{
    public class SwissGT32_6DNCParser : DNCParserBase
    {
        public SwissGT32_6DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT32_6;
        }
    }
}
