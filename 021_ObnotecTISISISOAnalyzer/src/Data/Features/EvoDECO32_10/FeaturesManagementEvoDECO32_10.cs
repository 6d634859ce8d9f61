/*
 * Fills the spindle indexing and radius control flags from the standard default integers at
 * construction; zero switches a flag off and any other value switches it on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO32_10
{
    public class FeaturesManagementEvoDECO32_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO32_10()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
