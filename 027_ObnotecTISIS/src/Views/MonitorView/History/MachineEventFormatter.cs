/*
 * Turns a MachineEvent bound in the WPF view into display text by mapping its event code to a
 * localized resource key. Eight known codes get fixed texts, and only the operation-status code
 * also adds the event's own description. Any other code shows that description alone. A value that
 * is not a MachineEvent gives null, and conversion back is not supported.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using SolroTro.ServiceInterface.DataModel;
using Obnotec.Utils.Resources;

namespace Obnotec.TISIS.Views.MonitorView.History
{
    /// <summary>
    /// Конвертер для формирования сообщения по событию менашины на основании
    /// кода события
    /// </summary>
    public class MachineEventFormatter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            MachineEvent machineEvent = value as MachineEvent;
            if (machineEvent == null)
                return null;

            string message = "";

            // Each case assigns rather than appends, so exactly one branch decides the whole
            // message.
            switch (machineEvent.EventCode)
            {
                case MachineEvent.EnumEventId.MACHINE_STARTED:
                    message = LocalizationHelper.GetLocalizedText("C_MachineStarted");
                    break;

                case MachineEvent.EnumEventId.MACHINE_READY:
                    message = LocalizationHelper.GetLocalizedText("C_MachineReady");
                    break;

                case MachineEvent.EnumEventId.MACHINE_ERROR:
                    message = LocalizationHelper.GetLocalizedText("C_MachineError");
                    break;

                case MachineEvent.EnumEventId.MACHINE_STOPPED:
                    message = LocalizationHelper.GetLocalizedText("C_MachineStopped");
                    break;

                case MachineEvent.EnumEventId.OPERATION_STARTED:
                    message = LocalizationHelper.GetLocalizedText("C_OperationStarted");
                    break;

                case MachineEvent.EnumEventId.OPERATION_STATUS:
                    // Operation status is the one known code whose text varies, so the description
                    // follows after a pipe; e.g. description "Drilling" gives "<C_OperationStatus
                    // text> | Drilling".
                    message = LocalizationHelper.GetLocalizedText("C_OperationStatus") + " | " + machineEvent.EventDescription;
                    break;

                case MachineEvent.EnumEventId.OPERATION_COMPLETE:
                    message = LocalizationHelper.GetLocalizedText("C_OperationComplete");
                    break;

                case MachineEvent.EnumEventId.OPERATION_ERROR:
                    message = LocalizationHelper.GetLocalizedText("C_OperationError");
                    break;

                default:
                    // Codes outside the eight handled cases fall back to the event's own
                    // description with no localized label.
                    message = machineEvent.EventDescription;
                    break;

            }
            return message;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The text cannot be turned back into an event, so this converter suits only one-way
            // bindings.
            throw new NotSupportedException();
        }
    }
}
