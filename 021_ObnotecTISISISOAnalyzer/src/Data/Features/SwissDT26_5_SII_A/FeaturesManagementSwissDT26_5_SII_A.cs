/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_5_SII_A
{
    public class FeaturesManagementSwissDT26_5_SII_A : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_5_SII_A()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86056) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86060) != 0);
        }
    }
}
