/*
 * Fills the spindle indexing and radius control flags from the standard default integers at
 * construction; a default of 0 gives false, and any other value gives true.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano
{
    public class FeaturesManagementSwissNano : FeaturesManagementBase
    {
        public FeaturesManagementSwissNano()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
