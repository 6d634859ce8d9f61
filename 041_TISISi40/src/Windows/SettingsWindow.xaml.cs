using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using Prism.Commands;
using Obnotec.TISIS.Common.Controls;
using TISIS.i40.Commands;

namespace TISIS.i40.Windows
{
	/// <summary>
	/// Interaction logic for SettingsWindow.xaml
	/// </summary>
	public partial class SettingsWindow : INotifyPropertyChanged
	{
		#region Variables

		DelegateCommand      m_SaveCommand;
		DelegateCommand      m_CancelCommand;

		#endregion

		/// <summary>
		/// Initialises a new instance of the SettingsWindow class.
		/// </summary>
		public SettingsWindow()
		{
			InitializeComponent();

			m_SaveCommand = new DelegateCommand(Save, CanSave);
			m_CancelCommand = new DelegateCommand(Cancel, CanCancel);
			// Save and Cancel join the application-wide composite commands, so invoking
			// SaveAllSettingsCommand or CancelAllSettingsCommand closes this window along with
			// notifying every other registered settings page.
			Commands.Commands.SaveAllSettingsCommand.RegisterCommand(m_SaveCommand);
			Commands.Commands.CancelAllSettingsCommand.RegisterCommand(m_CancelCommand);

			Closed += OnClosed;
		}

		#region MainViewModel

		/// <summary>
		/// Gets or sets the MainViewModel.
		/// </summary>
		public MainViewModel MainViewModel
		{
			get; set;
		}

		#endregion // MainViewModel

		#region Page

		/// <summary>
		/// Called when a property value has changed.
		/// </summary>
		protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
		{
		    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
		}

		/// <summary>
		/// The composite commands are static and would keep this window alive and keep calling
		/// Close on it after closing, so both registrations are removed here.
		/// </summary>
		private void OnClosed(object _Sender, EventArgs _EventArgs)
		{
			Commands.Commands.SaveAllSettingsCommand.UnregisterCommand(m_SaveCommand);
			Commands.Commands.CancelAllSettingsCommand.UnregisterCommand(m_CancelCommand);
		}

		#endregion

		#region Commands

		private bool CanSave()
		{
			return true;
		}

		private void Save()
		{
			// Setting DialogResult only works when the window was opened with ShowDialog; true
			// tells the caller the settings were accepted.
			DialogResult = true;
			Close();
		}

		private bool CanCancel()
		{
			return true;
		}

		private void Cancel()
		{
			DialogResult = false;
			Close();
		}
		#endregion // Commands

		/// <summary>
		/// Called to notify property changed in viewmodel.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
	}
}
