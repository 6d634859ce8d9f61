using System.Runtime.CompilerServices;
using Obnotec.TISIS.Views.MonitorView.Machine;

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
    /// <summary>
    /// The names the monitor main view and the list's own code give its owner, its change
    /// notification and the selection taken over from the owner.
    /// </summary>
    public partial class MachineListView
    {
        /// <summary>The monitor view that holds this list.</summary>
        public MonitorMainView ParentView { get; set; }

        protected void RaisePropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            OnPropertyChanged(_PropertyName);
        }

        /// <summary>Selects the machine the owning monitor view has selected.</summary>
        public void UpdateSelectedMachine()
        {
            SelectedMachine = ParentView != null ? ParentView.SelectedMachine : null;
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.Machine
{
    public partial class MachineView
    {
        /// <summary>The monitor view that holds this view.</summary>
        public MonitorMainView ParentView { get; set; }
    }
}

namespace Obnotec.TISIS.Views.MonitorView
{
    /// <summary>The shared restricted view the monitor shows to users without the monitoring right.</summary>
    public partial class RestrictedAccesMonitoring
    {
        private static RestrictedAccesMonitoring s_Instance;

        public static RestrictedAccesMonitoring Instance
        {
            get
            {
                if (s_Instance == null)
                {
                    s_Instance = new RestrictedAccesMonitoring();
                }
                return s_Instance;
            }
        }
    }

    /// <summary>The monitor view a control of the monitor sits in.</summary>
    public partial class MonitorMainView
    {
        public static MonitorMainView GetMainView(System.Windows.DependencyObject _Child)
        {
            System.Windows.DependencyObject _Current = _Child;
            while (_Current != null && !(_Current is MonitorMainView))
            {
                _Current = System.Windows.Media.VisualTreeHelper.GetParent(_Current)
                           ?? System.Windows.LogicalTreeHelper.GetParent(_Current);
            }
            return _Current as MonitorMainView;
        }
    }
}
