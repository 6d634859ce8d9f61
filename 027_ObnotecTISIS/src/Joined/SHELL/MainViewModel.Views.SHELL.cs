using System.Windows;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The names the views and the shell give the main view model's members: the view the tabs show
    /// (ActiveView, ActivedView: SelectedView), the machine chosen in the plant (SelectedMachine:
    /// LastSelectedMachineMonitor) and the main view model of the running application (Instance: the
    /// one the main window shows).
    /// </summary>
    public partial class MainViewModel
    {
        public static MainViewModel Instance
        {
            get
            {
                MainWindow _Window = Application.Current != null ? Application.Current.MainWindow as MainWindow : null;
                return _Window != null ? _Window.MainViewModel : null;
            }
        }

        public IView ActiveView
        {
            get { return SelectedView; }
            set { SelectedView = value; }
        }

        public IView ActivedView
        {
            get { return SelectedView; }
            set { SelectedView = value; }
        }

        public TRIMachine SelectedMachine
        {
            get { return LastSelectedMachineMonitor; }
            set { LastSelectedMachineMonitor = value; }
        }
    }
}
