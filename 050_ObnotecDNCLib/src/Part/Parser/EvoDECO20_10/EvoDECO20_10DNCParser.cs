/*
 * Parser that only reports EVODECO20ISO_10; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.EvoDECO20_10
{
    public class EvoDECO20_10DNCParser : DNCParserBase
    {

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO20ISO_10;
        }
    }
}
