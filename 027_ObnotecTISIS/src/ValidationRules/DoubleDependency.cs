/*
 * Wraps one int in a dependency property named Value, which defaults to 0; MinMaxValidationRule
 * reads it as the lower and upper bound of its range check.
 */
using System.Windows;

namespace Obnotec.TISIS.ValidationRules
{
    public class DoubleDependency : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(DoubleDependency), new UIPropertyMetadata(0));

        public int Value
        {
            get { return (int)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
