/*
 * Parser that takes all its parsing from DNCParserBase and only reports the SWISSDT13_5 machine
 * type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissDT13
{
    class SwissDT13CE_5DNCParser : DNCParserBase
    {
        public SwissDT13CE_5DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }
    }
}
