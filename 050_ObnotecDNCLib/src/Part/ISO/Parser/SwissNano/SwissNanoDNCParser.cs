/*
 * Two parsers that differ only in the machine type they report: SWISSNANO7 or SWISSNANO. Both take
 * all their parsing from DNCParserBase unchanged.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.SwissNano
{
    public class SwissNano7DNCParser : DNCParserBase
    {
        public SwissNano7DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO7;
        }
    }

    public class SwissNanoDNCParser : DNCParserBase
    {
        public SwissNanoDNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO;
        }
    }
}
