/*
 * Sets SpindleIndexingActive and ControlRadius from the standard default integers at construction,
 * so a default of 5 gives true and a default of 0 gives false.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13V3_6
{
    public class FeaturesManagementSwissGT13V3_6 : FeaturesManagementBase
    {
        public FeaturesManagementSwissGT13V3_6()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
