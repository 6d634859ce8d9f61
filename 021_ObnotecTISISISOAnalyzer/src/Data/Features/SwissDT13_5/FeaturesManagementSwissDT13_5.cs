/*
 * Turns the SPINDLE_INDEXING_ACTIVE and CONTROL_RADIUS standard defaults into the two inherited
 * flags at construction, so a default of 1 switches a flag on and 0 switches it off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT13_5
{
    public partial class FeaturesManagementSwissDT13_5 : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT13_5()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
