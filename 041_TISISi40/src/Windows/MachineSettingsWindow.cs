/*
 * Modal window for one MachineViewModel that closes with DialogResult true when the shared
 * SaveAllMachineSettingsCommand fires, and with false on cancel. Its own save command is
 * registered with the shared command in the constructor and unregistered when the window closes.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Prism.Commands;
using Obnotec.TISIS.Common.Controls;
using TISIS.i40.Commands;
using TISIS.i40.ViewModel;

namespace TISIS.i40.Windows
{
	/// <inheritdoc cref="System.Windows.Window" />
	/// <summary>
	///     Interaction logic for MachineSettingsWindow.
	/// </summary>
	public partial class MachineSettingsWindow : TISISWindow, INotifyPropertyChanged
	{
		#region Private Fields

		private MachineViewModel m_MachineViewModel;
		private DelegateCommand m_SaveCommand;

		#endregion

		#region Ctors

		public MachineSettingsWindow()
		{
			InitializeComponent();
			m_SaveCommand = new DelegateCommand(Save, CanSave);

			// Registration lets the shared save command reach this window; OnClosed undoes it so a
			// closed window is no longer reached.
			Commands.Commands.SaveAllMachineSettingsCommand.RegisterCommand(m_SaveCommand);
			Closed += OnClosed;
		}

		private void OnClosed(object _Sender, System.EventArgs _EventArgs)
		{
			Commands.Commands.SaveAllMachineSettingsCommand.UnregisterCommand(m_SaveCommand);
		}

		#endregion

		#region Command implementations
		private void Save()
		{
			// DialogResult true tells the caller the settings were confirmed.
			DialogResult = true;
			Close();
		}

		private bool CanSave()
		{
			return true;
		}

		private void CancelCommandCanExecute(object _Sender, System.Windows.Input.CanExecuteRoutedEventArgs _E)
		{
			_E.CanExecute = true;
		}

		private void CancelCommandExecuted(object _Sender, System.Windows.Input.ExecutedRoutedEventArgs _E)
		{
			// Handler for a routed cancel command; it reports false to the caller and closes.
			DialogResult = false;
			Close();
		}
		#endregion

		#region Public Properties

		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		public MachineViewModel MachineViewModel
		{
			get { return m_MachineViewModel;}
			set
			{
				m_MachineViewModel = value;
				OnPropertyChanged();
			}
		}

		#endregion

		#region INotifyPropertyChanged

		/// <inheritdoc />
		/// <summary>Occurs when a property value changes.</summary>
		public event PropertyChangedEventHandler PropertyChanged;

		#endregion
	}
}
