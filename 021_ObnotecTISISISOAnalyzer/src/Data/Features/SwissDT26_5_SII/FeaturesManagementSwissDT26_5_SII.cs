/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_SII
{
    public class FeaturesManagementSwissDT26_5_SII : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_5_SII()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86072) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86076) != 0);
        }
    }
}
