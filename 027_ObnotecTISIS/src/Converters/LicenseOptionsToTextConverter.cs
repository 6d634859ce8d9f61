/*
 * Converts a license option to its localized display name for a one-way binding. Each named option
 * maps to its own text key, and none or any unlisted value gives empty text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Common.License;

namespace Obnotec.TISIS.Converters
{
    public class LicenseOptionsToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws unless the value is an EnumLicenseOptions, so null or an
            // int is not accepted.
            EnumLicenseOptions option = (EnumLicenseOptions)value;
            string text = "";

            // Text starts empty, and both the none case and the default case leave it so.
            switch (option)
            {
                case EnumLicenseOptions.none:
                    break;
                case EnumLicenseOptions.basic:
                    text = Local.Instance.GetLocalizedTextEx("Options_BASIC");
                    break;
                case EnumLicenseOptions.expert:
                    text = Local.Instance.GetLocalizedTextEx("Options_EXPERT");
                    break;

                // The _conv variants have their own keys and do not reuse the expert or premium
                // texts.
                case EnumLicenseOptions.expert_conv:
                    text = Local.Instance.GetLocalizedTextEx("Options_EXPERTCONV");
                    break;

                case EnumLicenseOptions.premium:
                    text = Local.Instance.GetLocalizedTextEx("Options_PREMIUM");
                    break;

                case EnumLicenseOptions.premium_conv:
                    text = Local.Instance.GetLocalizedTextEx("Options_PREMIUMCONV");
                    break;

                default:
                    break;
            }

            return text;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
