/*
 * Sets the two inherited flags from the standard default integers at construction, treating any
 * nonzero SPINDLE_INDEXING_ACTIVE or CONTROL_RADIUS value as on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features
{
    public class FeaturesManagementSwissDt13E : FeaturesManagementBase
    {
        public FeaturesManagementSwissDt13E()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
