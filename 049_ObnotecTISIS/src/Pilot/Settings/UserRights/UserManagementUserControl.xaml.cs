/*
 * Code-behind for a WPF panel that creates, edits and deletes users through the UserRightsManager
 * in its DataContext. Row buttons carry their User in Tag. The handlers take its GUID, open a
 * modal UserEditionWindow in Creation or Edition mode or ask for confirmation, then call AddUser
 * or DeleteUser. An edit is stored by deleting the user's GUID and then adding the user returned
 * by the window. Deletion refuses the user whose name matches CurrentUser, and for every GUID but
 * one fixed value it also removes the user's folder through PathManager.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Pilot.Settings.UserRights
{
    public partial class UserManagementUserControl : UserControl, INotifyPropertyChanged, IComponentConnector, IStyleConnector
    {
        public UserManagementUserControl()
        {
            InitializeComponent();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When no argument is given, [CallerMemberName] supplies the caller's member name. The
        /// event is only raised if a handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        private void ModifyUserButton_Click(object _Sender, RoutedEventArgs e)
        {
            var lUsrRightsManager = this.DataContext as UserRightsManager;
            // Tag must hold a User, or the cast throws. Only its GUID is kept, and the stored user
            // is fetched again from GetUsers.
            var lUserId = ((User)((Button)_Sender).Tag).GUID;
            if (this.DataContext != null)
            {
                var lUser = lUsrRightsManager.GetUsers.FirstOrDefault(c => c.GUID == lUserId);
                if (lUser != null)
                {
                    // Edition mode is opened on the stored instance, not on the Tag object.
                    UserEditionWindow lUserEditionWindow = new UserEditionWindow(UserEditionWindow.EditionMode.Edition, lUser);
                    var lResult = lUserEditionWindow.ShowDialog();
                    if (lResult != null && lResult == true)
                    {
                        var lNewUser = lUserEditionWindow.User;
                        // Saving works as a replace: the entry with this GUID is removed first,
                        // then the window's User is added.
                        lUsrRightsManager?.DeleteUser(lNewUser.GUID);
                        lUsrRightsManager?.AddUser(lNewUser);
                    }
                }
            }

        }

        private void DeleteUserButton_Click(object _Sender, RoutedEventArgs e)
        {
            if (MessageBox.Show(LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.MessageUserDeletionConfirmation)), LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.WindowTitleUserDeletion)), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                var lUsrRightsManager = this.DataContext as UserRightsManager;
                // Users are compared by Name, not GUID. If the row's user has the same name as
                // CurrentUser, a localized warning is shown and the handler returns without
                // deleting anything.
                if (lUsrRightsManager != null && lUsrRightsManager.CurrentUser != null && lUsrRightsManager.CurrentUser.Name == ((User)((Button)_Sender).Tag).Name)
                {
                    var lMsgResult = MessageBox.Show(LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.MessageUserDeletionConnectedToDeletionConfirmation)), LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.WindowTitleUserDeletion)), MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }
                var lUserId = ((User)((Button)_Sender).Tag).GUID;
                if (this.DataContext != null)
                {
                    // For any GUID except this fixed one, the user's folder, named by
                    // ToStringFolder, is removed before the record. For this GUID, only the record
                    // is deleted.
                    if (lUserId != Guid.Parse("0C3B0B36-2EE9-472B-A4FA-C1F843F8DBB3"))
                    {
                        // This lookup uses the singleton from UserRightsManager.InstanceOf(), not
                        // the DataContext. If no user matches, folder removal is skipped but
                        // DeleteUser below still runs.
                        var lUser = UserRightsManager.InstanceOf().GetUsers.FirstOrDefault(c => c.GUID == lUserId);
                        if (lUser != null)
                        {
                            PathManager.InstanceOf.RemoveUserFolder(lUser.ToStringFolder());
                        }
                    }
                    lUsrRightsManager?.DeleteUser(lUserId);
                }
            }
        }

        private void AddUserButton_Click(object sender, RoutedEventArgs e)
        {
            var lUsrRightsManager = this.DataContext as UserRightsManager;
            // Creation mode starts with no user, and the window's User is read only after
            // ShowDialog returns true.
            UserEditionWindow lUserEditionWindow = new UserEditionWindow(UserEditionWindow.EditionMode.Creation, null);
            var lResult = lUserEditionWindow.ShowDialog();
            if (lResult != null && lResult == true)
            {
                var lNewUser = lUserEditionWindow.User;
                try
                {
                    // Any exception from AddUser is caught and shown as the localized
                    // RecordingError message in an error box with an empty title, and then the
                    // handler returns.
                    lUsrRightsManager?.AddUser(lNewUser);

                }
                catch (Exception)
                {
                    var lMassageBoxResult = MessageBox.Show(LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.RecordingError)), "", MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

            }
        }
    }
}
