/*
 * Maps the keyboard state to a boolean for WPF bindings and back. HandwritingKeyboard gives false
 * and every other state gives true, while ConvertBack turns true into OnScreenKeyboard and false
 * into HandwritingKeyboard.
 */
using System;
using System.Windows.Data;
using System.Globalization;
using Obnotec.TISIS.Keyboard.ExternalInterface;

namespace Obnotec.TISIS.Keyboard.Common.Converters
{
    public class EnumKeyboardStateToBoolean : IValueConverter
    {
        public EnumKeyboardStateToBoolean()
        {
        }

        public object Convert(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (!(_Value is EnumKeyboardState)) throw new ArgumentException("Enter a EnumKeyboardState value !!");
            // Because the test is negated, every state other than HandwritingKeyboard converts to
            // true, not just OnScreenKeyboard.
            return ((EnumKeyboardState)_Value == EnumKeyboardState.HandwritingKeyboard ? true : false) == false;
        }

        public object ConvertBack(object _Value, Type _TargetType, object _Parameter, CultureInfo _Culture)
        {
            if (!(_Value is bool)) throw new ArgumentException("Enter a Boolean value !!");
            return ((bool)_Value ? EnumKeyboardState.OnScreenKeyboard : EnumKeyboardState.HandwritingKeyboard);
        }
    }
}
