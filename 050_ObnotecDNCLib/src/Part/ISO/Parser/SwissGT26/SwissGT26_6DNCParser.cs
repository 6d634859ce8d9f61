/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSGT26_6 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissGT26
{
    public class SwissGT26_6DNCParser : DNCParserBase
    {
        public SwissGT26_6DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
