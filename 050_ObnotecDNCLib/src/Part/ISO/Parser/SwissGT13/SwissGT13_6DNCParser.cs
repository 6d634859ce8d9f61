/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSGT13_6 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissGT13
{
    public class SwissGT13_6DNCParser : DNCParserBase
    {
        public SwissGT13_6DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT13_6;
        }
    }
}
