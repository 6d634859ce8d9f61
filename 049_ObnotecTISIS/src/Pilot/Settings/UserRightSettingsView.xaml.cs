/*
 * Handles the user-rights settings buttons. Import and export each ask for an .xml path through a
 * Windows Forms file dialog and hand it to UserRightsManager. Save writes the rights encrypted
 * through the shared manager instance and shows a localized warning when no admin user is set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Exceptions;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Pilot.Settings
{
    /// <summary>
    /// Interaction logic for UserRightSettingsView.xaml
    /// </summary>
    public partial class UserRightSettingsView : UserControl
    {
        #region Constructor

        public UserRightSettingsView()
        {
            this.InitializeComponent();
        }

        #endregion


        #region Event Handlers

        private void URImport_OnClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.OpenFileDialog dlg = new System.Windows.Forms.OpenFileDialog();
            dlg.Filter = "UserRight documents (.xml)|*.xml"; // Filter files by extension

            // Only an OK result goes on, so cancelling either dialog changes nothing.
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Import goes through the static ImportUserRights with the chosen path rather than
                // through InstanceOf().
                UserRightsManager uRManager = UserRightsManager.ImportUserRights(dlg.FileName);
            }
        }

        private void URExport_OnClick(object sender, RoutedEventArgs e)
        {
            System.Windows.Forms.SaveFileDialog dlg = new System.Windows.Forms.SaveFileDialog();
            dlg.Filter = "UserRight documents (.xml)|*.xml"; // Filter files by extension

            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Writes the rights held by the instance from InstanceOf() to the chosen path.
                UserRightsManager.InstanceOf().ExportUserRights(dlg.FileName);
            }
        }

        private void SaveUR_OnClick(object _Sender, RoutedEventArgs e)
        {
            try
            {
                // Needs no path. Any exception other than NoAdminUserSet leaves this handler
                // unhandled.
                UserRightsManager.InstanceOf().ExportUserRightsEncrypted();
            }
            catch (NoAdminUserSet)
            {
                // The warning has an empty caption and only an OK button, so its result is not
                // acted on.
                MessageBoxResult resMessageBoxResult = MessageBox.Show(LocalizationManager.GetLocalizedString("No_AdminUser_Message"), "", MessageBoxButton.OK,
                    MessageBoxImage.Warning);
            }
        }

        #endregion


        #region Property handling

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When the argument is omitted, CallerMemberName fills in the name of the calling member.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName]string _PropertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    }
}
