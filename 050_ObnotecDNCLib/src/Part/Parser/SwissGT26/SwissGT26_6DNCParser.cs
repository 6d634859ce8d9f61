/*
 * Parser that only reports SWISSGT26_6; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissGT26
{
    public class SwissGT26_6DNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT26_6;
        }
    }
}
