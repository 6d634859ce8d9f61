/*
 * Group kind that adds a security identifier to the base Group and supplies its own image,
 * serialized form and copy. Serialization reduces members to identifier lists; Clone copies
 * identifier, name and SID and passes each member collection through CloneAsEnumerable.
 */
using System.DirectoryServices.AccountManagement;
using System.Security.Principal;
using System.Windows.Media.Imaging;
using TISIS.UserRights.Serialization.Groups;
using TISIS.UserRights.Data.Users;
using PELDANIX.Localization;
using GlobalResources = TISIS.UserRights.Data.Properties.Resources;

namespace TISIS.UserRights.Data.Groups
{
    public partial class WindowsLocalGroup : Group
    {
        public WindowsLocalGroup() : base() { }

        /// <summary>
        /// Image comes from shared resources, keyed by the localized word for a group.
        /// </summary>
        public override BitmapImage Image => GlobalResources.ResourceManager.StockResourceImage(GlobalWords.Group);

        public SecurityIdentifier SID { get; set; }

        public override GroupSerialized NewInstanceSerialized()
        {
            var serialized = new WindowsLocalGroupSerialzed();
            serialized.Identifier = Identifier;
            serialized.Name = Name;

            // Members are written as the base class's identifier collections, not as objects.
            serialized.Users = UsersIdentifiers;
            serialized.Groups = GroupsIdentifiers;
            serialized.PermissionSets = PermissionSetsIdentifiers;

            return serialized;
        }

        public override Group Clone()
        {
            var clone = new WindowsLocalGroup();

            clone.Identifier = Identifier;
            clone.Name = Name;
            clone.SID = SID;

            clone.Users = Users.CloneAsEnumerable();
            clone.Groups = Groups.CloneAsEnumerable();
            clone.PermissionSets = PermissionSets.CloneAsEnumerable();

            return clone;
        }
    }
}
