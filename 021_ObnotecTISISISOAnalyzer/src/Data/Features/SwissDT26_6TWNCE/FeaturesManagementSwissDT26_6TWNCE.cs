/*
 * Reads the two standard defaults for spindle indexing and radius control at construction and
 * stores each as a flag, where zero means off and every other value means on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_6TWNCE
{
    public class FeaturesManagementSwissDT26_6TWNCE : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_6TWNCE()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
