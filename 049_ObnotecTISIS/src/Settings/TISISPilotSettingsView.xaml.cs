/*
 * Handles adding, editing and removing the external applications in the main view model's
 * TISISPilot settings. Add and edit go through ExternalApplicationEditDialog and act only when it
 * returns true, and both call Initialize on the entry once its fields are set. Edit and delete are
 * refused with a message while the entry's process is still running.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Pilot;
using Obnotec.TISIS.Settings.TISISPilot;

namespace Obnotec.TISIS.Settings
{
    /// <summary>
    /// Logique d'interaction pour TISISPilotSettingsView.xaml
    /// </summary>
    public partial class TISISPilotSettingsView
	{
		public TISISPilotSettingsView()
		{
			InitializeComponent();
		}

		private void ButtonAddExternalApplication_OnClick(object _Sender, RoutedEventArgs _E)
		{
			ExternalApplicationEditDialog LEditDialog = new ExternalApplicationEditDialog();

			if (LEditDialog.ShowDialog() == true)
			{
				// The settings collection is reached through the DataContext, which this code uses
				// as a MainViewModel.
				MainViewModel LMainViewModel = DataContext as MainViewModel;
				// Duplicates are found by StartPath alone, using ordinal, case-sensitive
				// comparison. "C:\a.exe" and "c:\a.exe" count as different, while a new name with
				// an existing path is rejected.
				if (LMainViewModel.Settings.TISISPilot.ExternalApplications.Any(_ExternalApplication => string.Equals(_ExternalApplication.StartPath, LEditDialog.ApplicationPath)))
				{
					MessageBox.Show(LocalizationManager.GetLocalizedString("ExternalApplicationExists") + $" [{LEditDialog.ApplicationPath}]", LocalizationManager.GetLocalizedString("Error"), MessageBoxButton.OK, MessageBoxImage.Error);
				}
				else
				{
					ExternalApplication LExternalApplication = new ExternalApplication();
					LExternalApplication.Name = LEditDialog.ApplicationName;
					LExternalApplication.StartPath = LEditDialog.ApplicationPath;
					LExternalApplication.Arguments = LEditDialog.ApplicationArguments;
					// Initialize runs after all three fields are set, so it sees the final values
					// before the entry joins the collection.
					LExternalApplication.Initialize();
					LMainViewModel.Settings.TISISPilot.ExternalApplications.Add(LExternalApplication);
				}
			}
		}

		private void ButtonEditExternalApplication_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// The clicked button's Tag carries the ExternalApplication it acts on; any other Tag
			// makes the click do nothing.
			ExternalApplication LExternalApplication = ((Button)_Sender).Tag as ExternalApplication;
			if (LExternalApplication != null)
			{
				// Changes are allowed only when there is no Process or the process has exited; a
				// live process blocks them.
				if (LExternalApplication.Process == null || LExternalApplication.Process.HasExited)
				{
					ExternalApplicationEditDialog LEditDialog = new ExternalApplicationEditDialog();
					LEditDialog.ApplicationName = LExternalApplication.Name;
					LEditDialog.ApplicationPath = LExternalApplication.StartPath;
					LEditDialog.ApplicationArguments = LExternalApplication.Arguments;

					if (LEditDialog.ShowDialog() == true)
					{
						LExternalApplication.Name = LEditDialog.ApplicationName;
						LExternalApplication.StartPath = LEditDialog.ApplicationPath;
						LExternalApplication.Arguments = LEditDialog.ApplicationArguments;
						// Editing reinitializes the same object in place, so the collection keeps
						// its position; no duplicate-path check is made here.
						LExternalApplication.Initialize();
					}
				}
				else
				{
					MessageBoxResult Result = MessageBox.Show(LocalizationManager.GetLocalizedString("CanNotModifyExternalApplicationProcessRunningError"), "",
																MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
		}

		private void ButtonEraseExternalApplication_OnClick(object _Sender, RoutedEventArgs _E)
		{
			ExternalApplication LExternalApplication = ((Button)_Sender).Tag as ExternalApplication;
			if (LExternalApplication != null)
			{
				if (LExternalApplication.Process == null || LExternalApplication.Process.HasExited)
				{
					// Removal needs a Yes in the confirmation box; No leaves the collection
					// unchanged.
					if (MessageBox.Show(LocalizationManager.GetLocalizedString("DeleteExternalApplicationConfirmation"), "", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
					{
						MainViewModel LMainViewModel = DataContext as MainViewModel;
						LMainViewModel.Settings.TISISPilot.ExternalApplications.Remove(LExternalApplication);
					}
				}
				else
				{
					MessageBoxResult Result = MessageBox.Show(LocalizationManager.GetLocalizedString("CanNotDeleteExternalApplicationProcessRunningError"), "",
																MessageBoxButton.OK, MessageBoxImage.Information);
				}
			}
		}
	}
}
