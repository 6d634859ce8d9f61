/*
 * Code-behind for the user settings view: its button handlers add, edit or delete users on the
 * UserRightsManager found in the DataContext. Editing and adding open a modal UserEditionWindow in
 * Modify or Add mode, and act only when the dialog returns true. An edit is written back as
 * RemoveUser on the user's ID, followed by AddUser with the edited user. Deleting asks for
 * confirmation and refuses to remove the only remaining user. When adding, any exception from
 * AddUser is shown as an existing-name error.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using Obnotec.TISIS.Settings.Controls;
using Obnotec.TISIS.Settings.ViewModels.UserRights.Users;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Settings.Views.UserRights.Users
{
    public partial class CommonUserManagementSettingsView : SettingsControl
    {
        #region Constructor

        public CommonUserManagementSettingsView()
        {
            InitializeComponent();
        }

        #endregion Constructor

        #region UI events

        private void ModifyUserButton_Click(object _Sender, RoutedEventArgs e)
        {
            UserRightsManager _Manager = this.DataContext as UserRightsManager;

            // The row button carries the User as its DataContext, and only its ID is used to find
            // the manager's own instance again.
            Guid _Uid = ((_Sender as Button).DataContext as User).ID;
            if (this.DataContext != null)
            {
                User _User = _Manager.Users.FirstOrDefault(_R => _R.ID == _Uid);
                if (_User != null)
                {
                    // Modify mode starts from the current user, and the window's User property
                    // holds the edited result after it closes.
                    UserEditionWindow _EditWindow =
                        new UserEditionWindow(UserEditionWindow.EditionMode.Modify, _User);

                    var _Result = _EditWindow.ShowDialog();
                    if (_Result == true)
                    {
                        User _NUser = _EditWindow.User;

                        if (_Manager != null)
                        {
                            // There is no update call, so an edit is stored in two steps: the
                            // entry with the edited user's ID is removed, then the edited object
                            // is added.
                            _Manager.RemoveUser(_NUser.ID);
                        }

                        if (_Manager != null)
                        {
                            _Manager.AddUser(_NUser);
                        }
                    }
                }
            }
        }

        private void DeleteUserButton_Click(object _Sender, RoutedEventArgs e)
        {
            if (ExtendedMessageBox.Show(Localization.LocalizationManager.GetLocalizationByKey(UniversalLocalizationKeys.DELETE_USER), Localization.LocalizationManager.GetLocalizationByKey(IsolatedLocalizationKeys.Delete), MessageBoxButton.YesNo, MessageBoxImage.Question)
                == MessageBoxResult.Yes)
            {
                UserRightsManager _Manager = this.DataContext as UserRightsManager;

                if (_Manager != null && _Manager.Users != null)
                {
                    // Example: if Users holds one user and that user's row is clicked, Count is 1
                    // and Contains is true, so the error is shown and the method returns before
                    // RemoveUser. With two users, the check passes.
                    if (_Manager.Users.Count <= 1 && _Manager.Users.Contains((_Sender as Button).DataContext as User))
                    {
                        ExtendedMessageBox.Show(Localization.LocalizationManager.GetLocalizationByKey(UserRightsLocalizationKey.SYS_PROFILE_DELETE_ERROR), Localization.LocalizationManager.GetLocalizationByKey(IsolatedLocalizationKeys.Delete), MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        return;
                    }
                }

                Guid _Uid = ((_Sender as Button).DataContext as User).ID;
                if (this.DataContext != null)
                {
                    if (_Manager != null)
                    {
                        _Manager.RemoveUser(_Uid);
                    }
                }
            }
        }

        private void AddUserButton_Click(object sender, RoutedEventArgs e)
        {
            var _Manager = this.DataContext as UserRightsManager;

            // Add mode with no starting user; after a true result, the new user is read from the
            // window's User property.
            UserEditionWindow _AddWindow =
                    new UserEditionWindow(UserEditionWindow.EditionMode.Add, null);
            var _Result = _AddWindow.ShowDialog();
            if (_Result == true)
            {
                User _NUser = _AddWindow.User;

                // Any exception thrown by AddUser is caught here and reported to the user with the
                // localized existing-name message.
                try
                {
                    if (_Manager != null)
                    {
                        _Manager.AddUser(_NUser);
                    }
                }
                catch (Exception)
                {
                    MessageBoxResult _DResult = ExtendedMessageBox.Show(Localization.LocalizationManager.GetLocalizationByKey(UserRightsLocalizationKey.EXISTING_NAME_ERROR), "", MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        #endregion UI events
    }
}
