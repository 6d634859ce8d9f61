/*
 * Reports SWISSST26_NCE as its machine type; all parsing comes from SwissST26DNCParserBase.
 */
namespace Obnotec.DNCLib.Part.Parser.SwissST26
{
    public class SwissST26NCEDNCParser : SwissST26DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSST26_NCE;
        }        
    }
}
