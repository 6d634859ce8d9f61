/*
 * Code-behind for a settings panel where the user picks or auto-detects the program executable
 * path held in the view model's LANBENOR settings. Both click handlers read the MainViewModel from
 * the clicked element's Tag and do nothing when the Tag holds anything else. Browse writes the
 * chosen file back to the settings, and Detect leaves the path to the settings object's own
 * detection method.
 */
#region

using System;
using System.IO;
using System.Windows;
using Obnotec.TISIS.Localization;
using System.Windows.Controls;
using Forms = System.Windows.Forms;

#endregion

namespace Obnotec.TISIS.Settings
{
	/// <summary>
	///    Interaction logic for LANBENORSettingsView.xaml
	/// </summary>
	public partial class LANBENORSettingsView : UserControl
	{
		public LANBENORSettingsView()
		{
			InitializeComponent();
		}

		private void BrowseButton_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// The button's Tag must be bound to the MainViewModel; otherwise the cast gives null
			// and the click is ignored.
			var viewModel = (_Sender as FrameworkElement).Tag as MainViewModel;
			if (viewModel != null)
			{
				var initialDir = "";
				try
				{
					// Path.GetDirectoryName can throw on a malformed path; the empty catch keeps
					// initialDir empty so the dialog opens at its default folder.
					initialDir = Path.GetDirectoryName(viewModel.Settings.LANBENOR.MastercamExecutablePath);
				}
				catch (Exception)
				{
				}

				var dialog = new Forms.OpenFileDialog { Filter = @"Programme (*.exe)|*.exe" };
				// GetDirectoryName returns null for a null path, so this guard also covers
				// settings that have no path yet.
				if (!string.IsNullOrEmpty(initialDir))
				{
					dialog.InitialDirectory = initialDir;
				}

				if (dialog.ShowDialog() == Forms.DialogResult.OK)
				{
					// Only an OK result writes back; cancelling leaves the stored path unchanged.
					viewModel.Settings.LANBENOR.MastercamExecutablePath = dialog.FileName;
				}
			}
		}

		private void DetectButton_OnClick(object _Sender, RoutedEventArgs _E)
		{
			var viewModel = (_Sender as FrameworkElement).Tag as MainViewModel;
			if (viewModel != null)
			{
				// Try to auto-detect the Mastercam executable
				if (viewModel.Settings.LANBENOR.AutoDetectMastercamExecutablePath() == false)
				{
					// Tell the user we couldn't find the executable
					var result = MessageBox.Show(LocalizationManager.GetLocalizedString("SettingsWindow_LANBENOR_CouldNotFindExecutableMessage"),
						LocalizationManager.GetLocalizedString("SettingsWindow_LANBENOR_CouldNotFindExecutableMessageBoxTitle"),
						MessageBoxButton.OK,
						MessageBoxImage.Warning);
				}
			}
		}
	}
}
