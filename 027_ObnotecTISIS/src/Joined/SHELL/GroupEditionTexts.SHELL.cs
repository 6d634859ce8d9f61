// The group editor's texts (TISISResources.X: packed texts, not part of the source: every read throws)
// and its required-field check (IGroupControl.Check: the group name is the required field).
using System;
using Obnotec.TISIS.Controls.UserRights.Controls.Groups;

namespace Obnotec.TISIS.Controls.UserRights.Windows.Configuration
{
    internal static class TISISResources
    {
        private static string Text(string _Name)
        {
            throw new NotSupportedException("Packed text TISISResources." + _Name + " is not available.");
        }

        internal static string UserGroup { get { return Text(nameof(UserGroup)); } }
        internal static string DomainUserGroup { get { return Text(nameof(DomainUserGroup)); } }
        internal static string ADGroup { get { return Text(nameof(ADGroup)); } }
        internal static string AtLeastOneRequiredField { get { return Text(nameof(AtLeastOneRequiredField)); } }
        internal static string GroupWithoutRoles { get { return Text(nameof(GroupWithoutRoles)); } }
    }

    internal static class GroupControlExtensions
    {
        /// <summary>True when the required fields of the group are filled (its name is valid).</summary>
        public static bool Check(this IGroupControl _Control)
        {
            return _Control.IsGroupNameValid;
        }
    }
}
