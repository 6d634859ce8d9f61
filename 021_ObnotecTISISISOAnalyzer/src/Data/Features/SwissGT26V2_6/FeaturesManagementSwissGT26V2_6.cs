/*
 * Feature management that keeps the base class defaults but switches spindle indexing off for this
 * machine variant.
 */
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Data.Features.SwissGT26V2_6
{
    public class FeaturesManagementSwissGT26V2_6 : FeaturesManagementBase
    {
        #region Constructor

        public FeaturesManagementSwissGT26V2_6()
            : base()
        {
            SpindleIndexingActive = false;
        }
        #endregion 
    }
}
