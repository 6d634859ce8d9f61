/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10PTO_10
{
    public class FeaturesManagementEvoDECO10PTO_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO10PTO_10()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86128) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86132) != 0);
        }
    }
}
