/*
 * Pages a bound collection of history entries. HistoryElementsSource holds every entry.
 * FilterElements sorts them by timestamp and keeps those whose alarm type or event id matches an
 * enabled visibility flag. RefreshView then copies one page of that filtered list into
 * HistoryElements. A change to the sort, page size or visibility properties filters and redraws
 * again. A new source, or a change inside it, also returns to page 1. The navigation methods only
 * move CurrentPage and redraw. RefreshView pulls a page past the end back to the last page and
 * recomputes the page range and button flags, which are raised through INotifyPropertyChanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using SolroTro.ServiceInterface.DataModel;

namespace TISIS.i40.Views.MonitorView.History.HistoryControls
{
	/// <summary>
	/// The history pager.
	/// Handles the paging of history elements.
	/// </summary>
	public partial class HistoryPager : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// The callback moves the CollectionChanged subscription from the old collection to the new
		/// one, so edits inside the bound collection also refresh the page.
		/// </summary>
		public static readonly DependencyProperty HistoryElementsSourceProperty = DependencyProperty.Register("HistoryElementsSource", typeof(ObservableCollection<IHistoryElement>), typeof(HistoryPager), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, HistoryElementsSourcePropertyChangedCallback));

		/// <summary>
		/// Sorted and filtered copy of the whole source, rebuilt as a new collection by each
		/// FilterElements call; RefreshView takes its pages from it.
		/// </summary>
		private ObservableCollection<IHistoryElement> m_FilteredElements;

		/// <summary>
		/// Holds only the current page's entries; RefreshView clears and refills this same instance
		/// instead of replacing it.
		/// </summary>
		private ObservableCollection<IHistoryElement> m_HistoryElements;
		
		private int m_CurrentPage; 

		private int m_MaxPage ;

		private int m_MinPage ;

		private bool m_NextEnabled;

		private bool m_PreviousEnabled;

		private static void HistoryElementsSourcePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.RegisterNewEvents(_DependencyPropertyChangedEventArgs.OldValue as ObservableCollection<IHistoryElement>, _DependencyPropertyChangedEventArgs.NewValue as ObservableCollection<IHistoryElement>);
			// The page is reset before filtering so that RefreshView slices the first page of the
			// new data.
			historyPager.CurrentPage = 1;
			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public ObservableCollection<IHistoryElement> HistoryElementsSource
		{
			get => (ObservableCollection<IHistoryElement>)GetValue(HistoryElementsSourceProperty);
			set => SetValue(HistoryElementsSourceProperty, value);
		}

		/// <summary>
		/// Entries per page, default 100. Changing it keeps CurrentPage, and RefreshView pulls the
		/// page back to the last page if fewer pages now exist.
		/// </summary>
		public static readonly DependencyProperty PageCountProperty = DependencyProperty.Register("PageCount", typeof(int), typeof(HistoryPager), new FrameworkPropertyMetadata(100, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, PageCountPropertyChangedCallback));

		private static void PageCountPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public int PageCount
		{
			get => (int)GetValue(PageCountProperty);
			set => SetValue(PageCountProperty, value);
		}

		/// <summary>
		/// Default true, which puts the newest timestamp first.
		/// </summary>
		public static readonly DependencyProperty SortReverseProperty = DependencyProperty.Register("SortReverse", typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SortReversePropertyChangedCallback));

		private static void SortReversePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public bool SortReverse
		{
			get => (bool)GetValue(SortReverseProperty);
			set => SetValue(SortReverseProperty, value);
		}

		/// <summary>
		/// Each visibility flag defaults to true, so every category is shown until one is turned
		/// off; each change filters again but keeps the current page.
		/// </summary>
		public static readonly DependencyProperty SystemEventsVisibleProperty = DependencyProperty.Register("SystemEventsVisible", typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SystemEventVisiblePropertyChangedCallback));

		private static void SystemEventVisiblePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public bool SystemEventsVisible
		{
			get => (bool)GetValue(SystemEventsVisibleProperty);
			set => SetValue(SystemEventsVisibleProperty, value);
		}

		public static readonly DependencyProperty ProductionEventsVisibleProperty = DependencyProperty.Register("ProductionEventsVisible", typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ProductionEventsVisiblePropertyChangedCallback));

		private static void ProductionEventsVisiblePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public bool ProductionEventsVisible
		{
			get => (bool)GetValue(ProductionEventsVisibleProperty);
			set => SetValue(ProductionEventsVisibleProperty, value);
		}

		public static readonly DependencyProperty ObnotecMessagesVisibleProperty = DependencyProperty.Register("ObnotecMessagesVisible", typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ObnotecMessagesVisiblePropertyChangedCallback));

		private static void ObnotecMessagesVisiblePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public bool ObnotecMessagesVisible
		{
			get => (bool)GetValue(ObnotecMessagesVisibleProperty);
			set => SetValue(ObnotecMessagesVisibleProperty, value);
		}

		public static readonly DependencyProperty ObnotecAlarmsVisibleProperty = DependencyProperty.Register("ObnotecAlarmsVisible", typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, ObnotecAlarmsPropertyChangedCallback));

		private static void ObnotecAlarmsPropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public bool ObnotecAlarmsVisible
		{
			get => (bool)GetValue(ObnotecAlarmsVisibleProperty);
			set => SetValue(ObnotecAlarmsVisibleProperty, value);
		}

		public static readonly DependencyProperty SystemAlarmsVisibleProperty = DependencyProperty.Register("SystemAlarmsVisible", typeof(bool), typeof(HistoryPager), new FrameworkPropertyMetadata(true, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, SystemAlarmsVisiblePropertyChangedCallback));

		private static void SystemAlarmsVisiblePropertyChangedCallback(DependencyObject _DependencyObject, DependencyPropertyChangedEventArgs _DependencyPropertyChangedEventArgs)
		{
			HistoryPager historyPager = (HistoryPager)_DependencyObject;

			historyPager.FilterElements();
			historyPager.RefreshView();
		}

		public bool SystemAlarmsVisible
		{
			get => (bool)GetValue(SystemAlarmsVisibleProperty);
			set => SetValue(SystemAlarmsVisibleProperty, value);
		}

		public HistoryPager()
		{
			InitializeComponent();
			HistoryElements = new ObservableCollection<IHistoryElement>();
			CurrentPage = 1;
			// MinPage stays 0 until the first RefreshView sets it to 1.
			MinPage = 0;
		}

		/// <summary>
		/// These paging properties raise PropertyChanged with their own name, so bindings on this
		/// control can follow the paging state.
		/// </summary>
		public int CurrentPage
		{
			get => m_CurrentPage;
			set
			{
				m_CurrentPage = value;
				OnPropertyChanged();
			}
		}

		public int MaxPage
		{
			get => m_MaxPage;
			set
			{
				m_MaxPage = value;
				OnPropertyChanged();
			}
		}

		public int MinPage
		{
			get => m_MinPage;
			set
			{
				m_MinPage = value;
				OnPropertyChanged();
			}
		}

		public bool PreviousEnabled
		{
			get => m_PreviousEnabled;
			set
			{
				m_PreviousEnabled = value;
				OnPropertyChanged();
			}
		}

		public bool NextEnabled
		{
			get => m_NextEnabled;
			set
			{
				m_NextEnabled = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Returns the same DateGroupStyle resource for every group and level, or null if that
		/// resource is missing or is not a GroupStyle.
		/// </summary>
		public GroupStyle MachineListGroupStyleSelector(System.Windows.Data.CollectionViewGroup _Group, int _Level)
		{
			if (Resources["DateGroupStyle"] is GroupStyle groupStyle)
			{
				return groupStyle;
			}

			return null;
		}

		/// <summary>
		/// Detaching from the old collection stops it from refreshing this pager after it has been
		/// replaced.
		/// </summary>
		private void RegisterNewEvents(ObservableCollection<IHistoryElement> _OldList, ObservableCollection<IHistoryElement> _NewList)
		{
			if (_OldList != null)
			{
				_OldList.CollectionChanged -= Source_CollectionChanged;
			}

			if (_NewList != null)
			{
				_NewList.CollectionChanged += Source_CollectionChanged;
			}
		}

		/// <summary>
		/// Any add, remove, move or reset in the source rebuilds the filter and returns to page 1,
		/// whatever page was shown.
		/// </summary>
		private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			CurrentPage = 1;
			FilterElements();
			RefreshView();
		}

		/// <summary>
		/// Sorts by TimeStamp, descending when SortReverse is set, and keeps each element that
		/// matches at least one enabled category. Several checks can set toAdd for one element, but
		/// it is added only once. Elements that are neither Alarm nor MachineEvent are dropped.
		/// With a null source the result is an empty collection, not null.
		/// </summary>
		private void FilterElements()
		{
			m_FilteredElements = new ObservableCollection<IHistoryElement>();

			if (HistoryElementsSource != null)
			{
				IOrderedEnumerable<IHistoryElement> tempIOrderedList = null;
				if (SortReverse)
				{
					tempIOrderedList = HistoryElementsSource.OrderByDescending(e => e.TimeStamp);
				}
				else
				{
					tempIOrderedList = HistoryElementsSource.OrderBy(e => e.TimeStamp);
				}

				foreach (IHistoryElement historyElement in tempIOrderedList)
				{
					IHistoryElement toAdd = null;

					if (historyElement is Alarm)
					{
						Alarm alarm = historyElement as Alarm;

						// System alarms are every alarm type other than MESSAGE and OBNOTEC.
						if (SystemAlarmsVisible && alarm.Type != Alarm.EnumAlarmType.MESSAGE && alarm.Type != Alarm.EnumAlarmType.OBNOTEC)
						{
							toAdd = alarm;
						}

						if (ObnotecAlarmsVisible && alarm.Type == Alarm.EnumAlarmType.OBNOTEC)
						{
							toAdd = alarm;
						}

						if (ObnotecMessagesVisible && alarm.Type == Alarm.EnumAlarmType.MESSAGE)
						{
							toAdd = alarm;
						}
					}
					else if (historyElement is MachineEvent)
					{
						MachineEvent machineEvent = historyElement as MachineEvent;

						if (ProductionEventsVisible)
						{
							// Only these four production events count as production events. Other event
							// ids are dropped unless the system-event check below accepts them.
							if (machineEvent.EventId == MachineEvent.EnumEventId.ProductionStart || machineEvent.EventId == MachineEvent.EnumEventId.ProductionStop || machineEvent.EventId == MachineEvent.EnumEventId.ProductionEnd || machineEvent.EventId == MachineEvent.EnumEventId.PartCount)
							{
								toAdd = machineEvent;
							}
						}

						if (SystemEventsVisible)
						{
							// A machine event whose id is in neither list of four is never shown.
							if (machineEvent.EventId == MachineEvent.EnumEventId.SystemStartup || machineEvent.EventId == MachineEvent.EnumEventId.SystemShutdown || machineEvent.EventId == MachineEvent.EnumEventId.EmergencyOn || machineEvent.EventId == MachineEvent.EnumEventId.EmergencyOff)
							{
								toAdd = machineEvent;
							}
						}
					}

					if (toAdd != null)
					{
						m_FilteredElements.Add(toAdd);
					}
				}
			}
		}

		/// <summary>
		/// Fills HistoryElements with page CurrentPage of the filtered list, then updates MinPage,
		/// MaxPage and the Previous and Next flags.
		/// </summary>
		private void RefreshView()
		{
			// Zero-based start of the page: with PageCount 100, page 3 starts at index 200.
			int tempStartIndex = (CurrentPage - 1) * PageCount;
			MinPage = 1;

			HistoryElements.Clear();

			if (m_FilteredElements != null)
			{
				// The bound check below lets the last page be short: 250 entries on page 3 give
				// only indexes 200 to 249.
				for (int i = tempStartIndex; i < PageCount + tempStartIndex; i++)
				{
					if (i < m_FilteredElements.Count)
					{
						HistoryElements.Add(m_FilteredElements[i]);
					}
				}
				
				// 250 entries at 100 per page give ceil(2.5) = 3 pages; an empty list gives 0,
				// which is raised to 1 so that page 1 stays valid.
				MaxPage = (int)Math.Ceiling((double)m_FilteredElements.Count / PageCount);
				if (MaxPage == 0)
				{
					MaxPage = 1;
				}

				// This happens when the list shrinks or PageCount grows. The recursive call
				// refills the list with the clamped page, and the flags below then use that page
				// as well.
				if (CurrentPage > MaxPage)
				{
					CurrentPage = MaxPage;
					RefreshView();
				}

				// With a single page, both flags are false.
				NextEnabled = CurrentPage != MaxPage;
				PreviousEnabled = CurrentPage != 1;
			}
			else
			{
				MaxPage = 0;
				NextEnabled = false;
				PreviousEnabled = false;
			}

			// Scrolls the list back to the top after each refresh. The Border and ScrollViewer are
			// only looked up once the list is loaded, since its visual children exist only then.
			if (m_ListView != null && m_ListView.IsLoaded)
			{
				if (VisualTreeHelper.GetChild(m_ListView, 0) is Border tempBorder)
				{
					if (tempBorder.Child is ScrollViewer tempScrollViewer)
					{
						tempScrollViewer.ScrollToVerticalOffset(0);
					}
				}
			}
		}

		public ObservableCollection<IHistoryElement> HistoryElements
		{
			get => m_HistoryElements;
			set
			{
				m_HistoryElements = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The navigation methods set CurrentPage and call RefreshView, which slices the list that
		/// is already filtered without filtering again.
		/// </summary>
		public void NextPage()
		{
			CurrentPage++;
			RefreshView();
		}

		public void PreviousPage()
		{
			CurrentPage--;
			RefreshView();
		}

		public void GotoPage(int _PageNumber)
		{
			CurrentPage = _PageNumber;
			RefreshView();
		}

		/// <summary>
		/// Goes to MinPage, which RefreshView keeps at 1.
		/// </summary>
		public void FirstPage()
		{
			GotoPage(MinPage);
		}

		/// <summary>
		/// Goes to MaxPage as computed by the most recent RefreshView.
		/// </summary>
		public void LastPage()
		{
			GotoPage(MaxPage);
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The handler is copied to a local first, so a handler removed between the null check and
		/// the call does not lead to a call on null.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler propertyChanged = PropertyChanged;
			propertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// The button handlers only forward to the public navigation methods, so clicks and code
		/// take the same path.
		/// </summary>
		private void ButtonNext_OnClick(object _Sender, RoutedEventArgs _E)
		{
			NextPage();
		}

		private void ButtonPrevious_OnClick(object _Sender, RoutedEventArgs _E)
		{
			PreviousPage();
		}

		private void ButtonLast_OnClick(object _Sender, RoutedEventArgs _E)
		{
			LastPage();
		}

		private void ButtonFirst_OnClick(object _Sender, RoutedEventArgs _E)
		{
			FirstPage();
		}
	}
}
