/*
 * Sets SpindleIndexingActive and ControlRadius from the standard default integers when
 * constructed, treating any nonzero value as on and zero as off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano10
{
    public class FeaturesManagementSwissNano10 : FeaturesManagementBase
    {
        public FeaturesManagementSwissNano10()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
