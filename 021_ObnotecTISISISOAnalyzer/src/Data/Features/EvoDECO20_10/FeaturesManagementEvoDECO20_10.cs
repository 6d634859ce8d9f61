/*
 * Reads the SPINDLE_INDEXING_ACTIVE and CONTROL_RADIUS standard defaults when constructed and
 * stores each as a flag that is true for any nonzero value.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO20_10
{
    public class FeaturesManagementEvoDECO20_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO20_10()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
