/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_S
{
    public class FeaturesManagementSwissDT26_5_S : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_5_S()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86016) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86020) != 0);
        }
    }
}
