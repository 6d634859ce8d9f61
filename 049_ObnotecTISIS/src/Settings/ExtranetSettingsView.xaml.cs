/*
 * Once the view is loaded, the login form gets the first extranet service found among the
 * MainViewModel's services.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Monitoring.Extranet;

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	/// Interaction logic for ExtranetSettingsView.xaml
	/// </summary>
	public partial class ExtranetSettingsView : UserControl
	{
		#region Ctor
		public ExtranetSettingsView()
		{
			this.InitializeComponent();
			// This is deferred to Loaded because the inherited DataContext, and so the view model,
			// is usually not yet set in the constructor.
			this.Loaded += ExtranetSettingsView_Loaded;
		}

		void ExtranetSettingsView_Loaded( object sender, RoutedEventArgs e )
		{
			this.loginForm.ExtranetService = this.MainViewModel.Services.OfType<SolroTroExtranetService>().FirstOrDefault();
		}

		#endregion

		private MainViewModel MainViewModel => DataContext as MainViewModel;
	}
}
