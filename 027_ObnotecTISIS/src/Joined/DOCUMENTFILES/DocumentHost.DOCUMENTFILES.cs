// The main view model of the running application (the one its main window
// shows), for the document helpers that are not given one.
using System.Windows;

namespace Obnotec.TISIS.Document
{
    internal static class DocumentHost
    {
        public static global::Obnotec.TISIS.MainViewModel MainViewModel
        {
            get
            {
                global::Obnotec.TISIS.MainWindow l_MainWindow = Application.Current == null ? null : Application.Current.MainWindow as global::Obnotec.TISIS.MainWindow;
                return l_MainWindow == null ? null : l_MainWindow.MainViewModel;
            }
        }
    }
}
