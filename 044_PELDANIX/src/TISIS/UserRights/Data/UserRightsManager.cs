/*
 * Holds the application's users, groups and roles in one shared manager and works out which UI
 * rights the logged-in user gets. Data enters through LoadConfiguration or the Import methods via
 * UserRightsSerializer. It is edited through the Add and Delete methods, each of which clears
 * AreUserRightsSaved when it completes, and it leaves through the Export methods. Login records
 * the current user and login method, and GetLoggedInUserRights then merges rights from that user's
 * groups and roles into CurrentUserRights, which IsRightAllowed reads. Windows local and domain
 * accounts are looked up live through System.DirectoryServices.AccountManagement, while other
 * users are checked against stored names and MD5 password hashes.
 */
using System;
using System.IO;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Text;
using System.Security.Cryptography;
using System.DirectoryServices;
using System.DirectoryServices.AccountManagement;
using System.Runtime.CompilerServices;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Data.Roles;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Users;

namespace TISIS.UserRights.Data
{
    public partial class UserRightsManager : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing field of the shared instance: created on the first InstanceOf call and replaced
        /// outright by LoadConfiguration when a definition file exists.
        /// </summary>
        private static UserRightsManager s_Instance;
        public const String USERRIGHT_FILE = "UserRightsDefinition.xml";
        private Boolean m_AreUserRightsDefined;
        private Boolean m_IsDefaultUserLogged;
        /// <summary>
        /// Set true by LoadConfiguration or the public setter; each edit, ImportUserRights and each
        /// export sets it false.
        /// </summary>
        private Boolean m_AreUserRightsSaved;
        private Boolean m_AreUserRightsActive;
        private User m_CurrentUser;
        /// <summary>
        /// Null until Login, SetDefaultsRights or SetLimitedRights assigns it, and while null
        /// IsRightAllowed grants every right. Each of those paths starts from
        /// InitializeRightStructure, so an assigned dictionary has one entry per UserRightsEnum
        /// value.
        /// </summary>
        private Dictionary<UserRightsEnum, RightStatusEnum> m_CurrentUserRights;
        private ObservableCollection<User> m_Users = new ObservableCollection<User>();
        private ObservableCollection<Group> m_Groups = new ObservableCollection<Group>();
        private ObservableCollection<Role> m_Roles = new ObservableCollection<Role>();

        /// <summary>
        /// Replaces the field-initialised collections through the property setters, then hooks each
        /// collection's CollectionChanged. Adding or removing an item then raises PropertyChanged
        /// both for the collection and for its sorted view (GetRoles, GetUsers, GetGroups), so
        /// listeners of those views are told to re-read them.
        /// </summary>
        public UserRightsManager()
        {
            Users = new ObservableCollection<User>();
            Groups = new ObservableCollection<Group>();
            Roles = new ObservableCollection<Role>();
            Roles.CollectionChanged += (_Sender, _Args) =>
            {
                OnPropertyChanged(nameof(Roles));
                OnPropertyChanged(nameof(GetRoles));
            };
            Users.CollectionChanged += (_Sender, _Args) =>
            {
                OnPropertyChanged(nameof(Users));
                OnPropertyChanged(nameof(GetUsers));
            };
            Groups.CollectionChanged += (_Sender, _Args) =>
            {
                OnPropertyChanged(nameof(Groups));
                OnPropertyChanged(nameof(GetGroups));
            };
        }

        public Boolean AreUserRightsDefined
        {
            get { return m_AreUserRightsDefined; }
            set { m_AreUserRightsDefined = value; OnPropertyChanged(); }
        }

        public Boolean IsInAssignation
        {
            get;set;
        }

        public Dictionary<UserRightsEnum, RightStatusEnum> CurrentUserRights
        {
            get { return m_CurrentUserRights; }
            private set
            {
                // Reference comparison: assigning the same dictionary object again raises no
                // notification, but a new dictionary with equal contents does.
                if (value == m_CurrentUserRights)
                {
                    return;
                }
                m_CurrentUserRights = value;
                OnPropertyChanged();
            }
        }

        public static UserRightsManager InstanceOf()
        {
            // Creates the shared instance on first call; afterwards returns whatever s_Instance
            // holds, which LoadConfiguration may have swapped for a deserialized manager.
            return s_Instance = s_Instance ?? new UserRightsManager();
        }

        public Boolean IsDefaultUserLogged
        {
            get { return m_IsDefaultUserLogged; }
            set { m_IsDefaultUserLogged = value; OnPropertyChanged(); }
        }

        public Boolean AreUserRightsSaved
        {
            get { return m_AreUserRightsSaved; }
            set { m_AreUserRightsSaved = value; OnPropertyChanged(); }
        }

        public Boolean AreUserRightsActive
        {
            get { return m_AreUserRightsActive; }
            private set { m_AreUserRightsActive = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// Switching rights checking on or off counts as an unsaved change, so AreUserRightsSaved
        /// drops to false.
        /// </summary>
        public void ChangeUserRightsState(Boolean enabled)
        {
            AreUserRightsActive = enabled;
            AreUserRightsSaved = false;
        }

        public User CurrentUser
        {
            get { return m_CurrentUser; }
            private set { m_CurrentUser = value; OnPropertyChanged(); }
        }

        /// <summary>
        /// With no computed rights, before any Login or Set call, every right is granted. Otherwise
        /// only an exact Allowed passes; Denied and a remaining InheritRight both return false. The
        /// indexer cannot miss, because every assigned dictionary is seeded with all enum values.
        /// </summary>
        public Boolean IsRightAllowed(UserRightsEnum option)
        {
            if (CurrentUserRights != null)
                return CurrentUserRights[option] == RightStatusEnum.Allowed;
            return true;
        }

        public void LoadConfiguration()
        {
            // Whether the file exists under USERRIGHTS_PATH decides the branch: if present, the
            // stored definitions are loaded; otherwise a first-run set of default roles and one
            // default user is built in memory.
            String l_Path = Path.Combine(USERRIGHTS_PATH, "UserRightsDefinition.xml");
            AreUserRightsDefined = File.Exists(l_Path);
            if (AreUserRightsDefined)
            {
                // The deserialized manager replaces the shared instance that later InstanceOf
                // calls return.
                s_Instance = UserRightsSerializer.DeserializeFromFile(l_Path);
                if (Roles.Count > 1)
                {
                    AreUserRightsDefined = true;
                }
            }
            else
            {
                FillWithDefaultRoles();
                // The first-run defaults start with rights checking switched off.
                AreUserRightsActive = false;
                // The default user gets the fixed GUID USERRIGHTS_PELDANIX, which Login and
                // SetDefaultUser compare against, plus the admin role found by name among the
                // roles FillWithDefaultRoles just added.
                var l_PeldanixUser = new PELDANIXUser();
                l_PeldanixUser.GUID = new Guid(USERRIGHTS_PELDANIX);
                l_PeldanixUser.Name = USERRIGHTS_USERS;
                l_PeldanixUser.IsDefaultUser = false;
                var l_Role = Roles.FirstOrDefault(r => r.Name == USERRIGHTS_ADMIN);
                l_PeldanixUser.AddRole(l_Role);
                Users.Add(l_PeldanixUser);
            }
            // Marked saved on both branches, even though the defaults built in the else branch
            // have not been written anywhere.
            AreUserRightsSaved = true;
        }

        /// <summary>
        /// Builds five fixed roles, each with an entry for every UserRightsEnum value and a
        /// constant GUID, so that AddRole and DeleteRole, which match on GUID, recognise them.
        /// </summary>
        private void FillWithDefaultRoles()
        {
            Role l_Read = new Role();
            l_Read.GUID = new Guid(USERRIGHTS_READ);
            l_Read.Name = USERRIGHTS_READER;
            foreach (var l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                // The reader role leaves every right as InheritRight, so it does not deny anything
                // on its own. In the login merge, an InheritRight that follows a Denied lifts that
                // denial.
                l_Read.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.InheritRight;
            }
            Roles.Add(l_Read);

            Role l_Border = new Role();
            l_Border.GUID = new Guid(USERRIGHTS_BORDER);
            l_Border.Name = USERRIGHTS_BORDEREAU;
            foreach (var l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                // Denies everything except BtnOptConfig.
                if ((UserRightsEnum)l_Value == UserRightsEnum.BtnOptConfig)
                {
                    l_Border.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.Allowed;
                    continue;
                }
                l_Border.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.Denied;
            }
            Roles.Add(l_Border);

            Role l_Pret = new Role();
            l_Pret.GUID = new Guid(USERRIGHTS_PRET);
            l_Pret.Name = USERRIGHTS_PRETS;
            foreach (var l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                // Allows everything except BtnTIP and BtnQuotaStats.
                if ((UserRightsEnum)l_Value == UserRightsEnum.BtnTIP ||
                    (UserRightsEnum)l_Value == UserRightsEnum.BtnQuotaStats)
                {
                    l_Pret.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.Denied;
                    continue;
                }
                l_Pret.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.Allowed;
            }
            Roles.Add(l_Pret);

            Role l_Limited = new Role();
            l_Limited.GUID = new Guid(USERRIGHTS_LIMITED_REF);
            l_Limited.Name = USERRIGHTS_LIMITED;
            foreach (var l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                // Denies every right.
                l_Limited.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.Denied;
            }
            Roles.Add(l_Limited);

            Role l_Admin = new Role();
            l_Admin.GUID = new Guid(USERRIGHTS_ADMIN_REF);
            l_Admin.Name = USERRIGHTS_ADMIN;
            // Allows every right and is flagged IsNotDeletable. The merge ignores Allowed entries,
            // so holding this role does not undo a Denied that comes from another role.
            l_Admin.IsNotDeletable = true;
            foreach (var l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                l_Admin.Rights[(UserRightsEnum)l_Value] = RightStatusEnum.Allowed;
            }

            Roles.Add(l_Admin);

        }

        /// <summary>
        /// Tells whether a Windows user is registered. A local user matches only stored
        /// WindowsLocalUser entries and a domain user only WindowsDomainUser entries, both by GUID;
        /// any other kind of user returns false.
        /// </summary>
        public Boolean CheckWindowsCredential(User _User)
        {
            Boolean l_Return = false;
            var l_LocalUser = _User as WindowsLocalUser;

            if (l_LocalUser != null)
                l_Return = Users.Where(u => u is WindowsLocalUser).FirstOrDefault(v => ((WindowsLocalUser)v).GUID == l_LocalUser.GUID) != null;

            var l_DomainUser = _User as WindowsDomainUser;
            if (l_DomainUser != null)
                l_Return = Users.Where(u => u is WindowsDomainUser).FirstOrDefault(v => ((WindowsDomainUser)v).GUID == l_DomainUser.GUID) != null;

            return l_Return;
        }

        private Boolean IsLoggedIn
        {
            get;set;
        }

        private LoginMethod CurrentLoginMethod
        {
            get;set;
        }

        internal ObservableCollection<User> Users
        {
            get { return m_Users; }
            set
            {
                m_Users = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(GetUsers));
            }
        }

        /// <summary>
        /// Case-insensitive name lookup through ToLower. The name must exist: a missing user leaves
        /// FirstOrDefault null, and reading GUID then throws NullReferenceException.
        /// </summary>
        public Guid GetPELDANIXUserGUID(String _UserName)
        {
            return Users.FirstOrDefault(u => u.Name.ToLower() == _UserName.ToLower()).GUID;
        }

        public User GetUserByTagUuid(String _TagUuid)
        {
            // Only PELDANIXUser entries are searched; a null _TagUuid matches the first such user
            // whose TagUuid is also null.
            return Users.OfType<PELDANIXUser>().ToList().FirstOrDefault(_U => _U.TagUuid == _TagUuid);
        }

        internal ObservableCollection<Group> Groups
        {
            get { return m_Groups; }
            set
            {
                m_Groups = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(GetGroups));
            }
        }

        internal ObservableCollection<Role> Roles
        {
            get { return m_Roles; }
            set
            {
                m_Roles = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(GetRoles));
            }
        }

        /// <summary>
        /// Re-sorted by Name on every read. The constructor's CollectionChanged handlers raise
        /// PropertyChanged under this name so listeners re-read it.
        /// </summary>
        public IEnumerable<User> GetUsers
        {
            get { return Users.OrderBy(p => p.Name); }
        }

        public IEnumerable<Role> GetRoles
        {
            get { return Roles.OrderBy(p => p.Name); }
        }

        public IEnumerable<Group> GetGroups
        {
            get { return Groups.OrderBy(p => p.Name); }
        }

        public void AddGroup(Group _Group)
        {
            Groups.Add(_Group);
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Marks the data unsaved even when no group has the given GUID.
        /// </summary>
        public void DeleteGroup(Guid _GroupGUID)
        {
            var l_Group = Groups.FirstOrDefault(g => g.GUID == _GroupGUID);
            if (l_Group != null)
            {
                bool l_Return = Groups.Remove(l_Group);
            }
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Inserts a user or updates an existing one; existing entries are matched by GUID.
        /// </summary>
        public void AddUser(User _User)
        {
            var l_PELDANIXUser = _User as PELDANIXUser;
            if (l_PELDANIXUser != null)
            {
                // A PELDANIXUser name must be unique across all users regardless of case. Another
                // user with the same name but a different GUID makes the call throw before
                // anything changes, so the saved flag is left untouched.
                var l_User = Users.FirstOrDefault(u => u.Name.ToLower() == l_PELDANIXUser.Name.ToLower() && u.GUID != l_PELDANIXUser.GUID);
                if (l_User != null)
                {
                    throw new InvalidUsernameException("", l_PELDANIXUser);
                }
                var l_ExistingUser = Users.OfType<PELDANIXUser>().FirstOrDefault(u => u.GUID == l_PELDANIXUser.GUID);
                // The same GUID means an edit: only Name and MD5 are copied, so the stored user's
                // roles and other fields stay as they were.
                if (l_ExistingUser != null)
                {
                    l_ExistingUser.Name = l_PELDANIXUser.Name;
                    l_ExistingUser.MD5 = l_PELDANIXUser.MD5;
                }
                else
                {
                    Users.Add(_User);
                }
            }
            else
            {
                // For Windows users, an existing entry with the same GUID is merged into;
                // otherwise the new object is stored as given.
                var l_User = Users.FirstOrDefault(u => u.GUID == _User.GUID);
                if (l_User != null)
                {
                    PELDANIXUser l_PeldanixUser = l_User as PELDANIXUser;
                    if (l_PeldanixUser != null)
                    {
                        var l_User1 = _User as PELDANIXUser;
                        if (l_User1 != null)
                        {
                            l_PeldanixUser.Name = l_User1.Name;
                            l_PeldanixUser.MD5 = l_User1.MD5;
                        }
                    }
                    WindowsDomainUser l_DomainUser = l_User as WindowsDomainUser;
                    if (l_DomainUser != null)
                    {
                        var l_User1 = _User as WindowsDomainUser;
                        if (l_User1 != null)
                        {
                            l_DomainUser.Sid = l_User1.Sid;
                            // Roles are added to the stored user's set, not replaced, so a role
                            // missing from _User still remains on the stored entry.
                            foreach (Role l_Role in _User.Roles)
                            {
                                l_DomainUser.AddRole(l_Role);
                            }
                        }
                    }
                    WindowsLocalUser l_LocalUser = l_User as WindowsLocalUser;
                    if (l_LocalUser != null)
                    {
                        var l_User1 = _User as WindowsLocalUser;
                        if (l_User1 != null)
                        {
                            // The GUID equals the one just matched; roles are added in the same
                            // additive way as for domain users.
                            l_LocalUser.GUID = l_User1.GUID;
                            foreach (Role l_Role in _User.Roles)
                            {
                                l_LocalUser.AddRole(l_Role);
                            }
                        }
                    }
                }
                else
                {
                    Users.Add(_User);
                }
            }
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Removes the user and also drops it from every group's Users list, so no group keeps a
        /// stale member.
        /// </summary>
        public void DeleteUser(Guid _UserGUID)
        {
            var l_User = Users.FirstOrDefault(r => r.GUID == _UserGUID);
            if (l_User != null)
            {
                bool l_Return = Users.Remove(l_User);
                foreach (Group l_Group in Groups)
                {
                    l_Group.Users.Remove(l_User);
                }
            }
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// A matching GUID updates the existing role's name and copies its rights in place, keeping
        /// the object that users and groups already reference. A new GUID adds the role.
        /// </summary>
        public void AddRole(Role _Role)
        {
            var l_ExistingRole = Roles.FirstOrDefault(r => r.GUID == _Role.GUID);
            if (l_ExistingRole != null)
            {
                l_ExistingRole.Name = _Role.Name;
                l_ExistingRole.CopyRightsFrom(_Role.Rights);
            }
            else
            {
                Roles.Add(_Role);
            }
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Removing a role also strips it from every group and user, so rights computed later no
        /// longer include it.
        /// </summary>
        public void DeleteRole(Guid _RoleGUID)
        {
            var l_Role = Roles.FirstOrDefault(r => r.GUID == _RoleGUID);
            if (l_Role != null)
            {
                Roles.Remove(l_Role);
                foreach (Group _Group in Groups)
                {
                    Boolean l_Result = _Group.Roles.Remove(l_Role);
                }
                foreach (User l_User in Users)
                {
                    Boolean l_Result = l_User.Roles.Remove(l_Role);
                }
            }
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Returns the user's own Roles set, not a copy, so changes to the result change the user;
        /// an unknown GUID yields a new empty set.
        /// </summary>
        public HashSet<Role> GetUserRoles(Guid _UserGuid)
        {
            HashSet<Role> l_Roles = new HashSet<Role>();
            var l_User = Users?.FirstOrDefault(u => u.GUID == _UserGuid);
            if (l_User != null)
            {
                l_Roles = l_User.Roles;
            }
            return l_Roles;
        }

        /// <summary>
        /// Merges the rights of the owner's own roles, then of the roles of each group that
        /// GetGroups(Groups) returns for it, into a dictionary where every right starts Allowed.
        /// Allowed entries are ignored, Denied always overwrites, and InheritRight overwrites
        /// anything that is not Allowed. So a key ends Denied exactly when the last
        /// Denied-or-InheritRight entry seen for it was Denied. Denied then InheritRight leaves
        /// InheritRight, while InheritRight then Denied leaves Denied.
        /// </summary>
        internal Dictionary<UserRightsEnum, RightStatusEnum> GetRights(RightsOwner _User)
        {
            Dictionary<UserRightsEnum, RightStatusEnum> l_UserRights = InitializeRightStructure();

            foreach (Role l_Role in _User.Roles)
            {
                foreach (KeyValuePair<UserRightsEnum, RightStatusEnum> l_Rights in l_Role.Rights)
                {
                    switch (l_Rights.Value)
                    {
                        case RightStatusEnum.InheritRight:
                            // A key that is still Allowed stays Allowed; only a Denied or
                            // InheritRight value is overwritten.
                            if (l_UserRights[l_Rights.Key] == RightStatusEnum.Allowed)
                                continue;
                            l_UserRights[l_Rights.Key] = RightStatusEnum.InheritRight;
                            break;
                        case RightStatusEnum.Denied:
                            l_UserRights[l_Rights.Key] = RightStatusEnum.Denied;
                            break;
                    }
                }
            }
            foreach (Group l_Group in _User.GetGroups(Groups).ToList())
            {
                foreach (Role l_Role in l_Group.Roles)
                {
                    foreach (KeyValuePair<UserRightsEnum, RightStatusEnum> l_Rights in l_Role.Rights)
                    {
                        switch (l_Rights.Value)
                        {
                            case RightStatusEnum.InheritRight:
                                if (l_UserRights[l_Rights.Key] == RightStatusEnum.Allowed)
                                    continue;
                                l_UserRights[l_Rights.Key] = RightStatusEnum.InheritRight;
                                break;
                            case RightStatusEnum.Denied:
                                l_UserRights[l_Rights.Key] = RightStatusEnum.Denied;
                                break;
                        }
                    }
                }
            }
            return l_UserRights;
        }

        /// <summary>
        /// Computes rights for the current user. First come the merged rights of each group from
        /// GetCurrentUserRedefinedGroups, then the user's own roles, folded by the same rules as
        /// GetRights. Any InheritRight left at the end becomes Allowed, so the result holds only
        /// Allowed and Denied. Example: a group gives BtnTIP Denied and the user's reader role then
        /// gives InheritRight, so BtnTIP ends as InheritRight and finally as Allowed.
        /// </summary>
        public Dictionary<UserRightsEnum, RightStatusEnum> GetLoggedInUserRights()
        {
            // With no current user, no direct roles are added and only group-derived rights are
            // merged.
            Guid? l_LoggedInUserGuid = CurrentUser?.GUID;

            HashSet<Role> l_Role = new HashSet<Role>();
            var l_Rights = GetCurrentUserRights();
            if (l_LoggedInUserGuid != null)
            {
                l_Role = GetUserRoles(l_LoggedInUserGuid.Value);
            }

            Dictionary<UserRightsEnum, RightStatusEnum> l_UserRights = InitializeRightStructure();

            foreach (Dictionary<UserRightsEnum, RightStatusEnum> l_DictRights in l_Rights)
            {
                foreach (KeyValuePair<UserRightsEnum, RightStatusEnum> l_Right in l_DictRights)
                {
                    switch (l_Right.Value)
                    {
                        case RightStatusEnum.InheritRight:
                            if (l_UserRights[l_Right.Key] == RightStatusEnum.Allowed)
                                continue;
                            l_UserRights[l_Right.Key] = RightStatusEnum.InheritRight;
                            break;
                        case RightStatusEnum.Denied:
                            l_UserRights[l_Right.Key] = RightStatusEnum.Denied;
                            break;
                    }
                }
            }

            if (l_Role.Count > 0)
            {
                foreach (Role l_Roles in l_Role)
                {
                    foreach (KeyValuePair<UserRightsEnum, RightStatusEnum> l_Right in l_Roles.Rights)
                    {
                        switch (l_Right.Value)
                        {
                            case RightStatusEnum.InheritRight:
                                if (l_UserRights[l_Right.Key] == RightStatusEnum.Allowed)
                                    continue;
                                l_UserRights[l_Right.Key] = RightStatusEnum.InheritRight;
                                break;
                            case RightStatusEnum.Denied:
                                l_UserRights[l_Right.Key] = RightStatusEnum.Denied;
                                break;
                        }
                    }
                }
            }
            // ToList takes a snapshot of the entries so values can be rewritten while iterating.
            foreach (var item in l_UserRights.ToList())
            {
                if (l_UserRights[item.Key] == RightStatusEnum.InheritRight)
                {
                    l_UserRights[item.Key] = RightStatusEnum.Allowed;
                }
            }
            return l_UserRights;
        }

        /// <summary>
        /// Every UserRightsEnum value starts Allowed; the merge methods rely on this full key set
        /// so their indexers never miss.
        /// </summary>
        public static Dictionary<UserRightsEnum, RightStatusEnum> InitializeRightStructure()
        {
            Dictionary<UserRightsEnum, RightStatusEnum> l_UserRights = new Dictionary<UserRightsEnum, RightStatusEnum>();
            foreach (object l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                l_UserRights[(UserRightsEnum)l_Value] = RightStatusEnum.Allowed;
            }
            return l_UserRights;
        }

        /// <summary>
        /// One merged rights dictionary per group the current user belongs to, in group order.
        /// </summary>
        private List<Dictionary<UserRightsEnum, RightStatusEnum>> GetCurrentUserRights()
        {
            List<Dictionary<UserRightsEnum, RightStatusEnum>> l_Rights = new List<Dictionary<UserRightsEnum, RightStatusEnum>>();
            foreach (Group l_Group in GetCurrentUserRedefinedGroups())
            {
                l_Rights.Add(GetRights(l_Group));
            }
            return l_Rights;
        }

        /// <summary>
        /// Finds which configured groups the current user is in. A stored PELDANIXUser login uses
        /// the memberships kept with the user; Windows logins query the directory live, with one
        /// lookup per configured group.
        /// </summary>
        public List<Group> GetCurrentUserRedefinedGroups()
        {
            List<Group> l_Groups = new List<Group>();

            if (CurrentLoginMethod == LoginMethod.Peldanix)
            {
                var l_User = CurrentUser as PELDANIXUser;
                if (l_User != null)
                    l_Groups = l_User.GetGroups(Groups);
            }
            else
            {
                PrincipalContext l_Domain;
                UserPrincipal l_CurrentUser;
                // Local logins search the machine store by the user's SID. The other method uses
                // the domain of the account the process runs as, and that account itself rather
                // than CurrentUser.
                if (CurrentLoginMethod == LoginMethod.WindowsLocal)
                {
                    l_Domain = new PrincipalContext(ContextType.Machine);
                    // CurrentUser must be a WindowsLocalUser here, or the cast throws.
                    l_CurrentUser = UserPrincipal.FindByIdentity(l_Domain, IdentityType.Sid,
                        ((WindowsLocalUser) CurrentUser).Sid.ToString());
                }
                else
                {
                    l_Domain = new PrincipalContext(ContextType.Domain, UserPrincipal.Current.Context.Name);
                    l_CurrentUser = UserPrincipal.Current;
                }
                foreach (Group l_Groupp in Groups)
                {
                    GroupPrincipal l_GroupPrincipal = null;
                    var l_DomainGroup = l_Groupp as WindowsDomainGroup;
                    if (l_DomainGroup != null)
                    {
                        try
                        {
                            // Domain groups are matched by GUID; a lookup failure is traced and
                            // that group is skipped.
                            l_GroupPrincipal = GroupPrincipal.FindByIdentity(l_Domain, IdentityType.Guid,
                                l_DomainGroup.GUID.ToString());
                        }
                        catch (Exception _Ex)
                        {
                            Utils.Trace(_Ex.ToString());
                        }
                    }
                    var l_LocalGroup = l_Groupp as WindowsLocalGroup;
                    if (l_LocalGroup != null)
                    {
                        // Local groups are matched by SID without a try block, so a failure here
                        // propagates to the caller.
                        l_GroupPrincipal = GroupPrincipal.FindByIdentity(l_Domain, IdentityType.Sid,
                            l_LocalGroup.Sid.ToString());
                    }

                    // Membership is tested against the group's Members collection; a group or user
                    // that could not be found is simply not added.
                    if (l_GroupPrincipal != null && l_CurrentUser != null &&
                        l_GroupPrincipal.Members.Contains(l_CurrentUser))
                    {
                        l_Groups.Add(l_Groupp);
                    }
                }
            }
            return l_Groups;
        }

        /// <summary>
        /// Records the user and method, then recomputes CurrentUserRights and raises RightsChanged.
        /// Only Peldanix, WindowsAD, WindowsLocal and their aliases update IsLoggedIn and
        /// CurrentLoginMethod. Other values such as None keep the previous ones, so rights are
        /// computed with the earlier method.
        /// </summary>
        public void Login(LoginMethod _LoginMethod, User _User)
        {
            if (_LoginMethod == LoginMethod.Peldanix)
            {
                IsLoggedIn = true;
                CurrentUser = _User;
                CurrentLoginMethod = LoginMethod.Peldanix;
            }
            if (_LoginMethod == LoginMethod.WindowsAD)
            {
                IsLoggedIn = true;
                CurrentUser = _User;
                CurrentLoginMethod = LoginMethod.WindowsAD;
            }
            if (_LoginMethod == LoginMethod.WindowsLocal)
            {
                IsLoggedIn = true;
                CurrentUser = _User;
                var l_WinLocalUser = _User as WindowsLocalUser;
                if (l_WinLocalUser != null)
                {
                    // The incoming local user takes the GUID of the stored WindowsLocalUser with
                    // the same SID, so role lookups by GUID find the stored entry. A stored match
                    // must exist; otherwise reading GUID throws NullReferenceException.
                    l_WinLocalUser.GUID = Users.Where(u => u is WindowsLocalUser).FirstOrDefault(us => ((WindowsLocalUser)us).Sid == l_WinLocalUser.Sid).GUID;
                }
                CurrentLoginMethod = LoginMethod.WindowsLocal;
            }
            // True only when the user carries the fixed default-user GUID that LoadConfiguration
            // assigns.
            IsDefaultUserLogged = (_User.GUID == new Guid(USERRIGHTS_PELDANIX));
            CurrentUserRights = GetLoggedInUserRights();
            OnRightsChanged();
        }

        /// <summary>
        /// When not logged in, the result is empty. Stored-account logins return the stored groups
        /// minus null entries. Windows logins return new group objects built from the directory by
        /// user name, not the configured Group instances.
        /// </summary>
        public List<Group> GetAllCurrentUserGroups()
        {
            List<Group> l_Groups = new List<Group>();
            if (IsLoggedIn)
            {
                if (CurrentLoginMethod == LoginMethod.Peldanix)
                {
                    foreach (Group l_Group in CurrentUser.GetGroups(Groups))
                    {
                        if (l_Group != null)
                            l_Groups.Add(l_Group);
                    }
                }
                else if (CurrentLoginMethod == LoginMethod.WindowsLocal)
                {
                    var l_WinLocalUser = CurrentUser as WindowsLocalUser;
                    if (l_WinLocalUser != null)
                        l_Groups = GetAllCurrentUserGroups(l_WinLocalUser.ContextType, l_WinLocalUser.Name);
                }
                else if (CurrentLoginMethod == LoginMethod.WindowsAD)
                {
                    var l_LoginUser = CurrentUser as WindowsDomainUser;
                    if (l_LoginUser != null)
                        l_Groups = GetAllCurrentUserGroups(l_LoginUser.ContextType, l_LoginUser.Name);
                }
            }
            return l_Groups;
        }

        /// <summary>
        /// The Windows methods list every group in the machine or domain store; any other value
        /// returns the current user's stored groups, which needs a non-null CurrentUser.
        /// </summary>
        public List<Group> GetAllGroups(LoginMethod _Context)
        {
            List<Group> l_Groups = new List<Group>();
            if (_Context == LoginMethod.WindowsLocal)
            {
                l_Groups = GetAllGroups(ContextType.Machine);
            }
            else if (_Context == LoginMethod.WindowsAD)
            {
                l_Groups = GetAllGroups(ContextType.Domain);
            }
            else
            {
                foreach (Group l_Group in CurrentUser.GetGroups(Groups))
                {
                    if (l_Group != null)
                        l_Groups.Add(l_Group);
                }
            }

            return l_Groups;
        }

        /// <summary>
        /// Enumerates all groups in the store, using an empty GroupPrincipal as the query filter.
        /// Each hit becomes a new WindowsDomainGroup or WindowsLocalGroup with its name and SID.
        /// The GUID is copied only when the directory supplies one; otherwise the group keeps its
        /// default. The context is disposed on success and on error, and errors are rethrown.
        /// </summary>
        private List<Group> GetAllGroups(ContextType _ContextType)
        {
            List<Group> l_Groups = new List<Group>();
            PrincipalContext l_Domain;
            if (_ContextType == ContextType.Domain)
            {
                // Domain searches bind to the domain of the account the process runs as.
                l_Domain = new PrincipalContext(_ContextType, UserPrincipal.Current.Context.Name);
            }
            else
            {
                l_Domain = new PrincipalContext(_ContextType);
            }
            try
            {
                foreach (Principal l_Result in new PrincipalSearcher(new GroupPrincipal(l_Domain)).FindAll())
                {
                    Group l_GroupToAdd;
                    if (_ContextType == ContextType.Domain)
                    {
                        var l_DomainGroup = new WindowsDomainGroup {Name = l_Result.Name, Sid = l_Result.Sid};
                        l_GroupToAdd = l_DomainGroup;
                    }
                    else
                    {
                        var l_LocalGroup = new WindowsLocalGroup {Name = l_Result.Name, Sid = l_Result.Sid};
                        l_GroupToAdd = l_LocalGroup;
                    }

                    Guid? l_Guid = l_Result.Guid;
                    if (l_Guid != null) l_GroupToAdd.GUID = l_Guid.Value;

                    l_Groups.Add(l_GroupToAdd);
                }
            }
            catch (Exception)
            {
                l_Domain.Dispose();
                throw;
            }
            l_Domain.Dispose();
            return l_Groups;
        }

        /// <summary>
        /// Same mapping as GetAllGroups, but for one user's groups, found by name. Any error is
        /// swallowed and the groups gathered so far are returned, so a failed lookup looks like
        /// having no memberships.
        /// </summary>
        private List<Group> GetAllCurrentUserGroups(ContextType _ContextType, String _UserName)
        {
            List<Group> l_Groups = new List<Group>();
            PrincipalContext l_Domain;
            if (_ContextType == ContextType.Domain)
            {
                l_Domain = new PrincipalContext(_ContextType, UserPrincipal.Current.Context.Name);
            }
            else
            {
                l_Domain = new PrincipalContext(_ContextType);
            }
            try
            {
                // An unknown name yields null, and therefore an empty list.
                using (UserPrincipal l_CurrentUser = UserPrincipal.FindByIdentity(l_Domain, IdentityType.Name, _UserName))
                {
                    if (l_CurrentUser != null)
                    {
                        foreach (Principal l_Result in l_CurrentUser.GetGroups(l_Domain))
                        {
                            Group l_GroupToAdd;
                            if (_ContextType == ContextType.Domain)
                            {
                                var l_DomainGroup = new WindowsDomainGroup {Name = l_Result.Name, Sid = l_Result.Sid};
                                l_GroupToAdd = l_DomainGroup;
                            }
                            else
                            {
                                var l_LocalGroup = new WindowsLocalGroup {Name = l_Result.Name, Sid = l_Result.Sid};
                                l_GroupToAdd = l_LocalGroup;
                            }

                            Guid? l_Guid = l_Result.Guid;
                            if (l_Guid != null) l_GroupToAdd.GUID = l_Guid.Value;

                            l_Groups.Add(l_GroupToAdd);
                        }
                    }
                }
            }
            catch (Exception)
            {
                l_Domain.Dispose();
            }
            l_Domain.Dispose();
            return l_Groups;
        }

        /// <summary>
        /// Writes the encrypted file while rights are active and deletes it while they are
        /// inactive; AreUserRightsSaved ends false either way.
        /// </summary>
        public void ExportUserRightsEncrypted()
        {
            var serializer = new UserRightsSerializer();
            if (AreUserRightsActive)
            {
                serializer.SerializeToFileEncrypted(this);
            }
            else
            {
                serializer.DeleteFileEncrypted();
            }
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Empties the shared instance's collections before loading, so the old users, roles and
        /// groups are gone even if deserialization fails.
        /// </summary>
        public static UserRightsManager ImportUserRightsEncrypted(String _Path)
        {
            InstanceOf().Users.Clear();
            InstanceOf().Roles.Clear();
            InstanceOf().Groups.Clear();
            return UserRightsSerializer.DeserializeFromFileEncrypted(_Path);
        }

        public static UserRightsManager ImportUserRights(String _Path)
        {
            InstanceOf().Users.Clear();
            InstanceOf().Roles.Clear();
            InstanceOf().Groups.Clear();
            // Unlike the encrypted import, this one also marks the shared instance unsaved.
            InstanceOf().AreUserRightsSaved = false;
            return UserRightsSerializer.DeserializeFromFileCompat(_Path);
        }

        public void ExportUserRights(String _Path)
        {
            new UserRightsSerializer().SerializeToFile(_Path, this);
            AreUserRightsSaved = false;
        }

        /// <summary>
        /// Only the first name match (current culture, ignoring case) is checked, and only a
        /// PELDANIXUser can pass. The hash comparison is exact and case-sensitive, so _MD5 must be
        /// in CreateMD5's uppercase hex form.
        /// </summary>
        public bool CheckCredential(String _Username, String _MD5)
        {
            var l_User = Users.FirstOrDefault(u => String.Equals(u.Name, _Username, StringComparison.CurrentCultureIgnoreCase));
            if (l_User != null)
            {
                PELDANIXUser l_PELDANIXUser = l_User as PELDANIXUser;
                if (l_PELDANIXUser != null)
                {
                    return (l_PELDANIXUser.MD5 == _MD5);
                }
            }
            return false;
        }

        /// <summary>
        /// Hashes the ASCII bytes of input, where characters outside ASCII become '?', and returns
        /// 32 uppercase hex characters, two per byte of the 16-byte digest; a byte of 10 is written
        /// as 0A. CheckCredential compares these strings exactly, so changing the encoding or the
        /// letter case would stop stored hashes from matching.
        /// </summary>
        public string CreateMD5(string input)
        {
            // Use input string to calculate MD5 hash
            using (MD5 md5 = MD5.Create())
            {
                byte[] inputBytes = Encoding.ASCII.GetBytes(input);
                byte[] hashBytes = md5.ComputeHash(inputBytes);

                // Convert the byte array to hexadecimal string
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < hashBytes.Length; i++)
                {
                    sb.Append(hashBytes[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// Lists every user account in the machine or domain store as new WindowsLocalUser or
        /// WindowsDomainUser objects, carrying name, SID and the GUID when the directory has one;
        /// none of them are added to Users. The context is disposed on both paths and errors are
        /// rethrown.
        /// </summary>
        public IEnumerable<User> GetAllUsers(ContextType _ContextType)
        {
            List<User> l_Users = new List<User>();
            PrincipalContext l_Domain;
            if (_ContextType == ContextType.Domain)
            {
                l_Domain = new PrincipalContext(_ContextType, UserPrincipal.Current.Context.Name);
            }
            else
            {
                l_Domain = new PrincipalContext(_ContextType);
            }
            try
            {
                foreach (Principal l_Result in new PrincipalSearcher(new UserPrincipal(l_Domain)).FindAll())
                {
                    User l_UserToAdd;
                    if (_ContextType == ContextType.Domain)
                    {
                        WindowsDomainUser l_DomainUser = new WindowsDomainUser();
                        l_DomainUser.Name = l_Result.Name;
                        l_DomainUser.Sid = l_Result.Sid;
                        l_UserToAdd = l_DomainUser;
                    }
                    else
                    {
                        WindowsLocalUser l_LocalUser = new WindowsLocalUser();
                        l_LocalUser.Name = l_Result.Name;
                        l_LocalUser.Sid = l_Result.Sid;
                        l_UserToAdd = l_LocalUser;
                    }

                    Guid? l_Guid = l_Result.Guid;
                    if (l_Guid != null) l_UserToAdd.GUID = l_Guid.Value;

                    l_Users.Add(l_UserToAdd);
                }
            }
            catch (Exception)
            {
                l_Domain.Dispose();
                throw;
            }
            l_Domain.Dispose();
            return l_Users;
        }

        /// <summary>
        /// Users first, then groups, copied into a new list so later additions to or removals from
        /// either collection do not change it.
        /// </summary>
        public List<RightsOwner> GetRightOwners()
        {
            var l_Owners = new List<RightsOwner>();
            l_Owners.AddRange(Users);
            l_Owners.AddRange(Groups);
            return l_Owners;
        }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// CallerMemberName fills in the calling property's name. The handler is copied to a local
        /// first, so an unsubscribe between the null check and the call cannot cause a null invoke.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            var l_Handler = PropertyChanged;
            l_Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        /// <summary>
        /// Sets every right to InheritRight, which IsRightAllowed does not treat as Allowed, and
        /// marks the data unsaved.
        /// </summary>
        public void SetDefaultsRights()
        {
            var l_UserRights = InitializeRightStructure();
            foreach (object l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                l_UserRights[(UserRightsEnum)l_Value] = RightStatusEnum.InheritRight;
            }
            CurrentUserRights = l_UserRights;
            AreUserRightsSaved = false;
        }
        /// <summary>
        /// Denies every right for the current session without marking anything unsaved.
        /// </summary>
        public void SetLimitedRights()
        {
            var l_UserRights = InitializeRightStructure();
            foreach (object l_Value in Enum.GetValues(typeof(UserRightsEnum)))
            {
                l_UserRights[(UserRightsEnum)l_Value] = RightStatusEnum.Denied;
            }
            CurrentUserRights = l_UserRights;
        }

        /// <summary>
        /// Logs in the stored default user with method None, so IsLoggedIn and CurrentLoginMethod
        /// keep their old values (Peldanix, value 0, on a fresh manager). Rights then come from
        /// that user's roles and groups. If no such user exists, only IsDefaultUserLogged changes.
        /// </summary>
        public void SetDefaultUser()
        {
            IsDefaultUserLogged = true;
            var l_User = Users.FirstOrDefault(u => u.GUID.CompareTo(new Guid(USERRIGHTS_PELDANIX)) == 0);
            if (l_User != null)
            {
                Login(LoginMethod.None, l_User);
            }
        }

        /// <summary>
        /// Static, so subscribers hear rights changes from any manager instance; it is raised with
        /// a null sender.
        /// </summary>
        public static event EventHandler<EventArgs> RightsChanged;

        private static void OnRightsChanged()
        {
            if (RightsChanged != null)
                RightsChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Re-raises RightsChanged without recomputing CurrentUserRights.
        /// </summary>
        public void RefreshRights()
        {
            OnRightsChanged();
        }

        /// <summary>
        /// The names after None are aliases sharing the first three values: ObnotecUser compares
        /// equal to Peldanix, and both WindowsDomain and WindowsDomainUser compare equal to
        /// WindowsAD.
        /// </summary>
        public enum LoginMethod
        {
            Peldanix = 0,
            WindowsLocal = 1,
            WindowsAD = 2,
            None = 3,
            ObnotecUser = Peldanix,
            WindowsLocalUser = WindowsLocal,
            WindowsDomainUser = WindowsAD,
            WindowsDomain = WindowsAD,
            WindowsAccount_And_Password = WindowsLocal,
        }
    }
}
