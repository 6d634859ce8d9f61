/*
 * Per-user settings: UI culture, machine list file path and chart state colors. Settings creates
 * an instance, calls Reset to fill defaults and then calls Merge with the copy read from the user
 * settings file. Merge overwrites the scalar values outright and leaves the chart entries to
 * ChartsSettings.Merge.
 */
using System.Configuration;
using System.Globalization;
using System.Resources;
using System.Xml.Serialization;
using TISIS.i40.Configuration.Charts;

namespace TISIS.i40.Configuration
{
    [XmlRoot("UserSettings")]
    public class UserSettings: SettingsBase
    {
        #region Fields

        private int m_CurrentLCID;
        private string m_MachineListPath;
        private ChartsSettings m_ChartsSettings;

        #endregion

        #region Constructors

        public UserSettings()
        {
            // This ChartsSettings starts with an empty entry list; Reset replaces it with one that
            // holds the default entries.
            ChartsSettings = new ChartsSettings();
        }

        #endregion

        #region Methods

        public override void Merge(SettingsBase _Other)
        {
            var other = _Other as UserSettings;
            if (other == null)
            {
                return;
            }
            // Copied even when the file lacked them: a missing LCID arrives as 0 and a missing
            // path as null.
            CurrentLCID = other.CurrentLCID;
            MachineListPath = other.MachineListPath;
            ChartsSettings.Merge(other.ChartsSettings);
        }

        public override void Reset()
        {
            var cultureInfo = CultureInfo.CurrentUICulture;
            // Walks up to the neutral culture just below the invariant one; for en-US the loop
            // stops at en, giving LCID 9. If the UI culture is already invariant, the loop does
            // not run and the LCID is 127.
            while (cultureInfo.Parent != CultureInfo.InvariantCulture)
            {
                cultureInfo = cultureInfo.Parent;
            }
            CurrentLCID = cultureInfo.LCID;
            MachineListPath = ConfigurationManager.AppSettings["DefaultMachineListPath"] ?? @"%APPDATA%\Obnotec\TISIS\Machines.xml";
            ChartsSettings = new ChartsSettings();
            ChartsSettings.Reset();
        }

        /// <summary>
        /// Gets/Sets the path of the machine list file
        /// </summary>
        public string MachineListPath
        {
            get { return m_MachineListPath; }
            set
            {
                OnPropertyChanging();
                m_MachineListPath = value;
                OnPropertyChanged();
            }
        }

        public int CurrentLCID
        {
            get { return m_CurrentLCID; }
            set
            {
                OnPropertyChanging();
                m_CurrentLCID = value;
                OnPropertyChanged();
            }
        }

        public ChartsSettings ChartsSettings
        {
            get { return m_ChartsSettings;}
            set
            {
                OnPropertyChanging();
                m_ChartsSettings = value;
                OnPropertyChanged();
            }
        }

        #endregion
    }
}
