/*
 * Forwards button clicks to the bound SDFMainView as function-key strings in SendKeys brace
 * notation, the same form SDFControl.SendKey passes to SendKeys.SendWait, and then calls
 * SetInputFocus on it.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.SDFView
{
    /// <summary>
    /// Interaction logic for SDFInputControls.xaml
    /// </summary>
    public partial class SDFInputControls : UserControl
    {
        /// <summary>
        /// Null by default and two-way by default; it must be set before any button is clicked,
        /// because every handler uses it without a null check.
        /// </summary>
        public static readonly DependencyProperty SDFMainViewProperty = DependencyProperty.Register(
            "SDFMainView", typeof(SDFMainView), typeof(SDFInputControls), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public SDFMainView SDFMainView
        {
            get
            {
                return (SDFMainView)this.GetValue(SDFMainViewProperty);
            }

            set
            {
                this.SetValue(SDFMainViewProperty, value);
            }
        }

        public SDFInputControls()
        {
            InitializeComponent();
        }

        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F1}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonDelete_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F6}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonInput_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F9}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonInsert_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F10}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonAlter_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F11}");
            this.SDFMainView.SetInputFocus();
        }

        /// <summary>
        /// F12 is the last key sent here; F2 to F5, F7 and F8 are sent by SDFMenuBar and
        /// SDFPageControl, not by this control.
        /// </summary>
        private void ButtonCan_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F12}");
            this.SDFMainView.SetInputFocus();
        }
    }
}
