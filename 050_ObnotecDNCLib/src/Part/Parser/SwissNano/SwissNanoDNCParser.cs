/*
 * Parser that only reports SWISSNANO; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissNano
{
    public class SwissNanoDNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSNANO;
        }
    }
}
