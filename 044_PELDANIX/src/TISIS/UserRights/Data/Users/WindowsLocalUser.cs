/*
 * Represents a local Windows account as a User whose principal context defaults to the machine.
 * Image looks for an account picture on disk according to the OS major version and falls back to a
 * bundled bitmap on any failure. NewInstanceSerialized and Clone copy identity, name, role and
 * group data into new objects, and serialization reduces roles to their GUIDs. GetGroups asks for
 * the groups of the account running the process and wraps each one as a WindowsLocalGroup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.IO;
using System.Linq;
using System.Windows.Media.Imaging;
using PELDANIX.Localization;
using TISIS.UserRights.Data.Groups;
using TISIS.UserRights.Serialization.Roles;
using TISIS.UserRights.Serialization.Users;

namespace TISIS.UserRights.Data.Users
{
    public partial class WindowsLocalUser : User, INotifyPropertyChanged
    {
        #region Constructors
        public WindowsLocalUser()
        {
            this.Context = ContextType.Machine;
        }
        #endregion

        #region Public properties
        public ContextType Context { get; set; }
        #endregion

        #region Public Events
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Public Properties
        /// <summary>
        /// Major version 10 or later takes the first file in the directory built from
        /// Directories.UserProfiles, Name and Directories.AccountPictures, and major 6 builds one
        /// file path. Other versions, an empty directory (index 0 throws) or any IO error all fall
        /// through to the resource path below.
        /// </summary>
        public override BitmapImage Image
        {
            get
            {
                try
                {
                    if (System.Environment.OSVersion.Version.Major >= 10)
                    {
                        return UserRightsCommon.GetBitmapFromFile(Directory.GetFiles(String.Concat(Directories.UserProfiles, Name, Directories.AccountPictures))[0]);
                    }
                    else if (System.Environment.OSVersion.Version.Major == 6)
                    {
                        // Joins five parts: the Directories.PELDANIX root, Name,
                        // Directories.UserPictures, Name again and Extensions.BMP.
                        string[] stringArray = new String[5];
                        stringArray[0] = Directories.PELDANIX;
                        stringArray[1] = Name;
                        stringArray[2] = Directories.UserPictures;
                        stringArray[3] = Name;
                        stringArray[4] = Extensions.BMP;
                        return UserRightsCommon.GetBitmapFromFile(String.Concat(stringArray));
                    }
                }
                catch
                {
                }

                // This bundled resource is returned for every version or error that did not return
                // a picture above.
                return UserRightsCommon.GetBitmapFromFile(@"/TISIS.UserRights;component/Resources/User.bmp");
            }
        }

        public System.Security.Principal.SecurityIdentifier SID { get; set; }

        public bool IsDeletable { get; set; }
        #endregion

        #region Public Methods
        /// <summary>
        /// Roles shrink to GUID-only entries and Groups goes into a new list, so later changes to
        /// this user's collections don't reach the serialized instance.
        /// </summary>
        public override TISIS.UserRights.Serialization.Users.UserSerialized NewInstanceSerialized()
        {
            WindowsLocalUserSerialized uSerialized = new WindowsLocalUserSerialized();
            uSerialized.Guid = this.GUID;
            uSerialized.Roles = this.FlattenRoles();
            uSerialized.Groups = new List<Guid>(this.Groups);
            uSerialized.Name = this.Name;
            return uSerialized;
        }

        /// <summary>
        /// Adds one RoleSimplified per role in the order the Roles set enumerates them; an empty
        /// set gives an empty list.
        /// </summary>
        private List<RoleSimplified> FlattenRoles()
        {
            List<RoleSimplified> roles = new List<RoleSimplified>();
            foreach (var item in Roles)
            {
                roles.Add(new RoleSimplified(item.GUID));
            }
            return roles;
        }

        /// <summary>
        /// Uses UserPrincipal.Current, the account running the process, and not this instance's
        /// Name or SID; a principal whose Guid is null makes .Value throw.
        /// </summary>
        public List<Group> GetGroups()
        {
            List<Group> result = new List<Group>();
            PrincipalSearchResult<Principal> pSearch = UserPrincipal.Current.GetGroups();
            foreach (Principal item in pSearch)
            {
                result.Add(new WindowsLocalGroup() { Name = item.Name, GUID = item.Guid.Value, Description = item.Description});
            }
            return result;
        }

        /// <summary>
        /// Puts Name into placeholder 0 and GUID into placeholder 1 of the format string.
        /// </summary>
        public override string ToStringFolder()
        {
            return String.Format(Environment.PELDANIX_STRING_USER, this.Name, this.GUID);
        }

        /// <summary>
        /// Roles and Groups get new collections, but they hold the same Role objects, so editing a
        /// role through the clone also changes it in the source.
        /// </summary>
        public override User Clone()
        {
            WindowsLocalUser clone = new WindowsLocalUser();
            clone.GUID = this.GUID;
            clone.Name = this.Name;
            clone.Roles = new HashSet<TISIS.UserRights.Data.Roles.Role>(this.Roles);
            clone.Groups = new List<Guid>(this.Groups);
            clone.Context = this.Context;

            return clone;
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Copies the delegate to a local first, so a handler removed after the null check cannot
        /// leave a null to invoke.
        /// </summary>
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string _PropertyName = null)
        {
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }
        #endregion
    }
}
