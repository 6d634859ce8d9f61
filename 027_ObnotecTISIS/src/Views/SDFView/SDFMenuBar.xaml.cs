/*
 * A menu bar whose buttons send function keys F1 to F5, F7 and F8 to the bound SDFMainView, each
 * followed by a SetInputFocus call on it. The control sets its own DataContext, so bindings in its
 * XAML read MainViewModel and SDFMainView from the control itself; the handlers never read
 * MainViewModel.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.SDFView
{
    /// <summary>
    /// Interaction logic for SDFMenuBar.xaml
    /// </summary>
    public partial class SDFMenuBar : UserControl
    {
        /// <summary>
        /// Both properties are null by default and bind two-way by default; SDFMainView must be set
        /// before a click, because the handlers use it without a check.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            "MainViewModel", typeof(MainViewModel), typeof(SDFMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public static readonly DependencyProperty SDFMainViewProperty = DependencyProperty.Register(
            "SDFMainView", typeof(SDFMainView), typeof(SDFMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public MainViewModel MainViewModel
        {
            get
            {
                return (MainViewModel)this.GetValue(MainViewModelProperty);
            }

            set
            {
                this.SetValue(MainViewModelProperty, value);
            }
        }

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

        public SDFMenuBar()
        {
            InitializeComponent();
            // A binding that a parent places on this control's own properties also resolves
            // against this control unless it names a source, so MainViewModel and SDFMainView need
            // an explicit Source, ElementName or RelativeSource.
            this.DataContext = this;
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
        /// GrphCstm sends F8 here, while SDFPageControl's handler of the same name sends F9.
        /// </summary>
        private void ButtonGrphCstm_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F8}");
            this.SDFMainView.SetInputFocus();
        }

        private void ButtonHelp_Click(object sender, RoutedEventArgs e)
        {
            this.SDFMainView.SendKeyToSDF("{F1}");
            this.SDFMainView.SetInputFocus();
        }
    }
}
