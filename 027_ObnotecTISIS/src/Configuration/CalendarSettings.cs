/*
 * Holds calendar preferences: the first day of the week and a default reminder length in hours.
 * Each setter stores the new value and passes the previous one to the base change notification.
 */
using System;
using System.Windows;
using System.Xml.Serialization;

namespace Obnotec.TISIS.Configuration
{
    public class CalendarSettings : SettingBase
    {
        private DayOfWeek _firstDayOfWeek;
        private double _defaultReminderDurationHours;

        /// <summary>
        /// The constructor sets nothing, so until ResetDefault runs the fields hold the type
        /// defaults, Sunday and 0 hours.
        /// </summary>
        public CalendarSettings() { }

        [XmlElement]
        public DayOfWeek FirstDayOfWeek
        {
            get { return _firstDayOfWeek; }
            set
            {
                DayOfWeek old = _firstDayOfWeek;
                _firstDayOfWeek = value;
                OnPropertyChanged(nameof(FirstDayOfWeek), old);
            }
        }
        public double DefaultReminderDurationHours
        {
            get { return _defaultReminderDurationHours; }
            set
            {
                double old = _defaultReminderDurationHours;
                _defaultReminderDurationHours = value;
                OnPropertyChanged(nameof(DefaultReminderDurationHours), old);
            }
        }
        public override void ResetDefault()
        {
            this.FirstDayOfWeek = DayOfWeek.Monday;
            // 30 minutes converts to 0.5 hours.
            this.DefaultReminderDurationHours = TimeSpan.FromMinutes(30).TotalHours;
        }

        /// <summary>
        /// A memberwise copy is enough here because both fields are value types.
        /// </summary>
        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion) { }
    }
}
