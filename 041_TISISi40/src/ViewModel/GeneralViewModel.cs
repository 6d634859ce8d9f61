/*
 * Edits a machine's name and saves it through a Prism command that joins the shared
 * save-all-machine-settings composite command. Setting Machine copies the machine's name into the
 * editable MachineName. Saving is enabled only while that machine reports IsConnected, and the
 * view-model listens to the machine's PropertyChanged to re-check this. OnLoaded must run to
 * register the command; Dispose unregisters it and drops the machine subscription.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using TISIS.i40.Commands;
using TISIS.i40.ViewModel;
using SolroTro.Client;
using Prism.Commands;

namespace TISIS.i40.ViewModel {
  public class GeneralViewModel : ViewModelBase {
    public GeneralViewModel() {
      // CanSave is re-queried only when RaiseCanExecuteChanged is called, which happens when
      // Machine is replaced or its IsConnected changes.
      m_SaveCommand = new DelegateCommand(Save, CanSave);
    }

    private bool CanSave() {
      return m_Machine != null && m_Machine.IsConnected;
    }

    /// <summary>
    /// The rename runs on a worker thread so a slow machine call does not block the UI. Because
    /// this is async void, no caller can observe a failure, so it is caught and traced here.
    /// </summary>
    public async void Save() {
      try {
        await Task.Run(() => {
          Machine.TRIMachine.SetMachineName(MachineName);
        });
      } catch (System.Exception ex) {
        System.Diagnostics.Trace.TraceError("SetMachineName failed: " + ex);
      }
    }

    public void OnLoaded() {
      // The Contains check keeps the command from being registered twice when the view loads more
      // than once.
      if (!Commands.Commands.SaveAllMachineSettingsCommand.RegisteredCommands.Contains(m_SaveCommand)) {
        Commands.Commands.SaveAllMachineSettingsCommand.RegisterCommand(m_SaveCommand);
      }
    }

    public override void Dispose() {
      Commands.Commands.SaveAllMachineSettingsCommand.UnregisterCommand(m_SaveCommand);

      if (Machine != null) {
        Machine.PropertyChanged -= MachineOnPropertyChanged;
      }
    }

    private void MachineOnPropertyChanged(object _Sender, PropertyChangedEventArgs _PropertyChangedEventArgs) {
      switch (_PropertyChangedEventArgs.PropertyName) {
        case "IsConnected":
          m_SaveCommand.RaiseCanExecuteChanged();
          break;
      }
    }

    private MachineViewModel m_Machine;
    public MachineViewModel Machine {
      get { return m_Machine; }
      set {
        // Detaching from the previous machine first means a replaced machine can no longer toggle
        // this command.
        if (m_Machine != null) {
          m_Machine.PropertyChanged -= MachineOnPropertyChanged;
        }

        m_Machine = value;
        if (m_Machine != null) {
          m_Machine.PropertyChanged += MachineOnPropertyChanged;
        }

        OnPropertyChanged("Machine");
        m_SaveCommand.RaiseCanExecuteChanged();

        if (m_Machine != null) {
          MachineName = Machine.MachineName;
        }
      }
    }

    private string m_MachineName;
    public string MachineName {
      get { return m_MachineName; }
      set {
        m_MachineName = value;
        OnPropertyChanged("MachineName");
      }
    }

    private DelegateCommand m_SaveCommand;
  }
}
