/*
 * Parser that only reports SWISSGT13_6; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissGT13
{
    public class SwissGT13_6DNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT13_6;
        }
    }
}
