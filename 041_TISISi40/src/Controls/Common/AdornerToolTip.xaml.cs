/*
 * A user control whose look comes from its markup through InitializeComponent, with one
 * AdditionalContent dependency property that callers or bindings set to supply extra content of
 * any type.
 */
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Controls.Common
{
    /// <summary>
    /// Interaction logic for AdornerToolTip.xaml
    /// </summary>
    public partial class AdornerToolTip : UserControl
    {
        public AdornerToolTip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// It is registered without metadata, so it starts as null and no callback runs when it
        /// changes.
        /// </summary>
        public object AdditionalContent
        {
            get { return GetValue(AdditionalContentProperty); }
            set { SetValue(AdditionalContentProperty, value); }
        }

        public static readonly DependencyProperty AdditionalContentProperty =
            DependencyProperty.Register(
                "AdditionalContent",
                typeof(object),
                typeof(AdornerToolTip));
    }
}
