/*
 * Builds the spindle indexing and radius control flags from the standard default integers when
 * constructed; a default of 0 leaves a flag false, and any other value makes it true.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissDT32_5_ISO_A
{
    public class FeaturesManagementSwissDT32_5_ISO_A : FeaturesManagementBase
    {
        public FeaturesManagementSwissDT32_5_ISO_A()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
