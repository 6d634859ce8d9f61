// The reception window as the home ribbon drives it (HomeManagementTabItem): built over the owner window
// for the application's main view model, its file kinds (FileExtensions), and the machine it receives from.
using System.Collections.ObjectModel;
using System.Windows;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ReceptionFile
{
    public partial class ReceptionProgramWindow
    {
        /// <summary>The window over the owner, for the application's main view model.</summary>
        public ReceptionProgramWindow(Window _Owner)
            : this(MainViewModel.Instance)
        {
            Owner = _Owner;
        }

        /// <summary>The file kinds the file step offers (FileExtensions).</summary>
        public ObservableCollection<string> FilterExtension
        {
            get { return FileExtensions; }
            set { FileExtensions = value; }
        }

        /// <summary>Lists the machine's program files (the file step of the machine).</summary>
        public void SetCurrentPath(TRIMachine _Machine)
        {
            if (_Machine != null && _Machine != SelectedMachine)
            {
                SelectedMachine = _Machine;
            }
        }

        /// <summary>Selects the machine the files are received from.</summary>
        public void SetCurrentMachine(TRIMachine _Machine)
        {
            if (_Machine != SelectedMachine)
            {
                SelectedMachine = _Machine;
            }
        }
    }
}
