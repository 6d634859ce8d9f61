/*
 * Dialog window where the user types a machine address and the code connects to it in the
 * background before the user confirms. Setting Address calls TryToConnect, which runs a worker
 * thread that creates and registers a TRIMachine over HTTP and reports progress through
 * ConnectionState on the UI dispatcher. The shared threadConnect field marks the newest attempt,
 * so an older thread that finishes late throws away its result instead of replacing
 * SelectedMachine. The Connect and Cancel buttons only close the dialog with a true or false
 * result.
 */
using Obnotec.TISIS.Common.Controls;
using System.Windows;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Threading;
using LanbeNor.Client.Controls;
using LanbeNor.Client.Controls.NetWorkFactory;
using Obnotec.TISIS.Monitoring;
using static SolroTro.ServiceInterface.DataModel.MachineInfos;
using SolroTro.ServiceInterface;

namespace Obnotec.TISIS.Controls.AddMachine
{
    public partial class AddMachineDialog : TISISWindow, INotifyPropertyChanged
    {
        private EnumConnectionState mvConnectionState;
        private string mvAddress;
        /// <summary>
        /// Most recently started connection thread; each worker compares it with itself to learn
        /// whether a newer attempt has replaced it.
        /// </summary>
        private Thread threadConnect;
        private TRIMachine mvSelectedMachine;
        private MainViewModel mvMainViewModel;

        public AddMachineDialog(MainViewModel _MainViewModel)
        {
            InitializeComponent();
            mvMainViewModel = _MainViewModel;
            
            ConnectionState = EnumConnectionState.Unknown;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public EnumConnectionState ConnectionState
        {
            get { return mvConnectionState; }
            set
            {
                mvConnectionState = value;
                OnPropertyChanged();
            }
        }

        public string Address
        {
            get { return mvAddress; }
            set
            {
                mvAddress = value;
                // Every assignment, even of the same text, starts a new connection attempt before
                // listeners are notified.
                TryToConnect();
                OnPropertyChanged();
            }
        }

        public TRIMachine SelectedMachine
        {
            get { return mvSelectedMachine; }
            set
            {
                mvSelectedMachine = value;
                OnPropertyChanged();
            }
        }

        public void TryToConnect()
        {
            // An address that does not match the pattern leaves the current state and machine
            // unchanged.
            if (!new Regex("").IsMatch(Address))
                return;
            var currentDispatcher = Dispatcher;
            threadConnect = new Thread(() =>
            {
                // Only the newest attempt drops and disposes the previously selected machine.
                if (threadConnect == Thread.CurrentThread)
                {
                    if (SelectedMachine != null)
                    {
                        TRIMachine machine = SelectedMachine;
                        SelectedMachine = null;
                        if (Misc.NotNullAndTrue(machine))
                            TRIMachineManager.DisposeMachine(machine);
                    }
                }

                var state = EnumConnectionState.Connecting;
                // Invoke blocks until the UI thread has applied the state, since ConnectionState
                // raises PropertyChanged for bound controls.
                currentDispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                {
                    ConnectionState = state;
                }));
                var trimachine = new TRIMachine("http://" + this.Address, 0, "", EnumMachineType.CNC_Machine, mvMainViewModel, mvMainViewModel.NetworkManager, new CameraViewControlFactory(), new CameraBindingFactory(), new Obnotec.TISIS.Services.SolroTro.ProxyFactory.TRIServiceProxyFactory(), EnumServiceType.HTTP);
                TRIMachineManager.RegisterMachine(trimachine, MainViewModel.LogReporter);

                if (Misc.NotNullAndTrue(trimachine))
                {
                    state = EnumConnectionState.Connected;
                }
                else
                {
                    state = EnumConnectionState.ErrorConnection;
                    TRIMachineManager.DisposeMachine(trimachine);
                }
                // If the field no longer points at this thread, a newer attempt has replaced it,
                // and a working machine is disposed rather than published.
                if (threadConnect == Thread.CurrentThread)
                {
                    currentDispatcher.Invoke(DispatcherPriority.Normal, new Action(() =>
                    {
                        ConnectionState = state;
                        // Any machine selected in the meantime is disposed here before the new one
                        // is assigned.
                        if (SelectedMachine != null)
                        {
                            if (Misc.NotNullAndTrue(SelectedMachine))
                            {
                                TRIMachineManager.DisposeMachine(SelectedMachine);
                            }
                        }
                        if (state == EnumConnectionState.Connected)
                        {
                            SelectedMachine = trimachine;
                        }
                    }));
                }
                else if (state == EnumConnectionState.Connected)
                {
                    TRIMachineManager.DisposeMachine(trimachine);
                }
            });
            threadConnect.Start();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        private void ButtonConnect_OnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = true;
            Close();
        }

        private void ButtonCancel_OnClick(object _Sender, RoutedEventArgs _E)
        {
            DialogResult = false;
            Close();
        }
    }
}
