/*
 * Sets the two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO20PTO_10
{
    public class FeaturesManagementEvoDECO20PTO_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO20PTO_10()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86104) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86108) != 0);
        }
    }
}
