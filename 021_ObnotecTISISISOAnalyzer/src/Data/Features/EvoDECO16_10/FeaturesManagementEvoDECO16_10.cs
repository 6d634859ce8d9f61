/*
 * Turns the standard default integers for spindle indexing and radius control into the two
 * inherited flags at construction, with nonzero meaning on and zero meaning off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.EvoDECO16_10
{
    public class FeaturesManagementEvoDECO16_10 : FeaturesManagementBase
    {
        public FeaturesManagementEvoDECO16_10()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
