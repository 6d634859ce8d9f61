/*
 * Converts a MachineEvent into the text shown for it in the monitor history. The event ID picks a
 * localized label for system startup and shutdown, production start, stop and end, part count, and
 * emergency on and off. Part count appends the event's message, and any other ID shows the message
 * alone. Values that are not a MachineEvent convert to null, and ConvertBack throws, so the
 * binding must be one-way.
 */
using System;
using System.Windows.Data;
using Obnotec.TISIS.Localization;
using SolroTro.ServiceInterface.DataModel;

namespace TISIS.i40.Views.MonitorView.History
{
    public class MachineEventFormatter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object _Value, Type _TargetType, object _Parameter,
                              System.Globalization.CultureInfo _Culture)
        {
            var me = _Value as MachineEvent;
            if (me != null)
            {
                // The empty start value never survives, since every branch of the switch, default
                // included, assigns result.
                string result = "";
                switch (me.EventId)
                {
                    case MachineEvent.EnumEventId.SystemStartup:
                        result = LocalizationManager.GetLocalizedString("MonitorHistoryViewMachineStart");
                        break;
                    case MachineEvent.EnumEventId.SystemShutdown:
                        result = LocalizationManager.GetLocalizedString("MonitorHistoryViewMachineStop");
                        break;
                    case MachineEvent.EnumEventId.ProductionStart:
                        result =
                            LocalizationManager.GetLocalizedString("MonitorHistoryViewProductionStart");
                        break;
                    case MachineEvent.EnumEventId.ProductionStop:
                        result =
                            LocalizationManager.GetLocalizedString("MonitorHistoryViewProductionStop");
                        break;
                    case MachineEvent.EnumEventId.ProductionEnd:
                        result =
                            LocalizationManager.GetLocalizedString("MonitorHistoryViewProductionEnd");
                        break;
                    // Only this labelled case also shows the event's message, appended after one
                    // space.
                    case MachineEvent.EnumEventId.PartCount:
                        result =
                            LocalizationManager.GetLocalizedString("MonitorHistoryViewPartCounter") + " " + me.Message;
                        break;
                    case MachineEvent.EnumEventId.EmergencyOn:
                        result =
                            LocalizationManager.GetLocalizedString("MonitorHistoryViewEmergencyOn");
                        break;
                    case MachineEvent.EnumEventId.EmergencyOff:
                        result =
                            LocalizationManager.GetLocalizedString("MonitorHistoryViewEmergencyOff");
                        break;
                    // Unlisted IDs fall back to the raw message, so a new EnumEventId value shows
                    // its message untranslated until a case is added here.
                    default:
                        result = me.Message;
                        break;
                }
                return result;
            }
            return null;
        }

        public object ConvertBack(object _Value, Type _TargetType,
                                  object _Parameter, System.Globalization.CultureInfo _Culture)
        {
            // Throws on any call, so this converter works only in one-way bindings.
            throw new NotImplementedException();
        }

        #endregion
    }
}
