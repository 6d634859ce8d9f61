/*
 * Declares an attached Icon property that lets any DependencyObject carry a Visual. It defaults to
 * null and is read and written through the static GetIcon/SetIcon pair that XAML uses for
 * WizardPageIcon.Icon.
 */
using System.Windows;
using System.Windows.Media;

namespace TISIS.i40.Behaviors
{
    public class WizardPageIcon : DependencyObject
    {
        public static readonly DependencyProperty IconProperty =
                               DependencyProperty.RegisterAttached("Icon", typeof(Visual), typeof(WizardPageIcon), new PropertyMetadata(null));
        

        public static void SetIcon(DependencyObject _DependencyObject, Visual _Icon)
        {
            _DependencyObject.SetValue(IconProperty, _Icon);
        }

        public static Visual GetIcon(DependencyObject _DependencyObject)
        {
            return (Visual)_DependencyObject.GetValue(IconProperty);
        }
    }
}
