/*
 * Shows a language as its two-letter uppercase code. An int is read as an LCID and resolved
 * through CultureInfo, and any other value is cut from its own text.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Converter (e.g. show the used language id, localisation id as double letter language identifier)
    /// </summary>
    public class LCIDToAbreviatedLanguageConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            object stringValue;
            // An int goes through CultureInfo, e.g. 1031 gives "de-DE", then "DE". An unknown
            // LCID, or a culture name shorter than two letters, throws and yields "".
            if (value is int)
            {
                int intValue = (int)value;
                try
                {
                    stringValue = new CultureInfo(intValue).Name.ToUpper().Substring(0, 2);
                }
                catch (Exception)
                {
                    stringValue = "";
                }
            }
            else
                return value.ToString().ToUpper().Substring(0, 2);
            return stringValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
