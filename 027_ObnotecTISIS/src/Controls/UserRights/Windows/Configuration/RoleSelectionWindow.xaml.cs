/*
 * Window that holds a list of roles and the rights owner they concern. The parameterized
 * constructor stores the owner before loading the XAML layout; the parameterless one leaves it
 * null. Neither constructor fills Roles, which stays null until a caller assigns it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.Controls.UserRights.Windows.Models;
using TISIS.UserRights.Data;
using Obnotec.TISIS.Controls.UserRights.Windows.Stores;
using TISIS.UserRights.Management.Commands;
using TISIS.UserRights.Management.Users;
using TISIS.UserRights.Data.Right;
using Obnotec.TISIS.Common.Controls;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
    /// <summary>
    /// Logique d'interaction pour RoleSelectionWindow.xaml
    /// </summary>
    public partial class RoleSelectionWindow : TISISWindow
    {
        /// <summary>
        /// Backing field for Roles, reached only through that property.
        /// </summary>
        IList<Role> m_SelectedRoles;
        public IList<Role> Roles
        {
            get { return m_SelectedRoles; }
            set { m_SelectedRoles = value; }
        }

        RightsOwner m_RightsOwner;
        public RightsOwner RightsOwner
        {
            get { return m_RightsOwner; }
            set { m_RightsOwner = value; }
        }

        public RoleSelectionWindow()
            : base()
        {
            InitializeComponent();
        }

        public RoleSelectionWindow(RightsOwner _RightsOwner)
            : base()
        {
            // The owner is stored as given, with no type check.
            this.RightsOwner = _RightsOwner;
            InitializeComponent();
        }
    }
}
