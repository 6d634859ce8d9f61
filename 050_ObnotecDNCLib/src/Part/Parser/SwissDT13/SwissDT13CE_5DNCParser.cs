/*
 * Parser that only reports SWISSDT13_5; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissDT13
{
    internal class SwissDT13CE_5DNCParser : DNCParserBase
    {

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSDT13_5;
        }
    }
}
