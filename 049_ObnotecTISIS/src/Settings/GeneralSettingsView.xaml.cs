/*
 * Lets the user pick two folders for the general settings through a Windows Forms folder dialog.
 * Both click handlers take the MainViewModel from the clicked element's Tag, open the dialog at
 * the path already stored, and write the chosen folder back into Settings.General.
 */
using MahApps.Metro;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace Obnotec.TISIS.Settings
{
    /// <summary>
    /// Interaction logic for GeneralSettingsView.xaml
    /// </summary>
    public partial class GeneralSettingsView : System.Windows.Controls.UserControl
    {
        public GeneralSettingsView()
        {
            this.InitializeComponent();
        }

        private void ButtonBrowseTspkPath_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel viewModel = (_Sender as FrameworkElement).Tag as MainViewModel;
            // If the Tag is not a MainViewModel, the click does nothing.
            if (viewModel != null)
            {
                FolderBrowserDialog folderDialog = new FolderBrowserDialog() { SelectedPath = viewModel.Settings.General.TspkUserPath };

                // Cancelling leaves the stored path untouched, and only OK overwrites it.
                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    viewModel.Settings.General.TspkUserPath = folderDialog.SelectedPath;
                }
            }
        }

        private void ButtonBrowseUserTemplate_OnClick(object _Sender, RoutedEventArgs _E)
        {
            MainViewModel viewModel = (_Sender as FrameworkElement).Tag as MainViewModel;

            if (viewModel != null)
            {
                // This follows the same flow as the tool path handler, but starts from and stores
                // the part template folder.
                FolderBrowserDialog folderDialog = new FolderBrowserDialog() { SelectedPath = viewModel.Settings.General.PartTemplateUserPath };

                if (folderDialog.ShowDialog() == DialogResult.OK)
                {
                    viewModel.Settings.General.PartTemplateUserPath = folderDialog.SelectedPath;
                }
            }
        }
    }
}
