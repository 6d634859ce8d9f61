/*
 * A ribbon tab for opening settings, importing an article package and exiting. Settings open only
 * when the current user scope holds the ERP_SETTINGS right; otherwise an information box is shown.
 * Importing picks one package file, then hands it to an AddNewArticlePackage dialog together with
 * the bound view model's main view and class mappings, restarting on success. Owner window and
 * exit go through the static MainViewModel.Instance rather than the bound property.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using Obnotec.TISIS.Common.Extensions;
using Obnotec.TISIS.Controls.AddNewArticlePackages;
using TISIS.UserRights.Data.Right;

namespace Obnotec.TISIS.Controls.Ribbon
{
	using Settings = Obnotec.TISIS.Settings.SettingsWindow;
	/// <summary>
	///     Interaction logic for OptionsTabItem.xaml
	/// </summary>
	public partial class OptionsTabItem : TabItem
	{
		public static readonly DependencyProperty MainViewModelProperty = DependencyProperty.Register(
			name: nameof(MainViewModel), propertyType: typeof(MainViewModel), ownerType: typeof(OptionsTabItem),
			typeMetadata: new FrameworkPropertyMetadata(
				defaultValue: null,
				flags: FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public OptionsTabItem()
		{
			InitializeComponent();
		}

		public MainViewModel MainViewModel
		{
			get { return (MainViewModel)GetValue(MainViewModelProperty); }
			set { SetValue(MainViewModelProperty, value); }
		}

		private void ButtonSettings_OnClick(object _Sender, RoutedEventArgs _E)
		{
			// On success the early return skips the message box below.
			if (UserRightsManager.Instance.CurrentScope.CheckUserRights(UserRightsEnum.ERP_SETTINGS))
			{
				Settings.ShowSettingsWindow(this);
				return;
			}

			// Message and caption texts both come from DEFAULT_STRING_FORMATTER applied to a key.
			MessageBox.Show(PackUriHelper.DEFAULT_STRING_FORMATTER.Invoke(instance: "ADMINISTRATORS_ONLY"),
				PackUriHelper.DEFAULT_STRING_FORMATTER.Invoke(instance: "SETTINGS_FEATURE"), MessageBoxButton.OK,
				MessageBoxImage.Information);
		}

		private void ButtonAddArticle_OnClick(object _Sender, RoutedEventArgs _E)
		{
			var lOpenFileDialog = new OpenFileDialog();
			lOpenFileDialog.DefaultExt = $"*{TISISConstants.PACKAGE_CONFIG_EXTENSION}";
			lOpenFileDialog.Filter = PackUriHelper.DEFAULT_STRING_FORMATTER(
				instance: "TISIS_ARTICLE_PACKAGE_LOC");
			lOpenFileDialog.Multiselect = false;

			// The && short-circuits, so the extension is checked only after the user confirmed; ?.
			// makes the check a bool?, which ThrowIfNull turns into the condition; a file with
			// another extension skips the import.
			if (lOpenFileDialog.ShowDialog() == true &&
				(lOpenFileDialog.FileName?.EndsWith(value: TISISConstants.PACKAGE_CONFIG_EXTENSION)).ThrowIfNull())
			{
				var lAddNewArticlePackage = new AddNewArticlePackage();
				// The owner comes from the static instance, while MainView and class mappings
				// below come from the bound MainViewModel property.
				lAddNewArticlePackage.Owner = MainViewModel.Instance.MainWindow;
				lAddNewArticlePackage.ViewModel.PackageConfigPath = lOpenFileDialog.FileName;
				lAddNewArticlePackage.MainView = this.MainViewModel.MainView;
				lAddNewArticlePackage.ViewModel.NewConfigurationClassMapping = this.MainViewModel.MachineController
					.ClassMappings.Clone();

				// This ShowDialog returns a plain bool; only true triggers the restart.
				if (lAddNewArticlePackage.ShowDialog())
				{
					this.MainViewModel.Restart();
				}
			}
		}

		private void ButtonExit_OnClick(object _Sender, RoutedEventArgs _E)
		{
			MainViewModel.Instance.MainWindow.Close();
		}
	}
}
