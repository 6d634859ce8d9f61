/*
 * Window that keeps a rights owner and a list of selected child owners, exposed as Result. The
 * parameterized constructor keeps the owner only when it is a Group, so any other owner leaves
 * RightsOwner null. Neither constructor fills Result; it stays null until a caller assigns it.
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
using Obnotec.TISIS.Controls.UserRights;
using TISIS.UserRights.Data.Groups;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
    /// <summary>
    /// Logique d'interaction pour ChildrenSelectionWindow.xaml
    /// </summary>
    public partial class ChildrenSelectionWindow : TISISWindow
    {
        RightsOwner m_RightsOwner;
        public RightsOwner RightsOwner
        {
            get { return m_RightsOwner; }
            set { m_RightsOwner = value; }
        }

        /// <summary>
        /// Backing field for Result, read and written only through that property.
        /// </summary>
        IList<RightsOwner> m_SelectedChildren;
        public IList<RightsOwner> Result
        {
            get { return m_SelectedChildren; }
            set { m_SelectedChildren = value; }
        }


        public ChildrenSelectionWindow()
            : base()
        {
            InitializeComponent();
        }

        public ChildrenSelectionWindow(RightsOwner _RightsOwner)
            : base()
        {
            // The 'as' cast yields null for a null argument or a non-Group owner, so the field is
            // assigned only for groups.
            Group _Group = _RightsOwner as Group;
            
            if (_Group != null)
            {
                m_RightsOwner = _Group;
            }

            InitializeComponent();
        }

       
    }
}
