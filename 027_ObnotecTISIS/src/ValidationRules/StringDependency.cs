/*
 * Wraps one string in a dependency property named Value, which defaults to null;
 * FileNameValidationRule reads it as OldPath to find the folder for its existence check.
 */
using System.Windows;

namespace Obnotec.TISIS.ValidationRules
{
    public class StringDependency : DependencyObject
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(StringDependency), new UIPropertyMetadata(null));

        public string Value
        {
            get { return (string)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }
    }
}
