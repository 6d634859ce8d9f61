// The edition menu bar reads the editor settings and the selected physical
// machine of the browser through the main view-model.
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Obnotec.TISIS
{
    /// <summary>The browser's state the edition menu bar reads: editor settings and selected physical machine.</summary>
    public class BrowserViewModel : INotifyPropertyChanged
    {
        private Obnotec.TISIS.Database.PhysicalMachineDescription m_SelectedPhysicalMachine;

        public BrowserViewModel()
        {
            EditorSettings = new BrowserEditorSettings();
        }

        /// <summary>The settings of the program editor.</summary>
        public BrowserEditorSettings EditorSettings { get; }

        /// <summary>The physical machine selected in the browser.</summary>
        public Obnotec.TISIS.Database.PhysicalMachineDescription SelectedPhysicalMachine
        {
            get { return m_SelectedPhysicalMachine; }
            set
            {
                m_SelectedPhysicalMachine = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }
    }

    /// <summary>The program editor's settings (block renumbering).</summary>
    public class BrowserEditorSettings
    {
        public BrowserEditorSettings()
        {
            RenumberingSettings = new RenumberingSettings();
        }

        public RenumberingSettings RenumberingSettings { get; }
    }

    /// <summary>Block renumbering: the step between two block numbers.</summary>
    public class RenumberingSettings
    {
        public RenumberingSettings()
        {
            Increment = 10;
        }

        public int Increment { get; set; }
    }

    public partial class MainViewModel
    {
        private BrowserViewModel m_BrowserViewModel;

        /// <summary>The browser's state (created on first use).</summary>
        public BrowserViewModel BrowserViewModel
        {
            get { return m_BrowserViewModel ?? (m_BrowserViewModel = new BrowserViewModel()); }
        }
    }
}
