
/*
 * Part parser that fixes DNCParserBase's machine type at SWISSGT26_6 and adds nothing else.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissGT26_V2
{
    public class SwissGT26V2_6DNCParser : DNCParserBase
    {
        public SwissGT26V2_6DNCParser() { }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
