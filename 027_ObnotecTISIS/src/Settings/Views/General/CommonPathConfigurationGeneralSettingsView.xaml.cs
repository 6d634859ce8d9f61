/*
 * Code-behind for the path configuration page, with three near-identical click handlers that each
 * let the user pick a folder and store it for the current application. Each handler takes
 * MainViewModel from the clicked element's DataContext and returns silently if it isn't one. It
 * then titles a folder browser with a string looked up by this type's full name and a key. On OK
 * it passes the selected path to a different ViewHelper setter: SetTspkPath, SetUserTemplatePath
 * or SetMacroBPath. Unlike the snapshot file picker, these dialogs are not seeded with the stored
 * value, so they open without a preselected folder.
 */
using System.ComponentModel;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Settings.Controls;
using Obnotec.TISIS.Settings.ViewModels;
using Obnotec.TISIS.SettingsViewContracts.Views.StoredData;
using Obnotec.TISIS.Settings.Applications;

namespace Obnotec.TISIS.Settings.Views.General
{
    /// <summary>
    /// Interaction logic for CommonPathConfigurationGeneralSettingsView.xaml
    /// </summary>
    public partial class CommonPathConfigurationGeneralSettingsView : SettingsControl
    {
        private void ButtonBrowseTspkPath_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var mainViewModel = (_Sender as FrameworkElement).DataContext as MainViewModel;
            if (mainViewModel != null)
            {
                // With CurrentApp printing as App, the third argument reads
                // "[App][GeneralGroup_View_TspkPath]"; the other two handlers follow the same
                // pattern with their own keys.
                var fbd = new System.Windows.Forms.FolderBrowserDialog
                {
                    Description = mainViewModel.GetString(this.GetType().FullName, "GeneralGroup_View_TspkPath", $"[{mainViewModel.CurrentApp}][GeneralGroup_View_TspkPath]")
                };
                var dres = fbd.ShowDialog();
                // Only OK writes the path; any other result, such as Cancel, leaves the stored
                // setting as it was.
                if (dres == System.Windows.Forms.DialogResult.OK)
                    ViewHelper.SetTspkPath(mainViewModel.CurrentApp, fbd.SelectedPath);
            }
        }

        private void ButtonBrowseUserTemplate_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var mainViewModel = (_Sender as FrameworkElement).DataContext as MainViewModel;
            if (mainViewModel != null)
            {
                var fbd = new System.Windows.Forms.FolderBrowserDialog
                {
                    Description = mainViewModel.GetString(this.GetType().FullName, "GeneralGroup_View_UserTemplate", $"[{mainViewModel.CurrentApp}][GeneralGroup_View_UserTemplate]")
                };
                var dres = fbd.ShowDialog();
                // The user template folder is stored through its own setter, separate from the
                // Tspk path, so each folder is kept independently per application.
                if (dres == System.Windows.Forms.DialogResult.OK)
                    ViewHelper.SetUserTemplatePath(mainViewModel.CurrentApp, fbd.SelectedPath);
            }
        }

        private void ButtonBrowseMacroB_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var mainViewModel = (_Sender as FrameworkElement).DataContext as MainViewModel;
            if (mainViewModel != null)
            {
                var fbd = new System.Windows.Forms.FolderBrowserDialog
                {
                    Description = mainViewModel.GetString(this.GetType().FullName, "GeneralGroup_View_MacroB", $"[{mainViewModel.CurrentApp}][GeneralGroup_View_MacroB]")
                };
                var dres = fbd.ShowDialog();
                if (dres == System.Windows.Forms.DialogResult.OK)
                    ViewHelper.SetMacroBPath(mainViewModel.CurrentApp, fbd.SelectedPath);
            }
        }

        public CommonPathConfigurationGeneralSettingsView()
        {
            InitializeComponent();
        }
    }
}
