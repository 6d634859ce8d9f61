using System.Collections.ObjectModel;
using TISIS.i40.Configuration.Charts;

namespace TISIS.i40.ViewModel.Settings.Charts
{
	/// <summary>
	/// The colours of the machine states in the charts. The page edits copies of the state
	/// entries, so a cancelled page leaves the settings untouched.
	/// </summary>
	public class ChartStateViewModel : SettingsPageViewModelBase
	{
		private readonly ChartsSettings m_ChartsSettings;

		public ChartStateViewModel()
		{
			m_ChartsSettings = new ChartsSettings();
			foreach (StateEntry stateEntry in Configuration.Settings.Default.UserSettings.ChartsSettings.StateEntries)
			{
				var copy = new StateEntry();
				copy.Merge(stateEntry);
				m_ChartsSettings.StateEntries.Add(copy);
			}
		}

		public ObservableCollection<StateEntry> StateEntries
		{
			get { return m_ChartsSettings.StateEntries; }
		}

		/// <summary>
		/// Saving raises Settings.Saved, on which the charts redraw with the new colours.
		/// </summary>
		protected override void Store()
		{
			Configuration.Settings.Default.UserSettings.ChartsSettings.Merge(m_ChartsSettings);
			Configuration.Settings.Default.SaveUserSettings();
		}
	}
}
