/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_HP
{
    public class FeaturesManagementSwissDT13_HP : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT13_HP()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86096) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86100) != 0);
        }
    }
}
