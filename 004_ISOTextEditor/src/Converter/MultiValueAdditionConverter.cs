/*
 * Sums a multi-binding's values into a double for one-way binding, skipping any value that cannot
 * be added: 10, 2.5 and "x" give 12.5, since 12.5 + "x" becomes a string whose cast to double
 * throws and is caught.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;


namespace ISOTextEditor.Converter
{
    public class MultiValueAdditionConverter : IMultiValueConverter
    {
        public MultiValueAdditionConverter()
        {
            
        }

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            double total = 0;
            foreach (object value in values)
            {
                try
                {
                    total = (double)(total + (dynamic)value);
                }
                catch { }
            }
            return total;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
