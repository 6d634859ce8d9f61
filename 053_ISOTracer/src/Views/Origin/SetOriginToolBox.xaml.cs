/*
 * Provides the toolbox panel of the origin step. The view sets DataContext to itself, and this
 * panel casts it back through View. Radio handlers write axis names and directions into that view.
 * Preview mouse-down handlers cancel a click on an axis name the other axis already uses, so the
 * two names stay distinct. Plane buttons set both names at once, and the reset button resets the
 * whole view.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace ISOTracer.Views.Origin
{
    /// <summary>
    /// Interaction logic for SetOriginToolBox.xaml
    /// </summary>
    partial class SetOriginToolBox : UserControl
    {
        public SetOriginToolBox()
        {
            InitializeComponent();
        }

        public void Reset()
        {
        }

        #region Properties

        /// <summary>
        /// A direct cast: null while DataContext is unset, so the Checked handlers test it.
        /// </summary>
        public SetOriginView View => (SetOriginView)DataContext;

        #endregion

        #region Events

        private void ResetButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            View.Reset();
        }

        /// <summary>
        /// Marking the press handled stops the radio button from becoming checked. For example,
        /// with ordinate "Z", a click on abscissa "Z" is ignored.
        /// </summary>
        private void AbscissaAxisNameToggleButtonOnPreviewMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            var rb = _Sender as RadioButton;
            if (rb == null) return;

            var content = rb.Content.ToString();

            if (View.OrdinateAxisName == content)
            {
                _E.Handled = true;
            }
        }

        /// <summary>
        /// Checked can be raised while InitializeComponent runs, before the view assigns
        /// DataContext in its object initializer, so View is tested for null.
        /// </summary>
        private void AbscissaAxisNameToggleButtonOnChecked(object _Sender, RoutedEventArgs _E)
        {
            var rb = _Sender as RadioButton;
            if (rb == null || View == null) return;

            View.AbscissaAxisName = rb.Content.ToString();
        }

        /// <summary>
        /// Mirror of the abscissa guard: blocks picking the name the abscissa already holds.
        /// </summary>
        private void OrdinateAxisNameToggleButtonOnPreviewMouseLeftButtonDown(object _Sender, MouseButtonEventArgs _E)
        {
            var rb = _Sender as RadioButton;
            if (rb == null) return;

            var content = rb.Content.ToString();

            if (View.AbscissaAxisName == content)
            {
                _E.Handled = true;
            }
        }

        private void OrdinateAxisNameToggleButtonOnChecked(object _Sender, RoutedEventArgs _E)
        {
            var rb = _Sender as RadioButton;
            if (rb == null || View == null) return;

            View.OrdinateAxisName = rb.Content.ToString();
        }

        /// <summary>
        /// Splits the button text into two single-character names, for example "XY" gives abscissa
        /// "X" and ordinate "Y".
        /// </summary>
        private void PlaneNameToggleButtonOnChecked(object _Sender, RoutedEventArgs _E)
        {
            var rb = _Sender as RadioButton;
            if (rb == null || View == null) return;

            View.AbscissaAxisName = rb.Content.ToString()[0].ToString();
            View.OrdinateAxisName = rb.Content.ToString()[1].ToString();
        }

        private void OrdinateAxisDirectionToggleButtonOnChecked(object _Sender, RoutedEventArgs _E)
        {
            var tb = _Sender as RadioButton;
            if (tb == null || View == null) return;

            // Both buttons of the group use this handler: the one whose text starts with "-" sets
            // the reversed direction, the other sets 1.
            View.Origin.OrdinateAxisDirection = tb.Content.ToString().StartsWith('-') ? -1 : 1;
        }

        /// <summary>
        /// For example, text "-X" gives -1 and "X" gives 1.
        /// </summary>
        private void AbscissaAxisDirectionToggleButtonOnChecked(object _Sender, RoutedEventArgs _E)
        {
            var tb = _Sender as RadioButton;
            if (tb == null || View == null) return;

            View.Origin.AbscissaAxisDirection = tb.Content.ToString().StartsWith('-') ? -1 : 1;
        }

        #endregion
    }
}
