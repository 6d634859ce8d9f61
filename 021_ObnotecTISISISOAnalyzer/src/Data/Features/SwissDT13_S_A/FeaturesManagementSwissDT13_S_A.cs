/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_S_A
{
    public class FeaturesManagementSwissDT13_S_A : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT13_S_A()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86064) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86068) != 0);
        }
    }
}
