/*
 * A markup-backed tooltip control that exposes a header text, an OEE value and an info text as
 * dependency properties, which its markup can bind to for display.
 */
using System.Windows;
using System.Windows.Controls;

namespace TISIS.i40.Controls.Common
{
    /// <summary>
    /// Interaction logic for OEEToolTip.xaml
    /// </summary>
    public partial class OEEToolTip : UserControl
    {
        public OEEToolTip()
        {
            InitializeComponent();
        }

        #region DependencyProperties

        /// <summary>
        /// HeaderInformation and Info are strings registered with no default, so both start as null
        /// until set or bound.
        /// </summary>
        public static readonly DependencyProperty HeaderInformationProperty =
            DependencyProperty.Register("HeaderInformation",
                typeof(string),
                typeof(OEEToolTip));

        public string HeaderInformation
        {
            get { return (string)GetValue(HeaderInformationProperty); }
            set { SetValue(HeaderInformationProperty, value); }
        }

        /// <summary>
        /// No default is registered, so OEE reads 0 until it is set, and the code here places no
        /// range on the value.
        /// </summary>
        public static readonly DependencyProperty OEEProperty =
            DependencyProperty.Register("OEE",
                typeof (double),
                typeof (OEEToolTip));

        public double OEE
        {
            get { return (double)GetValue(OEEProperty); }
            set { SetValue(OEEProperty, value); }
        }

        public static readonly DependencyProperty InfoProperty =
            DependencyProperty.Register("Info",
                typeof (string),
                typeof (OEEToolTip));

        public string Info
        {
            get { return (string)GetValue(InfoProperty); }
            set { SetValue(InfoProperty, value); }
        }

        #endregion
    }
}
