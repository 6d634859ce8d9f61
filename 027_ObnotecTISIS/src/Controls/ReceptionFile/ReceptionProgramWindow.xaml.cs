/*
 * Runs a two-step dialog whose content area shows whichever user control is stored in CurrentStep.
 * It opens on a machine selection step. Assigning SelectedMachine swaps in a program list for that
 * machine, and clearing it goes back to selection. FileExtensions is read only when the list step
 * is created, so a later change does not reach a list already shown. Escape closes the dialog with
 * a false result.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Controls;
using System.Windows.Input;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Monitoring;

namespace Obnotec.TISIS.Controls.ReceptionFile
{

    /// <summary>
    /// Interaktionslogik für ReceptionProgramWindow.xaml
    /// </summary>
    public partial class ReceptionProgramWindow : TISISWindow, INotifyPropertyChanged
    {

        #region Private members
        UserControl currentStep;
        TRIMachine selectedMachine;
        MainViewModel mainViewModel;
        ObservableCollection<string> fileExtensions;
        #endregion


        public ReceptionProgramWindow(MainViewModel _MainViewModel)
        {

            InitializeComponent();
            // Uses the constructor argument because the mainViewModel field is not assigned until
            // the next line.
            this.CurrentStep = new ReceiveMachineSelection(_MainViewModel, this);
            this.mainViewModel = _MainViewModel;
            // Bindings then resolve against this window's own properties, and PropertyChanged
            // keeps them current.
            this.DataContext = this;
        }

        #region Public Properties

        public UserControl CurrentStep
        {
            get
            {
                return currentStep;
            }
            set
            {
                currentStep = value;
                OnPropertyChanged();
            }
        }

        public TRIMachine SelectedMachine
        {
            get
            {
                return selectedMachine;
            }
            set
            {
                selectedMachine = value;
                OnPropertyChanged();
                // Every assignment builds a new step control, even for the same machine, so state
                // held by the previous step is discarded.
                if (value == null)
                {
                    CurrentStep = new ReceiveMachineSelection(mainViewModel, this);
                }
                else
                {
                    CurrentStep = new ReceiveProgramList(this, mainViewModel, SelectedMachine, FileExtensions);
                }
            }
        }

        public ObservableCollection<string> FileExtensions
        {
            get
            {
                return fileExtensions;
            }
            set
            {
                fileExtensions = value;
                OnPropertyChanged();
            }
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// CallerMemberName fills in the calling property's name when no argument is given.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying to a local keeps a handler removed between the check and the call from
            // causing a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(_PropertyName));
            }
        }

        #endregion
        private void ReceptionProgramWindow_OnKeyDown(object _Sender, KeyEventArgs _E)
        {
            // Only the Escape key cancels the dialog; it closes with DialogResult false.
            if (_E.Key == Key.Escape)
            {
                DialogResult = false;
                Close();
            }

        }
    }
}
