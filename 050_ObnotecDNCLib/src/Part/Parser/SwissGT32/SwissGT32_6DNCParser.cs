/*
 * Parser that only reports SWISSGT32_6; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissGT32
{
    public class SwissGT32_6DNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSGT32_6;
        }
    }
}
