using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Markup;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Localization.Converters
{
    public class LocalizationConverter : IValueConverter
    {
        /// <summary>
        /// XAML needs a parameterless constructor. Used that way, untranslated keys are not allowed
        /// unless AllowNotTranslated is set.
        /// </summary>
        public LocalizationConverter()
        {
            AllowNotTranslated = false;
        }
        public LocalizationConverter(bool _AllowNotTranslated)
        {
            AllowNotTranslated = _AllowNotTranslated;
        }

        /// <summary>
        /// When null of empty, this Converter output the Key input as result.
        /// </summary>
        public bool AllowNotTranslated { get; set; }

        /// <summary>
        /// Converts a StringID key to a string according to the Current Language
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null key, or one whose ToString is empty, gives "" without a lookup.
            if (value != null)
            {
                string valueAsString = value.ToString();
                if (!string.IsNullOrEmpty(valueAsString))
                {
                    // AllowNotTranslated is passed straight to Localize, which decides what to
                    // return for a key with no translation.
                    return value.ToString().Localize(AllowNotTranslated);
                }
            }
            return "";
        }

        /// <summary>
        /// ConvertBack - is not used (only One ways binding).
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
