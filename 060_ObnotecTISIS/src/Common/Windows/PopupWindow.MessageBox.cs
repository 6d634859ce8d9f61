// The tool templates use the popup as their message box (alias MessageBox):
// a static Show that answers the button chosen, the constructor with ignoreTranslation (the text is
// shown as given: this popup never translates it) and DialogResult read as the button chosen.
using System.Windows;

namespace Obnotec.TISIS.Common.Windows
{
    public partial class PopupWindow
    {
        /// <summary>A popup whose text is shown as given (no translation).</summary>
        public PopupWindow(string _Text, string _Title, MessageBoxButton _Buttons, MessageBoxImage _Icon, bool ignoreTranslation, bool _ShowCloseButton = true)
            : this(_Text, _Title, _Buttons, _Icon, _ShowCloseButton)
        {
        }

        /// <summary>Shows a modal popup and answers the button chosen.</summary>
        public static MessageBoxResult Show(string _Text, string _Title, MessageBoxButton _Buttons, MessageBoxImage _Icon)
        {
            PopupWindow l_Popup = new PopupWindow(_Text, _Title, _Buttons, _Icon);
            l_Popup.ShowDialog();
            return l_Popup.Result;
        }

        /// <summary>The button the user chose (<see cref="Result"/>).</summary>
        public new MessageBoxResult DialogResult => Result;
    }
}
