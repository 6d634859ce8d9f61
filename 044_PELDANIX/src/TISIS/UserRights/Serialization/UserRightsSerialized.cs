using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TISIS.UserRights.Serialization.Groups;
using TISIS.UserRights.Serialization.Roles;
using TISIS.UserRights.Serialization.Users;

namespace TISIS.UserRights.Serialization
{
    /// <summary>
    ///     Saved form of the user rights: domain filter, roles, users and groups.
    /// </summary>
    [XmlInclude(typeof(PELDANIXUserSerialized)), XmlInclude(typeof(WindowsDomainUserSerialized)), XmlInclude(typeof(WindowsLocalUserSerialized))]
    [XmlInclude(typeof(PELDANIXGroupSerialized)), XmlInclude(typeof(WindowsDomainGroupSerialized)), XmlInclude(typeof(WindowsLocalGroupSerialzed))]
    public class UserRightsSerialized
    {
        public string domain;
        public List<RoleSerialized> rolesSerialized = new List<RoleSerialized>();
        public List<UserSerialized> usersSerialized = new List<UserSerialized>();
        public List<GroupSerialized> groupsSerialized = new List<GroupSerialized>();
    }

    /// <summary>
    ///     Member of a group, kept by identifier and name.
    /// </summary>
    public class Child
    {
        public Child() { }

        public Child(string _Name)
        {
            Name = _Name;
        }

        public Guid ID { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
    }
}

namespace TISIS.UserRights.Serialization.Roles
{
    using TISIS.UserRights.Data.Right;
    using TISIS.UserRights.Data.Roles;

    /// <summary>
    ///     Role reference of a user or group, by identifier or name.
    /// </summary>
    public class RoleSimplified
    {
        public Guid roleID;
        public string Name;

        public RoleSimplified() { }

        public RoleSimplified(Guid _RoleID)
        {
            roleID = _RoleID;
        }

        public RoleSimplified(string _Name)
        {
            Name = _Name;
        }
    }

    public class RightSerialize
    {
        public UserRightsEnum rightID;
        public RightStatusEnum rightStatus;
    }

    public class RoleSerialized
    {
        public Guid roleID;
        public string name;
        public bool isPELDANIXRole;
        public List<RightSerialize> rights = new List<RightSerialize>();

        public Role CreateTheRole()
        {
            var lRole = new Role();
            lRole.GUID = roleID;
            lRole.Name = name;
            foreach (RightSerialize lRight in rights)
            {
                lRole.Rights[lRight.rightID] = lRight.rightStatus;
            }
            return lRole;
        }
    }
}

namespace TISIS.UserRights.Serialization.Groups
{
    using TISIS.UserRights.Data.Groups;

    public class GroupSerialized
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public string FullName { get; set; }
        public List<RoleSimplified> RoleNames { get; set; } = new List<RoleSimplified>();
        public List<Child> Children { get; set; } = new List<Child>();

        [XmlIgnore]
        public List<RoleSimplified> roles => RoleNames;
        [XmlIgnore]
        public List<Child> children => Children;

        public virtual Group CreateTheGroup() => Fill(new Group());

        protected Group Fill(Group _Group)
        {
            _Group.GUID = ID;
            _Group.Name = Name;
            return _Group;
        }
    }

    public class PELDANIXGroupSerialized : GroupSerialized
    {
        public override Group CreateTheGroup() => Fill(new PELDANIXGroup());
    }

    public class WindowsDomainGroupSerialized : GroupSerialized
    {
        public string SID { get; set; }

        public override Group CreateTheGroup()
        {
            var lGroup = new WindowsDomainGroup();
            Fill(lGroup);
            if (!string.IsNullOrEmpty(SID)) lGroup.SID = new System.Security.Principal.SecurityIdentifier(SID);
            return lGroup;
        }
    }

    public class WindowsLocalGroupSerialzed : GroupSerialized
    {
        public Guid Identifier { get; set; }
        public List<Guid> Users { get; set; } = new List<Guid>();
        public List<Guid> Groups { get; set; } = new List<Guid>();
        public List<Guid> PermissionSets { get; set; } = new List<Guid>();

        public override Group CreateTheGroup() => Fill(new WindowsLocalGroup());
    }
}

namespace TISIS.UserRights.Serialization.Users
{
    using TISIS.UserRights.Data.Groups;
    using TISIS.UserRights.Data.Users;

    public class UserSerialized
    {
        public Guid ID { get; set; }
        public string Name { get; set; }
        public List<RoleSimplified> Roles { get; set; } = new List<RoleSimplified>();

        [XmlIgnore]
        public List<RoleSimplified> roles => Roles;

        public virtual User CreateTheUser() => Fill(new User());

        protected User Fill(User _User)
        {
            _User.GUID = ID;
            _User.Name = Name;
            return _User;
        }

        /// <summary>
        ///     Groups of the list that hold the user.
        /// </summary>
        public static List<Group> GetGroups(User _User, IList<Group> _Groups)
        {
            return _Groups.Where(g => g.GetChildren().Contains(_User)).ToList();
        }
    }

    public class PELDANIXUserSerialized : UserSerialized
    {
        public string SID { get; set; }
        public string PasswordEncrypted { get; set; }
        public string Password { get; set; }
        public string UserName { get; set; }
        public string TagUuid { get; set; }
        public string UserImagePath { get; set; }

        public override User CreateTheUser()
        {
            var lUser = new PELDANIXUser();
            Fill(lUser);
            lUser.Password = Password;
            lUser.TagUuid = TagUuid;
            return lUser;
        }
    }

    public class WindowsDomainUserSerialized : UserSerialized
    {
        public string UserName { get; set; }
        public Guid GUID { get => ID; set => ID = value; }
        public string SID { get; set; }
        public bool IsDeletable { get; set; }

        public override User CreateTheUser()
        {
            var lUser = new WindowsDomainUser();
            Fill(lUser);
            if (!string.IsNullOrEmpty(SID)) lUser.SID = new System.Security.Principal.SecurityIdentifier(SID);
            return lUser;
        }
    }

    public class WindowsLocalUserSerialized : UserSerialized
    {
        public Guid Guid { get => ID; set => ID = value; }
        public List<Guid> Groups { get; set; } = new List<Guid>();

        public override User CreateTheUser() => Fill(new WindowsLocalUser());
    }
}
