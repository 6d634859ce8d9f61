// The names the role and member lists use for the selection windows' result: the roles chosen in the
// role selection window (Roles) and the members chosen in the children selection window (Result).
using System.Collections.Generic;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Roles;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
    public partial class RoleSelectionWindow
    {
        /// <summary>The chosen roles (Roles), set by the list when the user confirms.</summary>
        public IList<Role> ReturningRoles
        {
            get { return Roles; }
            set { Roles = value; }
        }

        /// <summary>The chosen roles (Roles); empty when none were chosen.</summary>
        public IList<Role> SelectedRoles
        {
            get { return Roles ?? new List<Role>(); }
        }
    }

    public partial class ChildrenSelectionWindow
    {
        /// <summary>The chosen members (Result), set by the list when the user confirms.</summary>
        public IList<RightsOwner> SelectedGroup
        {
            get { return Result; }
            set { Result = value; }
        }

        /// <summary>The chosen members (Result); empty when none were chosen.</summary>
        public IList<RightsOwner> SelectedItems
        {
            get { return Result ?? new List<RightsOwner>(); }
        }
    }
}
