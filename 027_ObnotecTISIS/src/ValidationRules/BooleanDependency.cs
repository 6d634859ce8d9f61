/*
 * Wraps one bool in a dependency property named Value, which defaults to false, so WPF can set it
 * through its property system; FileNameValidationRule reads it as IsDirectory.
 */
using System.Windows;

namespace Obnotec.TISIS.ValidationRules
{
    public class BooleanDependency : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(bool), typeof(BooleanDependency), new UIPropertyMetadata(false));

        public bool Value
        {
            get { return (bool)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
