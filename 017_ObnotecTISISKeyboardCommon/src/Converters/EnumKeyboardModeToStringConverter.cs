/*
 * Turns a keyboard mode into an English display label for WPF bindings by testing the four known
 * values in turn. The conversion only runs one way.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Obnotec.TISIS.Keyboard.ExternalInterface;

namespace Obnotec.TISIS.Keyboard.Common.Converters
{
    public class EnumKeyboardModeToStringConverter : IValueConverter
    {
        public EnumKeyboardModeToStringConverter()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Values of any other type, including null, throw instead of producing a label.
            if (!(_Value is EnumKeyboardMode)) throw new ArgumentException("TISIS.Keyboard.Common.EnumKeyboardModeToStringConverter : Type not managed !!");
            EnumKeyboardMode t = (EnumKeyboardMode)_Value;
            if (t == EnumKeyboardMode.None) return "None";
            if (t == EnumKeyboardMode.LowercaseWithoutNumBlock) return "Lowercase - No numeric keypad";
            if (t == EnumKeyboardMode.LowercaseWithNumBlock) return "Lowercase - Numeric keypad";
            if (t == EnumKeyboardMode.UppercaseWithoutNumBlock) return "Uppercase - No numeric keypad";
            // Any mode value not tested above falls through to an empty label.
            return "";
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            // Labels are not parsed back into modes; the binding receives null instead.
            return null;
        }
    }
}
