/*
 * Parser that only reports CT20CE_5; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissCT20
{
    public class SwissCT20CE_5DNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20CE_5;
        }
    }
}
