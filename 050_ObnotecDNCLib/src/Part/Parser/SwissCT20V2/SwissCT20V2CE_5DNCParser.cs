/*
 * Parser that only reports CT20V2CE_5; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissCT20V2
{
    public class SwissCT20V2CE_5DNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.CT20V2CE_5;
        }
    }
}
