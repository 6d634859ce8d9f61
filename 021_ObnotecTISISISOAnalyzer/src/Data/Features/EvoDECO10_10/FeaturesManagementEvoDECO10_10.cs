/*
 * Builds its feature flags from the standard defaults: SPINDLE_INDEXING_ACTIVE and CONTROL_RADIUS
 * are read as integers, and any nonzero value turns the matching flag on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO10_10
{
    public class FeaturesManagementEvoDECO10_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO10_10()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
