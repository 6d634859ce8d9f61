/*
 * Sets the two inherited flags from the SPINDLE_INDEXING_ACTIVE and CONTROL_RADIUS standard
 * defaults at construction; any nonzero value turns a flag on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissST26NCE
{
    public class FeaturesManagementSwissST26NCE : FeaturesManagementBase
    {
        public FeaturesManagementSwissST26NCE()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
