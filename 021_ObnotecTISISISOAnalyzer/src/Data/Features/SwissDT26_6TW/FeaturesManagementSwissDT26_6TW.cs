/*
 * Sets the spindle indexing and radius control flags from the standard default integers when
 * constructed; any nonzero value, such as 2, turns the matching flag on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT26_6TW
{
    public class FeaturesManagementSwissDT26_6TW : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT26_6TW()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
