// Names the main program's user-rights windows use for the declared members of the rights owners
// and Windows accounts: each forwards to the member that holds the value.
using System;

namespace TISIS.UserRights.Data
{
    public abstract partial class RightsOwner
    {
        /// <summary>The name shown for the owner (FullName).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string DisplayName { get => this.FullName; set => this.FullName = value; }

        /// <summary>The roles granted to the owner (Roles).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.HashSet<TISIS.UserRights.Data.Roles.Role> UserRoles { get => this.Roles; set => this.Roles = value; }

        /// <summary>The owner's identifier (GUID).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Guid Id { get => this.GUID; set => this.GUID = value; }
    }
}

namespace TISIS.UserRights.Data.Users
{
    public partial class WindowsDomainUser
    {
        /// <summary>The domain of the account.</summary>
        public string Domain { get; set; }

        /// <summary>The account's logon name (Name).</summary>
        public string SamAccountName { get => this.Name; set => this.Name = value; }
    }

    public partial class WindowsLocalUser
    {
        /// <summary>The account's logon name (Name).</summary>
        public string SamAccountName { get => this.Name; set => this.Name = value; }
    }
}

namespace TISIS.UserRights.Data.Roles
{
    public partial class Role
    {
        private int machineType;
        private string description;

        /// <summary>The role's identifier (GUID).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Guid ID { get => this.GUID; set => this.GUID = value; }

        /// <summary>The role's identifier (GUID).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Guid RoleId { get => this.GUID; set => this.GUID = value; }

        /// <summary>The role's right table (Rights).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Collections.Generic.Dictionary<global::TISIS.UserRights.Data.Right.UserRightsEnum, global::TISIS.UserRights.Data.Right.RightStatusEnum> UserRights { get => this.Rights; set => this.Rights = value; }

        /// <summary>The machine type(s) the role applies to.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public int MachineType { get => this.machineType; set => this.machineType = value; }

        [System.Xml.Serialization.XmlIgnore]
        public string Description { get => this.description; set => this.description = value; }

        /// <summary>A copy of the role (Clone) as <typeparamref name="T"/>.</summary>
        public T Clone<T>() where T : class
        {
            return (T)this.Clone();
        }
    }
}

namespace TISIS.UserRights.Data.Right
{
    public partial class Right
    {
        /// <summary>The right (UserRight).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public UserRightsEnum RightType { get => this.UserRight; set => this.UserRight = value; }

        /// <summary>The status of the right (Status).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public RightStatusEnum RightStatus { get => this.Status; set => this.Status = value; }
    }
}

namespace TISIS.UserRights.Data.Groups
{
    public partial class WindowsDomainGroup
    {
        /// <summary>The directory (LDAP) path of the domain group the user picked.</summary>
        public string LdapPath { get; set; }
    }

    public partial class WindowsLocalGroup
    {
        /// <summary>The Windows identity (security identifier) of the group (SID).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public System.Security.Principal.SecurityIdentifier WindowsIdentity { get => this.SID; set => this.SID = value; }

        /// <summary>The Windows name of the group (Name).</summary>
        [System.Xml.Serialization.XmlIgnore]
        public string WindowsGroupName { get => this.Name; set => this.Name = value; }
    }
}
