/*
 * Turns an integer LCID into a localized language name taken from the resources. Listed ids map to
 * their resource strings, and 0 maps to an empty string. Any other int is returned as its digit
 * text, and non-int values pass through unchanged.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Obnotec.TISIS.Converters
{
    public class LCIDToLocalizedTextConverter : IValueConverter
    {
        public LCIDToLocalizedTextConverter() { }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is int)
            {
                int _ProgramId = (int)value;
                // Only the exact ids listed match. For example, 1036 is not listed, so it is shown
                // as the text "1036" rather than as a French name.
                switch (_ProgramId)
                {
                    case 1031:
                        return Resources.ConverterLCIDGerman;
                    case 3084:
                        return Resources.ConverterLCIDFrench;
                    case 0:
                        return "";
                    case 1040:
                        return Resources.ConverterLCIDItalian;
                    case 1043:
                        return Resources.ConverterLCIDDutch;
                    case 1029:
                        return Resources.ConverterLCIDCzech;
                    case 1033:
                        return Resources.ConverterLCIDEnglish;
                    case 1057:
                        return Resources.ConverterLCIDIndonesian;
                    case 4108:
                        return Resources.ConverterLCIDSwiss;
                    // Slovenian, full locale code like the other cases.
                    case 1060:
                        return Resources.ConverterLCIDSlovenian;
                    default:
                        // ToString without a culture uses the current thread culture. For a plain
                        // int this gives its digits, so 2057 becomes "2057".
                        return _ProgramId.ToString();
                }
            }
            else
            {
                // Null or non-int input, such as a boxed long, is returned as it is.
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
