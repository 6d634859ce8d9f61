/*
 * Fills the two inherited flags from the standard default integers when constructed; a default of
 * 1 or any other nonzero value sets a flag true, and 0 sets it false.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT38_5_ISO_A
{
    public class FeaturesManagementSwissDT38_5_ISO_A : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT38_5_ISO_A()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
