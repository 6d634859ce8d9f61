/*
 * Builds the spindle indexing and radius control flags from the standard default integers when
 * constructed, treating a nonzero default as on and zero as off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissST26
{
    public class FeaturesManagementSwissST26 : FeaturesManagementBase
    {
        public FeaturesManagementSwissST26()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
