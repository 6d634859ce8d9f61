/*
 * Shows a machine's history in a WPF user control that acts as its own binding source, raising
 * PropertyChanged for every settable property. When the control loads, and again on the refresh
 * button, RefreshHistory reads the filter properties and fetches elements from the machine taken
 * from DataContext on a new background thread. It then marshals the result back through the
 * Dispatcher to replace HistoryElements. Setting the date or count properties also switches on
 * their filter flags, so the order of assignments decides which filter a refresh uses.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using TISIS.History;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Views.MonitorView.History
{
    /// <summary>
    /// Interaction logic for MachineHistoryView.xaml
    /// </summary>
    public partial class MachineHistoryView : UserControl, INotifyPropertyChanged
    {
        #region Properties
        /// <summary>
        /// Casts DataContext directly, so it returns null when there is no DataContext and throws
        /// if DataContext is some other type.
        /// </summary>
        public TRIMachine Machine => (TRIMachine) DataContext;

        /// <summary>
        /// Starts with every category visibility flag on and SortReverse off; this code only stores
        /// and announces these flags.
        /// </summary>
        public MachineHistoryView()
        {
            InitializeComponent();

            //Set Displayed filters
            this.SystemEventsVisible = true;
            this.ProductionEventsVisible = true;
            this.ObnotecAlarmsVisible = true;
            this.ObnotecMessagesVisible = true;
            this.SystemAlarmsVisible = true;
            this.PreventiveMaintenanceEventVisible = true;
            this.SortReverse = false;
        }

        public ObservableCollection<IHistoryElement> HistoryElements
        {
            get => _historyElements;
            set
            {
                // The whole collection is replaced rather than edited, so bindings update through
                // this property's change notification.
                _historyElements = value;
                OnPropertyChanged();
            }
        }


        private ObservableCollection<IHistoryElement> _historyElements;
        public DateTime FromDate
        {
            get => _fromDate;
            set
            {
                // Assigning a date, even the same value, marks the view as time-filtered.
                _fromDate = value;
                IsTimeFiltered = true;
                OnPropertyChanged();
            }
        }
        public DateTime ToDate
        {
            get => _toDate;
            set
            {
                _toDate = value;
                IsTimeFiltered = true;
                OnPropertyChanged();
            }
        }
        public int ElementsCount
        {
            get => _elementsCount;
            set
            {
                // Assigning a count marks the view as number-filtered, and RefreshHistory checks
                // that filter before the time filter.
                _elementsCount = value;
                IsNumberFiltered = true;
                OnPropertyChanged();
            }
        }
        public bool IsTimeFiltered
        {
            get => _isTimeFiltered;
            set
            {
                _isTimeFiltered = value;
                OnPropertyChanged();
            }
        }
        public bool IsNumberFiltered
        {
            get => _isNumberFiltered;
            set
            {
                _isNumberFiltered = value;
                OnPropertyChanged();
            }
        }
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                OnPropertyChanged();
            }
        }

        #region Events
        public bool SystemEventsVisible
        {
            get => _systemEventsVisible;
            set
            {
                _systemEventsVisible = value;
                OnPropertyChanged();
            }
        }
        public bool ProductionEventsVisible
        {
            get => _productionEventsVisible;
            set
            {
                _productionEventsVisible = value;
                OnPropertyChanged();
            }
        }
        public bool ObnotecMessagesVisible
        {
            get => _obnotecMessagesVisible;
            set
            {
                _obnotecMessagesVisible = value;
                OnPropertyChanged();
            }
        }
        public bool ObnotecAlarmsVisible
        {
            get => _obnotecAlarmsVisible;
            set
            {
                _obnotecAlarmsVisible = value;
                OnPropertyChanged();
            }
        }
        public bool SystemAlarmsVisible
        {
            get => _systemAlarmsVisible;
            set
            {
                _systemAlarmsVisible = value;
                OnPropertyChanged();
            }
        }
        public bool PreventiveMaintenanceEventVisible
        {
            get => _preventiveMaintenanceEventVisible;
            set
            {
                _preventiveMaintenanceEventVisible = value;
                OnPropertyChanged();
            }
        }

        public bool SortReverse
        {
            get => _sortReverse;
            set
            {
                _sortReverse = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #endregion

        #region Events Handlers
        
        private void MachineHistoryView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            // The dates are set first, which turns IsTimeFiltered on.
            FromDate = DateTime.Now.Date;
            ToDate = DateTime.Now.Date;
            // Seeds a default count of 200, but the ElementsCount setter turns IsNumberFiltered
            // on, so the next line turns it off again. With From = To = today, the first refresh
            // fetches today's elements instead of the last 200.
            ElementsCount = 200;
            IsNumberFiltered = false;
            RefreshHistory();
        }
        #endregion
        #region Methods
        
        #region Refresh
        /// <summary>
        /// Backing fields for the properties above; until the control loads, the dates are default
        /// DateTime values, the count is 0 and both filter flags are false.
        /// </summary>
        private DateTime _fromDate;
        private DateTime _toDate;
        private int _elementsCount;
        private bool _isTimeFiltered;
        private bool _isNumberFiltered;
        private bool _isLoading;
        private bool _systemEventsVisible;
        private bool _productionEventsVisible;
        private bool _obnotecMessagesVisible;
        private bool _obnotecAlarmsVisible;
        private bool _systemAlarmsVisible;
        private bool _sortReverse;
        private bool _preventiveMaintenanceEventVisible;

        private void ButtonRefresh_OnClick(object _Sender, RoutedEventArgs _E)
        {

            RefreshHistory();
        }

        /// <summary>
        /// Shows the loading state, then fetches on a new thread so the UI stays responsive.
        /// Without a machine it clears the loading flag and returns at once.
        /// </summary>
        private void RefreshHistory()
        {
            //Create an thread so the UI does not frieze during the download of the history
            IsLoading = true;
            // Reads the DataContext on the calling UI thread, because the worker thread must not
            // touch it.
            var machine = Machine;
            if (machine == null)
            {
                IsLoading = false;
                return;
            }
            new Thread(() =>
            {
                // If the fetch throws, the loading state is cleared and the error is shown, while
                // the view keeps the previous elements.
                try
                {
                    // If neither filter flag is set, this empty collection is what the view
                    // receives.
                    ObservableCollection<IHistoryElement> historyElements = new ObservableCollection<IHistoryElement>();
                    //Check if the history is filtered by the number of elements or by time
                    if (IsNumberFiltered)
                    {
                        historyElements = new ObservableCollection<IHistoryElement>(machine.RetreiveElements(ElementsCount));
                    }
                    else if (IsTimeFiltered)
                    {
                        // The dates are copied to locals before the call, so the values passed are
                        // the ones read at this point.
                        DateTime fromDate = FromDate;
                        DateTime toDate = ToDate;
                        // Adding a day makes ToDate inclusive. For example, From = To = today
                        // becomes a range from today at 00:00 to tomorrow at 00:00.
                        historyElements = new ObservableCollection<IHistoryElement>(machine.RetreiveAllInTimePeriod(fromDate, toDate.AddDays(1)));
                    }
                    //Refresh the UI
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        HistoryElements = historyElements;
                        IsLoading = false;
                    }));
                }
                catch (Exception ex)
                {
                    // Shows only the exception message in a dialog on the UI thread.
                    Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        IsLoading = false;
                        MessageBox.Show(ex.Message);
                    }));
                }
            }).Start();
        }
        #endregion

        /// <summary>
        /// Event raised when a property value is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the <see cref="PropertyChanged"/> event.
        /// </summary>
        /// <param name="_PropertyName">The name of the changed property.</param>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] String _PropertyName = null)
        {
            // CallerMemberName fills in the calling property's name, so the setters pass no
            // argument.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
