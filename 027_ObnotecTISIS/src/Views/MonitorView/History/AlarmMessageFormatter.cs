/*
 * Turns an Alarm bound in the WPF view into one display line of pipe-separated parts: a lead-in
 * built from the alarm code, the alarm number, the alarm's message text and a localized word for
 * its state. Any value that is not an Alarm gives null, and conversion back is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using Obnotec.Utils.Resources;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Views.MonitorView.History
{
    /// <summary>
    /// Класс конвертера для формирования сообщения по аларме
    /// на основании кода алармы 
    /// </summary>
    public class AlarmMessageFormatter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            Alarm alarm = value as Alarm;
            if (alarm == null)
                return null;

            string message = "";

            // Code 9700 alone swaps the label-and-code lead-in for the localized "Description"
            // text, so its line shows no code; e.g. code 120, number 3, message "Low", state Set
            // gives "<C_AlarmNo text> | 120 | 3 | Low | <Status text>".
            if ((int)alarm.Code == 9700)
                message += Obnotec.Utils.Resources.LocalizationHelper.GetLocalizedText("Description");
            else
                message += Obnotec.Utils.Resources.LocalizationHelper.GetLocalizedText("C_AlarmNo") + " | " + alarm.Code.ToString();
            
            message += " | " + alarm.Number.ToString() + " | " + alarm.Message;
            // Every state other than Set is shown with the "Restored" text.
            if (alarm.State == Alarm.EnumAlarmState.Set)
                message += " | " + Obnotec.Utils.Resources.LocalizationHelper.GetLocalizedText("Status");
            else
                message += " | " + Obnotec.Utils.Resources.LocalizationHelper.GetLocalizedText("Restored");

            return message;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
