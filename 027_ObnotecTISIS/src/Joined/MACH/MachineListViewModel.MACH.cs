using Obnotec.TISIS.Views.MonitorView.MachineGroups;

namespace Obnotec.TISIS.Views.MonitorView.MachineList
{
    public partial class MachineListView
    {
        private MachineListViewModel m_ViewModel;

        /// <summary>The list's navigation state (the group shown, going back to the plant).</summary>
        public MachineListViewModel ViewModel
        {
            get { return m_ViewModel ?? (m_ViewModel = new MachineListViewModel(this)); }
        }
    }

    /// <summary>The group the machine list shows and the way back to the plant, held by the owning monitor view.</summary>
    public class MachineListViewModel
    {
        private readonly MachineListView m_View;

        public MachineListViewModel(MachineListView _View)
        {
            m_View = _View;
        }

        public MachineGroup MachineGroup
        {
            get { return m_View.ParentView.SelectedMachineGroup as MachineGroup; }
            set { m_View.ParentView.SelectedMachineGroup = value; }
        }

        /// <summary>Goes back to the plant view.</summary>
        public void NavigateBack()
        {
            m_View.ParentView.ShowPlantView();
        }
    }
}
