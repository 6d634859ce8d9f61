/*
 * Code-behind for a WPF panel that adds, edits and deletes roles held by the UserRightsManager set
 * as its DataContext. Each row button carries its Role in Tag. The handlers read that role's GUID,
 * then either open a modal RoleEditionWindow or ask for a Yes/No confirmation, and pass the result
 * to AddRole or DeleteRole. OnPropertyChanged is there to raise PropertyChanged, but none of these
 * handlers call it.
 */
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Obnotec.TISIS.Controls.UserRights.Windows.Configuration;
using Obnotec.TISIS.Localization;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Pilot.Settings.UserRights
{
    public partial class RoleManagementUserControl : UserControl, INotifyPropertyChanged, IComponentConnector, IStyleConnector
    {
        #region Constructors

        public RoleManagementUserControl()
        {
            InitializeComponent();
        }

        #endregion

        #region Events

        public event PropertyChangedEventHandler PropertyChanged;

        #endregion


        #region Methods

        /// <summary>
        /// When no argument is given, [CallerMemberName] fills in the name of the calling member.
        /// Nothing is raised while no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        private void ModifyRoleButton_Click(object _Sender, RoutedEventArgs e)
        {
            var lUsrRightsManager = this.DataContext as UserRightsManager;
            // The button's Tag must hold a Role, or the cast throws. Only the role's GUID is kept,
            // and the role itself is looked up again from the manager below.
            var lRoleId = ((Role)((Button)_Sender).Tag).GUID;
            if (this.DataContext != null)
            {
                // The GUID lookup returns the manager's own instance. If the role is no longer in
                // GetRoles, no window opens.
                var lRole = lUsrRightsManager.GetRoles.FirstOrDefault(c => c.GUID == lRoleId);
                if (lRole != null)
                {
                    RoleEditionWindow lRoleEditionWindow = new RoleEditionWindow(lRole);
                    var lResult = lRoleEditionWindow.ShowDialog();
                    // ShowDialog returns bool?, so only an explicit true saves the edit. False or
                    // null drops it.
                    if (lResult != null && lResult == true)
                    {
                        var lNewRole = lRoleEditionWindow.Role;
                        // The edited role goes back through AddRole. With no UserRightsManager in
                        // DataContext, the ?. skips the call.
                        lUsrRightsManager?.AddRole(lNewRole);
                    }
                }
            }

        }

        private void DeleteRoleButton_Click(object _Sender, RoutedEventArgs e)
        {
            // Both texts come from the localization manager, and deletion only goes ahead when the
            // user answers Yes.
            if (MessageBox.Show(LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.MessageRoleDeletionConfirmation)), LocalizationManager.GetLocalizedString(nameof(Obnotec.TISIS.Localization.Strings.WindowTitleRoleDeletion)), MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                var lUsrRightsManager = this.DataContext as UserRightsManager;
                var lRoleId = ((Role)((Button)_Sender).Tag).GUID;
                if (this.DataContext != null)
                {
                    lUsrRightsManager?.DeleteRole(lRoleId);
                }
            }
        }

        private void AddRoleButton_Click(object sender, RoutedEventArgs e)
        {
            var lUsrRightsManager = this.DataContext as UserRightsManager;
            // Unlike the modify path, no existing role is passed in. Whatever Role the window
            // holds after an accepted dialog is added.
            RoleEditionWindow lRoleEditionWindow = new RoleEditionWindow(null);
            var lResult = lRoleEditionWindow.ShowDialog();
            if (lResult != null && lResult == true)
            {
                var lNewRole = lRoleEditionWindow.Role;
                lUsrRightsManager?.AddRole(lNewRole);
            }
        }

        #endregion
    }
}
