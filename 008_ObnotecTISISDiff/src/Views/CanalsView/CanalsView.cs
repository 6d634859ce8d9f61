/*
 * WPF user control for the channels view, exposing the main view model as a dependency property
 * whose bindings are two-way unless set otherwise.
 */
using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISISDiff.Views.CanalsView
{
    /// <summary>
    /// Logique d'interaction pour CanalsView.xaml
    /// </summary>
    public partial class CanalsView : UserControl
    {
        public CanalsView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The registered name must match the MainViewModel wrapper for XAML bindings; the default
        /// value is null.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(CanalsView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

    }
}
