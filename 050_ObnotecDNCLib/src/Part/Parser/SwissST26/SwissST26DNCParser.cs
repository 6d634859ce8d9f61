/*
 * Reports SWISSST26 as its machine type; all parsing comes from SwissST26DNCParserBase.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.Parser.SwissST26
{
    public class SwissST26DNCParser : SwissST26DNCParserBase
    {
        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.SWISSST26;
        }        
    }
}
