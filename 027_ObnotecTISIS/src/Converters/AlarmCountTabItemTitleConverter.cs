/*
 * Builds the header text for the last-alarms tab: the localized tab label, followed by the alarm
 * count in parentheses when the bound list holds any alarms. Converting back is not supported and
 * throws.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;
using Obnotec.TISIS.Package;

namespace Obnotec.TISIS.Converters
{
    public class AlarmCountTabItemTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string result = "";
            IList<Alarm> alarmItemsControl = value as IList<Alarm>;
            if (alarmItemsControl != null)
            {
                if (alarmItemsControl.Count > 0)
                {
                    // With three alarms the result is the label followed by " (3)". An empty list
                    // takes the else branch, so the header never shows "(0)".
                    result = string.Format("{0} ({1})", Package.Package.Instance.GetLocalizedString("SI_ALARMITEMSCONTROL_LASTALARMS_TABITEM"), alarmItemsControl.Count);
                }
                else
                {
                    result = Package.Package.Instance.GetLocalizedString("SI_ALARMITEMSCONTROL_LASTALARMS_TABITEM");
                }
            }
            else
            {
                // Any value that is not an IList<Alarm>, including null, also yields the plain
                // label.
                result = Package.Package.Instance.GetLocalizedString("SI_ALARMITEMSCONTROL_LASTALARMS_TABITEM");
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
