/*
 * Parser that takes all its parsing from DNCParserBase and only reports the CT20CE_5 machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissCT20
{
    public class SwissCT20CE_5DNCParser : DNCParserBase
    {
        public SwissCT20CE_5DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20CE_5;
        }
    }
}
