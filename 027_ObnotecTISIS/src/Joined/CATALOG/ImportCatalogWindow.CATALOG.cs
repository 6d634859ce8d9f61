using System.Collections.ObjectModel;

namespace Obnotec.TISIS.Controls.ImportCatalog
{
    public partial class ImportCatalogWindow
    {
        private ObservableCollection<string> m_ToolsPropertyFilter;

        /// <summary>
        /// The tool properties the import shows (set by the tools tab before Initialize).
        /// </summary>
        public ObservableCollection<string> ToolsPropertyFilter
        {
            get { return m_ToolsPropertyFilter; }
            set
            {
                m_ToolsPropertyFilter = value;
                this.NotifyPropertyChanged(nameof(ToolsPropertyFilter));
            }
        }

        /// <summary>
        /// Shows the first step: the choice between a program file and a machine (the step every
        /// other step goes back to).
        /// </summary>
        public void Initialize()
        {
            ShowSelectPartView();
        }

        private bool m_IsMachineConfigurationMissing;

        /// <summary>The selected machine has no machine configuration (description) installed.</summary>
        public bool IsMachineConfigurationMissing
        {
            get { return m_IsMachineConfigurationMissing; }
            private set
            {
                m_IsMachineConfigurationMissing = value;
                this.NotifyPropertyChanged(nameof(IsMachineConfigurationMissing));
            }
        }

        /// <summary>
        /// Checks that a machine configuration is installed for the type of the selected machine
        /// (<see cref="Database.DatabaseManager.MachineExists(SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType)"/>).
        /// </summary>
        private void MissingConfigurationMachine()
        {
            IsMachineConfigurationMissing = SelectedMachine != null && SelectedMachine.CurrentMachineInfos != null
                && !Database.DatabaseManager.MachineExists(SelectedMachine.CurrentMachineInfos.MachineType);
        }

        private void NotifyPropertyChanged(string _PropertyName)
        {
            OnPropertyChanged(_PropertyName);
        }
    }
}
