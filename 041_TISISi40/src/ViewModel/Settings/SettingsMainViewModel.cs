using System.Windows.Input;

namespace TISIS.i40.ViewModel.Settings
{
	/// <summary>
	/// View model of the settings page host: its buttons save or cancel every settings page at
	/// once through the shared composite commands.
	/// </summary>
	public class SettingsMainViewModel : ViewModelBase
	{
		public ICommand SaveCommand
		{
			get { return Commands.Commands.SaveAllSettingsCommand; }
		}

		public ICommand CancelCommand
		{
			get { return Commands.Commands.CancelAllSettingsCommand; }
		}
	}
}
