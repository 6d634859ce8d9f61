// The confirmation and error boxes of the user and role management pages: text keys (read through the
// localization manager by their names) and the message box they are shown in.
using System.Windows;

namespace Obnotec.TISIS.Settings.Views.UserRights
{
    internal enum UniversalLocalizationKeys
    {
        DELETE_USER,
        DELETE_ROLE
    }

    internal enum IsolatedLocalizationKeys
    {
        Delete
    }

    internal enum UserRightsLocalizationKey
    {
        SYS_PROFILE_DELETE_ERROR,
        EXISTING_NAME_ERROR
    }

    internal static class ExtendedMessageBox
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Button, _Image);
        }
    }
}
