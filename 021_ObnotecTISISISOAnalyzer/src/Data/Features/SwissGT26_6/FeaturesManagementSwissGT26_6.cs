/*
 * Sets the two inherited flags from the standard default integers at construction, treating zero
 * as off and any other value as on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT26_6
{
    public class FeaturesManagementSwissGT26_6 : FeaturesManagementBase
    {
        public FeaturesManagementSwissGT26_6()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
