using static SolroTro.ServiceInterface.DataModel.MachineInfos;

namespace Obnotec.TISIS.Views.MonitorView.MachineGroups
{
    /// <summary>The name the monitor views give the group's machine type.</summary>
    public partial class MachineGroup
    {
        public EnumMachineType Type
        {
            get { return MachineType; }
            set { MachineType = value; }
        }
    }
}

namespace Obnotec.TISIS.Views.MonitorView.MachineGroups
{
    /// <summary>
    /// The names the plant view gives a group's view source (TriCollection) and, in its binding
    /// path, the group's machines (Collection).
    /// </summary>
    public abstract partial class MachineGroupBase
    {
        public MachineCollectionViewSource TriCollection
        {
            get { return GroupCollectionViewSource; }
            set { GroupCollectionViewSource = value; }
        }

        public System.Collections.ObjectModel.ObservableCollection<Obnotec.TISIS.Monitoring.TRIMachine> Collection
        {
            get { return Machines; }
        }
    }
}
