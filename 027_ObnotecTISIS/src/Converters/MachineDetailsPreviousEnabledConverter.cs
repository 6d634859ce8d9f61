/*
 * Drives the enabled state of a "previous" control from a machine, the machine list and a count,
 * yielding true whenever the machine's list index is not 0.
 */
using System;
using System.Linq;
using System.Windows.Data;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Converters
{
    public class MachineDetailsPreviousEnabledConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any other number of values, or values of other types, yield false, which leaves the
            // control disabled.
            if (values.Count() == 3)
            {
                if (values[0] is TRIMachine)
                {
                    if ((values[1] is System.Collections.Generic.IList<TRIMachine>) && (values[2] is int))
                    {
                        TRIMachine trimch = values[0] as TRIMachine;
                        System.Collections.Generic.IList<TRIMachine> trimchListenr = values[1] as System.Collections.Generic.IList<TRIMachine>;
                        int nbMachine = (int)values[2];

                        // The first machine gives false; a machine absent from the list gives
                        // IndexOf -1 and so true.
                        if (trimchListenr.IndexOf(trimch) != (0))
                            return true;
                    }
                }
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture) => throw new NotSupportedException();
    }
}
