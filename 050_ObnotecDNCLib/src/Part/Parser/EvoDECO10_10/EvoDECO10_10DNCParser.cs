/*
 * Parser that only reports EVODECO10ISO_10; everything else comes from DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.EvoDECO10_10
{
    internal class EvoDECO10_10DNCParser : DNCParserBase
    {

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10ISO_10;
        }
    }
}
