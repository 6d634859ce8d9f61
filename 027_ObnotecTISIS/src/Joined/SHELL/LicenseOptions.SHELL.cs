// The licence options as the main view model applies them to the user's application options
// (MainViewModel.ApplyLicenseOptions): LicenseManager.LicenseOptionsChanged (the licence change),
// LicenseManager.Instance.IsLicenseManageAllowed (the licensed options; nothing without a valid licence),
// and UserSecurityManager (the logged-on user's application options, RightManager).
using System;
using System.Linq;
using Obnotec.TISIS.Common.License;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS.License
{
    public static partial class LicenseManager
    {
        private static readonly LicenseOptionAccess s_OptionAccess = new LicenseOptionAccess();

        /// <summary>Raised when the licence (and so its options) changed (LicenceChanged).</summary>
        public static event EventHandler<EventArgs> LicenseOptionsChanged
        {
            add { LicenceChanged += value; }
            remove { LicenceChanged -= value; }
        }

        /// <summary>The licensed options.</summary>
        public static LicenseOptionAccess Instance
        {
            get { return s_OptionAccess; }
        }
    }

    /// <summary>The licensed options of the licence in use.</summary>
    public sealed class LicenseOptionAccess
    {
        public bool IsLicenseManageAllowed(EnumLicenseOptions _Option)
        {
            return LicenseManager.IsOptionLicenced(_Option);
        }

        public bool IsLicenseManageAllowed(EnumProductKeyOptions _Option)
        {
            return LicenseManager.IsProductKeyOptionLicenced(_Option);
        }
    }
}

namespace Obnotec.TISIS
{
    using global::TISIS.UserRights.Data;
    using global::TISIS.UserRights.Data.Users;

    /// <summary>The application options of the logged-on user.</summary>
    internal sealed class UserSecurityManager
    {
        private static readonly UserSecurityManager s_Instance = new UserSecurityManager();

        public static UserSecurityManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>The logged-on user (null before anyone logs on).</summary>
        public User User
        {
            get { return UserRightsManager.InstanceOf().CurrentUser; }
        }

        /// <summary>Enables or disables the option for the user when that user is the logged-on one.</summary>
        public static void SetApplicationOptionEnabled(User _User, EnumApplicationOption _Option, bool _Enabled)
        {
            if (_User != null && _User == Instance.User)
            {
                RightManager.SetApplicationOption(_Option, _Enabled);
            }
        }

        /// <summary>True when the logged-on user holds the administrator role.</summary>
        public static bool IsUserAllowedToDisableSecureMode()
        {
            User l_User = Instance.User;
            if (l_User == null || l_User.GetRoles() == null)
            {
                return false;
            }
            Guid l_AdminRole = new Guid(UserRightsManager.USERRIGHTS_ADMIN_REF);
            return l_User.GetRoles().Any(_Role => _Role != null && _Role.RoleID == l_AdminRole);
        }
    }
}
