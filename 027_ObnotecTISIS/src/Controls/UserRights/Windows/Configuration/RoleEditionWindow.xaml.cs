/*
 * Dialog for creating or editing a role's rights. The constructor works on what Clone returns for
 * an existing role, or builds a new role with MachineType All and an empty description. It turns a
 * dictionary of right type to status into an observable list of Right rows and binds the window to
 * itself. OK requires a role name, copies the row statuses back into the role, and closes with
 * DialogResult true; Cancel closes with false.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Controls.UserRights.Windows.Models;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Common.Extensions;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Management.Roles;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
    using Right = global::TISIS.UserRights.Data.Right.Right;
    /// <summary>
    /// Logique d'interaction pour RoleEditionWindow.xaml
    /// </summary>
    public partial class RoleEditionWindow : TISISWindow
    {
        Role m_RoleEdited;
        public Role Role
        {
            get { return m_RoleEdited; }
            set { m_RoleEdited = value; }
        }


        ObservableCollection<Right> m_RightsList;
        public ObservableCollection<Right> Rights
        {
            get { return m_RightsList; }
            set { m_RightsList = value; }
        }

        public Right m_Rights;
        public Right SelectedRight
        {
            get { return m_Rights; }
            set { m_Rights = value; }
        }

        public RoleEditionWindow(Role _roleEdited = null)
            : base()
        {
            InitializeComponent();

            
            Dictionary<UserRightsEnum, RightStatusEnum> _allRoles;
            

            if (_roleEdited != null)
            {

                // The window edits what Clone returns, and callers read the outcome from the Role
                // property.
                Role = _roleEdited.Clone<Role>();

                // In edit mode the rows come from the role's own dictionary, so every row has a
                // key that SetForChildren can write back.
                _allRoles = Role.UserRights;
            }
            else
            {
                Role = new Role();
                this.Role.MachineType = Machines.Data.MachineTypeEnum.All;
                this.Role.Description = "";
                // A new role takes its row list from GetAllRoles instead of from its own
                // UserRights.
                _allRoles = UserManagement.GetAllRoles();

            }

            Rights = new ObservableCollection<Right>();

            SelectedRight = new Right() ;

            // DataContext is set before the rows are added; the ObservableCollection reports each
            // Add, so bound lists still see them.
            this.DataContext = this;

            foreach (var _perDB in _allRoles)
            {
               Rights.Add(new Right(_perDB.Key, _perDB.Value));
            }
        }

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {

            DialogResult = false;

            this.Close();
        }

        /// <summary>
        /// Writes each row's status into Role.UserRights only for right types already present
        /// there; other rows are dropped. Example: UserRights holds {A: X} and the row for A is
        /// changed to Y, so after OK UserRights holds {A: Y}.
        /// </summary>
        private void SetForChildren()
        {

            foreach (var _perRight in Rights)
            {
                if (Role.UserRights.ContainsKey(_perRight.RightType))
                {

                    Role.UserRights[_perRight.RightType] = _perRight.RightStatus;
                }
            }
        }


        private void ButtonOK_OnClick(object _Sender, RoutedEventArgs _E)
        {
            // A null or empty name returns early, so the window stays open and the role is left
            // unchanged.
            if (String.IsNullOrEmpty(Role.Name))
            {
                return;
            }

            DialogResult = true;

            SetForChildren();

            this.Close();
        }
    }
}
