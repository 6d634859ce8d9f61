/*
 * A page selector whose buttons send function keys to the bound SDFMainView and then call its
 * SetInputFocus. Pos, Prog, Offset, System and Message use the same keys as in SDFMenuBar, while
 * GrphCstm sends F9 here and TMI sends F8.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.SDFView
{
    /// <summary>
    /// Interaction logic for SDFPageControl.xaml
    /// </summary>
    public partial class SDFPageControl : UserControl
    {
        /// <summary>
        /// Null by default and two-way by default; unlike SDFMenuBar, this control keeps its
        /// inherited DataContext, and SDFMainView must be set before any click.
        /// </summary>
        public static readonly DependencyProperty SDFMainViewProperty = DependencyProperty.Register(
            "SDFMainView", typeof(SDFMainView), typeof(SDFPageControl), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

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

        public SDFPageControl()
        {
            InitializeComponent();
        }

        private void ButtonPos_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F2}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonProg_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F3}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonOffset_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F4}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonSystem_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F5}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonMessage_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F7}");
            this.SDFMainView.SetInputFocus();
        }

        /// <summary>
        /// F9 is also the key that SDFInputControls sends from its Input button; F8 goes to the TMI
        /// handler below.
        /// </summary>
        private void ButtonGrphCstm_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F9}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonTMI_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F8}");
            this.SDFMainView.SetInputFocus();
        }
    }
}
