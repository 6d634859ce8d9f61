/*
 * Turns an Alarm bound in the monitor history into one display line: a localized type label, the
 * alarm ID, the message text and a localized up or down state label, joined by single spaces. Any
 * other value converts to null, and converting back throws, so bindings must be one-way.
 */
using System;
using System.Windows.Data;
using Obnotec.TISIS.Localization;
using SolroTro.ServiceInterface.DataModel;

namespace TISIS.i40.Views.MonitorView.History
{
    public class AlarmMessageFormatter: IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object _Value, Type _TargetType, object _Parameter,
                              System.Globalization.CultureInfo _Culture)
        {
            var alarm = _Value as Alarm;
            if (alarm != null)
            {

                string result = "";
                // Only the ALARM type gets the bare alarm label; any other type gets the message
                // label followed by the enum member's name as written in code.
                if (alarm.Type == Alarm.EnumAlarmType.ALARM)
                {
                    result += LocalizationManager.GetLocalizedString("MonitorHistoryViewAlarm");
                }
                else
                {
                    result += LocalizationManager.GetLocalizedString("MonitorHistoryViewMessage") + " " + alarm.Type.ToString();
                }

                result += " " + alarm.AlarmID.ToString() + " " + alarm.Message;
                // Every state other than UP takes the down label.
                if (alarm.State == Alarm.EnumAlarmState.UP)
                    result += " " + LocalizationManager.GetLocalizedString("MonitorHistoryViewAlarmUp");
                else //  ALARM_DOWN
                    result += " " + LocalizationManager.GetLocalizedString("MonitorHistoryViewAlarmDown");
                return result;
            }
            return null;
        }

        public object ConvertBack(object _Value, Type _TargetType,
                                  object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
