/*
 * Converts an integer zone value to zone text for a grid and back. Both directions go through
 * AriParserHelper, and AriParserHelper.MIN_INT serves as the lowest displayable value and as the
 * result for empty input.
 */
using System;
using System.Windows.Data;

using Obnotec.TISIS.CAM;

namespace Obnotec.TISIS.Converters
{
    /// <summary>
    /// Converter to show the element show the zones
    /// E.g. show only the highest Z when multi displaying Z7 instead of Z0-Z7
    /// </summary>
    public class DisplayZoneConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                #region GridZone

                int type = (int)value;
                // The value must be a boxed int or the cast throws; values below MIN_INT, like
                // null, display as empty text.
                if (type >= AriParserHelper.MIN_INT)
                    return AriParserHelper.GetZoneForDisplay(ref type);
                else
                    return "";

                #endregion GridZone
            }
            else
                return "";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value != null)
            {
                string valueTxt = value.ToString();
                // Null or empty text converts back to MIN_INT, and any other text is handed to
                // GetZoneForGridInt.
                return string.IsNullOrEmpty(valueTxt) ? AriParserHelper.MIN_INT : AriParserHelper.GetZoneForGridInt(valueTxt);
            }
            return AriParserHelper.MIN_INT;
        }
    }
}
