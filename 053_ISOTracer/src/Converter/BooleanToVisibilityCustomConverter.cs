/*
 * One-way WPF converter that maps a bool to one of two Visibility values: Visible for true and
 * Collapsed for false, unless markup sets VisibilityOnTrue or VisibilityOnFalse.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ISOTracer.Converter
{
    public class BooleanToVisibilityCustomConverter : IValueConverter
    {
        public BooleanToVisibilityCustomConverter()
        {
            VisibilityOnTrue = Visibility.Visible;
            VisibilityOnFalse = Visibility.Collapsed;
        }
        public Visibility VisibilityOnTrue { get; set; }
        public Visibility VisibilityOnFalse { get; set; }
        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if(_Value is bool)
            {
                return (bool)_Value ? VisibilityOnTrue : VisibilityOnFalse;
            }
            // Any input that is not a bool, null included, yields null instead of a Visibility.
            return null;
        }
        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            throw new NotImplementedException();
        }
    }
}
