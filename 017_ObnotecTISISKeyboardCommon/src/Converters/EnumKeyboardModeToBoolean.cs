/*
 * Maps a keyboard mode to a boolean for WPF bindings and back. Only LowercaseWithoutNumBlock gives
 * false and every other mode gives true, while ConvertBack turns true into LowercaseWithNumBlock
 * and false into LowercaseWithoutNumBlock.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Obnotec.TISIS.Keyboard.ExternalInterface;

namespace Obnotec.TISIS.Keyboard.Common.Converters
{
    public class EnumKeyboardModeToBoolean : IValueConverter
    {
        public EnumKeyboardModeToBoolean()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (!(_Value is EnumKeyboardMode)) throw new ArgumentException("Enter a EnumKeyboardMode value !!");
            // The test is negated, so None and UppercaseWithoutNumBlock also yield true, and
            // passing that true back gives LowercaseWithNumBlock.
            return ((EnumKeyboardMode)_Value == EnumKeyboardMode.LowercaseWithoutNumBlock ? true : false) == false;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (!(_Value is bool)) throw new ArgumentException("Enter a Boolean value !!");
            return ((bool)_Value ? EnumKeyboardMode.LowercaseWithNumBlock : EnumKeyboardMode.LowercaseWithoutNumBlock);
        }
    }
}
