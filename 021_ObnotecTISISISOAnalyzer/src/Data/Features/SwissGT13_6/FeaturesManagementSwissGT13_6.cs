/*
 * Reads the spindle indexing and radius control standard defaults as integers when constructed and
 * sets each flag to true for any nonzero value.
 */
using Obnotec.TISIS.ISOAnalyzer.Data.Extension;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT13_6
{
    public class FeaturesManagementSwissGT13_6 : FeaturesManagementBase
    {
        public FeaturesManagementSwissGT13_6()
        {
            SpindleIndexingActive = StandardParameters.Standard.GetDefaultInt(StandardsKeys.SPINDLE_INDEXING_ACTIVE) != 0;
            ControlRadius = StandardParameters.Standard.GetDefaultInt(StandardsKeys.CONTROL_RADIUS) != 0;
        }
    }
}
