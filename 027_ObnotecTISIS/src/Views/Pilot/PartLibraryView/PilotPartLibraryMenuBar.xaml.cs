/*
 * Menu-bar control that binds to itself and exposes a MainViewModel dependency property,
 * registered under a shared constant name, so its XAML bindings can reach whatever view model the
 * host assigns.
 */
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Localization.Constants;

namespace Obnotec.TISIS.Views.Pilot.PartLibraryView
{
	public partial class PilotPartLibraryMenuBar : UserControl
	{
		public PilotPartLibraryMenuBar()
		{
			InitializeComponent();
			// Binding to itself lets XAML paths start at MainViewModel without the host supplying
			// a separate data context.
			this.DataContext = this;
		}

		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(Constants.MAIN_VIEW_MODEL_KEY, typeof(MainViewModel), typeof(PilotPartLibraryMenuBar), new FrameworkPropertyMetadata(null));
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
	}
}
