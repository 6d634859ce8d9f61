// The settings manager reads the logged-in user as UserManager.Instance: the rights manager's login
// state and current user.
using System.IO;
using Obnotec.TISIS.Common.PathConfiguration;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Settings.Configuration
{
    internal sealed class UserManager
    {
        private static readonly UserManager s_Instance = new UserManager();

        private UserManager()
        {
        }

        public static UserManager Instance
        {
            get { return s_Instance; }
        }

        public bool IsLoggedIn
        {
            get { return UserRightsManager.Instance.IsUserLoggedIn; }
        }

        public bool IsDefaultUser
        {
            get { return UserRightsManager.Instance.IsDefaultUserLogged; }
        }

        public User CurrentUser
        {
            get { return UserRightsManager.Instance.CurrentUser; }
        }

        /// <summary>
        /// True when the current user has his own settings file (the Settings path of his user folder);
        /// the user folder is set back to "Default" afterwards.
        /// </summary>
        public bool HasUserSettings
        {
            get
            {
                User l_User = CurrentUser;
                if (l_User == null || string.IsNullOrEmpty(l_User.Name))
                    return false;
                PathManager.Instance.SetUserConfigurationPath("Configuration", l_User.Name);
                try
                {
                    return File.Exists(PathManager.Instance[EnumConfigurationPath.Settings]);
                }
                finally
                {
                    PathManager.Instance.SetUserConfigurationPath("Configuration", "Default");
                }
            }
        }
    }
}
