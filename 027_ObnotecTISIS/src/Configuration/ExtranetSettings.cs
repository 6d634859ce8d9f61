/*
 * Stores whether the extranet is used, plus the username and auth token for it. Each setter hands
 * the previous value to the base change notification. Clone is a memberwise copy, which is enough
 * for a bool and two strings because strings are immutable.
 */
using System.Xml.Serialization;

namespace Obnotec.TISIS.Configuration
{
    public class ExtranetSettings : SettingBase
    {
        private string _extranetUsername;
        private string _extranetAuthToken;
        private bool _useExtranet;

        public ExtranetSettings()
        {
        }


        [XmlElement]
        public bool UseExtranet
        {
            get { return _useExtranet; }
            set
            {
                bool old = _useExtranet;
                _useExtranet = value;
                OnPropertyChanged(nameof(UseExtranet), old);
            }
        }

        [XmlElement]
        public string ExtranetUsername
        {
            get { return _extranetUsername; }
            set
            {
                string old = _extranetUsername;
                _extranetUsername = value;
                OnPropertyChanged(nameof(ExtranetUsername), old);
            }
        }

        [XmlElement]
        public string ExtranetAuthToken
        {
            get { return _extranetAuthToken; }
            set
            {
                string old = _extranetAuthToken;
                _extranetAuthToken = value;
                OnPropertyChanged(nameof(ExtranetAuthToken), old);
            }
        }

        public override object Clone()
        {
            return (ExtranetSettings)this.MemberwiseClone();
        }

        /// <summary>
        /// Leaves all three values as they are.
        /// </summary>
        public override void ResetDefault()
        {
        }

        /// <summary>
        /// Takes no action for any pair of versions.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
