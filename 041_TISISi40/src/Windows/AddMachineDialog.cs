/*
 * Lets the user type a machine's IPv4 address, probes it in the background and, on OK, adds the
 * connected machine to the main view model's machine manager. Each change of Address calls
 * TryToConnect, which starts a new thread and records it in m_CurrentThread; a thread publishes
 * its result only if it is still the latest one, and otherwise disconnects the machine it built.
 * Results reach ConnectionState and SelectedMachine through the dispatcher, so bindings update on
 * the UI thread. SelectedMachine is what ButtonConnect_OnClick hands on.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Threading;
using Prism.Mvvm;
using TISIS.i40.Model;
using Obnotec.TISIS.Services.SolroTro;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Controls;
using Obnotec.TISIS.Localization;

namespace TISIS.i40.Windows
{
	/// <inheritdoc cref="System.Windows.Window" />
	/// <summary>
	///     Interaction logic for AddMachineDialog.
	/// </summary>
	public partial class AddMachineDialog : TISISWindow, INotifyPropertyChanged
	{
		#region Private Fields

		private EnumConnectionState	m_ConnectionState;
		private string				m_Address;
		/// <summary>
		/// The latest probe thread; each running thread compares itself against it to learn whether
		/// its result is stale.
		/// </summary>
		private Thread				m_CurrentThread;
		private Obnotec.TISIS.Monitoring.TRIMachine		m_SelectedMachine;
		private readonly MainViewModel m_MainViewModel;

		#endregion

		#region Ctor

		public AddMachineDialog(MainViewModel _MainViewModel)
		{
			InitializeComponent();
			m_MainViewModel = _MainViewModel;
			// Starts as Disconnected so the state shown before any address is entered is defined.
			ConnectionState = EnumConnectionState.Disconnected;
		}

		#endregion

		#region Public Properties

		public EnumConnectionState ConnectionState
		{
			get { return m_ConnectionState;}
			set
			{
				m_ConnectionState = value;
				OnPropertyChanged();
			}
		}

		public string Address
		{
			get { return m_Address;}
			set
			{
				m_Address = value;
				// Probing starts before PropertyChanged for Address is raised, so each edit that
				// forms a valid address launches a new attempt.
				TryToConnect();
				OnPropertyChanged();
			}
		}

		public Obnotec.TISIS.Monitoring.TRIMachine SelectedMachine
		{
			get { return m_SelectedMachine;}
			set
			{
				m_SelectedMachine = value;
				OnPropertyChanged();
			}
		}

		public void TryToConnect()
		{
			System.Text.RegularExpressions.Regex	m_Regex =
				new System.Text.RegularExpressions.Regex(@"^((25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.){3}(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)$");

			if (!m_Regex.IsMatch(Address))
			{
				return;
			}

			var	m_Thread	=	new Thread(() =>
				{
					// A fresh attempt first drops the previously selected machine and disconnects
					// it if it was connected.
					if (m_CurrentThread == Thread.CurrentThread)
					{
						if (SelectedMachine != null)
						{
							var	m_OldMachine	=	SelectedMachine;
							SelectedMachine = null;
							if (m_OldMachine.IsConnected)
							{
								m_OldMachine.Disconnect();
							}
						}
					}

					{
						EnumConnectionState	m_NewConnectionState	=	EnumConnectionState.Wait;
						// Wait is shown while connecting; the property is set through the
						// dispatcher because this code runs off the UI thread.
						Dispatcher.Invoke(DispatcherPriority.Background, () =>
                            {
                                ConnectionState = m_NewConnectionState;
                            });
					}

					var machine = new Obnotec.TISIS.Monitoring.TRIMachine($"http://{Address}:25000", 0, "", SolroTro.ServiceInterface.DataModel.MachineInfos.EnumMachineType.Unknown, m_MainViewModel.ThreadingManager, new Obnotec.TISIS.Services.SolroTro.NetworkManager(),
						null, null, new Obnotec.TISIS.Services.SolroTro.ProxyFactory.TRIServiceProxyFactory());
					
					machine.Connect(System.Threading.Tasks.TaskScheduler.Current);

					EnumConnectionState	m_ConnectionResult;
					if (machine.IsConnected)
					{
						m_ConnectionResult = EnumConnectionState.Connected;
					}
					else
					{
						m_ConnectionResult = EnumConnectionState.Disconnected;
						machine.Disconnect();
					}
					// If TryToConnect ran again meanwhile, this result is stale: it is not shown,
					// and its machine is disconnected instead.
					if (m_CurrentThread == Thread.CurrentThread)
					{
						Dispatcher.Invoke(DispatcherPriority.Background, () =>
                        {
                            ConnectionState = m_ConnectionResult;
                            if (SelectedMachine != null && SelectedMachine.IsConnected)
                            {
                                SelectedMachine.Disconnect();
                            }

                            if (m_ConnectionResult == EnumConnectionState.Connected)
                            {
                                SelectedMachine = machine;
                            }
                        });
					}
					else if (machine.IsConnected)
					{
						machine.Disconnect();
					}
				});
			// Recorded before Start so the new thread sees itself as current when it compares.
			m_CurrentThread = m_Thread;
			m_Thread.Start();
		}

		#endregion

		#region INotifyPropertyChanged

		/// <inheritdoc />
		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called when [property changed].
		/// </summary>
		/// <param name="_PropertyName">Name of the property.</param>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		#endregion

		#region Event Handlers
		private void ButtonConnect_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
		{
			// With no connected machine, OK closes the dialog without adding anything; setting
			// DialogResult closes a window shown with ShowDialog.
			if (SelectedMachine != null)
			{
				m_MainViewModel.MachineManager.AddMachine(SelectedMachine);
			}
			DialogResult = true;
		}

		private void ButtonCancel_OnClick(object _Sender, System.Windows.RoutedEventArgs _E)
		{
			DialogResult = false;
		}

		#endregion
	}
}
