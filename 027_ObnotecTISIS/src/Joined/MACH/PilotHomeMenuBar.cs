using System.Windows;
using System.Windows.Controls;

namespace Obnotec.TISIS.Views.Pilot.HomeView
{
    /// <summary>
    /// The pilot home view's menu bar, made like the other pilot menu bars: it holds the shared
    /// main view model (given by <see cref="SetParent"/>) and is its own data context.
    /// </summary>
    public class PilotHomeMenuBar : UserControl
    {
        public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
            "MainViewModel",
            typeof(MainViewModel),
            typeof(PilotHomeMenuBar),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public PilotHomeMenuBar()
        {
            DataContext = this;
        }

        public MainViewModel MainViewModel
        {
            get { return (MainViewModel)GetValue(MainViewModelProperty); }
            set { SetValue(MainViewModelProperty, value); }
        }

        public void SetParent(MainViewModel _MainViewModel)
        {
            MainViewModel = _MainViewModel;
        }
    }
}
