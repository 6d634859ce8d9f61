using System.Configuration;
using ArticleEditor.Authorization;
using Obnotec.DNCLib;

namespace ArticleEditor.Properties
{
    /// <summary>
    /// The editor's user settings: role, folder of the user's tool-holder packages, display unit
    /// and language. Stored per user by the settings provider when Save is called.
    /// </summary>
    public sealed partial class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("Customer")]
        public EnumRoles Role
        {
            get { return (EnumRoles)this[nameof(Role)]; }
            set { this[nameof(Role)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string UserTspkDirectory
        {
            get { return (string)this[nameof(UserTspkDirectory)]; }
            set { this[nameof(UserTspkDirectory)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("MM")]
        public EnumUnit Unit
        {
            get { return (EnumUnit)this[nameof(Unit)]; }
            set { this[nameof(Unit)] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("9")]
        public int CurrentLcid
        {
            get { return (int)this[nameof(CurrentLcid)]; }
            set { this[nameof(CurrentLcid)] = value; }
        }
    }
}
