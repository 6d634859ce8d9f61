/*
 * Reads the spindle indexing and radius control standard defaults as integers when constructed and
 * stores each as a flag that is true unless the value is zero.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.MultiSwiss
{
    public class FeaturesManagementMulti : FeaturesManagementBase
    {
        public FeaturesManagementMulti()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
