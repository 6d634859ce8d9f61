/*
 * Stores whether the extranet is used, plus the username and authentication token for it. Each of
 * the three is serialized as an XML element and carries the project's IgnoreDefaultSettings and
 * GlobalSettings attributes, both set to false. Every setter saves the old value first and hands
 * it, with the property name, to NotifyPropertyChanged. Clone is a memberwise copy, which fully
 * separates the copy because the fields are a bool and immutable strings. ResetDefault and
 * UpgradeVersion do nothing.
 */
using System.Xml.Serialization;
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Settings.Attributes;

namespace Obnotec.TISIS.Settings.Configuration
{
    public class ExtranetSettings : SettingBase
    {
        #region Fields

        private string mExtranetUsername;
        private string mExtranetAuthToken;
        private bool mUseExtranet;

        #endregion

        #region Constructor

        public ExtranetSettings()
        {
        }

        #endregion

        #region Properties

        [IgnoreDefaultSettings(false)]
        [XmlElement]
        [GlobalSettings(false)]
        public bool UseExtranet
        {
            get => mUseExtranet;
            set
            {
                // The previous value is read before overwriting so listeners receive both the old
                // and the new state.
                bool vOldValue = mUseExtranet;
                mUseExtranet = value;
                NotifyPropertyChanged(nameof(this.UseExtranet), vOldValue);
            }
        }

        [IgnoreDefaultSettings(false)]
        [XmlElement]
        [GlobalSettings(false)]
        public string ExtranetUsername
        {
            get => mExtranetUsername;
            set
            {
                // Same old-value capture as the other setters; assigning an equal value still
                // triggers the call.
                string vOldValue = mExtranetUsername;
                mExtranetUsername = value;
                NotifyPropertyChanged(nameof(ExtranetUsername), vOldValue);
            }
        }

        [XmlElement]
        [GlobalSettings(false)]
        [IgnoreDefaultSettings(false)]
        public string ExtranetAuthToken
        {
            get => mExtranetAuthToken;
            set
            {
                string vOldValue = mExtranetAuthToken;
                mExtranetAuthToken = value;
                NotifyPropertyChanged(nameof(ExtranetAuthToken), vOldValue);
            }
        }

        #endregion




        #region SettingBase Members

        public override object Clone()
        {
            return (ExtranetSettings)this.MemberwiseClone();
        }

        public override void ResetDefault()
        {
        }

        #endregion

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
