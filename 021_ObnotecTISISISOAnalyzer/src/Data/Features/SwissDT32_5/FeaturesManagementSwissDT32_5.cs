/*
 * Sets SpindleIndexingActive and ControlRadius from the standard default integers at construction,
 * treating any nonzero value as on and zero as off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT32_5
{
    public class FeaturesManagementSwissDT32_5 : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT32_5()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
