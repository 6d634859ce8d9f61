using System.Collections.ObjectModel;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

// Members of 012's preventive-maintenance model under the names the converters of this part read.
// The namespace is the one HistoryToDateTextConverter imports.
namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Machine
{
    internal static class PreventiveMaintenanceNames
    {
        extension(SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History.History _History)
        {
            /// <summary>Entries of the history (the declared Entries queue).</summary>
            public ObservableCollection<HistoryEntry> MonthHistoryEntries => _History.Entries;
        }
    }
}

namespace SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations
{
    internal static class OperationNames
    {
        extension(OperationBase _Operation)
        {
            /// <summary>
            /// Time after which the operation is to be executed, in seconds (the declared PeriodTime in
            /// minutes, as PeriodSecond).
            /// </summary>
            public int EstimatedExecutionTime => _Operation.PeriodSecond;
        }
    }
}
