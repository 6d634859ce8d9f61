/*
 * Reports whether the first two bound values are Part objects with the same ServiceID.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using SolroTro.ServiceInterface.DataModel;

namespace Obnotec.TISIS.Converters
{
    public class CurrentPartToBooleanConverter : IMultiValueConverter
    {
        public CurrentPartToBooleanConverter() { }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The as casts give null for missing or other-typed values, so those cases fall
            // through to false. Fewer than two entries in values throws an index exception.
            Part _Part1 = values[0] as Part;
            Part _Part2 = values[1] as Part;

            if ((_Part1 != null) && (_Part2 != null))
            {
                return _Part1.ServiceID == _Part2.ServiceID;
            }
            
            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
