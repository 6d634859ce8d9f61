/*
 * Sets two feature flags inherited from FeaturesManagementBase at construction, each true only
 * when its embedded 32-bit value is nonzero.
 */
using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_S
{
    public class FeaturesManagementSwissDT13_S : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT13_S()
        {
            this.LimitedAxisDirection = (EmbeddedDataReader.ReadInt32(86088) != 0);
            this.HasInstructionHeadStroke = (EmbeddedDataReader.ReadInt32(86092) != 0);
        }
    }
}
