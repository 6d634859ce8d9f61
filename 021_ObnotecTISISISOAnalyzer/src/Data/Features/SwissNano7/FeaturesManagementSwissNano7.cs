/*
 * Reads the two standard defaults for spindle indexing and radius control at construction and
 * stores each as a flag that is true unless the value is zero.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissNano7
{
    public class FeaturesManagementSwissNano7 : FeaturesManagementBase
    {
        public FeaturesManagementSwissNano7()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
