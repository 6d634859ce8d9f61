/*
 * Wraps one Enum in a dependency property named Value, which defaults to null;
 * ProgramNumberValidationRule casts it to EnumMacroType to choose a number range.
 */
using System;
using System.Windows;

namespace Obnotec.TISIS.ValidationRules
{
    public class EnumDependency : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(Enum), typeof(EnumDependency), new UIPropertyMetadata(null));

        public Enum Value
        {
            get { return (Enum)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
