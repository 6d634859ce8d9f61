using Obnotec.TISIS.Settings.Configuration;

namespace Obnotec.TISIS
{
    public partial class MainViewModel
    {
        /// <summary>
        /// The configuration RecoveryService reads the automatic save settings from: the user
        /// settings' general part (<see cref="Settings"/>.General).
        /// </summary>
        public AutomaticSaveConfiguration Configuration
        {
            get { return Settings != null ? new AutomaticSaveConfiguration(Settings.General) : null; }
        }
    }

    /// <summary>
    /// The names RecoveryService gives the automatic save settings (Configuration.ExpertMode.
    /// AutomaticSavesEnabled / TimeBetweenAutomaticSaves): GeneralSettings.AutoSaveEnabled and
    /// AutoSaveInterval.
    /// </summary>
    public class AutomaticSaveConfiguration
    {
        private readonly GeneralSettings m_General;

        public AutomaticSaveConfiguration(GeneralSettings _General)
        {
            m_General = _General;
        }

        public AutomaticSaveConfiguration ExpertMode
        {
            get { return m_General != null ? this : null; }
        }

        public bool AutomaticSavesEnabled
        {
            get { return m_General.AutoSaveEnabled; }
        }

        public double TimeBetweenAutomaticSaves
        {
            get { return m_General.AutoSaveInterval; }
        }
    }
}
