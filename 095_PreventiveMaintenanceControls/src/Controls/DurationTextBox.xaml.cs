/*
 * Lets the user edit a time span as a whole count plus a unit (hours, days, weeks or 30-day
 * months), kept in step with the bindable Duration property. The first Duration value to arrive is
 * split into a unit and a count; after that, changes to Time or SelectedTimeType rebuild Duration
 * through CalculateTime. Property changes are announced through INotifyPropertyChanged so the
 * control's own bindings refresh.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace PreventiveMaintenance.Controls.Controls
{
    /// <summary>
    /// Durée de temps
    /// </summary>
    public partial class DurationTextBox : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Count in the selected unit; Duration equals this count times the unit's length.
        /// </summary>
        int m_time;
        /// <summary>
        /// While true, the Duration callback derives count and unit from the incoming value; it is
        /// cleared after the first decomposition.
        /// </summary>
        bool m_First = true;
        EnumTimeType m_selectedTimeType = EnumTimeType.Day;


        public DurationTextBox()
        {
            m_time = 0;
            InitializeComponent();
        }

        /// <summary>
        /// Binds two-way by default, so Duration values computed here flow back to the bound
        /// source.
        /// </summary>
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register("Duration",typeof(TimeSpan), typeof(DurationTextBox),
                          new FrameworkPropertyMetadata(TimeSpan.Zero) { BindsTwoWayByDefault = true
                                                                       , PropertyChangedCallback = DurationPropertyChangedCallback});

        public EnumTimeType SelectedTimeType
        {
            get { return m_selectedTimeType; }
            // Keeps the current count and reinterprets it in the new unit, e.g. 2 with Week
            // switched to Month gives 60 days.
            set
            {
                m_selectedTimeType = value;
                CalculateTime(m_time);
                this.OnPropertyChanged(nameof(SelectedTimeType));
                this.OnPropertyChanged(nameof(Time));
                this.OnPropertyChanged(nameof(Duration));
            }
        }

        public int Time
        {
            get
            {
                return this.m_time;
            }
            set
            {
                // Zero or negative counts are dropped silently, leaving the count, Duration and
                // notifications unchanged.
                if (value > 0 )
                {
                    this.m_time = value;
                    this.CalculateTime(value);
                    this.OnPropertyChanged(nameof(Time));
                    this.OnPropertyChanged(nameof(Duration));
                }
            }
        }

        private static void DurationPropertyChangedCallback(DependencyObject _D, DependencyPropertyChangedEventArgs _E)
        {
            DurationTextBox control = _D as DurationTextBox;
            // Once the flag is cleared, later Duration changes are ignored, including those made
            // by CalculateTime, so a value typed here is never re-split.
            if (control == null || !control.m_First)
                return;

            object providedValue = _E.NewValue;
            if (providedValue is TimeSpan)
            {
                TimeSpan x = (TimeSpan)providedValue;
                // Units are tried from week to month to day to hour, so the first that divides
                // evenly wins: 14 days gives 2 weeks, 60 days gives 2 months, and 36 hours gives
                // 36 hours.
                if((int)x.TotalDays % 7 == 0)
                {
                    // Fields are written directly rather than through the setters, so Duration is
                    // not recomputed while it is being read.
                    control.m_selectedTimeType = EnumTimeType.Week;
                    control.m_time = (int)x.TotalDays / 7;
                }
                else if ((int)x.TotalDays % 30 == 0)
                {
                    control.m_selectedTimeType = EnumTimeType.Month;
                    control.m_time = (int)x.TotalDays / 30;
                }
                else if ((int)x.TotalHours % 24 == 0)
                {
                    control.m_selectedTimeType = EnumTimeType.Day;
                    control.m_time = (int)x.TotalHours / 24;
                }
                else
                {
                    control.m_selectedTimeType = EnumTimeType.Hour;
                    control.m_time = (int)x.TotalHours;
                }
                control.m_First = false;
                control.OnPropertyChanged(nameof(Time));
                control.OnPropertyChanged(nameof(SelectedTimeType));
            }
        }
        public TimeSpan Duration
        {
            get { return (TimeSpan)GetValue(DurationProperty); }
            set { SetValue(DurationProperty, value); }
        }

        /// <summary>
        /// Assigns Duration through its dependency property, which raises the callback, a no-op
        /// once the first value has been split.
        /// </summary>
        private void CalculateTime(int _Value)
        {
            switch (SelectedTimeType)
            {
                case EnumTimeType.Hour:
                    Duration = TimeSpan.FromHours(_Value);
                    return;
                case EnumTimeType.Day:
                    Duration = TimeSpan.FromDays(_Value);
                    return;
                case EnumTimeType.Week:
                    Duration = TimeSpan.FromDays(_Value * 7);
                    return;
                case EnumTimeType.Month:
                    Duration = TimeSpan.FromDays(_Value * 30);
                    return;
                // Reached only for an enum value outside the four handled units.
                default:
                    throw new ArgumentOutOfRangeException(nameof(SelectedTimeType));
            }
        }

        #region PropertyChanged

        //Basé sur INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Appelle le changment de la valeur d'un attribut
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));

        #endregion
    }
}
