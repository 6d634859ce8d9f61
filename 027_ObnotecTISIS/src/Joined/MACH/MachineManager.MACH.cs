using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.Monitoring;
using Obnotec.TISIS.Monitoring.Serialization;

namespace Obnotec.TISIS
{
    /// <summary>
    /// The main view model is the application's machine manager (<see cref="IMachineManager"/>);
    /// the plant view and its menu bar reach it under that name.
    /// </summary>
    /// <summary>
    /// The plant view reaches the main view model as its machine manager. An extension property, so
    /// that the name MachineManager inside MainViewModel stays free for the machine manager type.
    /// </summary>
    public static class MainViewModelMachineManager
    {
        extension(MainViewModel _MainViewModel)
        {
            public MainViewModel MachineManager
            {
                get { return _MainViewModel; }
            }
        }
    }

    public partial class MainViewModel
    {

        /// <summary>
        /// Saves the machine list in the order of the given machines (matched by URL and id);
        /// saved machines not among them keep their order after them.
        /// </summary>
        public void SaveMachineGroupSortOrder(List<TRIMachine> _Machines)
        {
            MachineList lSaved = GetSavedMachineList();
            lSaved.Machines = lSaved.Machines
                .OrderBy(_Saved =>
                {
                    int lIndex = _Machines.FindIndex(_Machine => _Machine.MachineId == _Saved.MachineId && _Machine.ServerURL == _Saved.URL);
                    return lIndex < 0 ? int.MaxValue : lIndex;
                })
                .ToList();
            SaveMachines(lSaved);
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.MachinePlant
{
    public partial class MachinePlantMenuBar
    {
        /// <summary>The machine manager the plant view hands its menu bar.</summary>
        public MainViewModel MachineManager { get; set; }
    }
}

namespace Obnotec.TISIS
{
    using Obnotec.TISIS.Views.MonitorView.MachineGroups;

    public partial class MainViewModel
    {
        private MachineGroupBase m_FirstMachineGroup;

        /// <summary>The group the plant view shows first (cleared each time the plant view loads).</summary>
        public MachineGroupBase FirstMachineGroup
        {
            get { return m_FirstMachineGroup; }
            set
            {
                m_FirstMachineGroup = value;
                OnPropertyChanged(nameof(FirstMachineGroup));
            }
        }

        /// <summary>Selects the clicked group in the monitor view, which then shows its machine list.</summary>
        public void GroupSelected(MachineGroup _MachineGroup)
        {
            SelectedMachineGroup = _MachineGroup;
        }
    }
}

namespace Obnotec.TISIS
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.Monitoring;
    using Obnotec.TISIS.Monitoring.Serialization;
    using Obnotec.TISIS.Views.MonitorView.MachineGroups;

    public partial class MainViewModel
    {
        /// <summary>
        /// Puts the machines of every monitored group in the saved order (matched by id and URL, as
        /// SaveMachineGroupSortOrder saves it); machines the saved list does not hold keep their order after them.
        /// </summary>
        public void SynchronizeCollectionById()
        {
            if (CollectionGroup == null)
            {
                return;
            }
            MachineList lSaved = GetSavedMachineList();
            foreach (MachineGroupBase lGroup in CollectionGroup)
            {
                List<TRIMachine> lOrdered = lGroup.Machines
                    .OrderBy(_Machine =>
                    {
                        int lIndex = lSaved.Machines.FindIndex(_Saved => _Saved.MachineId == _Machine.MachineId && _Saved.URL == _Machine.ServerURL);
                        return lIndex < 0 ? int.MaxValue : lIndex;
                    })
                    .ToList();
                for (int lTarget = 0; lTarget < lOrdered.Count; lTarget++)
                {
                    int lCurrent = lGroup.Machines.IndexOf(lOrdered[lTarget]);
                    if (lCurrent != lTarget)
                    {
                        lGroup.Machines.Move(lCurrent, lTarget);
                    }
                }
            }
        }
    }
}
