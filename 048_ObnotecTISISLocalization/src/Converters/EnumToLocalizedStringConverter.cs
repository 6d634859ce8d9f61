/*
 * Converts an enum value to display text for one-way WPF binding. It searches ListEnumValues for
 * the entry whose EnumValue equals the bound value and returns that entry's localized text,
 * falling back to the enum's ToString name. Null or non-enum input yields
 * DependencyProperty.UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Obnotec.TISIS.Localization.Data;

namespace Obnotec.TISIS.Localization.Converters
{
    public class EnumToLocalizedStringConverter : IValueConverter
    {
        public EnumToLocalizedStringConverter() { }

        private EnumLocalizedStringCollection _ListEnumValues;
        public EnumLocalizedStringCollection ListEnumValues
        {
            get
            {
                return _ListEnumValues;
            }
            set
            {
                _ListEnumValues = value;
            }
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (_Value == null)
                return DependencyProperty.UnsetValue;

            if (_Value.GetType().IsEnum)
            {
                if (ListEnumValues != null)
                {
                    // This is a linear search where the first matching entry wins, so a later
                    // duplicate in the collection is never used.
                    foreach (EnumLocalizedString _EnumLocalizedString in ListEnumValues)
                    {
                        if (_EnumLocalizedString.EnumValue.Equals(_Value))
                            return _EnumLocalizedString.Localize(true);
                    }
                }
                // Reached when no list is set or no entry matches; such a value shows its plain
                // enum name.
                return _Value.ToString();
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotSupportedException();
        }
    }
}
