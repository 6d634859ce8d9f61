/*
 * Parser that only reports EVODECO32ISO_10; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.EvoDECO32_10
{
    public class EvoDECO32_10DNCParser : DNCParserBase
    {

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO32ISO_10;
        }
    }
}
