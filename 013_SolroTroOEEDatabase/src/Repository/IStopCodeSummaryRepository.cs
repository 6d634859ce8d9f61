/*
 * Declares a StopCodeSummary repository adding one operation that creates a summary from a
 * stop-code list.
 */
using System.Collections.Generic;
using SolroTro.OEE.DataModel.StopCode;
using SolroTro.ServiceInterface.Error;

namespace SolroTro.OEE.Database.Repository
{
    public interface IStopCodeSummaryRepository : IRepository<StopCodeSummary>
    {
        StopCodeSummary CreateStopCodeSummary(IList<StopCodeBase> _StopCodes);
    }
}
