using System.Windows;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The WPF helper the add-article view asks its questions with: a message box with the given
    /// text, caption, buttons and image, answering the button pressed.
    /// </summary>
    internal static class WpfUtils
    {
        public static MessageBoxResult ShowMessageBox(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return System.Windows.MessageBox.Show(_Text, _Caption, _Button, _Image);
        }
    }
}
