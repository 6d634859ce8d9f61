using System;

namespace PreventiveMaintenance.Controls.Views.History.Data
{
    public partial class OperationHistory
    {
        /// <summary>
        /// The value the row is grouped by (the date, commentary or author of the entry).
        /// </summary>
        public object GroupByDescription
        {
            get { return PropertyGroupBy; }
            set { PropertyGroupBy = value; }
        }

        /// <summary>
        /// Date of the history entry.
        /// </summary>
        public DateTime DateTime => HistoryEntry.Date;
    }
}
