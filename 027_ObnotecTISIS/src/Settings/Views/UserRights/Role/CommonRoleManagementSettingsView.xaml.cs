/*
 * Code-behind for the role settings view: its button handlers add, edit or delete roles on the
 * UserRightsManager taken from the view's DataContext. Editing and adding open a modal
 * RoleEditionWindow and pass its Role to AddRole only when the dialog returns true. Deleting asks
 * for localized confirmation first and then removes the role by ID. Each row button's DataContext
 * is the Role that the button acts on.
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

namespace Obnotec.TISIS.Settings.Views.UserRights.Role
{
    using Role = global::TISIS.UserRights.Data.Roles.Role;

    public partial class CommonRoleManagementSettingsView : SettingsControl
    {
        #region Constructor

        public CommonRoleManagementSettingsView()
        {
            InitializeComponent();
        }

        #endregion Constructor

        # region UI events

        private void ModifyRoleButton_Click(object _Sender, RoutedEventArgs e)
        {
            UserRightsManager _Manager = this.DataContext as UserRightsManager;

            // The clicked button's DataContext is the row's Role, but only its ID is kept, so the
            // manager's own instance is looked up in Roles below.
            Guid _Uid = ((_Sender as Button).DataContext as Role).ID;
            if (this.DataContext != null)
            {
                Role _Role = _Manager.Roles.FirstOrDefault(_R => _R.ID == _Uid);
                if (_Role != null)
                {
                    // Passing the existing role lets the window edit it, and the result is read
                    // back from the window's Role property after it closes.
                    RoleEditionWindow _EditWindow = new RoleEditionWindow(_Role);

                    var _Result = _EditWindow.ShowDialog();
                    // ShowDialog returns a nullable bool, so cancelling or closing the window
                    // (false or null) leaves the manager untouched.
                    if (_Result == true)
                    {
                        Role _NRole = _EditWindow.Role;

                        if (_Manager != null)
                        {
                            // The edited role goes through AddRole, the same call the add handler
                            // uses for new roles.
                            _Manager.AddRole(_NRole);
                        }
                    }
                }
            }
        }

        private void DeleteRoleButton_Click(object _Sender, RoutedEventArgs e)
        {
            // Nothing is removed unless the user answers Yes to the localized delete prompt.
            if (ExtendedMessageBox.Show(Localization.LocalizationManager.GetLocalizationByKey(UniversalLocalizationKeys.DELETE_ROLE), Localization.LocalizationManager.GetLocalizationByKey(IsolatedLocalizationKeys.Delete), MessageBoxButton.YesNo, MessageBoxImage.Question)
                == MessageBoxResult.Yes)
            {
                var _Manager = this.DataContext as UserRightsManager;
                Guid _Uid = ((_Sender as Button).DataContext as Role).ID;
                if (this.DataContext != null && _Manager != null)
                {
                    _Manager.RemoveRole(_Uid);
                }
            }
        }

        private void AddRoleButton_Click(object sender, RoutedEventArgs e)
        {
            var _Manager = this.DataContext as UserRightsManager;

            // A null role gives the window no existing role to start from, so it produces a new
            // one.
            RoleEditionWindow _AddWindow = new RoleEditionWindow(null);
            var _Result = _AddWindow.ShowDialog();
            if (_Result == true)
            {
                Role _NRole = _AddWindow.Role;
                if (_Manager != null)
                {
                    _Manager.AddRole(_NRole);
                }
            }
        }

        #endregion UI events
    }
}
