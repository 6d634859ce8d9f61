/*
 * Code-behind for the home menu bar control, which exposes the main view model as a bindable
 * dependency property and binds against itself.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.DNCLib;
using TISIS.CAM;
using TISIS.Common;

namespace Obnotec.TISIS.Views.HomeView
{
    /// <summary>
    /// Lógica de interacción para HomeMenuBar.xaml
    /// </summary>
    public partial class HomeMenuBar : UserControl
    {
        public HomeMenuBar()
        {
            InitializeComponent();
            // Setting the control as its own DataContext lets XAML bindings resolve against
            // MainViewModel directly.
            DataContext = this;
        }

        /// <summary>
        /// Defaults to null, and assigning a view model re-renders the bar.
        /// </summary>
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register("MainViewModel", typeof(MainViewModel), typeof(HomeMenuBar), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }
    }
}
