/*
 * Shows a time-sorted, filtered list of history elements one page at a time, with first, previous,
 * next and last navigation. A change to the source collection or its contents, to PageCount, to
 * SortReverse or to any visibility flag runs the same two steps. BuildHistoryElements filters and
 * sorts the source into m_HistoryElements. ReevaluateBts then copies the current page's slice into
 * HistoryElements and recomputes MaxPage and the Next/Previous flags. Navigation methods only
 * change CurrentPage and rerun ReevaluateBts, so they rely on the filtered list already being
 * built. Page state is published through INotifyPropertyChanged rather than through dependency
 * properties.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using SolroTro.ServiceInterface.DataModel;
using Windows = System.Windows;
using Controls = System.Windows.Controls;

namespace Obnotec.TISIS.Views.MonitorView.History.HistoryControls
{
    /// <summary>
    /// Interaction logic for HistoryPager.xaml
    /// </summary>
    public partial class HistoryPager : Controls::UserControl, INotifyPropertyChanged
    {
        


        #region Dependency properties

        /// <summary>
        /// Defaults to null. The callback moves the CollectionChanged subscription to the new
        /// collection, so adding to or removing from the collection itself, not only replacing it,
        /// re-pages the control.
        /// </summary>
        public static readonly DependencyProperty HistoryElementsSourceProperty = DependencyProperty.Register(nameof(HistoryElementsSource),
            typeof(ObservableCollection<IHistoryElement>), typeof(HistoryPager), new FrameworkPropertyMetadata(null,
                FrameworkPropertyMetadataOptions.AffectsMeasure, HistoryElementsSourcePropertyChangedCallback));
        /// <summary>
        /// Defaults to 20 elements per page. A change rebuilds the list but keeps CurrentPage. For
        /// example, on page 3 with 45 elements, raising PageCount to 50 gives one page, and
        /// ReevaluateBts pulls CurrentPage back to 1.
        /// </summary>
        public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register(nameof(PageCount), typeof(int),
            typeof(HistoryPager), new FrameworkPropertyMetadata(20, FrameworkPropertyMetadataOptions.AffectsArrange, PageCountPropertyChangedCallback));
        /// <summary>
        /// Defaults to true, so the newest TimeStamp comes first.
        /// </summary>
        public static readonly DependencyProperty SortReverseProperty = DependencyProperty.Register(nameof(SortReverse), typeof(bool),
            typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, SortReversePropertyChangedCallback)); /* default decreasing (since we have pages) */
        /// <summary>
        /// All six visibility flags default to true and share EventVisiblePropertyChangedCallback,
        /// so toggling any one of them refilters the whole source.
        /// </summary>
        public static readonly DependencyProperty SystemEventsVisibleProperty = DependencyProperty.Register(nameof(SystemEventsVisible),
            typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, EventVisiblePropertyChangedCallback));
        public static readonly DependencyProperty ProductionEventsVisibleProperty = DependencyProperty.Register(nameof(ProductionEventsVisible),
            typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, EventVisiblePropertyChangedCallback));
        public static readonly DependencyProperty ObnotecMessagesVisibleProperty = DependencyProperty.Register(nameof(ObnotecMessagesVisible),
            typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, EventVisiblePropertyChangedCallback));
        public static readonly DependencyProperty ObnotecAlarmsVisibleProperty = DependencyProperty.Register(nameof(ObnotecAlarmsVisible),
            typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, EventVisiblePropertyChangedCallback));
        public static readonly DependencyProperty SystemAlarmsVisibleProperty = DependencyProperty.Register(nameof(SystemAlarmsVisible),
            typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, EventVisiblePropertyChangedCallback));
        public static readonly DependencyProperty PreventiveMaintenanceEventVisibleProperty = DependencyProperty.Register(nameof(PreventiveMaintenanceEventVisible),
            typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.AffectsArrange, EventVisiblePropertyChangedCallback));


        #endregion

        #region Private fields

        /// <summary>
        ///     All the elements of <i>HistoryElementsSource</i> that pass the visibility filters, sorted by time.
        /// </summary>
        private ObservableCollection<IHistoryElement> m_HistoryElements;

        /// <summary>
        ///     The elements of the current page.
        /// </summary>
        private ObservableCollection<IHistoryElement> m_PageElements = new ObservableCollection<IHistoryElement>();

        /// <summary>
        ///     The current page of the paging mechanism, one-indexed.
        /// </summary>
        private int m_CurrentPage;

        /// <summary>
        ///     The maximum number specifying the number of pages necessary to contain all the filtered elements.
        /// </summary>
        private int m_MaxPage;

        /// <summary>
        ///     The minimum page that can be shown.
        /// </summary>
        private int m_MinPage;

        /// <summary>
        /// Backing fields for NextEnabled and PreviousEnabled; only ReevaluateBts sets them.
        /// </summary>
        private bool m_PreviousEnabled;
        private bool m_NextEnabled;

        /// <summary>
        ///     An event which subscribed to propagate changes on properties
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region CTOR

        /// <summary>
        /// InitializeComponent runs first so that historyList exists when ReevaluateBts inspects
        /// it. Assigning the new collection fires HistoryElementsSourcePropertyChangedCallback,
        /// because the value differs from the null default. That callback subscribes to the
        /// collection and builds an empty first page before CurrentPage and MinPage are set here.
        /// </summary>
        public HistoryPager()
        {
            this.InitializeComponent();
            this.HistoryElementsSource = new ObservableCollection<IHistoryElement>();
            CurrentPage = 1;
            MinPage = 1;
        }


        /// <summary>
        /// The order matters: the subscription moves first, the page resets to 1 for the new
        /// collection, and BuildHistoryElements must run before ReevaluateBts, which only slices
        /// the list already built.
        /// </summary>
        private static void HistoryElementsSourcePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var hp = (HistoryPager)_DependencyObject;
            hp.ObservableCollectionChanged(_DependencyPropertyChangedEventArgs.OldValue as ObservableCollection<IHistoryElement>,
                _DependencyPropertyChangedEventArgs.NewValue as ObservableCollection<IHistoryElement>);
            hp.CurrentPage = 1;
            hp.BuildHistoryElements();
            hp.ReevaluateBts();
        }

        /// <summary>
        ///     Contains all the data which will need to go through this control's paging
        ///     mechanism.
        /// </summary>
        public ObservableCollection<IHistoryElement> HistoryElementsSource
        {
            get { return (ObservableCollection<IHistoryElement>)GetValue(HistoryElementsSourceProperty); }
            set { SetValue(HistoryElementsSourceProperty, value); }
        }

        private static void PageCountPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var hp = (HistoryPager)_DependencyObject;
            hp.BuildHistoryElements();
            hp.ReevaluateBts();
        }

        /// <summary>
        ///     Determines how many elements a page shows.
        /// </summary>
        public int PageCount
        {
            get { return (int)GetValue(PageCountProperty); }
            set { SetValue(PageCountProperty, value); }
        }

        private static void SortReversePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var hp = (HistoryPager)_DependencyObject;
            hp.BuildHistoryElements();
            hp.ReevaluateBts();
        }

        /// <summary>
        ///     If set to true, the most recent elements are shown first.
        /// </summary>
        public bool SortReverse
        {
            get { return (bool)GetValue(SortReverseProperty); }
            set { SetValue(SortReverseProperty, value); }
        }

        /// <summary>
        /// Unlike a source change, toggling a flag keeps CurrentPage and leaves ReevaluateBts to
        /// clamp it when the filtered list gets shorter.
        /// </summary>
        private static void EventVisiblePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
        {
            var hp = (HistoryPager)_DependencyObject;
            hp.BuildHistoryElements();
            hp.ReevaluateBts();
        }

        public bool SystemEventsVisible
        {
            get { return (bool)GetValue(SystemEventsVisibleProperty); }
            set { SetValue(SystemEventsVisibleProperty, value); }
        }

        public bool ProductionEventsVisible
        {
            get { return (bool)GetValue(ProductionEventsVisibleProperty); }
            set { SetValue(ProductionEventsVisibleProperty, value); }
        }

        public bool ObnotecMessagesVisible
        {
            get { return (bool)GetValue(ObnotecMessagesVisibleProperty); }
            set { SetValue(ObnotecMessagesVisibleProperty, value); }
        }

        public bool ObnotecAlarmsVisible
        {
            get { return (bool)GetValue(ObnotecAlarmsVisibleProperty); }
            set { SetValue(ObnotecAlarmsVisibleProperty, value); }
        }

        public bool SystemAlarmsVisible
        {
            get { return (bool)GetValue(SystemAlarmsVisibleProperty); }
            set { SetValue(SystemAlarmsVisibleProperty, value); }
        }

        public bool PreventiveMaintenanceEventVisible
        {
            get { return (bool)GetValue(PreventiveMaintenanceEventVisibleProperty); }
            set { SetValue(PreventiveMaintenanceEventVisibleProperty, value); }
        }
        
        #endregion

        #region Private properties

        /// <summary>
        ///     The current (one-indexed) page of our paging mechanism.
        /// </summary>
        public int CurrentPage
        {
            get { return this.m_CurrentPage; }
            // Raises PropertyChanged on every set, even when the value is unchanged. Whoever sets
            // it must still call ReevaluateBts for the page contents to follow.
            set { this.m_CurrentPage = value; OnPropertyChanged(); }
        }

        /// <summary>
        ///     The maximum page that we are going to show, as opposed to CurrentPage.
        /// </summary>
        public int MaxPage
        {
            get { return m_MaxPage; }
            set { m_MaxPage = value; OnPropertyChanged(); }
        }

        /// <summary>
        ///     The minimum page that can be shown.
        /// </summary>
        public int MinPage
        {
            get { return m_MinPage; }
            set { m_MinPage = value; OnPropertyChanged(); }
        }


        /// <summary>
        ///     A value that indicates if the previous data page can be shown or not.
        /// </summary>
        public bool PreviousEnabled
        {
            get { return m_PreviousEnabled; }
            set { m_PreviousEnabled = value; OnPropertyChanged(); }
        }

        /// <summary>
        ///     A value that indicates if the next data page can be shown or not.
        /// </summary>
        public bool NextEnabled
        {
            get { return m_NextEnabled; }
            set { m_NextEnabled = value; OnPropertyChanged(); }
        }

        #endregion

        #region UI Group


        /// <summary>
        ///     Called when requiring to format the grouping of elements.
        /// </summary>
        public Controls::GroupStyle MachineListGroupStyleSelector(CollectionViewGroup _Group, int _Level)
        {
            // Resources[...] looks only in this control's own resource dictionary. The method
            // returns null when there is no entry keyed GroupStyle or that entry is not a
            // GroupStyle. The group and level arguments are ignored, so every group at every level
            // gets the same style.
            var grpStyle = Resources["GroupStyle"] as Controls::GroupStyle;
            if (grpStyle != null)
                return grpStyle;
            return null;
        }
        #endregion

        #region data population

        /// <summary>
        ///     Moves the change subscription from the old source collection to the new one.
        /// </summary>
        private void ObservableCollectionChanged(ObservableCollection<IHistoryElement> _OldCollection, ObservableCollection<IHistoryElement> _NewCollection)
        {
            // Unsubscribing means a replaced collection no longer re-pages this control when it
            // changes.
            if (_OldCollection != null)
            {
                _OldCollection.CollectionChanged -= Source_CollectionChanged;
            }
            if (_NewCollection != null)
            {
                _NewCollection.CollectionChanged += Source_CollectionChanged;
            }
        }

        private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Any add, remove or reset in the source sends the view back to page one, rebuilds
            // m_HistoryElements and re-pages it.
            CurrentPage = 1;
            this.BuildHistoryElements();
            this.ReevaluateBts();
        }



        /// <summary>
        ///     Populates the visible subset of the <i>HistoryElementsSource</i>, sorted by time, into a list.
        /// </summary>
        private void BuildHistoryElements()
        {
            // Each call builds a new collection instead of clearing the old one. When
            // HistoryElementsSource is null the collection stays empty, so ReevaluateBts reports a
            // single empty page.
            m_HistoryElements = new ObservableCollection<IHistoryElement>();
            if (this.HistoryElementsSource != null)
            {                
                IOrderedEnumerable<IHistoryElement> historyElements = null;
                // OrderBy and OrderByDescending are stable sorts, so elements with equal TimeStamp
                // keep their source order in either direction.
                if (SortReverse)
                {
                    historyElements = HistoryElementsSource.OrderByDescending(_Element => _Element.TimeStamp);
                }
                else
                {
                    historyElements = HistoryElementsSource.OrderBy(_Element => _Element.TimeStamp);
                }                
                
                foreach (var element in historyElements)
                {
                    // An element is kept if at least one enabled flag matches it. Later checks may
                    // overwrite _foundElement with the same reference, so an element matched by
                    // several flags is still added once. Elements that are neither Alarm nor
                    // MachineEvent never match.
                    IHistoryElement _foundElement = null;
                    if (element is Alarm)
                    {
                        var alarm = (Alarm)element;
                        // With this flag on, every alarm type passes except SystemAlarmsHistory
                        // and PreventiveMaintenanceEvent. That includes ActiveAlarmsHistory, so
                        // those alarms show even when ProductionEventsVisible is off.
                        if (this.SystemEventsVisible)
                        {
                            if (alarm.ObjectType != Alarm.EnumObjectType.SystemAlarmsHistory &&
                                alarm.ObjectType != Alarm.EnumObjectType.PreventiveMaintenanceEvent)
                            {
                                _foundElement = alarm;
                            }
                        }

                        if (this.ProductionEventsVisible && alarm.ObjectType == Alarm.EnumObjectType.ActiveAlarmsHistory)
                        {
                            _foundElement = alarm;
                        }

                        if(this.PreventiveMaintenanceEventVisible)
                        {
                            if (alarm.ObjectType == Alarm.EnumObjectType.PreventiveMaintenanceEvent)
                            {
                                _foundElement = alarm;
                            }
                        }
                    }
                    else if (element is MachineEvent)
                    {
                        var machineEvent = element as MachineEvent;
                        // Each MachineEvent flag admits its own set of EventID values: four for
                        // ObnotecMessagesVisible, four for ObnotecAlarmsVisible and one for
                        // SystemAlarmsVisible. Any other ID is dropped.
                        if (this.ObnotecMessagesVisible)
                        {
                            if (machineEvent.EventID == MachineEvent.EnumEventId.APLEcho ||
                                machineEvent.EventID == MachineEvent.EnumEventId.APLMessage2F00 ||
                                machineEvent.EventID == MachineEvent.EnumEventId.APLMessage2F01 ||
                                machineEvent.EventID == MachineEvent.EnumEventId.APLMessage16F7
                                )
                            {
                                _foundElement = machineEvent;
                            }
                        }

                        if (this.ObnotecAlarmsVisible)
                        {
                            if (machineEvent.EventID == MachineEvent.EnumEventId.APLFault ||
                                machineEvent.EventID == MachineEvent.EnumEventId.APLStop ||
                                machineEvent.EventID == MachineEvent.EnumEventId.APLWarning ||
                                machineEvent.EventID == MachineEvent.EnumEventId.APLMessageOpSuccessfullyEnded)
                            {
                                _foundElement = machineEvent;
                            }
                        }

                        if (this.SystemAlarmsVisible)
                        {
                            if (machineEvent.EventID == MachineEvent.EnumEventId.APLMessage32E7)
                            {
                                _foundElement = machineEvent;
                            }
                        }
                    }

                    if (_foundElement != null)
                    {
                        this.m_HistoryElements.Add(_foundElement);
                    }
                }

            }

        }

        /// <summary>
        ///     Fills <i>HistoryElements</i> with the current page and updates the navigation state.
        /// </summary>
        private void ReevaluateBts()
        {
            // Example: 45 filtered elements, PageCount 20 and CurrentPage 3 give startIndex 40.
            // The loop then copies indexes 40 to 44, five items, and MaxPage becomes ceil(45 / 20)
            // = 3.
            var startIndex = (CurrentPage - 1) * PageCount;
            MinPage = 1;
            // HistoryElements is cleared and refilled in place. Views bound to this same instance
            // see the update through its CollectionChanged events, with no PropertyChanged raised
            // for the property.
            HistoryElements.Clear();

            // m_HistoryElements is null only if BuildHistoryElements has not run yet.
            if (this.m_HistoryElements != null)
            {
                for (var i = startIndex; i < PageCount + startIndex; ++i)
                {
                    // This bounds check keeps the last, partial page from reading past the end of
                    // the filtered list.
                    if (i < this.m_HistoryElements.Count)
                    {
                        this.HistoryElements.Add(this.m_HistoryElements[i]);
                    }
                }

                MaxPage = (int)Math.Ceiling((double)this.m_HistoryElements.Count / PageCount);

                // An empty filtered list still counts as one page, so page 1 is both the first and
                // the last.
                if (MaxPage == 0)
                {
                    MaxPage = 1;
                }

                // This handles a list that shrank under the current page. For example, after
                // filtering 45 elements down to 15 while on page 3, the first pass copied nothing.
                // CurrentPage drops to MaxPage 1 and the recursive call refills indexes 0 to 14.
                // The recursion stops because CurrentPage now equals MaxPage.
                if (CurrentPage > MaxPage)
                {
                    CurrentPage = MaxPage;

                    ReevaluateBts();
                }

                // Both flags are false when there is only one page. After a recursive call, this
                // outer call sets them again to the same values.
                NextEnabled = CurrentPage != MaxPage ? true : false;
                PreviousEnabled = CurrentPage != 1 ? true : false;
            }
            else
            {
                MaxPage = 1;
                NextEnabled = false;
                PreviousEnabled = false;
            }

            // After each re-page the list is scrolled back to the top, expecting its first visual
            // child to be a Border that wraps a ScrollViewer. If either cast fails, nothing is
            // scrolled. Before the list is loaded its visual tree is not inspected.
            if (historyList != null)
            {
                if (historyList.IsLoaded)
                {
                    Border b = VisualTreeHelper.GetChild(historyList, 0) as Border;
                    if (b != null)
                    {
                        ScrollViewer s = b.Child as ScrollViewer;
                        if (s != null)
                        {
                            s.ScrollToVerticalOffset(0);
                        }
                    }
                }
            }
        }


        #region Page-Related methods



        /// <summary>
        ///     The elements of the current page.
        /// </summary>
        public ObservableCollection<IHistoryElement> HistoryElements
        {
            get { return this.m_PageElements; }
            set { this.m_PageElements = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Moves one page forward. A page past MaxPage is pulled back by ReevaluateBts.
        /// </summary>
        public void NextPage()
        {
            var newPage = CurrentPage;
            CurrentPage = newPage + 1;
            ReevaluateBts();
        }

        public void PreviousPage()
        {
            var newPage = CurrentPage;
            CurrentPage = newPage - 1;
            ReevaluateBts();
        }

        /// <summary>
        /// A page number above MaxPage is clamped to MaxPage inside ReevaluateBts.
        /// </summary>
        public void GotoPage(int _PageNumber)
        {
            CurrentPage = _PageNumber;
            ReevaluateBts();
        }

        /// <summary>
        /// ReevaluateBts resets MinPage to 1 on every run, so this goes to page 1.
        /// </summary>
        public void FirstPage()
        {
            this.GotoPage(this.MinPage);
        }

        /// <summary>
        /// Uses the MaxPage from the last ReevaluateBts. Every rebuild is followed by one, so it
        /// matches the current filtered list.
        /// </summary>
        public void LastPage()
        {
            this.GotoPage(this.MaxPage);
        }


        #endregion
        #endregion

        #region INotifyPropertyChanged Members


        /// <summary>
        /// CallerMemberName fills in the calling property's name. Copying the delegate to a local
        /// first means a handler removed between the null check and the call cannot cause a null
        /// reference.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            var handler = PropertyChanged;
            if (handler != null) handler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        #region UI-bound methods

        /// <summary>
        /// These button click handlers only forward to the paging methods, which hold all the
        /// logic.
        /// </summary>
        private void ButtonNext_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.NextPage();
        }

        private void ButtonPrevious_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.PreviousPage();
        }

        private void ButtonLast_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.LastPage();
        }

        private void ButtonFirst_OnClick(object _Sender, RoutedEventArgs _E)
        {
            this.FirstPage();
        }

        #endregion
    }

}
