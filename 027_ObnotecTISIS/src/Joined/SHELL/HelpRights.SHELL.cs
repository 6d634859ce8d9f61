// Names the main view model's help and view selection use: texts by key (CommonTranslation, the
// localization manager), the option checks of the logged-on user (CommonUserRights, RightManager:
// no logged-on user, no option), and the information message shown when an option is refused.
using System.Windows;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Right;
using global::TISIS.UserRights.Data.Users;

namespace Obnotec.TISIS.Views.ViewHelper
{
    internal static class CommonTranslation
    {
        public static string GetValue(string _Key, bool _AllowNotTranslated)
        {
            return LocalizationManager.GetLocalizedString(_Key, _AllowNotTranslated);
        }
    }

    internal static class CommonUserRights
    {
        /// <summary>True when a user is logged on and the application option is granted.</summary>
        public static bool IsApplicationOptionsAccessible(User _User, EnumApplicationOption _Option)
        {
            return _User != null && RightManager.GetApplicationOption(_Option);
        }

        /// <summary>True when every option is granted; otherwise the refusal message is shown.</summary>
        public static bool CheckApplicationOptions(EnumApplicationOption[] _Options)
        {
            return RightManager.CheckApplicationRightsEnable(_Options);
        }
    }

    public enum EnumMessageLevel
    {
        INFORMATION
    }

    public enum EnumValidationMessage
    {
        USER_RIGHT_DENIED
    }

    /// <summary>A message to the user and its level.</summary>
    public class Message
    {
        public Message(EnumMessageLevel _Level)
        {
            Level = _Level;
        }

        public EnumMessageLevel Level { get; private set; }
    }

    internal static class CommonUserMessageManager
    {
        /// <summary>
        /// Shows the message: the text of the key (localized), followed by the two details when given;
        /// an information message shows the information icon, any other level the warning icon.
        /// </summary>
        public static void ShowMessageManager(Message _Message, EnumValidationMessage _Validation, string _Key,
            string _Detail1, string _Detail2, int _Code)
        {
            string l_Text = LocalizationManager.GetLocalizedString(_Key, true);
            if (!string.IsNullOrEmpty(_Detail1)) l_Text += "\n" + _Detail1;
            if (!string.IsNullOrEmpty(_Detail2)) l_Text += "\n" + _Detail2;
            MessageBox.Show(l_Text, "", MessageBoxButton.OK,
                _Message != null && _Message.Level == EnumMessageLevel.INFORMATION ? MessageBoxImage.Information : MessageBoxImage.Warning);
        }
    }
}

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>The logged-on user, whose options the help checks (null before anyone logs on).</summary>
        public User UserRight
        {
            get { return global::TISIS.UserRights.Data.UserRightsManager.InstanceOf().CurrentUser; }
        }
    }

    internal static class ViewFocusExtensions
    {
        /// <summary>Gives the view the keyboard focus when it is an element.</summary>
        public static bool Focus(this IView _View)
        {
            UIElement l_Element = _View as UIElement;
            return l_Element != null && l_Element.Focus();
        }
    }
}
