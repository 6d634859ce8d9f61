/*
 * Sets the spindle indexing and radius control flags from the standard default integers at
 * construction, treating any nonzero value as on and zero as off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.CT20CE_5
{
    public class FeaturesManagementCT20CE_5 : FeaturesManagementBase
    {
        public FeaturesManagementCT20CE_5()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
