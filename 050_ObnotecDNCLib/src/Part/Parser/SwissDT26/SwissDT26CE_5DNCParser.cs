/*
 * Parser that only reports SWISSDT26_5; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissDT26
{
    public class SwissDT26CE_5DNCParser : DNCParserBase
    {

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT26_5;
        }
    }
}
