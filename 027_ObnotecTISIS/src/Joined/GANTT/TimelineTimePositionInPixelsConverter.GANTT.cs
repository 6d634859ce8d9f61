// The converter the gantt control's current-time text is bound through.
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Obnotec.TISIS.Controls.AdvancedGantt.Converters
{
    /// <summary>
    /// Converts a time of the timeline to its position in pixels, or, with the parameter "Time",
    /// to the time itself.
    /// </summary>
    public class TimelineTimePositionInPixelsConverter : IMultiValueConverter
    {
        /// <param name="values">
        /// [0] : time on the timeline (ms)
        /// [1] : total time of the timeline (ms; bound so the text follows a new total time)
        /// [2] : pixels drawn for one millisecond
        /// </param>
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Until every binding has resolved, the time is the start of the timeline.
            foreach (object item in values)
            {
                if (item == null || item == DependencyProperty.UnsetValue)
                {
                    return string.Equals(parameter as string, "Time", StringComparison.Ordinal) ? TimeSpan.Zero : 0.0;
                }
            }

            double time = System.Convert.ToDouble(values[0], CultureInfo.InvariantCulture);
            double pixelByMilliSeconds = System.Convert.ToDouble(values[2], CultureInfo.InvariantCulture);

            if (string.Equals(parameter as string, "Time", StringComparison.Ordinal))
            {
                return TimeSpan.FromMilliseconds(time);
            }

            return time * pixelByMilliSeconds;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
