/*
 * Handles the Browse and Detect buttons on the external application settings page. Each handler
 * takes MainViewModel from the clicked element's DataContext and does nothing if it is not one.
 * Browse opens a file dialog pre-filled with the file name of the stored snapshot path for the
 * current application and, on OK, stores the chosen full path back through ViewHelper. Detect
 * shows an informational message box only when no snapshot path is stored. Texts come from
 * mainViewModel.GetString, keyed by this type's full name and a resource key, plus a bracketed
 * third argument built from the current app and that key.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using Obnotec.TISIS.Settings.Controls;
using Obnotec.TISIS.Settings.ViewModels;
using Obnotec.TISIS.SettingsViewContracts.Views.StoredData;
using Obnotec.TISIS.Settings.Applications;

namespace Obnotec.TISIS.Settings.Views.ExternalApps
{
    /// <summary>
    /// Interaction logic for CommonExternalApplicationSettingsView.xaml
    /// </summary>
    public partial class CommonExternalApplicationSettingsView : SettingsControl
    {
        private void BrowseButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var mainViewModel = (_Sender as FrameworkElement).DataContext as MainViewModel;
            if (mainViewModel != null)
            {
                var exe = "";
                // Any exception while reading the stored path or extracting its file name is
                // swallowed. exe then stays empty, so the dialog opens without a preselected name.
                try
                {
                    exe = System.IO.Path.GetFileName(ViewHelper.GetSnapshotPath(mainViewModel.CurrentApp));
                }
                catch (Exception)
                {
                }
                // With CurrentApp printing as App, the third argument reads
                // "[App][SnapshotApp_View_Filter]".
                var ofd = new System.Windows.Forms.OpenFileDialog
                          {
                              Filter =
                                  mainViewModel.GetString(this.GetType().FullName, "SnapshotApp_View_Filter",
                                                          $"[{mainViewModel.CurrentApp}][SnapshotApp_View_Filter]")
                          };
                if (!string.IsNullOrEmpty(exe))
                    ofd.FileName = exe;
                var dres = ofd.ShowDialog();
                if (dres == System.Windows.Forms.DialogResult.OK)
                    ViewHelper.SetSnapshotPath(mainViewModel.CurrentApp, ofd.FileName);
            }
        }

        private void DetectButton_OnClick(object _Sender, RoutedEventArgs _E)
        {
            var mainViewModel = (_Sender as FrameworkElement).DataContext as MainViewModel;
            // The message appears only when the stored path is null or empty; when a path is
            // present, the click has no visible effect.
            if (mainViewModel != null)
                if (string.IsNullOrEmpty(ViewHelper.GetSnapshotPath(mainViewModel.CurrentApp)))
                    MessageBox.Show(mainViewModel.GetString(this.GetType().FullName, "SnapshotApp_View_Detect_Details",
                                                            $"[{mainViewModel.CurrentApp}][SnapshotApp_View_Detect_Details]"),
                                    mainViewModel.GetString(this.GetType().FullName, "SnapshotApp_View_Detect",
                                                            $"[{mainViewModel.CurrentApp}][SnapshotApp_View_Detect]"),
                                    MessageBoxButton.OK,
                                    MessageBoxImage.Information);
        }

        public CommonExternalApplicationSettingsView()
        {
            InitializeComponent();
        }
    }
}
