using System;
using System.Windows.Controls;
using System.Xml.Serialization;
using Obnotec.TISIS.Common.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Configuracion del calendario.
    /// </summary>
    public class CalendarSettings : SettingBase
    {

        private DayOfWeek _firstDayOfWeek;
        private double _defaultReminderDurationHours;

        /// <summary>
        /// Constructor por defecto.
        /// </summary>
        public CalendarSettings()
        {
        }

        /// <summary>
        /// Obtiene y establece el primer día de la semana.
        /// </summary>
        [XmlElement]
        public DayOfWeek FirstDayOfWeek
        {
            get { return _firstDayOfWeek; }
            set
            {
                DayOfWeek old = _firstDayOfWeek;
                _firstDayOfWeek = value;
                // The old value goes to SettingBase with the property name so the change can be
                // compared or reverted.
                OnPropertyChanged(nameof(FirstDayOfWeek), old);
            }
        }

        /// <summary>
        /// Obtiene y establece la duración por defecto de un recordatorio en horas.
        /// </summary>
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
            FirstDayOfWeek = DayOfWeek.Monday;
            // TimeSpan.FromHours(1).TotalHours is 1.0, so the default reminder lasts one hour.
            DefaultReminderDurationHours = TimeSpan.FromHours(1).TotalHours;
        }

        public override object Clone()
        {
            // Both fields are value types, so MemberwiseClone yields an independent copy.
            return MemberwiseClone();
        }

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
