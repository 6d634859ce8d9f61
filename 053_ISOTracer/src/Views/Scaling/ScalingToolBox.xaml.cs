using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ISOTracer.Views.Scaling
{
    /// <summary>
    /// Interaction logic for ScalingToolBox.xaml
    /// </summary>
    public partial class ScalingToolBox : UserControl
    {
        /// <summary>
        /// Set while the code writes the text box, so the programmatic change is not parsed back
        /// into the scale.
        /// </summary>
        private bool m_SuspendUpdate = false;

        public ScalingToolBox()
        {
            InitializeComponent();
        }

        public void Reset()
        {
            m_SuspendUpdate = true;

            // Clearing the text with the flag set leaves IsRealMeasureSet and the scale as they
            // are; the view resets those itself.
            RealMeasureTextBox.Text = "";

            m_SuspendUpdate = false;
        }

        #region Properties

        private ScalingView View => (ScalingView)DataContext;

        #endregion

        #region Events

        private void ResetButtonOnClick(object _Sender, RoutedEventArgs _E)
        {
            View.Reset();
        }

        public void SetMeasure(double _Measure)
        {
            m_SuspendUpdate = true;

            // Written in the current culture, the culture the text is read back with first.
            RealMeasureTextBox.Text = _Measure.ToString();

            m_SuspendUpdate = false;
        }

        private void RealMeasureTextBoxOnTextChanged(object _Sender, TextChangedEventArgs _E)
        {
            if (m_SuspendUpdate) return;

            var tb = _Sender as TextBox;
            if (tb == null) return;

            double realMeasure;
            // The current culture is tried first, then the invariant one. Any text that fails to
            // parse, including an empty box, clears IsRealMeasureSet, which blocks going to the
            // next step.
            View.IsRealMeasureSet = double.TryParse(tb.Text, NumberStyles.Any, CultureInfo.CurrentCulture, out realMeasure)
                                    || double.TryParse(tb.Text, NumberStyles.Any, CultureInfo.InvariantCulture, out realMeasure);
            if (View.IsRealMeasureSet)
            {
                // The scale keeps its last valid value when parsing fails; only the flag records
                // the failure.
                View.Scale.RealMeasure = realMeasure;
            }
        }

        private void RealMeasureTextBoxOnIsVisibleChanged(object _Sender, DependencyPropertyChangedEventArgs _E)
        {
            var tb = _Sender as TextBox;
            if (tb == null) return;

            // Focus is given only when the box becomes visible, so the user can type the distance
            // straight away.
            if ((bool)_E.NewValue)
            {
                tb.Focus();
            }
        }

        #endregion
    }
}
