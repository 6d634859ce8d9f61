/*
 * Shows the event and alarm history of the machine set in TRIMachine, loading it on a background
 * thread and publishing it through HistoryElements for the markup to bind. Loading the control,
 * clicking the refresh button and every change of TRIMachine all lead into RefreshView.
 * RefreshView captures the machine on the UI thread, queries either the newest ElementsCount
 * entries or a date range, and hands the result back through the Dispatcher. The filter and
 * visibility properties raise PropertyChanged so the markup can bind to them, and setting a count
 * or a date also switches on the matching filter flag.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;

namespace TISIS.i40.Views.MonitorView.History
{
    /// <summary>
    ///     <para>
    ///         Interaction logic for MachineHistoryView.xaml
    ///     </para>
    /// </summary>
    public partial class MachineHistoryView : UserControl, INotifyPropertyChanged
    {
        #region Dependency Properties

        /// <summary>
        /// Registered with a change callback, so assigning a machine, through a binding as well,
        /// reloads the history at once.
        /// </summary>
        public static readonly DependencyProperty TRIMachineProperty =
            DependencyProperty.Register("TRIMachine", typeof(TRIMachine), typeof(MachineHistoryView), new FrameworkPropertyMetadata(OnTRIMachinePropertyChanged));

        #endregion

        ObservableCollection<IHistoryElement> m_HistoryElements;
        DateTime m_FromDate;
        DateTime m_ToDate;
        int m_ElementsCount;

        /// <summary>
        /// Both flags can be true at the same time; RefreshView checks the count filter first, so
        /// it wins.
        /// </summary>
        bool m_IsTimeFiltered;
        bool m_IsNumberFiltered;
        bool m_IsLoading;

        bool m_SystemEventsVisible;
        bool m_ProductionEventsVisible;
        bool m_ObnotecMessagesVisible;
        bool m_ObnotecAlarmsVisible;
        bool m_SystemAlarmsVisible;
        bool m_SortReverse;

        #region Constructors

        /// <summary>
        /// Defaults show system and production events, hide the Obnotec messages, Obnotec alarms
        /// and system alarms, and turn on SortReverse; dates and count stay unset until Loaded.
        /// </summary>
        public MachineHistoryView()
        {
            InitializeComponent();
            this.ObnotecMessagesVisible = false;
            this.ObnotecAlarmsVisible = false;
            this.SystemAlarmsVisible = false;
            this.SystemEventsVisible = true;
            this.ProductionEventsVisible = true;
            this.SortReverse = true;
        }
        #endregion

        public ObservableCollection<IHistoryElement> HistoryElements
        {
            get { return m_HistoryElements; }
            set
            {
                m_HistoryElements = value;
                OnPropertyChanged("HistoryElements");
            }
        }


        #region Methods

        /// <summary>
        /// If the machine arrives before Loaded and no filter flag is set yet, this refresh
        /// publishes an empty list.
        /// </summary>
        private static void OnTRIMachinePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as MachineHistoryView).RefreshView();
        }

        /// <summary>
        /// Setting the two dates turns on IsTimeFiltered, but IsNumberFiltered is set as well and
        /// is checked first, so the first view shows the newest 100 entries rather than today's.
        /// </summary>
        private void MachineHistoryView_OnLoaded(object _Sender, RoutedEventArgs _E)
        {
            this.FromDate = System.DateTime.Today;
            this.ToDate = System.DateTime.Today;
            this.ElementsCount = 100;
            this.IsNumberFiltered = true;
            this.RefreshView();
        }

        public DateTime FromDate
        {
            get { return m_FromDate; }
            set
            {
                m_FromDate = value;
                this.IsTimeFiltered = true;
                OnPropertyChanged("FromDate");
            }
        }

        public DateTime ToDate
        {
            get { return m_ToDate; }
            set
            {
                m_ToDate = value;
                this.IsTimeFiltered = true;
                OnPropertyChanged("ToDate");
            }
        }

        public int ElementsCount
        {
            get { return m_ElementsCount; }
            set
            {
                m_ElementsCount = value;
                this.IsNumberFiltered = true;
                OnPropertyChanged("ElementsCount");
            }
        }

        public bool IsTimeFiltered
        {
            get { return m_IsTimeFiltered; }
            set
            {
                m_IsTimeFiltered = value;
                OnPropertyChanged("IsTimeFiltered");
            }
        }

        public bool IsNumberFiltered
        {
            get { return m_IsNumberFiltered; }
            set
            {
                m_IsNumberFiltered = value;
                OnPropertyChanged("IsNumberFiltered");
            }
        }

        public bool IsLoading
        {
            get { return m_IsLoading; }
            set
            {
                m_IsLoading = value;
                OnPropertyChanged("IsLoading");
            }
        }

        private void ButtonRefresh_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.RefreshView();
        }

        /// <summary>
        /// Each call starts its own thread and does not wait for earlier ones, so with overlapping
        /// refreshes the one that finishes last sets HistoryElements.
        /// </summary>
        private void RefreshView()
        {
            this.IsLoading = true;
            // The dependency property is read here on the UI thread because a DependencyObject's
            // values cannot be read from the worker thread; the lambda uses this local copy.
            TRIMachine m = TRIMachine;
            Thread thread = new Thread(() =>
            {
                try
                {
                    ObservableCollection<IHistoryElement> elements = new ObservableCollection<IHistoryElement>();
                    // With neither flag set, the empty collection created above is published.
                    if (IsNumberFiltered)
                    {
                        elements =
                            new ObservableCollection<IHistoryElement>(m.GetHistoryElements(this.ElementsCount));
                    }
                    else if (IsTimeFiltered)
                    {
                        // The end bound is moved one day past ToDate so the whole last day is
                        // covered: with FromDate and ToDate both today, the query runs from today
                        // 00:00 to tomorrow 00:00.
                        elements =
                            new ObservableCollection<IHistoryElement>(m.GetHistoryElements(this.FromDate,
                                                                                           ToDate.AddDays(1)));
                    }
                    // HistoryElements and IsLoading feed the bound UI, so they are set on the UI
                    // thread, and Invoke blocks the worker until that is done.
                    this.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() =>
                    {
                        HistoryElements = elements;
                        IsLoading = false;
                    }));
                }
                catch (Exception ex)
                {
                    // Any failure, including a null machine making the query throw, leaves an
                    // empty list and clears the loading state.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
                    {
                        HistoryElements = new ObservableCollection<IHistoryElement>();
                        IsLoading = false;
                        // The error box appears only when a machine was set, so a refresh without
                        // a machine just ends with an empty list.
                        if (m != null)
                        {
                            MessageBox.Show(ex.Message);
                        }
                    }));
                }
            });
            thread.Start();
        }

        #endregion

        public bool SystemEventsVisible
        {
            get { return m_SystemEventsVisible; }
            set
            {
                m_SystemEventsVisible = value;
                OnPropertyChanged("SystemEventsVisible");
            }
        }

        public bool ProductionEventsVisible
        {
            get { return m_ProductionEventsVisible; }
            set
            {
                m_ProductionEventsVisible = value;
                OnPropertyChanged("ProductionEventsVisible");
            }
        }

        public bool ObnotecMessagesVisible
        {
            get { return m_ObnotecMessagesVisible; }
            set
            {
                m_ObnotecMessagesVisible = value;
                OnPropertyChanged("ObnotecMessagesVisible");
            }
        }


        public bool ObnotecAlarmsVisible
        {
            get { return m_ObnotecAlarmsVisible; }
            set
            {
                m_ObnotecAlarmsVisible = value;
                OnPropertyChanged("ObnotecAlarmsVisible");
            }
        }

        public bool SystemAlarmsVisible
        {
            get { return m_SystemAlarmsVisible; }
            set
            {
                m_SystemAlarmsVisible = value;
                OnPropertyChanged("SystemAlarmsVisible");
            }
        }


        public bool SortReverse
        {
            get { return m_SortReverse; }
            set
            {
                m_SortReverse = value;
                OnPropertyChanged("SortReverse");
            }
        }

        public TRIMachine TRIMachine
        {
            get { return (TRIMachine)GetValue(TRIMachineProperty); }
            set { SetValue(TRIMachineProperty, value); }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied first so that a subscriber leaving between the null check and the
        /// call cannot cause a NullReferenceException.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion





    }
}
