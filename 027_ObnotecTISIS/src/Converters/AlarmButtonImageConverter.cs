/*
 * Picks the SDF button image from a bound list of alarms. It returns SDFOff when every alarm is of
 * type Sdf and SDFOn otherwise, and it returns null for any value that is not an IList<Alarm>.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Converters
{
    public class AlarmButtonImageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if ((value as IList<Alarm>) != null)
            {
                // All is true for an empty list, so having no alarms also gives SDFOff; a single
                // alarm of any other type switches the image to SDFOn.
                if ((value as IList<Alarm>).All(alarm => alarm.Type == Alarm.EnumAlarmType.Sdf))
                {
                    return new BitmapImage(new Uri(@"/Images/SDFOff.png", UriKind.Relative));
                }
                else
                {
                    return new BitmapImage(new Uri(@"/Images/SDFOn.png", UriKind.Relative));
                }
            }

            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
