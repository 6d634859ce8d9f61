/*
 * Draws one day of time slots on a canvas, with each slot as a rectangle whose top and height are
 * proportional to its time of day. Date fixes the day window, and each render keeps only the slots
 * from TimeSlots that overlap that window. Each rendered slot's rectangle is stored in
 * m_TimeSlotViewModels, which the mouse handlers hit-test: mouse up selects the slot and raises
 * TimeSlotClicked, and a left double-click raises TimeSlotDoubleClicked. Changes to the date, the
 * collection or its items, and the selection all call InvalidateVisual to schedule a repaint, so
 * the hit-test list always reflects the last render.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using SolroTro.OEE.DataModel;

namespace TISIS.i40.Controls.TimeSlot
{
    using TimeSlot = SolroTro.OEE.DataModel.TimeSlot;

    public class TimeSlotsCanvas : Canvas
    {
        /// <summary>
        /// Amount taken off each rectangle's height so that back-to-back slots show a gap between
        /// them.
        /// </summary>
        public const int TIME_SLOTE_BOTTOM_MARGIN = 2;
        public static readonly DependencyProperty DateProperty = DependencyProperty.Register(nameof(Date), typeof(DateTime), typeof(TimeSlotsCanvas), new FrameworkPropertyMetadata(OnDatePropertyChanged));
        public static readonly DependencyProperty TimeSlotsProperty = DependencyProperty.Register(nameof(TimeSlots), typeof(ObservableCollection<TimeSlot>), typeof(TimeSlotsCanvas), new FrameworkPropertyMetadata(new ObservableCollection<TimeSlot>(), OnTimeSlotsPropertyChanged));
        public static readonly DependencyProperty WeeklyTimeSlotsBrushProperty = DependencyProperty.Register(nameof(WeeklyTimeSlotsBrush), typeof(Brush), typeof(TimeSlotsCanvas), new FrameworkPropertyMetadata(Brushes.DarkBlue));
        public static readonly DependencyProperty DailyTimeSlotsBrushProperty = DependencyProperty.Register(nameof(DailyTimeSlotsBrush), typeof(Brush), typeof(TimeSlotsCanvas), new FrameworkPropertyMetadata(Brushes.Green));
        /// <summary>
        /// The callback repaints the canvas so the selected brush moves to the newly selected slot.
        /// </summary>
        public static readonly DependencyProperty SelectedTimeSlotProperty = DependencyProperty.Register(nameof(SelectedTimeSlot), typeof(TimeSlot), typeof(TimeSlotsCanvas), new FrameworkPropertyMetadata(OnSelectedTimeSlotPropertyChanged));
        public static readonly DependencyProperty SelectedTimeSlotBrushProperty = DependencyProperty.Register(nameof(SelectedTimeSlotBrush), typeof(Brush), typeof(TimeSlotsCanvas), new FrameworkPropertyMetadata(Brushes.Yellow));
        /// <summary>
        /// Day window from Date's midnight to one tick before the next midnight, set in
        /// OnDateChanged and compared with the slots' local times.
        /// </summary>
        private DateTime m_StartDateTime;
        private DateTime m_EndDateTime;
        /// <summary>
        /// Loaded once from the application resource and shared by every canvas as the recurrence
        /// marker.
        /// </summary>
        private static ImageSource s_RecurrentImage = new BitmapImage(new Uri("pack://application:,,,/TISIS.i40;component/Images/Recurrent.png"));

        /// <summary>
        /// Rebuilt on every render, holding one entry per drawn slot in collection order; hit-tests
        /// take the first entry whose rectangle contains the point.
        /// </summary>
        private List<TimeSlotViewModel> m_TimeSlotViewModels;

        public delegate void TimeSlotDoubleClickedEventHandler(object _Sender, TimeSlotEventArgs _TimeSlotEventArgs);
        public event TimeSlotDoubleClickedEventHandler TimeSlotDoubleClicked;

        public delegate void TimeSlotClickedEventHandler(object _Sender, TimeSlotEventArgs _TimeSlotEventArgs);
        public event TimeSlotClickedEventHandler TimeSlotClicked;

        public TimeSlotsCanvas()
        {
            m_TimeSlotViewModels = new List<TimeSlotViewModel>();

            MouseUp += OnMouseUp;
            MouseDown += OnMouseDown;
        }

        private void OnMouseDown(object _Sender, MouseButtonEventArgs _MouseButtonEventArgs)
        {
            // Only the second press of a left-button double-click counts; the first press arrives
            // with ClickCount 1 and is ignored here.
            if (_MouseButtonEventArgs.ChangedButton == MouseButton.Left && _MouseButtonEventArgs.ClickCount == 2)
            {
                var mousePosition = _MouseButtonEventArgs.GetPosition(this);

                var timeSlotModel = m_TimeSlotViewModels.FirstOrDefault(t => t.Rect.Contains(mousePosition));
                if (timeSlotModel?.TimeSlot != null)
                {
                    OnTimeSlotDoubleClicked(timeSlotModel.TimeSlot);
                }    
            }
        }

        /// <summary>
        /// The button is not checked, so releasing any mouse button over a slot selects it.
        /// </summary>
        private void OnMouseUp(object _Sender, MouseButtonEventArgs _MouseButtonEventArgs)
        {
            var mousePosition = _MouseButtonEventArgs.GetPosition(this);

            var timeSlotModel = m_TimeSlotViewModels.FirstOrDefault(t => t.Rect.Contains(mousePosition));
            if (timeSlotModel?.TimeSlot != null)
            {
                // Selection is set before the event is raised, so TimeSlotClicked handlers already
                // see the new SelectedTimeSlot.
                SelectedTimeSlot = timeSlotModel.TimeSlot;
                OnTimeSlotClicked(timeSlotModel.TimeSlot);
            }
        }

        #region Property changed events

        private static void OnDatePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as TimeSlotsCanvas).OnDateChanged((DateTime)_E.OldValue, (DateTime)_E.NewValue);
        }

        private static void OnTimeSlotsPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as TimeSlotsCanvas).OnTimeSlotsChanged(_E.OldValue as ObservableCollection<TimeSlot>, _E.NewValue as ObservableCollection<TimeSlot>);
        }

        private static void OnSelectedTimeSlotPropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            (_Source as TimeSlotsCanvas).InvalidateVisual();
        }

        /// <summary>
        /// Keeps only the calendar day: a Date at 14:30 gives a window from 00:00 of that day to
        /// 23:59:59.9999999.
        /// </summary>
        private void OnDateChanged(DateTime _OldDate, DateTime _NewDate)
        {
            m_StartDateTime = _NewDate.Date;
            m_EndDateTime = m_StartDateTime.AddDays(1).AddTicks(-1);

            InvalidateVisual();
        }

        /// <summary>
        /// Moves the CollectionChanged subscription from the old collection to the new one, so
        /// adding or removing items repaints this canvas and a collection that is no longer
        /// assigned stops triggering repaints.
        /// </summary>
        private void OnTimeSlotsChanged(ObservableCollection<TimeSlot> _OldTimeSlotSpecifications, ObservableCollection<TimeSlot> _NewTimeSlotSpecifications)
        {
            if (_OldTimeSlotSpecifications != null)
            {
                _OldTimeSlotSpecifications.CollectionChanged -= TimeSlotSpecificationsOnCollectionChanged;
            }

            if (_NewTimeSlotSpecifications != null)
            {
                _NewTimeSlotSpecifications.CollectionChanged += TimeSlotSpecificationsOnCollectionChanged;
            }

            InvalidateVisual();
        }

        private void TimeSlotSpecificationsOnCollectionChanged(object _Sender, NotifyCollectionChangedEventArgs _NotifyCollectionChangedEventArgs)
        {
            InvalidateVisual();
        }

        #endregion

        protected override void OnRender(DrawingContext _DrawingContext)
        {
            DrawTimeSlots(_DrawingContext);
        }

        protected virtual void OnTimeSlotDoubleClicked(TimeSlot _TimeSlot)
        {
            TimeSlotDoubleClicked?.Invoke(this, new TimeSlotEventArgs(_TimeSlot));
        }
        protected virtual void OnTimeSlotClicked(TimeSlot _TimeSlot)
        {
            TimeSlotClicked?.Invoke(this, new TimeSlotEventArgs(_TimeSlot));
        }
        /// <summary>
        /// With no collection nothing is drawn and the hit-test list keeps its previous entries.
        /// </summary>
        private void DrawTimeSlots(DrawingContext _DrawingContext)
        {
            if(TimeSlots == null)
            {
                return;
            }

            m_TimeSlotViewModels.Clear();

            // Overlap test with strict bounds: a slot from 22:00 of the previous day to 02:00
            // overlaps this day, while one ending exactly at this day's midnight does not.
            var timeSlots = TimeSlots.Where(t => t.StartDateTime.ToLocalTime() < m_EndDateTime && t.EndDateTime.ToLocalTime() > m_StartDateTime);
            foreach (var timeSlot in timeSlots)
            {
                DrawTimeSlot(_DrawingContext, timeSlot, out var rectangle);

                // Slots skipped inside DrawTimeSlot still get an entry, with the empty rectangle
                // it returns.
                m_TimeSlotViewModels.Add(new TimeSlotViewModel(timeSlot, rectangle));
            }
        }

        private void DrawTimeSlot(DrawingContext _DrawingContext, TimeSlot _TimeSlot, out Rect _Rect)
        {
            // Without a specification or either recurrence brush, nothing is drawn and an empty
            // rectangle is returned through _Rect.
            if(_TimeSlot?.TimeSlotSpecification == null || DailyTimeSlotsBrush == null || WeeklyTimeSlotsBrush == null)
            {
                _Rect = new Rect();
                return;
            }

            // The rectangle below uses the times of the slot Clip returns for this day's bounds,
            // while the brush and image choices further down read the incoming _TimeSlot.
            var timeSlot = _TimeSlot.Clip(m_StartDateTime, m_EndDateTime);

            // TimeSlot rect
            var rectTimeSlot = new Rect
            {
                X = 0,
                Y = timeSlot.StartDateTime.ToLocalTime().TimeOfDay.TotalSeconds / (m_EndDateTime.TimeOfDay.TotalSeconds * 1) * ActualHeight ,
                Width = Math.Max(0, ActualWidth - 10),
                Height = Math.Max(0, (timeSlot.EndDateTime.ToLocalTime().TimeOfDay.TotalSeconds - timeSlot.StartDateTime.ToLocalTime().TimeOfDay.TotalSeconds) / (m_EndDateTime.TimeOfDay.TotalSeconds * 1) * ActualHeight - TIME_SLOTE_BOTTOM_MARGIN),
            };

            // Position is the fraction of the day elapsed times ActualHeight: with a height of
            // 960, a start at 06:00 gives 21600 / 86399.9999999 * 960 ≈ 240, and an end at 12:00
            // gives a height of about 240 - 2 = 238. The width leaves 10 units free on the right.
            _Rect = rectTimeSlot;

            // Recurrence image rect
            var rectRecurrenceImage = new Rect
            {
                X = rectTimeSlot.X + 5,
                Y = rectTimeSlot.Y + 5,
                Height = 17,
                Width = 20
            };

            // Weekly on all days uses the daily brush, weekly on a single day uses the weekly
            // brush, and any other recurrence keeps the daily brush.
            var timeSlotBrush = DailyTimeSlotsBrush;
            if (_TimeSlot.TimeSlotSpecification.Recurrence == EnumTimeSlotRecurrence.Weekly && _TimeSlot.TimeSlotSpecification.RecurrenceDayOfWeek == EnumDayOfWeek.AllDays)
            {
                timeSlotBrush = DailyTimeSlotsBrush;
            }
            else if(_TimeSlot.TimeSlotSpecification.Recurrence == EnumTimeSlotRecurrence.Weekly)
            {
                timeSlotBrush = WeeklyTimeSlotsBrush;
            }

            // Selection overrides the recurrence colour; the incoming _TimeSlot is compared with
            // SelectedTimeSlot using ==.
            if (_TimeSlot == SelectedTimeSlot)
            {
                timeSlotBrush = SelectedTimeSlotBrush;
            }

            var pen = new Pen(timeSlotBrush, 1);
            // Half the 1-unit pen width, so the guidelines fall on the centre of the stroke and
            // the edges snap to whole device pixels.
            var penWidth = pen.Thickness / 2;

            // Guidelines for crispy lines
            var guideLineSet = new GuidelineSet();
            guideLineSet.GuidelinesX.Add(rectTimeSlot.Left + penWidth);
            guideLineSet.GuidelinesX.Add(rectTimeSlot.Right + penWidth);
            guideLineSet.GuidelinesY.Add(rectTimeSlot.Top + penWidth);
            guideLineSet.GuidelinesY.Add(rectTimeSlot.Bottom + penWidth);
            
            // Each guideline push must be matched by the Pop at the end of this method, or later
            // drawing would inherit this slot's guidelines.
            _DrawingContext.PushGuidelineSet(guideLineSet);

            _DrawingContext.DrawRectangle(timeSlotBrush, pen, rectTimeSlot);

            // The recurrence marker is drawn 5 units in from the rectangle's top-left at 20 by 17,
            // on every slot except weekly-on-all-days ones.
            if (!(_TimeSlot.TimeSlotSpecification.Recurrence == EnumTimeSlotRecurrence.Weekly && _TimeSlot.TimeSlotSpecification.RecurrenceDayOfWeek == EnumDayOfWeek.AllDays))
            {
                _DrawingContext.DrawImage(s_RecurrentImage, rectRecurrenceImage);
            }

            _DrawingContext.Pop();
        }

        #region Properties

        public DateTime Date
        {
            get { return (DateTime)GetValue(DateProperty); }
            set { SetValue(DateProperty, value); }
        }

        public ObservableCollection<TimeSlot> TimeSlots
        {
            get { return (ObservableCollection<TimeSlot>)GetValue(TimeSlotsProperty); }
            set { SetValue(TimeSlotsProperty, value); }
        }

        public Brush WeeklyTimeSlotsBrush
        {
            get { return (Brush)GetValue(WeeklyTimeSlotsBrushProperty); }
            set { SetValue(WeeklyTimeSlotsBrushProperty, value); }
        }

        public Brush DailyTimeSlotsBrush
        {
            get { return (Brush)GetValue(DailyTimeSlotsBrushProperty); }
            set { SetValue(DailyTimeSlotsBrushProperty, value); }
        }

        public TimeSlot SelectedTimeSlot
        {
            get { return (TimeSlot)GetValue(SelectedTimeSlotProperty); }
            set { SetValue(SelectedTimeSlotProperty, value); }
        }

        public Brush SelectedTimeSlotBrush
        {
            get { return (Brush)GetValue(SelectedTimeSlotBrushProperty); }
            set { SetValue(SelectedTimeSlotBrushProperty, value); }
        }
        #endregion

    }

    /// <summary>
    /// Pairs a slot with the rectangle last drawn for it, which the canvas uses to find the slot
    /// under the mouse.
    /// </summary>
    public class TimeSlotViewModel
    {
        private TimeSlot m_TimeSlot;
        private Rect m_Rect;

        public TimeSlotViewModel(TimeSlot _TimeSlot, Rect _Rect)
        {
            m_TimeSlot = _TimeSlot;
            m_Rect = _Rect;
        }

        public TimeSlot TimeSlot
        {
            get { return m_TimeSlot; }
            set { m_TimeSlot = value; }
        }

        public Rect Rect
        {
            get { return m_Rect; }
            set { m_Rect = value; }
        }
    }
}
