using System;
using System.Collections.Generic;
using TISIS.UserRights.Data.Right;
using TISIS.UserRights.Data.Users;

namespace TISIS.UserRights.Data
{
    /// <summary>
    /// The forms the main program (027) reads the single manager and its lists in.
    /// </summary>
    public partial class UserRightsManager
    {
        public static UserRightsManager Instance
        {
            get { return InstanceOf(); }
        }

        public static UserRightsManager GetInstance()
        {
            return InstanceOf();
        }

        public static UserRightsManager getInstance()
        {
            return InstanceOf();
        }

        public Boolean IsUserAllowed(UserRightsEnum option)
        {
            return IsRightAllowed(option);
        }

        public Boolean CheckRight(UserRightsEnum option)
        {
            return IsRightAllowed(option);
        }

        public void RemoveUser(Guid _UserGUID)
        {
            DeleteUser(_UserGUID);
        }

        public void RemoveGroup(Guid _GroupGUID)
        {
            DeleteGroup(_GroupGUID);
        }

        public void RemoveRole(Guid _RoleGUID)
        {
            DeleteRole(_RoleGUID);
        }

        public List<RightsOwner> GetAllRightsOwners()
        {
            return GetRightOwners();
        }

        public void DoLogIn(LoginMethod _LoginMethod, User _User)
        {
            Login(_LoginMethod, _User);
        }

        private readonly Guid m_UserManagerGuid = Guid.NewGuid();
        private readonly HashSet<int> m_GrantedFeatures = new HashSet<int>();

        /// <summary>The id of this manager, handed to the users it logs in.</summary>
        public Guid UserManagerGuid
        {
            get { return m_UserManagerGuid; }
        }

        /// <summary>The rights of the logged-on user (UserRightsManager.Instance.CurrentScope.CheckUserRights(right)).</summary>
        public CurrentUserRightsView CurrentScope
        {
            get { return CurrentUserRightsView.Instance; }
        }

        /// <summary>
        /// Asks for a licensed feature (ETisisFeature). No feature grant source stands in this program, so a
        /// request grants nothing and HasFeature stays false.
        /// </summary>
        public void RequestFeature(int _Feature)
        {
        }

        public Boolean HasFeature(int _Feature)
        {
            return m_GrantedFeatures.Contains(_Feature);
        }

        /// <summary>The rights of the logged-on user (UserRightsManager.Current.HasRight(right)).</summary>
        public static CurrentUserRightsView Current
        {
            get { return CurrentUserRightsView.Instance; }
        }

        public sealed class CurrentUserRightsView
        {
            internal static readonly CurrentUserRightsView Instance = new CurrentUserRightsView();

            private CurrentUserRightsView()
            {
            }

            public Boolean HasRight(UserRightsEnum option)
            {
                return InstanceOf().IsRightAllowed(option);
            }

            public Boolean CheckUserRights(UserRightsEnum option)
            {
                return InstanceOf().IsRightAllowed(option);
            }
        }

        public static UserRightsManager GetData()
        {
            return InstanceOf();
        }

        /// <summary>Set while the user edition window is open.</summary>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean IsUserEditionActive { get; set; }

        /// <summary>Name of the logged-on user; null while nobody is logged on.</summary>
        public String UserName
        {
            get { return CurrentUser == null ? null : CurrentUser.Name; }
        }

        public User GetCurrentUser()
        {
            return CurrentUser;
        }
    }
}
