// The message box the TTFTX import shows its load errors with (Win32.MessageBox): the WPF message box.
using System.Windows;

namespace Obnotec.TISIS
{
    internal static partial class Win32
    {
        internal static MessageBoxResult MessageBox(string _Text, string _Caption, MessageBoxButton _Button, MessageBoxImage _Image)
        {
            return System.Windows.MessageBox.Show(_Text, _Caption, _Button, _Image);
        }
    }
}
