/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;


namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26NCE_5_S
{
    public class FeaturesManagementSwissDT26NCE_5_S : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26NCE_5_S()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86048) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86052) != 0);
        }
    }
}
