using System.Collections.ObjectModel;
using System.Linq;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Views.MonitorView
{
    /// <summary>The monitored machines of a machine manager, one view model per machine.</summary>
    public class MachinesViewModel
    {
        private readonly IMachineManager m_MachineManager;

        public MachinesViewModel(IMachineManager _MachineManager)
        {
            m_MachineManager = _MachineManager;
            Machines = new ObservableCollection<MachineViewModel>(_MachineManager.MachineMonitors.Select(_Machine => new MachineViewModel(this, _Machine)));
        }

        public ObservableCollection<MachineViewModel> Machines { get; private set; }

        /// <summary>Stops monitoring the machine and drops its view model.</summary>
        public void DeleteMachine(TRIMachine _Machine)
        {
            m_MachineManager.RemoveMachineMonitor(_Machine);
            foreach (MachineViewModel lMachineViewModel in Machines.Where(_Item => _Item.Machine == _Machine).ToList())
            {
                Machines.Remove(lMachineViewModel);
            }
        }

        /// <summary>One monitored machine and the list it belongs to.</summary>
        public class MachineViewModel
        {
            public MachineViewModel(MachinesViewModel _Parent, TRIMachine _Machine)
            {
                Parent = _Parent;
                Machine = _Machine;
            }

            public MachinesViewModel Parent { get; private set; }

            public TRIMachine Machine { get; private set; }
        }
    }
}
