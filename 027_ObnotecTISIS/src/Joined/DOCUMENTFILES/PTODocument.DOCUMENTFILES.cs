// The message box the PTO document's open and import paths show their errors
// and confirmations in, over the application's main window.
using System.Windows;

namespace Obnotec.TISIS.Document
{
    public partial class PTODocument
    {
        private static MessageBoxResult ShowMessage(string _Text, string _Caption, MessageBoxButton _Buttons, MessageBoxImage _Image)
        {
            Window l_Owner = Application.Current == null ? null : Application.Current.MainWindow;
            return l_Owner == null ? MessageBox.Show(_Text, _Caption, _Buttons, _Image) : MessageBox.Show(l_Owner, _Text, _Caption, _Buttons, _Image);
        }
    }
}
