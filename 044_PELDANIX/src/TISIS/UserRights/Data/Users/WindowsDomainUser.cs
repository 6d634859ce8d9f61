using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Runtime.CompilerServices;
using System.IO;
using System.Windows.Media.Imaging;
using TISIS.UserRights.Serialization.Groups;
using TISIS.UserRights.Serialization.Users;
using TISIS.UserRights.Serialization.Roles;
using TISIS.UserRights.Data.Groups;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices;

namespace TISIS.UserRights.Data.Users
{
    /// <summary>
    /// A Specific <see cref="User"/> who is supposed to be the Windows' SamAccountName (e.g. UserName)
    /// <para>
    /// This is also recognized as Rights by the Backend
    /// </para>
    /// </summary>
    public partial class WindowsDomainUser : User
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public WindowsDomainUser() : base()
        {
            // This is fixed at construction. Only Clone copies a different value across.
            Context = ContextType.Domain;
        }

        /// <summary>
        /// Set/Get the Context of the current Active Directory.
        /// <para>
        /// Initialized <see cref="ContextType.Domain"/>
        /// </para>
        /// </summary>
        public ContextType Context { get; private set; }

        /// <summary>
        /// Get the Image from <see cref="User.UserImagePath"/>
        /// </summary>
        public override BitmapImage Image
        {
            get
            {
                try
                {
                    // Major version 6 and above reads the thumbnailPhoto attribute from the
                    // directory. Major version 5 builds a path instead, and any other version
                    // falls through to the default image.
                    if (Environment.OSVersion.Version.Major >= 6)
                    {
                        // Active Directory
                        using (DirectorySearcher _DirectorySearcher = new DirectorySearcher())
                        {
                            // The user name is escaped before it goes into the filter, so
                            // characters such as '*' or ')' cannot widen or break the search.
                            _DirectorySearcher.Filter = "(SAMAccountName=" + EscapeLdapFilterValue(UserName) + ")";
                            // FindOne returns null when no account matches. Dereferencing Path
                            // then throws, and the catch below turns that into the default image.
                            using (DirectoryEntry _DirectoryEntry = new DirectoryEntry(_DirectorySearcher.FindOne().Path))
                            {
                                Byte[] _Data = _DirectoryEntry.Properties["thumbnailPhoto"].Value as Byte[];

                                if (_Data != null)
                                {
                                    using (MemoryStream _MS = new MemoryStream(_Data))
                                    {
                                        BitmapImage _BitmapImage = new BitmapImage();
                                        _BitmapImage.BeginInit();
                                        // OnLoad decodes the whole image during EndInit. This lets
                                        // the MemoryStream be disposed when the using block ends
                                        // without losing the picture.
                                        _BitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                        _BitmapImage.StreamSource = _MS;
                                        _BitmapImage.EndInit();
                                        return _BitmapImage;
                                    }
                                }
                            }
                        }
                    }
                    else if (Environment.OSVersion.Version.Major == 5)
                    {
                        // Local machine
                        string[] _PathParts = new string[7];
                        _PathParts[0] = "";
                        _PathParts[1] = UserName;
                        _PathParts[2] = "";
                        _PathParts[3] = Path.GetPathRoot(Environment.SystemDirectory);
                        _PathParts[4] = "";
                        _PathParts[5] = UserName;
                        _PathParts[6] = "";
                        return new BitmapImage(new Uri(string.Concat(_PathParts)));
                    }
                }
                catch
                {
                    // Any directory, network or decoding failure yields the default picture rather
                    // than an exception in the UI binding.
                    return base.Image;
                }

                // This is reached when the account has no thumbnailPhoto or the OS version matches
                // neither branch.
                return base.Image;
            }
        }

        /// <summary>
        /// Escapes the characters that have a meaning in an LDAP search filter
        /// </summary>
        /// <param name="_Value">the value to escape</param>
        /// <returns>the escaped value</returns>
        private static string EscapeLdapFilterValue(string _Value)
        {
            // A null or empty value is returned unchanged.
            if (string.IsNullOrEmpty(_Value))
                return _Value;

            StringBuilder _Builder = new StringBuilder();

            foreach (char _Char in _Value)
            {
                switch (_Char)
                {
                    // Each special character becomes a backslash plus its two-digit hex code. For
                    // example, "a*b" becomes "a\2ab". The backslash itself must be escaped so that
                    // existing backslashes are not read as escape prefixes.
                    case '\\': _Builder.Append(@"\5c"); break;
                    case '*': _Builder.Append(@"\2a"); break;
                    case '(': _Builder.Append(@"\28"); break;
                    case ')': _Builder.Append(@"\29"); break;
                    case '\0': _Builder.Append(@"\00"); break;
                    default: _Builder.Append(_Char); break;
                }
            }

            return _Builder.ToString();
        }

        public override UserSerialized NewInstanceSerialized()
        {
            WindowsDomainUserSerialized _WindowsDomainUserSerialized = new WindowsDomainUserSerialized();
            _WindowsDomainUserSerialized.UserName = this.UserName;
            _WindowsDomainUserSerialized.GUID = this.GUID;
            // Roles are reduced to their EnumRoles values so that the serialized copy holds no
            // references to live Role objects.
            _WindowsDomainUserSerialized.Roles = FlattenRoles();
            // SID must be set before serializing. A null SID throws here.
            _WindowsDomainUserSerialized.SID = SID.Value;
            _WindowsDomainUserSerialized.IsDeletable = this.IsDeletable;
            return _WindowsDomainUserSerialized;
        }

        /// <summary>
        /// Get/Set the SID
        /// </summary>
        public System.Security.Principal.SecurityIdentifier SID { get; set; }

        /// <summary>
        /// Get all flatten Roles for this User
        /// </summary>
        /// <returns>a list of flatten <see cref="RoleSimplified"/></returns>
        private List<RoleSimplified> FlattenRoles()
        {
            List<RoleSimplified> _Roles = new List<RoleSimplified>();

            foreach (Roles.Role _Role in Roles)
                _Roles.Add(new RoleSimplified(_Role.EnumRoles));

            return _Roles;
        }

        /// <summary>
        /// Get a list of <see cref="Group">Groups</see> identified by the Sam Account
        /// </summary>
        /// <returns>a list of groups</returns>
        public List<Group> GetGroups()
        {
            List<Group> _Groups = new List<Group>();

            // The groups come from the account matching this user's UserName in the current Context.
            using (PrincipalContext _PrincipalContext = new PrincipalContext(Context))
            using (UserPrincipal _UserPrincipal = UserPrincipal.FindByIdentity(_PrincipalContext, IdentityType.SamAccountName, UserName))
            {
                if (_UserPrincipal == null)
                    return _Groups;

                foreach (Principal _Principal in _UserPrincipal.GetGroups())
                {
                    _Groups.Add(new WindowsDomainGroup()
                    {
                        SID = _Principal.Sid,
                        GUID = _Principal.Guid.Value,
                        GroupName = _Principal.SamAccountName
                    });
                }
            }

            return _Groups;
        }

        /// <summary>
        /// An IdentityType.SamAccountName
        /// </summary>
        /// <returns>Candidate Folder Name</returns>
        public override string ToStringFolder()
        {
            // A different prefix from the base User keeps domain-user folders apart from
            // plain-user folders with the same name and GUID.
            return string.Format("[" + StringHelper.UserConstants.WindowsDomainUserNamePrefix + "] {0} - {1}", UserName, GUID);
        }

        public override User Clone()
        {
            WindowsDomainUser _Clone = new WindowsDomainUser();
            _Clone.GUID = this.GUID;
            _Clone.UserName = this.UserName;
            _Clone.Roles = new HashSet<Roles.Role>(Roles);
            // A new SecurityIdentifier is built from the string form so that the clone does not
            // share the instance. This requires SID to be non-null.
            _Clone.SID = new System.Security.Principal.SecurityIdentifier(this.SID.Value);
            // Context has a private setter, so copying it is only possible from inside this class.
            _Clone.Context = this.Context;
            _Clone.IsDeletable = this.IsDeletable;
            return _Clone;
        }

        #region INotifyPropertyChanged

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public new event PropertyChangedEventHandler PropertyChanged
        {
            add { base.PropertyChanged += value; }
            remove { base.PropertyChanged -= value; }
        }

        /// <summary>
        /// Provides a mechanism for derived classes to notify the base class when a property value has changed.
        /// </summary>
        /// <param name="_PropertyName">
        /// The name of the property who has been changed
        /// <para> Caller Member Name: if not supplied <see cref="CallerMemberNameAttribute"/> </para>
        /// <para> Default Value: null </para>
        /// </param>
        protected new virtual void OnPropertyChanged([CallerMemberName] String _PropertyName = null)
        {
            base.OnPropertyChanged(_PropertyName);
        }

        #endregion
    }
}
