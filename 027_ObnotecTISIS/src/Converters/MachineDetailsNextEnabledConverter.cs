/*
 * Drives the enabled state of a "next" control from three bound values: a machine, the machine
 * list and a machine count. It yields true unless the machine's list index equals the count minus
 * one, so the last machine disables the control.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Converters
{
    public class MachineDetailsNextEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (values.Count() == 3)
            {
                if ((values[0] is TRIMachine) && (values[1] is System.Collections.Generic.IList<TRIMachine>) && (values[2] is int))
                {
                    TRIMachine trimch = values[0] as TRIMachine;
                    System.Collections.Generic.IList<TRIMachine> trimchListenr = values[1] as System.Collections.Generic.IList<TRIMachine>;
                    int nbMachine = (int)values[2];

                    // With a count of 4, index 3 gives false and index 1 gives true; a machine
                    // missing from the list gives -1 and so true, unless the count is 0.
                    if (trimchListenr.IndexOf(trimch) != (nbMachine - 1))
                        return true;
                }
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
    }
}
