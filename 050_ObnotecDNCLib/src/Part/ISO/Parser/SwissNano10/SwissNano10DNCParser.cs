/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSNANO10 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissNano10
{
    public class SwissNano10DNCParser : DNCParserBase
    {
        public SwissNano10DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO10;
        }
    }
}
