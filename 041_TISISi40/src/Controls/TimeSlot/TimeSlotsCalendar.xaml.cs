/*
 * Hosts a calendar of time slots across several days. StartDateTime and EndDateTime are expanded
 * into Dates, a list of whole days. LineHeight and the canvas margin set the minimum grid height
 * for 24 hour lines. Edit, delete and cancel commands act on SelectedTimeSlot and leave the
 * control as events that carry the TimeSlot, so the host does the real edit or deletion.
 * TimeSlotGridMinHeight, TimeSlotCanvasMargin and GridMargin are plain properties announced
 * through PropertyChanged, not dependency properties.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Controls.TimeSlot
{
    using TimeSlot = SolroTro.OEE.DataModel.TimeSlot;

    public partial class TimeSlotsCalendar : UserControl, INotifyPropertyChanged
	{
		/// <summary>
		/// Number of hour lines in one day, used as the row count when sizing the grid height.
		/// </summary>
		private const int LINE_COUNT = 24;
        public static readonly DependencyProperty StartDateTimeProperty = DependencyProperty.Register(nameof(StartDateTime), typeof(DateTime), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(OnStartDateTimePropertyChanged));
        public static readonly DependencyProperty EndDateTimeProperty = DependencyProperty.Register(nameof(EndDateTime), typeof(DateTime), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(OnEndDateTimePropertyChanged));
        /// <summary>
        /// The default ObservableCollection in this metadata is a single instance created once, and
        /// every calendar that never sets TimeSlots reads that same instance.
        /// </summary>
        public static readonly DependencyProperty TimeSlotsProperty = DependencyProperty.Register(nameof(TimeSlots), typeof(ObservableCollection<TimeSlot>), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(new ObservableCollection<TimeSlot>(), OnTimeSlotsPropertyChanged));
        /// <summary>
        /// Default line height is 40, so with the default 1-unit canvas margins the minimum grid
        /// height starts at 24 * 40 + 1 + 1 = 962.
        /// </summary>
        public static readonly DependencyProperty LineHeightProperty = DependencyProperty.Register(nameof(LineHeight), typeof(double), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(40.0, OnLineHeightPropertyChanged));
        public static readonly DependencyProperty WeeklyTimeSlotsBrushProperty = DependencyProperty.Register(nameof(WeeklyTimeSlotsBrush), typeof(Brush), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(Brushes.DarkBlue));
        public static readonly DependencyProperty DailyTimeSlotsBrushProperty = DependencyProperty.Register(nameof(DailyTimeSlotsBrush), typeof(Brush), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(Brushes.Green));
        public static readonly DependencyProperty SelectedTimeSlotProperty = DependencyProperty.Register(nameof(SelectedTimeSlot), typeof(TimeSlot), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata());
        public static readonly DependencyProperty SelectedTimeSlotBrushProperty = DependencyProperty.Register(nameof(SelectedTimeSlotBrush), typeof(Brush), typeof(TimeSlotsCalendar), new FrameworkPropertyMetadata(Brushes.Yellow));
        #region Member variables

        /// <summary>
        /// One collection instance for the control's whole life: UpdateDates clears and refills it,
        /// so anything bound to Dates sees the changes without rebinding.
        /// </summary>
        private ObservableCollection<DateTime> m_Dates;
        private Thickness m_TimeSlotCanvasMargin;
        private double m_TimeSlotGridMinHeight;

        #endregion

        #region Events

        public delegate void TimeSlotDoubleClickedEventHandler(object _Sender, TimeSlotEventArgs _TimeSlotEventArgs);
        public event TimeSlotDoubleClickedEventHandler TimeSlotDoubleClicked;

        public delegate void TimeSlotDeletionRequestedEventHandler(object _Sender, TimeSlotEventArgs _TimeSlotEventArgs);
        public event TimeSlotDeletionRequestedEventHandler TimeSlotDeletionRequested;

        public delegate void TimeSlotEditRequestedEventHandler(object _Sender, TimeSlotEventArgs _TimeSlotEventArgs);
        public event TimeSlotEditRequestedEventHandler TimeSlotEditRequested;

        #endregion

        #region Construction

        public TimeSlotsCalendar()
        {
            InitializeComponent();

            // The margin must be assigned before UpdateTimeSlotGridMinHeight runs, because that
            // method reads it through GridMargin.
            m_Dates = new ObservableCollection<DateTime>();
            m_TimeSlotCanvasMargin = new Thickness(1, 1, 1, 1);
            UpdateTimeSlotGridMinHeight();
        }

        #endregion

        #region Property changed events

        /// <summary>
        /// Start and end each rebuild Dates on their own, so setting both in turn builds the list
        /// twice, and the first build uses the other bound's old value.
        /// </summary>
        private static void OnStartDateTimePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as TimeSlotsCalendar).UpdateDates();
        }

        private static void OnEndDateTimePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as TimeSlotsCalendar).UpdateDates();
        }

        private static void OnLineHeightPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as TimeSlotsCalendar).UpdateTimeSlotGridMinHeight();
        }

        private static void OnTimeSlotsPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Adds one midnight-based entry per calendar day from the start's date to the end's date,
        /// both included, and ignores times of day; for example, start at 18:00 on day D and end at
        /// 06:00 on day D+2 give D, D+1 and D+2. If the end's date is before the start's date, the
        /// list is left empty.
        /// </summary>
        private void UpdateDates()
        {
            m_Dates.Clear();

            var dateTime = StartDateTime.Date;

            while (dateTime <= EndDateTime.Date)
            {
                m_Dates.Add(dateTime.Date);

                dateTime = dateTime.AddDays(1);
            }
        }

        /// <summary>
        /// Minimum height is all hour rows plus the vertical canvas margins, so a canvas laid out
        /// on this grid keeps LineHeight per hour.
        /// </summary>
        private void UpdateTimeSlotGridMinHeight()
        {
            TimeSlotGridMinHeight = LINE_COUNT * LineHeight + GridMargin.Top + GridMargin.Bottom;
        }

        #endregion

        #region Properties

        public ObservableCollection<DateTime> Dates
        {
            get { return m_Dates; }
        }

        public double TimeSlotGridMinHeight
        {
            get
            {
                return m_TimeSlotGridMinHeight;
            }

            // The setter is private because the value is always derived; raising PropertyChanged
            // lets XAML bindings follow it without it being a dependency property.
            private set
            {
                m_TimeSlotGridMinHeight = value;
                OnPropertyChanged();
            }
        }

        public Thickness TimeSlotCanvasMargin
        {
            get
            {
                return m_TimeSlotCanvasMargin;
            }
            // A change here also changes GridMargin and the minimum height, so both are announced
            // or recomputed in the same setter.
            set
            {
                m_TimeSlotCanvasMargin = value;

                OnPropertyChanged();
                OnPropertyChanged(nameof(GridMargin));
                UpdateTimeSlotGridMinHeight();
            }
        }

        public double LineHeight
        {
            get { return (double)GetValue(LineHeightProperty); }
            set { SetValue(LineHeightProperty, value); }
        }

        /// <summary>
        /// Derived from the canvas margin with only its top and bottom kept and the left and right
        /// set to 0.
        /// </summary>
        public Thickness GridMargin
        {
            get
            {
                return new Thickness(0, TimeSlotCanvasMargin.Top, 0, TimeSlotCanvasMargin.Bottom);
            }
        }

        public DateTime StartDateTime
        {
            get { return (DateTime)GetValue(StartDateTimeProperty); }
            set { SetValue(StartDateTimeProperty, value); }
        }

        public DateTime EndDateTime
        {
            get { return (DateTime)GetValue(EndDateTimeProperty); }
            set { SetValue(EndDateTimeProperty, value); }
        }

        public Brush WeeklyTimeSlotsBrush
        {
            get { return (Brush)GetValue(WeeklyTimeSlotsBrushProperty); }
            set { SetValue(WeeklyTimeSlotsBrushProperty, value); }
        }

        public Brush DailyTimeSlotsBrush
        {
            get { return (Brush) GetValue(DailyTimeSlotsBrushProperty); }
            set { SetValue(DailyTimeSlotsBrushProperty, value); }
        }

        public ObservableCollection<TimeSlot> TimeSlots
        {
            get { return (ObservableCollection<TimeSlot>) GetValue(TimeSlotsProperty); }
            set { SetValue(TimeSlotsProperty, value); }
        }

        public TimeSlot SelectedTimeSlot
        {
            get { return (TimeSlot) GetValue(SelectedTimeSlotProperty); }
		    set { SetValue(SelectedTimeSlotProperty, value); }
        }

		public Brush SelectedTimeSlotBrush
		{
            get { return (Brush) GetValue(SelectedTimeSlotBrushProperty); }
		    set { SetValue(SelectedTimeSlotBrushProperty, value); }
        }

        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #region Event raisers

        protected virtual void OnTimeSlotDoubleClicked(TimeSlot _TimeSlot)
        {
            TimeSlotDoubleClicked?.Invoke(this, new TimeSlotEventArgs(_TimeSlot));
        }

        protected virtual void OnTimeSlotDeletionRequested(TimeSlot _TimeSlot)
        {
            TimeSlotDeletionRequested?.Invoke(this, new TimeSlotEventArgs(_TimeSlot));
        }

        protected virtual void OnTimeSloEditRequested(TimeSlot _TimeSlot)
        {
            TimeSlotEditRequested?.Invoke(this, new TimeSlotEventArgs(_TimeSlot));
        }

        #endregion

        #region Event handlers

        /// <summary>
        /// Raises TimeSlotDoubleClicked and then TimeSlotEditRequested for the same slot, so a
        /// double-click reaches subscribers of either event.
        /// </summary>
        private void TimeSlotsCanvas_OnTimeSlotDoubleClicked(object _Sender, TimeSlotEventArgs _Timesloteventargs)
        {
            OnTimeSlotDoubleClicked(_Timesloteventargs.TimeSlot);
            OnTimeSloEditRequested(_Timesloteventargs.TimeSlot);
        }

        private void DeleteCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Delete, edit and cancel share one rule: each is enabled only while a slot is
            // selected.
            _E.CanExecute = SelectedTimeSlot != null;
        }

        private void EditCommand_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = SelectedTimeSlot != null;
        }

        private void CancelBinding_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            _E.CanExecute = SelectedTimeSlot != null;
        }

        private void DeleteCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // Only raises the request; removing the slot from TimeSlots is left to whoever handles
            // TimeSlotDeletionRequested.
            OnTimeSlotDeletionRequested(SelectedTimeSlot);
        }

        private void CancelCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // Cancelling only clears the selection, which in turn disables delete, edit and cancel
            // through their CanExecute handlers.
            SelectedTimeSlot = null;
        }

        private void EditCommand_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            OnTimeSloEditRequested(SelectedTimeSlot);
        }

        #endregion
    }
}
