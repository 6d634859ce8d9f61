using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Principal;
using System.Windows.Media.Imaging;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Users;
using TISIS.UserRights.Serialization.Groups;
using TISIS.UserRights.Serialization.Roles;
using TISIS.UserRights.Serialization.Users;

// Names under which the rights manager, the serializer and the markup extensions reach the rights
// owners, roles and groups: each forwards to the member that holds the value.

namespace TISIS.UserRights.Data
{
    public abstract partial class RightsOwner
    {
        /// <summary>Name with its domain or machine.</summary>
        public string FullName { get; set; }

        public Guid ID { get => this.GUID; set => this.GUID = value; }

        public void GrantRole(Role _Role)
        {
            if (_Role != null) this.Roles.Add(_Role);
        }

        public void AddRole(Role _Role) => this.GrantRole(_Role);

        /// <summary>Groups holding this owner, directly or through other groups.</summary>
        public List<Group> GetGroups(IList<Group> _Groups) => this.GetParents(_Groups);
    }

    /// <summary>
    ///     Images of the rights owners, in the resources of this assembly.
    /// </summary>
    internal static class RightsOwners
    {
        internal const string ImageNbGroup = "pack://application:,,,/TISIS.UserRights;component/Resources/Group.bmp";
        internal const string ImagePELDANIXGroup = "pack://application:,,,/TISIS.UserRights;component/Resources/PELDANIXGroup.bmp";
        internal const string ImageDomainGroup = "pack://application:,,,/TISIS.UserRights;component/Resources/DomainGroup.bmp";
    }

    internal static class UserRightsCommon
    {
        internal static BitmapImage GetBitmapFromFile(string _Path)
        {
            return new BitmapImage(new Uri(_Path, UriKind.RelativeOrAbsolute));
        }
    }

    internal static class StringHelper
    {
        internal static class UserConstants
        {
            internal const string UserNamePrefix = nameof(User);
            internal const string WindowsDomainUserNamePrefix = nameof(WindowsDomainUser);
        }
    }

    internal static class UserSIDExtensions
    {
        internal static string ToSIDString(SecurityIdentifier _Sid) => _Sid?.Value;
    }

    internal static class SecureStringExtensions
    {
        internal static string GetPlainText(this SecureString _Text)
        {
            IntPtr lPointer = Marshal.SecureStringToGlobalAllocUnicode(_Text);
            try
            {
                return Marshal.PtrToStringUni(lPointer);
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(lPointer);
            }
        }
    }

    internal static class RoutedException
    {
        internal static void Throw(Exception _Exception)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(_Exception).Throw();
        }
    }

    /// <summary>
    ///     Exit codes of the secure user rights file manager.
    /// </summary>
    internal enum e_RightManagerReturnCode
    {
        ERROR = -1
    }

    public partial class UserRightsManager
    {
        /// <summary>Folder of the user rights definition.</summary>
        public static readonly string USERRIGHTS_PATH = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData), "TISIS", "UserRights");
        /// <summary>Folder of the temporary copy written before the secure copy.</summary>
        public static readonly string TEMPUSERRIGHTS_PATH = Path.GetTempPath();

        /// <summary>Default user and default roles.</summary>
        public const string USERRIGHTS_PELDANIX = "0d6d2d1e-3a4b-4c55-9d6e-7f8091a2b3c4";
        public const string USERRIGHTS_USERS = "TISIS";
        public const string USERRIGHTS_READ = "1d6d2d1e-3a4b-4c55-9d6e-7f8091a2b3c4";
        public const string USERRIGHTS_READER = "READER";
        public const string USERRIGHTS_BORDER = "2d6d2d1e-3a4b-4c55-9d6e-7f8091a2b3c4";
        public const string USERRIGHTS_BORDEREAU = "BORDEREAU";
        public const string USERRIGHTS_PRET = "3d6d2d1e-3a4b-4c55-9d6e-7f8091a2b3c4";
        public const string USERRIGHTS_PRETS = "PRETS";
        public const string USERRIGHTS_LIMITED_REF = "4d6d2d1e-3a4b-4c55-9d6e-7f8091a2b3c4";
        public const string USERRIGHTS_LIMITED = "LIMITED";
        public const string USERRIGHTS_ADMIN_REF = "5d6d2d1e-3a4b-4c55-9d6e-7f8091a2b3c4";
        public const string USERRIGHTS_ADMIN = "ADMINISTRATOR";

        private string m_DomainFilter;

        /// <summary>Right of the logged-in user.</summary>
        public static bool HasRight(UserRightsEnum _Right) => InstanceOf().IsRightAllowed(_Right);

        internal IList<Role> GetListOfRoles() => this.Roles;
        internal IList<Group> GetListOfGroups() => this.Groups;
        internal IList<User> GetListOfUsers() => this.Users;
        internal string GetDomainFilter() => this.m_DomainFilter;
        internal void Init(string _DomainFilter) => this.m_DomainFilter = _DomainFilter;

        private static class Utils
        {
            internal static void Trace(string _Message) => System.Diagnostics.Trace.WriteLine(_Message);
        }
    }

    internal partial class UserRightsSerializer
    {
        internal static UserRightsManager DeserializeFromFile(string _Path) => ImportUserRights(_Path);
        internal static UserRightsManager DeserializeFromFileCompat(string _Path) => ImportUserRights(_Path);
        internal static UserRightsManager DeserializeFromFileEncrypted(string _Path) => ImportUserRightsEncrypted(_Path);
        internal void SerializeToFile(string _Path, UserRightsManager _UserRights) => this.ExportUserRights(_Path, _UserRights);
        internal void SerializeToFileEncrypted(UserRightsManager _UserRights) => this.ExportUserRightsEncrypted(_UserRights);
        internal void DeleteFileEncrypted() => this.DeleteCurrentRights();

        /// <summary>
        ///     Administrators: the users of the administrator groups, and the users holding an administrator role
        ///     directly or through a group that is not an administrator group.
        /// </summary>
        private static List<User> DetermineAdminUsers(UserRightsManager _UserRights, List<Role> _AdminRoles, List<User> _AdminUsers, List<Group> _NonAdminGroups, List<Group> _AdminGroups)
        {
            var lAdmins = new List<User>(_AdminUsers);
            foreach (User lUser in _UserRights.GetListOfUsers())
            {
                bool lHasRole = lUser.Roles.Any(r => _AdminRoles.Contains(r))
                    || _NonAdminGroups.Any(g => g.Members.Contains(lUser) && g.Roles.Any(r => _AdminRoles.Contains(r)));
                if (lHasRole && !lAdmins.Contains(lUser))
                {
                    lAdmins.Add(lUser);
                }
            }
            return lAdmins;
        }
    }
}

namespace TISIS.UserRights.Data.Roles
{
    public partial class Role
    {
        public Guid RoleID { get => this.GUID; set => this.GUID = value; }
        public Guid EnumRoles => this.GUID;
        /// <summary>Role delivered with the product.</summary>
        public bool IsPELDANIXRole { get; set; }
        public bool IsNotDeletable { get => !this.IsDeletable; set => this.IsDeletable = !value; }

        public void CopyRightsFrom(Dictionary<UserRightsEnum, RightStatusEnum> _Rights)
        {
            foreach (var lRight in _Rights)
            {
                this.SetRight(lRight.Key, lRight.Value);
            }
        }

        public RoleSimplified NewInstanceSimplified() => new RoleSimplified(this.GUID);
    }
}

namespace TISIS.UserRights.Data.Groups
{
    public partial class Group
    {
        public HashSet<Role> SetOfRoles { get => this.Roles; set => this.Roles = value; }
        public ObservableCollection<RightsOwner> Users => this.Children;
        public ObservableCollection<RightsOwner> Members => this.Children;
        public ObservableCollection<RightsOwner> GetMembers() => this.Children;
        public void AddMember(RightsOwner _Member) => this.AddChild(_Member);
        public string GroupName { get => this.Name; set => this.Name = value; }
        public string Description { get; set; }

        /// <summary>Groups of the list that are members of this group.</summary>
        public List<Group> GetMemberGroups(IList<Group> _Groups) => _Groups.Where(g => this.Children.Contains(g)).ToList();

        public GroupSerialized CreateSerializedGroupFromThis() => this.NewInstanceSerialized();

        /// <summary>True when _Group is this group or a member of it, directly or through its member groups.</summary>
        public bool ThereIsCycle(Group _Group)
        {
            if (_Group == this) return true;
            return this.Children.OfType<Group>().Any(g => g.ThereIsCycle(_Group));
        }
    }

    public partial class WindowsDomainGroup
    {
        public SecurityIdentifier Sid { get => this.SID; set => this.SID = value; }
    }

    public partial class WindowsLocalGroup
    {
        public SecurityIdentifier Sid { get => this.SID; set => this.SID = value; }
        public Guid Identifier { get => this.GUID; set => this.GUID = value; }
        /// <summary>Members, member groups and permission sets, by identifier.</summary>
        public new UserIdentifierCollection Users { get; set; } = new UserIdentifierCollection();
        public GroupIdentifierCollection Groups { get; set; } = new GroupIdentifierCollection();
        public PermissionSetIdentifierCollection PermissionSets { get; set; } = new PermissionSetIdentifierCollection();
        public List<Guid> UsersIdentifiers => new List<Guid>(this.Users);
        public List<Guid> GroupsIdentifiers => new List<Guid>(this.Groups);
        public List<Guid> PermissionSetsIdentifiers => new List<Guid>(this.PermissionSets);
    }

    public class UserIdentifierCollection : List<Guid>
    {
        public UserIdentifierCollection() { }
        public UserIdentifierCollection(IEnumerable<Guid> _Identifiers) : base(_Identifiers) { }
        public UserIdentifierCollection CloneAsEnumerable() => new UserIdentifierCollection(this);
    }

    public class GroupIdentifierCollection : List<Guid>
    {
        public GroupIdentifierCollection() { }
        public GroupIdentifierCollection(IEnumerable<Guid> _Identifiers) : base(_Identifiers) { }
        public GroupIdentifierCollection CloneAsEnumerable() => new GroupIdentifierCollection(this);
    }

    public class PermissionSetIdentifierCollection : List<Guid>
    {
        public PermissionSetIdentifierCollection() { }
        public PermissionSetIdentifierCollection(IEnumerable<Guid> _Identifiers) : base(_Identifiers) { }
        public PermissionSetIdentifierCollection CloneAsEnumerable() => new PermissionSetIdentifierCollection(this);
    }
}

namespace TISIS.UserRights.Data.Users
{
    public partial class User
    {
        public string UserName { get => this.Name; set => this.Name = value; }
        public UserSerialized CreateSerializedUserFromThis() => this.NewInstanceSerialized();
    }

    public partial class PELDANIXUser
    {
        public string SID { get; set; }
        /// <summary>MD5 of the password.</summary>
        public string MD5 { get; set; }
        public string PasswordEncrypted { get => this.MD5; set => this.MD5 = value; }
        /// <summary>Password as typed, before it is hashed.</summary>
        public string PasswordClear { get; set; }
        public bool IsDefaultUser { get; set; }
    }

    public partial class WindowsDomainUser
    {
        public SecurityIdentifier Sid { get => this.SID; set => this.SID = value; }
        public ContextType ContextType => ContextType.Domain;
    }

    public partial class WindowsLocalUser
    {
        public SecurityIdentifier Sid { get => this.SID; set => this.SID = value; }
        public ContextType ContextType => ContextType.Machine;
        /// <summary>Groups holding the user.</summary>
        public List<Guid> Groups { get; set; } = new List<Guid>();
        public SecurityIdentifier GetSID() => this.SID;

        private static class Environment
        {
            internal const string PELDANIX_STRING_USER = "{0} - {1}";
        }
    }
}

namespace TISIS.UserRights.Data
{
    using TISIS.UserRights.Data.Exceptions;

    /// <summary>A product user of the same name exists.</summary>
    public class InvalidUsernameException : UserNameAlreadyExists
    {
        public InvalidUsernameException(string _Message, PELDANIXUser _User) : base(_Message, _User) { }
    }
}

namespace TISIS.UserRights.Data
{
    using TISIS.UserRights.Data.Exceptions;

    /// <summary>Refusals of the secure save of the user rights.</summary>
    public class UserRightsUsersCanNotBeAdminException : Exception
    {
        public UserRightsUsersCanNotBeAdminException(string _Message) : base(_Message) { }
    }

    public class NoAdminUserException : NoAdminUserSet
    {
        public NoAdminUserException(string _Message) : base(_Message) { }
    }

    /// <summary>Exit code 1 of the file manager.</summary>
    public class UserRightsFileCopyFailedException : Exception { }

    /// <summary>Exit code 2 of the file manager.</summary>
    public class AdminUserNotDeterminedException : Exception { }

    /// <summary>Exit code 3 of the file manager.</summary>
    public class UserRightsBackupFileCorruptException : Exception { }

    /// <summary>Exit code 0 of the file manager.</summary>
    public class TemporaryUserRightsFileCreationFailedException : Exception { }
}

namespace TISIS.UserRights.Data.Resources
{
    /// <summary>
    ///     Refusal texts of the user rights; the resource file is not part of the source, so each read
    ///     raises MissingManifestResourceException.
    /// </summary>
    internal static class UserRights_Denial
    {
        private static readonly System.Resources.ResourceManager s_ResourceManager =
            new System.Resources.ResourceManager("TISIS.UserRights.Data.Resources.UserRights_Denial", typeof(UserRights_Denial).Assembly);

        internal static string ERROR_USER_RIGHTS_USERS_CANNOT_BE_ADMIN => s_ResourceManager.GetString(nameof(ERROR_USER_RIGHTS_USERS_CANNOT_BE_ADMIN));
    }
}

namespace TISIS.UserRights.MarkupExtension
{
    using TISIS.UserRights.Data;
    using TISIS.UserRights.Data.Right;

    /// <summary>Change of the rights of the logged-in user (UserRightsManager.RightsChanged).</summary>
    internal static class RightManager
    {
        internal static event EventHandler<EventArgs> RightChanged
        {
            add { UserRightsManager.RightsChanged += value; }
            remove { UserRightsManager.RightsChanged -= value; }
        }
    }

    /// <summary>Rights of the logged-in user (UserRightsManager).</summary>
    internal static class GlobalUserRightManager
    {
        internal static class Users
        {
            internal static class Current
            {
                internal static bool HasRight(UserRightsEnum _Right) => UserRightsManager.HasRight(_Right);
            }
        }
    }
}
