using System.Collections.ObjectModel;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.Localization.Data;

namespace TISIS.i40.ViewModel.Settings
{
	/// <summary>
	/// General settings: the language of the user interface.
	/// </summary>
	public class GeneralViewModel : SettingsPageViewModelBase
	{
		private int m_CurrentLCID;

		public GeneralViewModel()
		{
			m_CurrentLCID = Configuration.Settings.Default.UserSettings.CurrentLCID;
		}

		/// <summary>
		/// The loaded languages to choose from.
		/// </summary>
		public ObservableCollection<Language> Languages
		{
			get { return LocalizationManager.Languages; }
		}

		public int CurrentLCID
		{
			get { return m_CurrentLCID; }
			set
			{
				m_CurrentLCID = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// Setting the LCID switches the language (App listens to the user settings).
		/// </summary>
		protected override void Store()
		{
			Configuration.Settings.Default.UserSettings.CurrentLCID = CurrentLCID;
			Configuration.Settings.Default.SaveUserSettings();
		}
	}
}
