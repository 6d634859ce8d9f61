/*
 * Remembers whether each of three home-screen tiles is minimized: news, tips and tricks, and
 * machine plant. The constructor and ResetDefault both assign the same values from
 * Common.SettingDefaultValue through the property setters, so each assignment also reaches the
 * base change notification with the prior value. Clone relies on MemberwiseClone, which is enough
 * because every field here is a bool.
 */
using System.Xml.Serialization;

namespace Obnotec.TISIS.Configuration
{
    public class HomeSettings : SettingBase
    {
        private bool _newsTileMinimized;
        private bool _tipsAndTricksTileMinimized;
        private bool _machinePlantTileMinimized;

        /// <summary>
        /// Assigning through the setters rather than the fields means construction already raises
        /// notifications, with false as the old value for each tile.
        /// </summary>
        public HomeSettings()
        {
            NewsTileMinimized = Common.SettingDefaultValue.HomeNewsTileMinimized;
            TipsAndTricksTileMinimized = Common.SettingDefaultValue.HomeTipsTricksTileMinimized;
            MachinePlantTileMinimized = Common.SettingDefaultValue.HomeMachinePlantTileMinimized;
        }

        [XmlElement]
        public bool NewsTileMinimized
        {
            get 
            {
                return _newsTileMinimized;
            }
            set
            {
                bool old = _newsTileMinimized;
                _newsTileMinimized = value;
                OnPropertyChanged(nameof(NewsTileMinimized), old);
            }
        }

        [XmlElement]
        public bool TipsAndTricksTileMinimized
        {
            get
            {
                return _tipsAndTricksTileMinimized;
            }
            set
            {
                bool old = _tipsAndTricksTileMinimized;
                _tipsAndTricksTileMinimized = value;
                OnPropertyChanged(nameof(TipsAndTricksTileMinimized), old);
            }
        }

        [XmlElement]
        public bool MachinePlantTileMinimized
        {
            get
            {
                return _machinePlantTileMinimized;
            }
            set
            {
                bool old = _machinePlantTileMinimized;
                _machinePlantTileMinimized = value;
                OnPropertyChanged(nameof(MachinePlantTileMinimized), old);
            }
        }
        /// <summary>
        /// Reads the same three defaults as the constructor, so a new object and a reset one end up
        /// with equal values.
        /// </summary>
        public override void ResetDefault()
        {
            this.NewsTileMinimized = Common.SettingDefaultValue.HomeNewsTileMinimized;
            this.TipsAndTricksTileMinimized = Common.SettingDefaultValue.HomeTipsTricksTileMinimized;
            this.MachinePlantTileMinimized = Common.SettingDefaultValue.HomeMachinePlantTileMinimized;
        }

        public override object Clone()
        {
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Takes no action for any pair of versions.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
           
        }

    }
}
