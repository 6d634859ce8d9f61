// The main view model's rights checks before opening a module (catalogues, about, settings),
// written from its calls: the logged-on user's login and his right for the module's option.
using System;
using System.Windows;
using Obnotec.TISIS.Right;

namespace Obnotec.TISIS
{
    /// <summary>The logged-on user.</summary>
    public static class LoggedUserService
    {
        /// <summary>The login of the user logged on at start, else the Windows account.</summary>
        public static string Login
        {
            get
            {
                var user = App.CurrentUser;
                return user != null ? user.UserName : Environment.UserName;
            }
        }
    }

    /// <summary>The user's rights for the application options of the modules.</summary>
    public static class PermissionHelper
    {
        /// <summary>True when the user may open the module of the option.</summary>
        public static bool CanOpenModule(string _Login, EnumApplicationOption _Option)
        {
            return UserRightsManager.Instance.HasRightForApplicationOption(_Option);
        }

        /// <summary>True when the user holds at least the right of the option.</summary>
        public static bool TestUserRightAtLeast(EnumApplicationOption _Option)
        {
            return UserRightsManager.Instance.HasRightForApplicationOption(_Option);
        }

        /// <summary>Tells the user that the functionality is not allowed to him.</summary>
        public static void DisableFunctionalityWithMessage(string _Login, string _User, DateTime _Date, string _Title, string _Message, string _Detail, Global.Enum.EnumEvent _Event)
        {
            string text = string.IsNullOrEmpty(_Detail) ? _Message : _Message + Environment.NewLine + _Detail;
            MessageBox.Show(text, _Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }
    }
}
