// Message boxes asked from a control (MessageBox.Show(this, text, caption, button, image) in a ribbon tab):
// the owner is the window that hosts the control.
using System.Windows;

namespace Obnotec.TISIS
{
    public static class MessageBoxOwnerExtensions
    {
        extension(System.Windows.MessageBox)
        {
            public static MessageBoxResult Show(DependencyObject _Owner, string _MessageBoxText, string _Caption, MessageBoxButton _Button, MessageBoxImage _Icon)
            {
                Window _Window = _Owner as Window ?? Window.GetWindow(_Owner);
                return _Window != null
                    ? System.Windows.MessageBox.Show(_Window, _MessageBoxText, _Caption, _Button, _Icon)
                    : System.Windows.MessageBox.Show(_MessageBoxText, _Caption, _Button, _Icon);
            }
        }
    }
}
