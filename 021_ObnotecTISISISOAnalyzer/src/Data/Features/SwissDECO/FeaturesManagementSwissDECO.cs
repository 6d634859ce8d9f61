/*
 * Fills SpindleIndexingActive and ControlRadius from the standard default integers at
 * construction; a default of 0 gives false, and any other value gives true.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDECO
{
    public class FeaturesManagementSwissDECO : FeaturesManagementBase
    {
        public FeaturesManagementSwissDECO()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
