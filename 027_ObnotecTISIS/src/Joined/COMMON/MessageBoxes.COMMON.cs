// The program's message boxes by the names its callers use (TISISMessageBox, CustomMessageBox): the WPF
// message box with the same text, caption, buttons and image.
using System.Windows;

namespace Obnotec.TISIS
{
    internal static class TISISMessageBox
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Button, _Image);
        }

        public static MessageBoxResult ShowMessage(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Button, _Image);
        }
    }

    internal static class CustomMessageBox
    {
        public static MessageBoxResult Show(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return MessageBox.Show(_Text, _Caption, _Button, _Image);
        }
    }
}
