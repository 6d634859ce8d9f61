/*
 * Keeps three flags recording whether tiles on the home screen are minimized. The constructor
 * seeds them from the application's stored Properties.Settings values. ResetDefault overwrites
 * them with the separate Reset_ entries, so the startup values and the reset values are read from
 * different settings. Each setter captures the old value and passes it, with the property name, to
 * NotifyPropertyChanged. Because the constructor goes through the setters, construction itself
 * makes three such calls. Clone is a memberwise copy, enough here since all state is bool.
 */
using System.Xml.Serialization;
using Obnotec.TISIS.Common.Settings;

namespace Obnotec.TISIS.Settings.Configuration
{
    public class HomeSettings : SettingBase
    {
        #region Fields

        private bool mNewsTileMinimized;
        private bool mTipsAndTricksTileMinimized;
        private bool mMachinePlantTileMinimized;

        #endregion

        #region Constructor

        public HomeSettings()
        {
            this.NewsTileMinimized = Properties.Settings.Default.MinimizeNewsTile;
            this.TipsAndTricksTileMinimized = Properties.Settings.Default.MinimizeTipsAndTricksTile;
            this.MachinePlantTileMinimized = Properties.Settings.Default.MinimizeMachinePlantTile;
        }

        #endregion

        #region Properties

        /// <summary>
        /// XmlElement serializes the flag as a child element named after the property.
        /// </summary>
        [XmlElement]
        public bool NewsTileMinimized
        {
            get => mNewsTileMinimized;
            set
            {
                bool vOldValue = mNewsTileMinimized;
                mNewsTileMinimized = value;
                NotifyPropertyChanged(nameof(NewsTileMinimized), vOldValue);
            }
        }

        [XmlElement]
        public bool TipsAndTricksTileMinimized
        {
            get => mTipsAndTricksTileMinimized;
            set
            {
                bool vOldValue = mTipsAndTricksTileMinimized;
                mTipsAndTricksTileMinimized = value;
                NotifyPropertyChanged(nameof(TipsAndTricksTileMinimized), vOldValue);
            }
        }

        [XmlElement]
        public bool MachinePlantTileMinimized
        {
            get => mMachinePlantTileMinimized;
            set
            {
                bool vOldValue = mMachinePlantTileMinimized;
                mMachinePlantTileMinimized = value;
                NotifyPropertyChanged(nameof(MachinePlantTileMinimized), vOldValue);
            }
        }

        #endregion

        #region SettingBase Members

        public override void ResetDefault()
        {
            // Assigns through the properties rather than the fields, so a reset makes one change
            // notification per tile.
            this.NewsTileMinimized = Properties.Settings.Default.Reset_MinimizeNewsTile;
            this.TipsAndTricksTileMinimized = Properties.Settings.Default.Reset_MinimizeTipsAndTricksTile;
            this.MachinePlantTileMinimized = Properties.Settings.Default.Reset_MinimizeMachinePlantTile;
        }

        public override object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
        }
    }
}
