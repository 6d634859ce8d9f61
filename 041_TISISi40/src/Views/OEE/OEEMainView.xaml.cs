using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using TISIS.i40.Commands;
using TISIS.i40.ViewModel;
using TISIS.i40.Windows;

namespace TISIS.i40.Views.OEE
{
    /// <summary>
    /// Interaction logic for OEEMainView.xaml
    /// </summary>
    public partial class OEEMainView : System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OEEMainView" /> class
        /// </summary>
        public OEEMainView()
        {
            // Loads the XAML layout and its command bindings before the Loaded handler is
            // attached.
            InitializeComponent();

            this.Loaded += OEEMainView_Loaded;
        }

        #region INotifyPropertyChanged members
        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> event for a given property.
        /// </summary>
        /// <param name="_PropertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(_PropertyName));
        }
        #endregion

        private void OEEMainView_Loaded(object sender, RoutedEventArgs e)
        {
            // Runs on every Loaded event, which WPF raises again each time the view is re-attached
            // to the tree.
            this.MainViewModel?.OnLoaded();
        }

        #region Properties

        /// <summary>
        /// Gets the DataContext as <see cref="MainViewModel"/>, if possible; otherwise <see langword="null" />
        /// </summary>
        public MainViewModel MainViewModel
        {
            // Null when the DataContext is not a MainViewModel; the command handlers below rely on
            // it being set.
            get { return DataContext as MainViewModel; }
        }

        #endregion Properties

        /// <summary>Occurs when a property value changes.</summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Determines, whether the MachineSettings command can exec executed.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void MachineSettings_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Like the other checks, a missing MainViewModel gives false.
            _E.CanExecute = MainViewModel?.SelectedOEEMachine?.TRIMachine != null;
        }

        /// <summary>
        /// Reacts on executing the MachineSettings command.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void MachineSettings_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // Pausing keeps background data updates from changing the machine while its settings
            // dialog edits it.
            MainViewModel.SelectedOEEMachine.PauseDataUpdate();

            var machineSettingsWindow = new MachineSettingsWindow
            {
                Owner = Application.Current.MainWindow,
                MachineViewModel = MainViewModel?.SelectedOEEMachine
            };

            // ShowDialog blocks until the window closes, so resuming follows only after editing
            // finishes.
            machineSettingsWindow.ShowDialog();

            // Resumes even if the dialog was cancelled; an exception from ShowDialog would skip
            // this and leave updates paused.
            MainViewModel.SelectedOEEMachine.ResumeDataUpdate();
        }

        /// <summary>
        /// Determines, whether the ShowEventHistory command can exec executed.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void ShowEventHistory_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Comparing with true turns a null anywhere in the chain into false, so the history
            // needs a connected machine.
            _E.CanExecute = MainViewModel?.SelectedOEEMachine?.TRIMachine?.IsConnected == true;
        }

        /// <summary>
        /// Reacts on executing the ShowEventHistory command.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void ShowEventHistory_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            var historyWindow = new MachineHistoryWindow
            {
                Owner = Application.Current.MainWindow,
                TRIMachine = MainViewModel.SelectedOEEMachine.TRIMachine
            };

            historyWindow.ShowDialog();
        }

        /// <summary>
        /// Determines, whether the RemoveMachine command can exec executed.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void RemoveMachine_OnCanExecute(object _Sender, CanExecuteRoutedEventArgs _E)
        {
            // Comparing with false means a missing machine gives false too; only a machine known
            // to be disconnected can be removed.
            _E.CanExecute = MainViewModel?.SelectedOEEMachine?.TRIMachine?.IsConnected == false;
        }

        /// <summary>
        /// Reacts on executing the RemoveMachine command.
        /// </summary>
        /// <param name="_Sender">The command source.</param>
        /// <param name="_E">The event arguments.</param>
        private void RemoveMachine_OnExecuted(object _Sender, ExecutedRoutedEventArgs _E)
        {
            // The selection is read once so the null check and the removal use the same machine.
            var machine = MainViewModel?.SelectedOEEMachine;
            if (machine != null)
                MainViewModel?.RemoveOfflineMachine(machine);
        }
    }
}
