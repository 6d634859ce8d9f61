// Names the main program's login and user edition windows (027 LoginWindow, UserEditionWindow) use on
// the accounts and the rights manager. The credential checks are the manager's own (CheckCredential).
using System;
using System.Linq;
using System.Windows;

namespace TISIS.UserRights.Data.Users
{
    public partial class User
    {
        /// <summary>A copy of <paramref name="_User"/> (name, identifier and its own set of the same roles) for editing.</summary>
        public User(User _User) : this()
        {
            if (_User == null)
                return;
            this.Name = _User.Name;
            this.GUID = _User.GUID;
            this.FullName = _User.FullName;
            this.Roles = _User.Roles == null ? new System.Collections.Generic.HashSet<Roles.Role>() : new System.Collections.Generic.HashSet<Roles.Role>(_User.Roles);
        }

        /// <summary>The window the user logged in from.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Window RootWindow { get; set; }

        /// <summary>The name typed at login (Name).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string InitialUserName { get => this.Name; set => this.Name = value; }
    }

    public partial class PELDANIXUser
    {
        /// <summary>The password typed again for confirmation (ConfirmationPass).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string ConfirmationPassword { get => this.ConfirmationPass; set => this.ConfirmationPass = value; }
    }

    public partial class WindowsDomainUser
    {
        /// <summary>The id of the rights manager that logs the user in.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Guid UserManagerGuid { get; set; }
    }
}

namespace TISIS.UserRights.Data
{
    using TISIS.UserRights.Data.Users;

    public partial class UserRightsManager
    {
        /// <summary>True when <paramref name="_UserName"/> is an application user whose stored password hash is that of <paramref name="_Password"/>.</summary>
        public bool DoLogIn(Window _Owner, String _UserName, String _Password)
        {
            if (String.IsNullOrEmpty(_UserName) || _Password == null)
                return false;
            return CheckCredential(_UserName, CreateMD5(_Password));
        }

        /// <summary>True when the domain account is one of the registered domain users.</summary>
        public bool DoLogIn(WindowsDomainUser _User)
        {
            if (_User == null || String.IsNullOrEmpty(_User.Name))
                return false;
            return Users.Any(u => u is WindowsDomainUser && String.Equals(u.Name, _User.Name, StringComparison.CurrentCultureIgnoreCase));
        }
    }
}

namespace TISIS.UserRights.Data
{
    public partial class UserRightsManager
    {
        /// <summary>True while a user is logged in (IsLoggedIn).</summary>
        public bool IsUserLoggedIn
        {
            get { return IsLoggedIn; }
        }
    }
}

namespace TISIS.UserRights.Data
{
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using TISIS.UserRights.Data.Users;

    public partial class UserRightsManager
    {
        /// <summary>The Windows accounts of the machine or the domain (GetAllUsers).</summary>
        public IEnumerable<User> GetWindowsUsers(ContextType _ContextType)
        {
            return GetAllUsers(_ContextType);
        }
    }
}

namespace TISIS.UserRights.Helper
{
    using System.DirectoryServices.ActiveDirectory;

    /// <summary>The outside account sources the user edition offers: the Windows domain when the machine is in one.</summary>
    public sealed class ExternalSourceManager
    {
        private static readonly ExternalSourceManager s_Instance = new ExternalSourceManager();

        private ExternalSourceManager()
        {
        }

        public static ExternalSourceManager getInstance()
        {
            return s_Instance;
        }

        /// <summary>True when the computer is joined to a Windows domain.</summary>
        public bool IsDomainMachine
        {
            get
            {
                try
                {
                    return Domain.GetComputerDomain() != null;
                }
                catch (ActiveDirectoryObjectNotFoundException)
                {
                    return false;
                }
            }
        }
    }
}

namespace TISIS.UserRights.Data
{
    using System.Collections.Generic;
    using TISIS.UserRights.Data.Roles;

    public partial class UserRightsManager
    {
        /// <summary>The roles granted to the owner (a user or a group): its own role set.</summary>
        public HashSet<Role> GetUserRoles(RightsOwner _Owner)
        {
            if (_Owner == null || _Owner.Roles == null)
                return new HashSet<Role>();
            return _Owner.Roles;
        }
    }
}

namespace TISIS.UserRights.Data.Groups
{
    public partial class Group
    {
        /// <summary>The login method whose users the group holds: Windows local or domain groups, else application users.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public UserRightsManager.LoginMethod NET_AssignedLoginMethod
        {
            get
            {
                if (this is WindowsLocalGroup)
                    return UserRightsManager.LoginMethod.WindowsLocal;
                if (this is WindowsDomainGroup)
                    return UserRightsManager.LoginMethod.WindowsAD;
                return UserRightsManager.LoginMethod.Peldanix;
            }
        }
    }
}
