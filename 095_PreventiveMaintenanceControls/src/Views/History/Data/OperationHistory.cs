/*
 * A bindable history row that pairs a HistoryEntry with commentary text and a grouping key for
 * display. Only PropertyGroupBy raises PropertyChanged here. Commentary and HistoryEntry are
 * auto-properties, so setting them sends no notification.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Support;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;

namespace PreventiveMaintenance.Controls.Views.History.Data
{
    public partial class OperationHistory : INotifyPropertyChanged
    {
        private object m_propertyGroupBy;

        public string Commentary { get; set; }

        public HistoryEntry HistoryEntry { get; set; }

        public object PropertyGroupBy
        {
            get
            {
                return m_propertyGroupBy;
            }
            set
            {
                m_propertyGroupBy = value;
                // The name is passed explicitly from the string table, so listeners receive
                // whatever that entry holds and not the CallerMemberName default.
                OnPropertyChanged(StringTable.ReadString(3019));
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate to a local first means an unsubscribe between the null check
            // and Invoke cannot cause a null dereference.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler == null)
            {
                return;
            }
            handler.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
