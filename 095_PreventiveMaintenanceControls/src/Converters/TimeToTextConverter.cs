/*
 * Turns a signed duration in seconds into short text using the largest unit that reaches one:
 * whole hours, then whole minutes, otherwise a less-than-a-minute phrase.
 */
using PreventiveMaintenance.Localization.Localizations;

using System;
using System.Globalization;
using System.Windows.Data;

namespace PreventiveMaintenance.Controls.Converters
{
    internal class TimeToTextConverter : IValueConverter
    {
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value is int seconds)
            {
                var timeSpan = TimeSpan.FromSeconds(seconds);

                // days holds Labels.Prefix_Days for any nonzero value and is used only in the
                // under-a-minute text, so 30 seconds includes it while 0 does not.
                var days = "";
                if (timeSpan != TimeSpan.Zero)
                {
                    days = Labels.Prefix_Days;
                }

                if (timeSpan.TotalHours >= 1 || timeSpan.TotalHours <= -1)
                {
                    // Math.Round uses banker's rounding, so 5400 seconds (1.5 h) gives 2 and 9000
                    // seconds (2.5 h) also gives 2.
                    return $"{Math.Round(timeSpan.TotalHours)}{Labels.Hours}";
                }
                else if (timeSpan.TotalMinutes >= 1 || timeSpan.TotalMinutes <= -1)
                {
                    return $"{Math.Round(timeSpan.TotalMinutes)}{Labels.Minutes}";
                }
                else if (timeSpan.TotalMinutes < 1 && timeSpan.TotalMinutes > -1)
                {
                    return string.Concat(Labels.LessThan, days, Labels.Minutes);
                }

                return $"0{Labels.Hours}";
            }

            // Values that are not ints return the int -1, not a string.
            return -1;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
            => throw new NotSupportedException();
    }
}
