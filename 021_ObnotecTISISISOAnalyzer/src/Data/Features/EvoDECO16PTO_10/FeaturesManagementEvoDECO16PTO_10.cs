/*
 * Sets SpindleIndexingActive and ControlRadius from the standard default integers when
 * constructed; a default of 0 gives false, and 1 or any other nonzero value gives true.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO16PTO_10
{
    public class FeaturesManagementEvoDECO16PTO_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO16PTO_10()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
