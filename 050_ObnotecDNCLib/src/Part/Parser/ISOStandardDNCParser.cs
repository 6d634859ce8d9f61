/*
 * Parser that only reports ISOSTANDARD; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser
{
    public class ISOStandardDNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.ISOSTANDARD;
        }
    }
}
