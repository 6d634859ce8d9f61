/*
 * Turns the history entries of every operation in a PreventiveMaintenanceInfos into flat
 * OperationHistory rows, sorts them by the chosen grouping and shows them one page at a time. The
 * dependency-property callback rebuilds OperationHistorySource. OrderOperationHistory then copies
 * it, sorted, into a private list, and Refresh copies one page of that list into OperationHistory
 * and updates the page bounds and button flags. The m_MustRefresh flag decides whether a new
 * PreventiveMaintenanceInfos value rebuilds the rows: construction, a language change and the
 * refresh button set it, and a completed rebuild clears it. Changing the grouping re-keys and
 * re-sorts the existing rows, and the page buttons only move CurrentPage and call Refresh.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using PreventiveMaintenance.Common.Exceptions;
using PreventiveMaintenance.Controls.Converters;
using PreventiveMaintenance.Controls.Managers;
using PreventiveMaintenance.Controls.Views.History.Data;
using TISIS.Forms.Localization;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.History;
using SolroTro.ServiceInterface.DataModel.PreventiveMaintenance.Operations;

namespace PreventiveMaintenance.Controls.Views.History
{
    /// <summary>
    ///     Interaction logic for HistoryOperationView.xaml
    /// </summary>
    public partial class HistoryOperationView : INotifyPropertyChanged
    {
        /// <summary>
        /// While false and the source already has rows, a newly assigned PreventiveMaintenanceInfos
        /// is ignored; setting it true does not rebuild by itself, it only lets the next value
        /// change rebuild.
        /// </summary>
        private bool m_MustRefresh;
        private EnumOperationGroupByDescription m_selectedGroupByDescription;
        /// <summary>
        /// Sorted copy of OperationHistorySource that Refresh pages over; it is replaced on every
        /// sort, so the source order is never changed.
        /// </summary>
        private List<OperationHistory> m_orderOperationHistories;
        private int m_currentPage;
        private int m_maxPage;
        private int m_minPage;
        private bool m_previousEnabled;
        private bool m_nextEnabled;

        public HistoryOperationView()
        {
            m_MustRefresh = true;
            m_orderOperationHistories = new List<OperationHistory>();
            // Pages are 1-based: Refresh computes the first row as (CurrentPage - 1) * PageCount,
            // so page 1 starts at row 0.
            CurrentPage = 1;
            OperationHistory = new ObservableCollection<OperationHistory>();
            GroupByDescriptions = new List<EnumOperationGroupByDescription>
            {
                EnumOperationGroupByDescription.Date,
                EnumOperationGroupByDescription.Commentary,
                EnumOperationGroupByDescription.Author
            };
            // Date is the first entry, so rows start newest first by date.
            m_selectedGroupByDescription = GroupByDescriptions.First();

            OperationHistorySource = new ObservableCollection<OperationHistory>();
            // The collections and grouping list are created before the XAML is loaded, so bindings
            // set up there see non-null values.
            InitializeComponent();

            // The handler only marks the rows stale; translated commentaries appear once a new
            // PreventiveMaintenanceInfos value triggers a rebuild.
            LocalizationManager.Instance.LanguageChanged += LocalizationManagerOnLanguageChanged;
        }

        #region PreventiveMaintenanceInfos Dependency Property

        public static readonly DependencyProperty PreventiveMaintenanceInfosProperty = DependencyProperty.Register(
            "PreventiveMaintenanceInfos",
            typeof(PreventiveMaintenanceInfos),
            typeof(HistoryOperationView),
            new PropertyMetadata(null, PreventiveMaintenanceInfosPropertyChangedCallback));

        #endregion PreventiveMaintenanceInfos Dependency Property

        #region PageCount Dependency Property

        /// <summary>
        /// Number of rows per page, 10 unless set; Refresh divides by it to get MaxPage.
        /// </summary>
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register(
            "PageCount",
            typeof(int),
            typeof(HistoryOperationView),
            new PropertyMetadata(10));

        #endregion PageCount Dependency Property

        private void LocalizationManagerOnLanguageChanged(object _Sender, EventArgs _E)
        {
            m_MustRefresh = true;
        }

        private static void PreventiveMaintenanceInfosPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            if (!(_D is HistoryOperationView view))
                return;
            // With no previous value, the empty list is sorted and paged so MaxPage becomes 1 and
            // both page buttons are disabled; if a new value is also present, the code below still
            // goes on to fill the rows.
            if (_E.OldValue == null)
            {
                view.OperationHistorySource.Clear();
                view.OrderOperationHistory();
                view.Refresh();
            }

            if (!(_E.NewValue is PreventiveMaintenanceInfos infos))
                return;
            // An existing non-empty list is kept unless a refresh was requested, so rebinding the
            // same data does not rebuild the rows.
            if (!view.m_MustRefresh && view.OperationHistorySource.Count > 0) return;
            
            // Without operations the list is emptied and paged, but m_MustRefresh stays set, so
            // the next value is processed in full.
            if (infos.Operations == null)
            {
                view.OperationHistorySource.Clear();
                view.OrderOperationHistory();
                view.Refresh();
                return; 
            }
            // The commentary is computed once per operation and shared by all of that operation's
            // entries.
            CommentaryConverter converter = new CommentaryConverter();
            view.OperationHistorySource.Clear();
            // create history list from preventiveMaintenance
            foreach (OperationBase ope in infos.Operations)
            {
                // Check if the operation is an opeation with history
                if (ope.History == null)
                    continue;
                // No entry in history, go to next operation
                if (ope.History.Entries.Count == 0)
                    continue;

                string commentary = converter.Convert(ope, typeof(string), null, CultureInfo.CurrentCulture) as string;
                foreach (HistoryEntry historyEntry in ope.History.Entries)
                {
                    OperationHistory operationHistory = new OperationHistory
                    {
                        Commentary = commentary
                    };
                    // Copies the entry's data, such as DateTime and HistoryEntry, into the row;
                    // SetGroupByProperty and the sort read these afterwards.
                    operationHistory.SetOperationHistoryHistoryEntry(historyEntry);

                    // Fill the grouping property
                    OperationHistory currentOperationHistory = operationHistory;
                    // The group key must match the current selection, otherwise the displayed
                    // grouping and the sort order would disagree.
                    view.SetGroupByProperty(currentOperationHistory, view.SelectedGroupByDescription);

                    // Add the operation history in the observableCollection (can be filter after)
                    view.OperationHistorySource.Add(currentOperationHistory);
                }
            }

            // CurrentPage is kept; if the new data has fewer pages, Refresh pulls it back to the
            // last page.
            view.OrderOperationHistory();
            view.Refresh();

            view.m_MustRefresh = false;
        }

        public PreventiveMaintenanceInfos PreventiveMaintenanceInfos
        {
            get { return (PreventiveMaintenanceInfos)GetValue(PreventiveMaintenanceInfosProperty); }
            set { SetValue(PreventiveMaintenanceInfosProperty, value); }
        }

        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            set { SetValue(PageCountProperty, value); }
        }

        public EnumOperationGroupByDescription SelectedGroupByDescription
        {
            get { return m_selectedGroupByDescription; }
            set
            {
                m_selectedGroupByDescription = value;
                // Every row is re-keyed before the re-sort, so the grouping and the order stay in
                // step.
                foreach (OperationHistory operationVisu in OperationHistorySource)
                {
                    SetGroupByProperty(operationVisu, value);
                }

                OnPropertyChanged("GroupByDescription");
                OrderOperationHistory();
                Refresh();
            }
        }

        public List<EnumOperationGroupByDescription> GroupByDescriptions
        {
            get; set;
        }

        /// <summary>
        /// Full, unpaged list of rows built from the operations; OperationHistory holds only the
        /// current page.
        /// </summary>
        public ObservableCollection<OperationHistory> OperationHistorySource
        {
            get; set;
        }

        public ObservableCollection<OperationHistory> OperationHistory
        {
            get; set;
        }

        public int CurrentPage
        {
            get { return m_currentPage; }
            set { m_currentPage = value; OnPropertyChanged("CurrentPage"); }
        }

        public int MaxPage
        {
            get { return m_maxPage; }
            set { m_maxPage = value; OnPropertyChanged("MaxPage"); }
        }

        public int MinPage
        {
            get { return m_minPage; }
            set { m_minPage = value; OnPropertyChanged("MinPage"); }
        }

        public bool PreviousEnabled
        {
            get { return m_previousEnabled; }
            set { m_previousEnabled = value; OnPropertyChanged("PreviousEnabled"); }
        }

        public bool NextEnabled
        {
            get { return m_nextEnabled; }
            set { m_nextEnabled = value; OnPropertyChanged("NextEnabled"); }
        }

        /// <summary>
        /// Date uses DateTime.Date, dropping the time, so all entries from the same day share one
        /// key; an undefined enum value throws.
        /// </summary>
        private void SetGroupByProperty(OperationHistory _OperationHistory, EnumOperationGroupByDescription _Description)
        {
            switch (_Description)
            {
                case EnumOperationGroupByDescription.Date:
                    _OperationHistory.GroupByDescription = _OperationHistory.DateTime.Date;
                    break;
                case EnumOperationGroupByDescription.Commentary:
                    _OperationHistory.GroupByDescription = _OperationHistory.Commentary;
                    break;
                case EnumOperationGroupByDescription.Author:
                    _OperationHistory.GroupByDescription = _OperationHistory.HistoryEntry.Author;
                    break;
                default:
                    throw new PmInvalidValueException("Invalid enumeration value", _Description, null);
            }
        }

        private void GoToPage(int _PageNumber)
        {
            CurrentPage = _PageNumber;
            Refresh();
        }

        /// <summary>
        /// No bound check here: stepping past MaxPage is clamped by Refresh, and moving below page
        /// 1 is left to the disabled Previous button.
        /// </summary>
        private void NextPage()
        {
            int currentPage = CurrentPage;
            CurrentPage = currentPage + 1;
            Refresh();
        }

        private void PreviousPage()
        {
            int currentPage = CurrentPage;
            CurrentPage = currentPage - 1;
            Refresh();
        }

        private void FirstPage()
        {
            GoToPage(MinPage);
        }

        private void LastPage()
        {
            GoToPage(MaxPage);
        }

        /// <summary>
        /// Date and Author are sorted descending, Commentary ascending; an undefined selection
        /// throws instead of leaving the list empty.
        /// </summary>
        private void OrderOperationHistory()
        {
            m_orderOperationHistories = new List<OperationHistory>();
            if (OperationHistorySource != null)
            {
                IOrderedEnumerable<OperationHistory> orderedEnumerable = null;
                switch (SelectedGroupByDescription)
                {
                    case EnumOperationGroupByDescription.Date:
                        orderedEnumerable = OperationHistorySource.OrderByDescending(ope => ope.DateTime);
                        break;
                    case EnumOperationGroupByDescription.Commentary:
                        orderedEnumerable = OperationHistorySource.OrderBy(ope => ope.Commentary);
                        break;
                    case EnumOperationGroupByDescription.Author:
                        orderedEnumerable = OperationHistorySource.OrderByDescending(ope => ope.HistoryEntry.Author);
                        break;
                    default:
                        throw new PmInvalidValueException();
                }

                foreach (OperationHistory operationHistory in orderedEnumerable)
                    m_orderOperationHistories.Add(operationHistory);
            }
        }

        /// <summary>
        /// Worked example with 23 rows and PageCount 10. CurrentPage 3 gives firstIndex 20, so rows
        /// 20–22 are shown; MaxPage is ceil(2.3) = 3, so Next is disabled and Previous is enabled.
        /// If CurrentPage were 5, firstIndex 40 would add nothing; CurrentPage is then set to 3 and
        /// Refresh is called again to fill that page.
        /// </summary>
        private void Refresh()
        {
            int firstIndex = ((CurrentPage - 1) * PageCount);
            MinPage = 1;
            OperationHistory.Clear();
            if (m_orderOperationHistories != null)
            {
                // The loop runs a full PageCount slots and skips indexes past the end, so the last
                // page can be shorter.
                for (int i = firstIndex; i < (PageCount + firstIndex); i++)
                {
                    if (i < m_orderOperationHistories.Count)
                    {
                        OperationHistory.Add(m_orderOperationHistories[i]);
                    }
                }
                MaxPage = (int)Math.Ceiling((double)m_orderOperationHistories.Count / PageCount);
                // An empty list still reports one page, so CurrentPage 1 is valid and both buttons
                // end up disabled.
                if (MaxPage == 0)
                    MaxPage = 1;
                if (CurrentPage > MaxPage)
                {
                    CurrentPage = MaxPage;
                    Refresh();
                }
                // These are recomputed after any recursive call, using the clamped CurrentPage.
                NextEnabled = CurrentPage == MaxPage ? false : true;
                PreviousEnabled = CurrentPage == MinPage ? false : true;
                return;
            }
            MaxPage = 0;
            NextEnabled = false;
            PreviousEnabled = false;
        }

        /// <summary>
        /// Does not rebuild the rows immediately; it only lets the next PreventiveMaintenanceInfos
        /// change rebuild them.
        /// </summary>
        private void RefreshButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            // Force refresh
            m_MustRefresh = true;
        }

        private void FirstPageButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            FirstPage();
        }

        private void NextPageButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            NextPage();
        }

        private void LastPageButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            LastPage();
        }

        private void PreviousPageButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            PreviousPage();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The handler is copied into a local first, so an unsubscribe between the null check and
        /// the call cannot leave a null delegate; CallerMemberName supplies the caller's name only
        /// when no argument is passed, and every call in this class passes one explicitly.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler == null)
                return;
            handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }
}
