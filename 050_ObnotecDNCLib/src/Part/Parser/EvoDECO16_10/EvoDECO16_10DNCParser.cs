/*
 * Parser that only reports EVODECO16ISO_10; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.EvoDECO16_10
{
    internal class EvoDECO16_10DNCParser : DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO16ISO_10;
        }
    }
}
