/*
 * Parser that takes all its parsing from DNCParserBase and only reports the EVODECO10ISO_10
 * machine type.
 */
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.DNCLib.Part.ISO.Parser.EvoDECO10_10
{
    class EvoDECO10_10DNCParser : DNCParserBase
    {
        public EvoDECO10_10DNCParser()
            : base()
        {
        }

        protected override EnumMachineType GetMachineType()
        {
            return EnumMachineType.EVODECO10ISO_10;
        }
    }
}
