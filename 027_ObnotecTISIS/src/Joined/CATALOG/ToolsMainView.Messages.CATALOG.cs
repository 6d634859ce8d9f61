// The tools view warns through the application's message box manager: a title and a message named by
// their localisation keys (TemplateTranslation.MachineOptionsTitle, MessageKeys.OptionActivationRequired),
// shown in a popup owned by the given window with the icon of the message type.
using System.Windows;
using Obnotec.TISIS.Common.Windows;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.Views.Tools
{
    /// <summary>The kinds of messages the message box manager shows.</summary>
    public enum EnumMessageBoxType
    {
        Information = 0,
        Warning = 1,
        Error = 2,
        Question = 3,
    }

    /// <summary>The localisation keys of the tools view's messages.</summary>
    public static class MessageKeys
    {
        public const string OptionActivationRequired = "OptionActivationRequired";
    }

    /// <summary>Shows the application's messages.</summary>
    public sealed class MessageBoxManager
    {
        private static readonly MessageBoxManager s_Instance = new MessageBoxManager();

        public static MessageBoxManager Instance
        {
            get { return s_Instance; }
        }

        /// <summary>
        /// Shows the message of the key (formatted with the two arguments) under the title, owned by the
        /// window, and answers the button chosen.
        /// </summary>
        public MessageBoxResult Show(Window _Owner, string _Title, string _MessageKey, string _Argument1, string _Argument2, EnumMessageBoxType _Type)
        {
            string l_Text = string.Format(LocalizationManager.GetLocalizedString(_MessageKey), _Argument1, _Argument2);
            PopupWindow l_Popup = new PopupWindow(l_Text, _Title, MessageBoxButton.OK, GetImage(_Type));
            if (_Owner != null && _Owner != l_Popup)
            {
                l_Popup.Owner = _Owner;
            }
            l_Popup.ShowDialog();
            return l_Popup.Result;
        }

        private static MessageBoxImage GetImage(EnumMessageBoxType _Type)
        {
            switch (_Type)
            {
                case EnumMessageBoxType.Warning: return MessageBoxImage.Warning;
                case EnumMessageBoxType.Error: return MessageBoxImage.Error;
                case EnumMessageBoxType.Question: return MessageBoxImage.Question;
                default: return MessageBoxImage.Information;
            }
        }
    }

    public partial class ToolsMainView
    {
        /// <summary>The texts of the machine templates' options (named here where the namespace of that name would hide them).</summary>
        private static class TemplateTranslation
        {
            /// <summary>The title of the machine options messages.</summary>
            public static string MachineOptionsTitle
            {
                get { return LocalizationManager.GetLocalizedString("MachineOptionsTitle"); }
            }
        }
    }
}
