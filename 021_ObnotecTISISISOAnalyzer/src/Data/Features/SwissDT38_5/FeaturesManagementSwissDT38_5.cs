/*
 * Turns the SPINDLE_INDEXING_ACTIVE and CONTROL_RADIUS standard defaults into flags at
 * construction, with any nonzero value meaning on and zero meaning off.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT38_5
{
    public class FeaturesManagementSwissDT38_5 : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT38_5()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
