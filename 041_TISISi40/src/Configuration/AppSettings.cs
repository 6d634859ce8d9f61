/*
 * Holds the application-wide settings, here only the OEE machine database directory, and takes
 * part in the Reset-then-Merge loading done by Settings: Reset fills in defaults, then Merge lays
 * the values read from the XML file over them.
 */
using System.Configuration;
using System.Net.Mime;
using System.Xml.Serialization;

namespace TISIS.i40.Configuration
{
    [XmlRoot("AppSettings")]
    public class AppSettings : SettingsBase
    {
        #region Fields

        private string m_OEEMachineDBDirectory;

        #endregion

        #region Constructors

        public AppSettings()
        {
            
        }

        #endregion

        #region Methods

        public override void Merge(SettingsBase _Other)
        {
            var other = _Other as AppSettings;
            if (other == null)
            {
                return;
            }
            // A null directory means the file had no value, so the default set by Reset is kept
            // rather than cleared.
            if (other.OEEMachineDBDirectory != null)
            {
                OEEMachineDBDirectory = other.OEEMachineDBDirectory;
            }
        }
        
        public override void Reset()
        {
            // A value under the config key overrides the built-in path; either way the stored
            // string keeps its environment-variable placeholder unexpanded.
            OEEMachineDBDirectory = ConfigurationManager.AppSettings["DefaultOEEMachineDBDirectory"] ?? @"%programdata%\Obnotec\TISIS i4.0\DB";
        }

        #endregion

        #region Properties

        public string OEEMachineDBDirectory
        {
            get { return m_OEEMachineDBDirectory; }
            set
            {
                OnPropertyChanging();
                m_OEEMachineDBDirectory = value;
                OnPropertyChanged();
            }
        }
        #endregion
    }
}
