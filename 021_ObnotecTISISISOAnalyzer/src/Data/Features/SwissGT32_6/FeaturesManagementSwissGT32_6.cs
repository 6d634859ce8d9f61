/*
 * Turns the SPINDLE_INDEXING_ACTIVE and CONTROL_RADIUS standard defaults into the two inherited
 * flags when constructed, with any nonzero value meaning on.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT32_6
{
    public class FeaturesManagementSwissGT32_6 : FeaturesManagementBase
    {
        public FeaturesManagementSwissGT32_6()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
