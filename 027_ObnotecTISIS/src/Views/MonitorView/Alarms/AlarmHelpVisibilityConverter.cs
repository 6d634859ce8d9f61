/*
 * Turns a bound value into a WPF Visibility. Only a TRIMachine whose Type is one of the six listed
 * machine types gets Visible. Any other type, null, or a value that is not a TRIMachine gets
 * Hidden, which keeps the element's layout space rather than collapsing it.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.TISIS.Monitoring;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Views.MonitorView.Alarms
{
    public class AlarmHelpVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            TRIMachine machine = value as TRIMachine;

            if (machine != null)
            {
                if (machine.Type == EnumMachineType.RI900X ||
                    machine.Type == EnumMachineType.RI900L ||
                    machine.Type == EnumMachineType.RI900U ||
                    machine.Type == EnumMachineType.ENIUMZR ||
                    machine.Type == EnumMachineType.ENIUMRB ||
                    machine.Type == EnumMachineType.ENIUMMLL)
                {
                    return Visibility.Visible;
                }
                return Visibility.Hidden;
            }
            else
            {
                return Visibility.Hidden;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only, so bindings using this converter must not write back.
            throw new NotSupportedException();
        }
    }
}
