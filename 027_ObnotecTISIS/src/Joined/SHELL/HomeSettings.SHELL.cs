// Settings the home view reads and writes: the stored states of the home tiles (application settings
// MinimizeXTile, and their Reset_ defaults: all tiles shown) and the general settings' home states
// (tile expanded) and news switch (EnableRSS = LoadObnotecNews).
namespace Obnotec.TISIS.Properties
{
    internal sealed partial class Settings
    {
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimizeNewsTile
        {
            get { return ((bool)(this["MinimizeNewsTile"])); }
            set { this["MinimizeNewsTile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimizeTipsAndTricksTile
        {
            get { return ((bool)(this["MinimizeTipsAndTricksTile"])); }
            set { this["MinimizeTipsAndTricksTile"] = value; }
        }

        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool MinimizeMachinePlantTile
        {
            get { return ((bool)(this["MinimizeMachinePlantTile"])); }
            set { this["MinimizeMachinePlantTile"] = value; }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Reset_MinimizeNewsTile
        {
            get { return ((bool)(this["Reset_MinimizeNewsTile"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Reset_MinimizeTipsAndTricksTile
        {
            get { return ((bool)(this["Reset_MinimizeTipsAndTricksTile"])); }
        }

        [global::System.Configuration.ApplicationScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool Reset_MinimizeMachinePlantTile
        {
            get { return ((bool)(this["Reset_MinimizeMachinePlantTile"])); }
        }
    }
}

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class GeneralSettings
    {
        private bool _followMachinePlantStateInHome = true;
        private bool _followRSSStateInHome = true;

        /// <summary>The machine plant tile of the home view is expanded.</summary>
        public bool FollowMachinePlantStateInHome
        {
            get { return _followMachinePlantStateInHome; }
            set
            {
                bool dummy = _followMachinePlantStateInHome;
                _followMachinePlantStateInHome = value;
                OnNotify(nameof(FollowMachinePlantStateInHome), dummy);
            }
        }

        /// <summary>The news tile of the home view is expanded.</summary>
        public bool FollowRSSStateInHome
        {
            get { return _followRSSStateInHome; }
            set
            {
                bool dummy = _followRSSStateInHome;
                _followRSSStateInHome = value;
                OnNotify(nameof(FollowRSSStateInHome), dummy);
            }
        }

        /// <summary>The news are loaded (LoadObnotecNews).</summary>
        [System.Xml.Serialization.XmlIgnore, Newtonsoft.Json.JsonIgnore]
        public bool EnableRSS
        {
            get { return LoadObnotecNews; }
            set { LoadObnotecNews = value; }
        }
    }
}
