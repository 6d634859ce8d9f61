/*
 * Settings panel that acts on the MainViewModel in its DataContext. It removes disconnected
 * machine monitors, opens the support and feature management views, and toggles user rights on the
 * shared UserRightsManager. For a new machine it shows a modal dialog, registers the chosen
 * machine on a background thread, and reports any failure back through the Dispatcher.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Obnotec.TISIS.Controls.AddMachine;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Monitoring;
using TISIS.UserRights.Data;
using SolroTro.Client.Discovery;

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	///     Interaction logic for AdvancedSettingsView.xaml
	/// </summary>
	public partial class AdvancedSettingsView : UserControl
	{
		public AdvancedSettingsView()
		{
			InitializeComponent();
		}
		
		public UserRightsManager URManager => UserRightsManager.InstanceOf();

		private void ButtonRemoveDisconnectedMachines_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (DataContext is MainViewModel viewModel)
			{
				// ToList takes a snapshot, so removing monitors does not change the collection
				// being enumerated, which would invalidate the enumerator.
				foreach (TRIMachine monitor in viewModel.MachineMonitors.ToList())
					if (!monitor.IsConnected)
						viewModel.MachineMonitors.Remove(monitor);
			}
		}

		private void ButtonSupportManagement_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (DataContext is MainViewModel viewModel)
				viewModel.OpenSupportManagementView();
		}

		private void ButtonOptionManagement_OnClick(object _Sender, RoutedEventArgs _E)
		{
			if (DataContext is MainViewModel viewModel)
				viewModel.OpenFeatureManagementView();
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// CallerMemberName fills in the calling member's name, so a property setter can call this
		/// with no argument.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		private void ToggleButton_OnChecked(object _Sender, RoutedEventArgs _E)
		{
			// Runs only on Checked, and the argument is the active state read at click time from
			// the same singleton.
			UserRightsManager.InstanceOf().ChangeUserRightsState(UserRightsManager.InstanceOf().AreUserRightsActive == true); // if true, we want to disable URs.
		}

		private void ButtonRemoteDebugSession_OnClick(object _Sender, RoutedEventArgs _E)
		{
			Process.Start(@"http://ftp.obnotec.com/pub/V7_packages_xml/client/scripts/start_assistance_tornosv7.bat");
		}

		private void ButtonConnectMachine_OnClick(object _Sender, RoutedEventArgs _E)
		{
			MainViewModel viewModel = DataContext as MainViewModel;

			AddMachineDialog dialog = new AddMachineDialog( viewModel );
			dialog.Owner = Application.Current.MainWindow;
			// ShowDialog blocks until the dialog closes; only an explicit true continues, so false
			// or null adds nothing.
			bool? res = dialog.ShowDialog();
			if (res == true)
			{
				// AddMachine runs on its own thread so the UI stays responsive, and exceptions are
				// caught inside the lambda because nothing else observes them.
				ThreadStart thread = () =>
									 {
										 try
										 {
											 TRIMachine machine = dialog.SelectedMachine;
											 SolroTroDiscoveryService service = viewModel.Services.OfType<SolroTroDiscoveryService>().FirstOrDefault();
											 // With no discovery service, the machine is not
											 // registered and no message is shown.
											 if (service != null)
											 {
												 TRIServerInfos infos = new TRIServerInfos
																				(
                                                                                          machine.CurrentMachineInfos.MachineName, machine.ServerURL, machine.CurrentMachineInfos.MachineId
                                                                                         );
												 service.AddMachine(infos);
											 }
										 }
										 catch (System.Exception)
										 {
											 // MessageBox must run on the UI thread, so the
											 // warning is sent back through the view's Dispatcher.
											 this.Dispatcher.Invoke(DispatcherPriority.Normal, new System.Action(() => { MessageBox.Show(Application.Current.MainWindow, LocalizationManager.GetLocalizedString("cannot_connect_machine_by_ip"), "", MessageBoxButton.OK, MessageBoxImage.Warning); }));
										 }
									 };
				Thread t = new Thread(thread);
				t.Start();
			}
		}
	}
}
