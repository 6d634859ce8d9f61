/*
 * Contract for building one machine-state summary from a list of machine states, on top of the
 * generic repository operations.
 */
using SolroTro.OEE.DataModel.State;
using System.Collections.Generic;

namespace SolroTro.OEE.Database.Repository
{
    public interface IMachineStateSummaryRepository : IRepository<MachineStateSummary>
    {
        #region Operations

        MachineStateSummary CreateMachineStateSummary(IList<MachineStateBase> _MachineStates);

        #endregion
    }
}
