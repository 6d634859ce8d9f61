using System.Windows.Data;
using Prism.Commands;

namespace TISIS.i40.ViewModel.Settings
{
	/// <summary>
	/// Base of the settings pages: once loaded, a page joins the shared save and cancel commands;
	/// saving commits the page's binding group and stores its values, cancelling drops the edits.
	/// </summary>
	public abstract class SettingsPageViewModelBase : ViewModelBase
	{
		private readonly DelegateCommand m_SaveCommand;
		private readonly DelegateCommand m_CancelCommand;

		protected SettingsPageViewModelBase()
		{
			m_SaveCommand = new DelegateCommand(Save);
			m_CancelCommand = new DelegateCommand(Cancel);
		}

		/// <summary>
		/// The binding group of the page's root; the view sets it once loaded.
		/// </summary>
		public BindingGroup BindingGroup { get; set; }

		/// <summary>
		/// The Contains checks keep repeated Loaded events from registering the commands twice.
		/// </summary>
		public virtual void OnLoaded()
		{
			if (!Commands.Commands.SaveAllSettingsCommand.RegisteredCommands.Contains(m_SaveCommand))
			{
				Commands.Commands.SaveAllSettingsCommand.RegisterCommand(m_SaveCommand);
			}
			if (!Commands.Commands.CancelAllSettingsCommand.RegisteredCommands.Contains(m_CancelCommand))
			{
				Commands.Commands.CancelAllSettingsCommand.RegisterCommand(m_CancelCommand);
			}
			BindingGroup?.BeginEdit();
		}

		public override void Dispose()
		{
			Commands.Commands.SaveAllSettingsCommand.UnregisterCommand(m_SaveCommand);
			Commands.Commands.CancelAllSettingsCommand.UnregisterCommand(m_CancelCommand);
		}

		/// <summary>
		/// Stores the page's values in the settings and saves them.
		/// </summary>
		protected abstract void Store();

		private void Save()
		{
			// A value that fails validation keeps the page open on its old values.
			if (BindingGroup != null && !BindingGroup.CommitEdit())
			{
				return;
			}
			Store();
		}

		private void Cancel()
		{
			BindingGroup?.CancelEdit();
		}
	}
}
