using PreventiveMaintenance.Controls.Views.History.Data;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;

namespace PreventiveMaintenance.Controls.Managers
{
    /// <summary>
    /// Fills the rows of the history view.
    /// </summary>
    internal static class OperationHistoryManager
    {
        /// <summary>
        /// The row shows this history entry.
        /// </summary>
        internal static void SetOperationHistoryHistoryEntry(this OperationHistory _OperationHistory, HistoryEntry _HistoryEntry)
        {
            _OperationHistory.HistoryEntry = _HistoryEntry;
        }
    }
}
