using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TISIS.i40.Commands;
using TISIS.i40.Controls.DateRange;
using TISIS.i40.Utilities;
using TISIS.i40.Controls.Grid.Model;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Base class for chart views
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class ChartViewBase<T> : UserControl
        where T : IGridSettings
    {
        /// <summary>
        /// Identifies the GridSettings dependency property.
        /// </summary>
        public static readonly DependencyProperty GridSettingsProperty = DependencyProperty.Register("GridSettings", typeof(T),
            typeof(ChartViewBase<T>), new FrameworkPropertyMetadata());

        /// <summary>
        /// Identifies the DateRange dependency property.
        /// </summary>
        public static readonly DependencyProperty DateRangeProperty = DependencyProperty.Register("DateRange", typeof(DateRange),
            typeof(ChartViewBase<T>), new FrameworkPropertyMetadata());

        /// <summary>
        /// Identifies the DateRangeType dependency property.
        /// </summary>
        public static readonly DependencyProperty DateRangeTypeProperty = DependencyProperty.Register("DateRangeType",
            typeof(EnumDateRangeSelectorType), typeof(ChartViewBase<T>), new FrameworkPropertyMetadata());

        /// <summary>
        /// Identifies the AvailableDateRangeTypes dependency property.
        /// </summary>
        public static readonly DependencyProperty AvailableDateRangeTypesProperty = DependencyProperty.Register("AvailableDateRangeTypes",
            typeof(EnumDateRangeSelectorType), typeof(ChartViewBase<T>), new FrameworkPropertyMetadata(
                EnumDateRangeSelectorType.Day | EnumDateRangeSelectorType.Week | EnumDateRangeSelectorType.Month | EnumDateRangeSelectorType.Year));

        /// <summary>
        /// Identifies the SelectedDate dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedDateProperty = DependencyProperty.Register("SelectedDate",
            typeof(DateTime), typeof(ChartViewBase<T>), new FrameworkPropertyMetadata());

        /// <summary>
        /// Gets or sets the grid settings.
        /// </summary>
        public T GridSettings
        {
            // The cast assumes every assigned value is a T; the property is registered with type
            // T, so WPF rejects other values on set.
            get => (T) GetValue(GridSettingsProperty);
            set => SetValue(GridSettingsProperty, value);
        }

        /// <summary>
        /// Gets or sets the date range.
        /// </summary>
        public DateRange DateRange
        {
            // Returns null until a range is bound or assigned.
            get => (DateRange) GetValue(DateRangeProperty);
            set => SetValue(DateRangeProperty, value);
        }

        /// <summary>
        /// Gets or sets the date range type.
        /// </summary>
        public EnumDateRangeSelectorType DateRangeType
        {
            // Without an assigned value this reads the enum's default, since the metadata gives no
            // default.
            get => (EnumDateRangeSelectorType) GetValue(DateRangeTypeProperty);
            set => SetValue(DateRangeTypeProperty, value);
        }

        /// <summary>
        /// Gets or sets the available date range types.
        /// </summary>
        public EnumDateRangeSelectorType AvailableDateRangeTypes
        {
            // Treated as a bit set; the default allows Day, Week, Month and Year together.
            get => (EnumDateRangeSelectorType) GetValue(AvailableDateRangeTypesProperty);
            set => SetValue(AvailableDateRangeTypesProperty, value);
        }

        /// <summary>
        /// Gets or sets the selected date.
        /// </summary>
        public DateTime SelectedDate
        {
            // Without an assigned value this reads DateTime.MinValue, since the metadata gives no
            // default.
            get => (DateTime) GetValue(SelectedDateProperty);
            set => SetValue(SelectedDateProperty, value);
        }
    }

    /// <summary>
    /// Base class for <see cref="DateTime"/> chart views
    /// </summary>
    public abstract class DateTimeChartViewBase : ChartViewBase<DateTimeGridSettings>
    {
        /// <summary>
        /// Initializes the static members of the <see cref="DateTimeChartViewBase"/> class.
        /// </summary>
        static DateTimeChartViewBase()
        {
            // AddOwner with new metadata attaches the change callbacks only for this subclass,
            // leaving the shared registration in the generic base untouched.
            DateRangeProperty.AddOwner(typeof(DateTimeChartViewBase),
                new FrameworkPropertyMetadata(OnDateRangePropertyChanged));
            // Same reason as above: only DateTimeChartViewBase and its subclasses react to
            // range-type changes.
            DateRangeTypeProperty.AddOwner(typeof(DateTimeChartViewBase),
                new FrameworkPropertyMetadata(OnDateRangeTypePropertyChanged));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DateTimeChartViewBase"/> class.
        /// </summary>
        protected DateTimeChartViewBase()
        {
            // The grid starts on today for both ends with weekly units, so it holds valid settings
            // before any date range is bound.
            GridSettings = new DateTimeGridSettings(DateTime.Today, DateTime.Today, EnumTimeUnit.Week, true);

            // Zoom in is handled here rather than in a view model, so every derived chart gets it
            // through routed commands.
            var zoomInCommandBinding = new CommandBinding(Commands.Commands.ZoomIn, ZoomIn_OnExecuted, ZoomIn_OnCanExecute);
            CommandBindings.Add(zoomInCommandBinding);
        }

        /// <summary>
        /// Determines, whether the <see cref="Commands.Commands.ZoomIn"/> is executable.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void ZoomIn_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Zooming in shifts the range type one bit down, so it is allowed only when that finer
            // type is among the available flags; Day is excluded because nothing finer exists. For
            // example, with Day missing from the flags, zooming in from Week is disabled.
            _E.CanExecute = DateRangeType != EnumDateRangeSelectorType.Day && ((int) AvailableDateRangeTypes & ((int) DateRangeType >> 1)) != 0;
        }

        /// <summary>
        /// Reacts on executing the <see cref="Commands.Commands.ZoomIn"/> command.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void ZoomIn_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // Only a DateTime parameter zooms; any other parameter leaves the view unchanged.
            if (_E.Parameter is DateTime)
            {
                var dateTime = (DateTime) _E.Parameter;
                // Relies on each finer range type being the next lower bit of the enum, as in the
                // CanExecute check.
                DateRangeType = (EnumDateRangeSelectorType) ((int) DateRangeType >> 1);
                // The time part is dropped so the new range starts at midnight of the clicked
                // date.
                SelectedDate = dateTime.Date;
            }
        }

        /// <summary>
        /// Reacts on changes of the <see cref="DateRangeProperty"/> property.
        /// </summary>
        /// <param name="_Source">The object whose property has been changed.</param>
        /// <param name="_E">The event arguments.</param>
        private static void OnDateRangePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            // The callback is static, so it casts back to the instance; other owners of the
            // property are ignored.
            var dateTimeChartView = _Source as DateTimeChartViewBase;
            var oldDateRange = _E.OldValue as DateRange;
            var newDateRange = _E.NewValue as DateRange;

            // Nothing happens when the source is not a DateTimeChartViewBase.
            dateTimeChartView?.OnDateRangeChanged(oldDateRange, newDateRange);
        }

        /// <summary>
        /// Reacts on changes of the <see cref="DateRangeTypeProperty"/> property.
        /// </summary>
        /// <param name="_Source">The object whose property has been changed.</param>
        /// <param name="_E">The event arguments.</param>
        private static void OnDateRangeTypePropertyChanged(DependencyObject _Source, DependencyPropertyChangedEventArgs _E)
        {
            var dateTimeChartView = _Source as DateTimeChartViewBase;
            var oldDateRangeType = (EnumDateRangeSelectorType) _E.OldValue;
            var newDateRangeType = (EnumDateRangeSelectorType) _E.NewValue;

            dateTimeChartView?.OnDateRangeTypeChanged(oldDateRangeType, newDateRangeType);
        }

        /// <summary>
        /// Method for custom behavior on changes of the <see cref="DateTimeChartViewBase.DateRangeProperty"/>.
        /// </summary>
        /// <param name="_OldDateRange">Old date range.</param>
        /// <param name="_NewDateRange">New date range.</param>
        private void OnDateRangeChanged(DateRange _OldDateRange, DateRange _NewDateRange)
        {
            // Assumes the new range is not null; clearing DateRange would throw here.
            GridSettings.StartDateTime = _NewDateRange.StartDate;
            GridSettings.EndDateTime = _NewDateRange.EndDate;
        }

        /// <summary>
        /// Method for custom behavior on changes of the <see cref="DateTimeChartViewBase.DateRangeTypeProperty"/>.
        /// </summary>
        /// <param name="_OldDateRangeType">Old date range type.</param>
        /// <param name="_NewDateRangeType">New date range type.</param>
        private void OnDateRangeTypeChanged(EnumDateRangeSelectorType _OldDateRangeType, EnumDateRangeSelectorType _NewDateRangeType)
        {
            // Maps the selector type onto the grid's time unit one to one; any other value, such
            // as a flag combination, falls back to Week, matching the constructor's default.
            switch (_NewDateRangeType)
            {
                case EnumDateRangeSelectorType.Day:
                    GridSettings.TimeUnit = EnumTimeUnit.Day;
                    break;
                case EnumDateRangeSelectorType.Week:
                    GridSettings.TimeUnit = EnumTimeUnit.Week;
                    break;
                case EnumDateRangeSelectorType.Month:
                    GridSettings.TimeUnit = EnumTimeUnit.Month;
                    break;
                case EnumDateRangeSelectorType.Year:
                    GridSettings.TimeUnit = EnumTimeUnit.Year;
                    break;
                default:
                    GridSettings.TimeUnit = EnumTimeUnit.Week;
                    break;
            }
        }
    }
}
