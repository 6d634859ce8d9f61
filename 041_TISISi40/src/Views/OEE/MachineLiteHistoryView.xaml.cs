using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using TISIS.i40.Controls.DateRange;
using TISIS.i40.Utilities;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using SolroTro.ServiceInterface.DataModel;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Interaction logic for MachineLiteHistoryView.xaml
    /// </summary>
    public partial class MachineLiteHistoryView : INotifyPropertyChanged
    {
        /// <summary>
        /// Interval between history refreshes while the view is loaded, in milliseconds.
        /// </summary>
        private const int UPDATE_TIMER_DELAY_MS = 10000;

        /// <summary>
        /// Identifies the <see cref="MachineMonitor"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty MachineMonitorProperty = DependencyProperty.Register(nameof(MachineMonitor),
            typeof(TRIMachine), typeof(MachineLiteHistoryView), new FrameworkPropertyMetadata(OnMachineMonitorPropertyChanged));

        /// <summary>
        /// Identifies the <see cref="DateRange"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register(nameof(DateRange),
            typeof(DateRange), typeof(MachineLiteHistoryView), new FrameworkPropertyMetadata(OnDateRangePropertyChanged));

        /// <summary>
        /// Identifies the <see cref="ItemsToShowNumber"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsToShowNumberProperty = DependencyProperty.Register(nameof(ItemsToShowNumber),
            typeof(int), typeof(MachineLiteHistoryView), new FrameworkPropertyMetadata(30, OnItemsToShowNumberPropertyChanged));

        /// <summary>
        /// Set while a refresh runs so that overlapping timer ticks or property changes do not
        /// interleave Clear and Add on HistoryElements.
        /// </summary>
        private bool m_IsUpdateInProgress;
        private Timer m_HistoryUpdateTimer;

        /// <summary>
        /// Initializes a new instance of the <see cref="MachineLiteHistoryView" /> class
        /// </summary>
        public MachineLiteHistoryView()
        {
            // Loads the XAML; history and timer setup follow it.
            InitializeComponent();

            HistoryElements = new ObservableCollection<IHistoryElement>();
            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
            // The static language handler is attached in OnLoaded and removed in OnUnloaded.
        }

        /// <summary>
        /// Gets or sets the displayed history elements.
        /// </summary>
        public ObservableCollection<IHistoryElement> HistoryElements { get; set; }

        /// <summary>
        /// Gets or sets the machine monitor.
        /// </summary>
        public TRIMachine MachineMonitor
        {
            get => (TRIMachine) GetValue(MachineMonitorProperty);
            set => SetValue(MachineMonitorProperty, value);
        }

        /// <summary>
        /// Gets or sets the date range.
        /// </summary>
        public DateRange DateRange
        {
            get => (DateRange) GetValue(DateRangeProperty);
            set => SetValue(DateRangeProperty, value);
        }

        /// <summary>
        /// Gets or sets the maximum number of history elements to show.
        /// </summary>
        public int ItemsToShowNumber
        {
            get => (int) GetValue(ItemsToShowNumberProperty);
            set => SetValue(ItemsToShowNumberProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether an update of the history elements is in progress.
        /// </summary>
        public bool IsUpdateInProgress
        {
            get => m_IsUpdateInProgress;
            set
            {
                m_IsUpdateInProgress = value;
                OnPropertyChanged();
            }
        }

        /// <summary>Occurs when a property value changes.</summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for a given property.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void LocalizationManagerOnLanguageChanged(object _Sender, EventArgs _EventArgs)
        {
            RefreshHistoryElements();
        }

        private void OnLoaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            // A due time of 0 fires the first refresh at once, then every ten seconds on a
            // thread-pool thread.
            m_HistoryUpdateTimer = new Timer(HistoryUpdateTimerCallback, null, 0, UPDATE_TIMER_DELAY_MS);
            LocalizationManager.LanguageChanged -= LocalizationManagerOnLanguageChanged;
            LocalizationManager.LanguageChanged += LocalizationManagerOnLanguageChanged;
        }

        private void OnUnloaded(object _Sender, RoutedEventArgs _RoutedEventArgs)
        {
            // Stops further ticks; a callback already queued may still run after unloading.
            m_HistoryUpdateTimer.Dispose();
            LocalizationManager.LanguageChanged -= LocalizationManagerOnLanguageChanged;
        }

        private void HistoryUpdateTimerCallback(object _State)
        {
            // Null during application shutdown, when the tick is simply skipped.
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null)
                return;

            // Timer callbacks arrive off the UI thread, and HistoryElements and dependency
            // properties must be touched on the dispatcher thread.
            if (dispatcher.CheckAccess())
            {
                UpdateHistoryElements();
                return;
            }

            dispatcher.BeginInvoke(new Action(UpdateHistoryElements));
        }

        /// <summary>
        /// Loads the most recent history elements of the machine within the date range.
        /// </summary>
        private async Task<IList<IHistoryElement>> GetHistoryElements()
        {
            // Dependency properties are read here on the UI thread, because the Task.Run body
            // below cannot access them.
            var dateRange = DateRange;
            var machineMonitor = MachineMonitor;
            var itemsToShowNumber = ItemsToShowNumber;

            return await Task.Run(() =>
            {
                IList<IHistoryElement> historyElements = new List<IHistoryElement>();
                if (machineMonitor != null && dateRange != null && machineMonitor.IsConnected)
                {
                    try
                    {
                        // A failed request leaves the empty list, so the displayed history clears
                        // rather than showing stale entries.
                        historyElements = machineMonitor.GetHistoryElements(dateRange.StartDate, dateRange.EndDate);
                    }
                    catch (Exception)
                    {
                        // A failed request leaves the history empty.
                    }
                }

                // Keeps only the newest itemsToShowNumber entries, assuming the list is oldest
                // first; e.g. with 45 entries and 30 to show, the first 15 are skipped. A count of
                // zero or less yields an empty list.
                return historyElements.Skip(Math.Max(0, historyElements.Count - itemsToShowNumber)).ToList();
            });
        }

        /// <summary>
        /// async void, so it runs fire-and-forget from timers and property callbacks; the flag
        /// guards against concurrent runs.
        /// </summary>
        private async void UpdateHistoryElements()
        {
            if (MachineMonitor == null || !MachineMonitor.IsConnected || IsUpdateInProgress)
                return;

            IsUpdateInProgress = true;

            // Awaiting resumes on the UI thread, so the collection is changed on the dispatcher.
            var historyElements = await GetHistoryElements();
            HistoryElements.Clear();
            foreach (var historyElement in historyElements)
                HistoryElements.Add(historyElement);

            // If GetHistoryElements threw, the flag would stay set and block all later refreshes;
            // its body catches request errors to avoid that.
            IsUpdateInProgress = false;
        }

        /// <summary>
        /// Re-adds the same items so bound templates re-render their localized text after a
        /// language change.
        /// </summary>
        private void RefreshHistoryElements()
        {
            if (IsUpdateInProgress)
                return;

            IsUpdateInProgress = true;

            var historyElements = HistoryElements.ToList();
            HistoryElements.Clear();
            foreach (var historyElement in historyElements)
                HistoryElements.Add(historyElement);

            IsUpdateInProgress = false;
        }

        private static void OnMachineMonitorPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            if (_Source is MachineLiteHistoryView view)
            {
                // Clears at once so the previous machine's history never shows under the new one,
                // even if the update is skipped for an offline machine.
                view.HistoryElements.Clear();
                view.UpdateHistoryElements();
            }
        }

        private static void OnDateRangePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            (_Source as MachineLiteHistoryView)?.UpdateHistoryElements();
        }

        private static void OnItemsToShowNumberPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _Args)
        {
            (_Source as MachineLiteHistoryView)?.UpdateHistoryElements();
        }
    }
}
