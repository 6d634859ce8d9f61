/*
 * Maps the NC mode reported in a MachineInfos object to a localized display text. Five modes map
 * directly to one text each, while JOG is split further by the handle increment into one of four
 * detailed jog texts. Any other mode, or JOG with an increment outside the four handled values,
 * writes an entry to the exception log and yields an empty string. A value that is not
 * MachineInfos also yields an empty string, without logging. MachineInfoToNCModeImageConverter
 * switches over the same modes and increments to pick an icon.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Converters
{
    public class MachineInfoToModeTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            string tooltip = "";
            if (value is MachineInfos)
            {
                MachineInfos.EnumNCMode mode = ((MachineInfos)value).NCMode;
                // HandleInc is read up front but only consulted in the JOG branch.
                EnumHandleInc inc = ((MachineInfos)value).HandleInc;

                switch(mode)
                {
                    case MachineInfos.EnumNCMode.EMERGENCY :
                        {
                            tooltip = Globalization.Localization.EMERGENCY_MODE;
                            break;
                        }
                    case MachineInfos.EnumNCMode.MANUAL :
                        {
                            tooltip = Globalization.Localization.MANUAL_MODE;
                            break;
                        }
                    case MachineInfos.EnumNCMode.REFERENCE :
                        {
                            tooltip = Globalization.Localization.REFERENCE_MODE;
                            break;
                        }
                    case MachineInfos.EnumNCMode.EDITCONTROL :
                        {
                            tooltip = Globalization.Localization.AUTOEDIT_MODE;
                            break;
                        }
                    case MachineInfos.EnumNCMode.HANDLE :
                        {
                            tooltip = Globalization.Localization.HANDLE_MODE;
                            break;
                        }
                    case MachineInfos.EnumNCMode.JOG :
                        {
                            // Only HANDLEINC6 through HANDLEINC9 have a jog text. For example, JOG
                            // with HANDLEINC7 gives JOG_DETAILED2.
                            switch(inc)
                            {
                                case EnumHandleInc.HANDLEINC6 :
                                    {
                                        tooltip = Globalization.Localization.JOG_DETAILED1;
                                        break;
                                    }
                                case EnumHandleInc.HANDLEINC7 :
                                    {
                                        tooltip = Globalization.Localization.JOG_DETAILED2;
                                        break;
                                    }
                                case EnumHandleInc.HANDLEINC8 :
                                    {
                                        tooltip = Globalization.Localization.JOG_DETAILED3;
                                        break;
                                    }
                                case EnumHandleInc.HANDLEINC9 :
                                    {
                                        tooltip = Globalization.Localization.JOG_DETAILED4;
                                        break;
                                    }
                                default :
                                    {
                                        // An unhandled increment is logged under the method name
                                        // and tooltip stays empty. The outer break then ends the
                                        // JOG case.
                                        Log.LogManager.Instance().WriteLog(
                                                LogType.EXCEPTIONS,
                                                "Convert",
                                                Globalization.Localization.InvalidValue);
                                        break;
                                    }
                            }
                            break;
                        }
                    default :
                        {
                            // Modes not listed above land here and are logged the same way as an
                            // unhandled jog increment.
                            Log.LogManager.Instance().WriteLog(
                                    LogType.EXCEPTIONS,
                                    "Convert",
                                    Globalization.Localization.InvalidValue);
                            break;
                        }
                }                
            }
            // The result is empty when the value is not MachineInfos or when the mode or increment
            // was unhandled.
            return tooltip;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
