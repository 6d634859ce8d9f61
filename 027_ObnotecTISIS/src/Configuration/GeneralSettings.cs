/*
 * GeneralSettings holds the general user preferences: culture, archive and template paths,
 * autosave, update and news flags, continuous mode, the last selected machine, unit, ISO, filter
 * and B-axis choices, and the last installed version. Most setters report the change through
 * SettingBase, and the ones that pass an old value also record it so RollBack can restore it. The
 * constructor applies ResetDefault first, then overwrites the paths and several flags and last
 * selections with values read from SettingsManager. ResetDefault covers only culture,
 * notification, news, continuous mode, autosave and the stop-on-calculation time, and Clone makes
 * a shallow memberwise copy.
 */
using System;
using System.Xml.Serialization;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Model;

namespace Obnotec.TISIS.Configuration
{
    public class GeneralSettings : SettingBase
    {

        #region DEFINITIONS


        #endregion

        #region FIELDS
        
        /// <summary>
        /// Culture identifier chosen by ResetDefault as the top-level neutral culture above the
        /// current culture, for example the one for "fr" when the current culture is "fr-CH".
        /// </summary>
        int mLCID;

        string mTspkUserPath;

        bool mAutoSaveEnabled;

        /// <summary>
        /// ResetDefault sets this to 2, which its comment describes as minutes, and it is only read
        /// back through AutoSaveInterval.
        /// </summary>
        double mAutoSaveInterval;
        bool mUpdateNotification;
        bool mUpdateNotificationMessageDismissed;
        bool mLoadObnotecNews;
        bool mContinuousMode;


        /// <summary>
        /// to store the last selected tspk template path
        /// </summary>
        string mPartTemplateUserPath;

        /// <summary>
        /// to store the last selected machiene sub type
        /// </summary>
        EnumMachineSubtype mLastSelectedMachineSubtype;

        /// <summary>
        /// to store the last saved machiene unit 
        /// </summary>
        EnumUnit mLastSelectTemplateUnit;

        /// <summary>
        /// to store the last iso type selected
        /// </summary>
        EnumIsoType mLastSelectedISOType;

        /// <summary>
        /// ResetDefault sets this to 7, which its comment describes as seconds, and it is exposed
        /// as FirstTimeStopCalculation.
        /// </summary>
        double mFirstTimeStopOnCalculation;

        /// <summary>
        /// ResetDefault never sets this, so a new instance starts at Starred, the first FilterMode
        /// member and the enum's default value.
        /// </summary>
        FilterMode mLastFilter;

        string mLastInstalledVersion;


        /// <summary>
        /// Only the setter writes this field, and the constructor does not copy it from
        /// SettingsManager, so a new instance starts at false.
        /// </summary>
        bool mLastBAxis;

        bool mLastBAxisInterpolateType;


        #endregion

        #region PROPERTIES

        public int LCID
        {
            get { return mLCID; }
            set
            {
                // The previous value is captured before the assignment so the two-argument
                // OnPropertyChanged can store it while an update is in progress; only the first
                // change after BeginUpdate is kept.
                int lOldValue = mLCID;
                mLCID = value;
                OnPropertyChanged("LCID", lOldValue);
            }
        }

        public string TspkUserPath
        {
            get { return mTspkUserPath; }
            set
            {
                string lOldValue = this.mTspkUserPath;
                this.mTspkUserPath = value;
                OnPropertyChanged("TspkUserPath", lOldValue);
            }
        }

        public string PartTemplateUserPath
        {
            get { return mPartTemplateUserPath; }
            set
            {
                var old = mPartTemplateUserPath;
                mPartTemplateUserPath = value;
                OnPropertyChanged(nameof(this.PartTemplateUserPath), old);
            }
        }

        public bool UpdateNotification
        {
            get { return mUpdateNotification; }
            set
            {
                var lOldValue = this.mUpdateNotification;
                this.mUpdateNotification = value;
                OnPropertyChanged(nameof(UpdateNotification), lOldValue);
            }
        }

        public bool UpdateNotificationMessageDismissed
        {
            get { return mUpdateNotificationMessageDismissed; }
            set
            {
                var lOldValue = this.mUpdateNotificationMessageDismissed;
                this.mUpdateNotificationMessageDismissed = value;
                OnPropertyChanged(nameof(UpdateNotificationMessageDismissed), lOldValue);
            }
        }

        public bool LoadObnotecNews
        {
            get { return mLoadObnotecNews; }
            set
            {
                var old = mLoadObnotecNews;
                mLoadObnotecNews = value;
                OnPropertyChanged(nameof(LoadObnotecNews), old);
            }
        }

        public bool ContinuousMode
        {
            get { return mContinuousMode; }
            set
            {
                var old = mContinuousMode;
                mContinuousMode = value;
                OnPropertyChanged(nameof(ContinuousMode), old);
            }
        }

        /// <summary>
        /// This setter uses the overload that takes no old value, so a change made during an update
        /// is not restored by RollBack; the same holds for the other last-selection and B-axis
        /// properties below.
        /// </summary>
        public EnumMachineSubtype LastSelectedMachineSubtype
        {
            get { return mLastSelectedMachineSubtype; }
            set
            {
                mLastSelectedMachineSubtype = value;
                OnPropertyChanged(nameof(LastSelectedMachineSubtype));
            }
        }

        public EnumUnit LastSelectedTemplateUnit
        {
            get { return mLastSelectTemplateUnit; }
            set
            {
                mLastSelectTemplateUnit = value;
                OnPropertyChanged(nameof(LastSelectedTemplateUnit));
            }
        }

        /// <summary>
        /// to store the last saved iso type
        /// </summary>
        public EnumIsoType LastSelectedISOType
        {
            get { return mLastSelectedISOType ;}
            set
            {
                mLastSelectedISOType = value;
                OnPropertyChanged(nameof(LastSelectedISOType));
            }
        }

        public bool LastSelectionBAxis
        {
            get { return mLastBAxis; }
            set
            {
                mLastBAxis = value;
                OnPropertyChanged(nameof(LastSelectionBAxis));
            }
        }

        public bool LastSelectionBAxisInterpolateType
        {
            get { return mLastBAxisInterpolateType; }
            set
            {
                mLastBAxisInterpolateType = value;
                OnPropertyChanged(nameof(LastSelectionBAxisInterpolateType));
            }
        }

        public bool AutoSaveEnabled
        {
            get { return mAutoSaveEnabled; }
            set
            {
                var lOldValue = this.mAutoSaveEnabled;
                this.mAutoSaveEnabled = value;
                OnPropertyChanged(nameof(AutoSaveEnabled), lOldValue);
            }
        }

        /// <summary>
        /// The value is stored as given, with no check for zero or negative intervals.
        /// </summary>
        public double AutoSaveInterval
        {
            get { return mAutoSaveInterval; }
            set
            {
                var lOldValue = this.mAutoSaveInterval;
                this.mAutoSaveInterval = value;
                OnPropertyChanged(nameof(AutoSaveInterval), lOldValue);
            }
        }

        public double FirstTimeStopCalculation
        {
            get { return mFirstTimeStopOnCalculation; }
            set
            {
                var lOldValue = this.mFirstTimeStopOnCalculation;
                this.mFirstTimeStopOnCalculation = value;
                OnPropertyChanged(nameof(FirstTimeStopCalculation), lOldValue);
            }
        }

        public FilterMode LastFilter
        {
            get { return mLastFilter; }
            set
            {
                var lOldValue = this.mLastFilter;
                this.mLastFilter = value;
                OnPropertyChanged(nameof(LastFilter), lOldValue);
            }
        }

        /// <summary>
        /// The setter raises no notification and records no old value, so a change is neither seen
        /// by listeners nor undone by RollBack.
        /// </summary>
        public string LastInstalledVersion
        {
            get { return mLastInstalledVersion; }
            set
            {
                this.mLastInstalledVersion = value;
            }
        }

        #endregion

        #region INITIALIZATION

        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public GeneralSettings()
            : base()
        {
            // Defaults are applied first so that fields not assigned below, such as LCID, the
            // autosave values and the stop-on-calculation time, keep them, while the assignments
            // below replace the defaults they overlap.
            ResetDefault();
            // The TSPK path starts as the archive entry from SettingsManager's path manager, and
            // the template path starts as the serialization path of the PathManager instance.
            this.TspkUserPath = SettingsManager.PathManager[Obnotec.TISIS.Common.PathConfiguration.EnumConfigurationPath.Archive];
            this.PartTemplateUserPath = PathManager.InstanceOf().SerializationPath;
            UpdateNotification = SettingsManager.Default.General.UpdateNotification;
            UpdateNotificationMessageDismissed = SettingsManager.Default.General.UpdateNotificationMessageDismissed;
            LoadObnotecNews = SettingsManager.Default.General.LoadObnotecNews;
            LastSelectedMachineSubtype = SettingsManager.Default.General.LastSelectedMachineSubtype;
            LastSelectedTemplateUnit = SettingsManager.Default.General.LastSelectedTemplateUnit;
            LastSelectedISOType = SettingsManager.Default.General.LastSelectedISOType;
            // Only the interpolate-type flag is copied from SettingsManager here, and
            // LastSelectionBAxis keeps its field default.
            LastSelectionBAxisInterpolateType = SettingsManager.Default.General.LastSelectionBAxisInterpolateType;
            this.ContinuousMode = SettingsManager.Default.General.ContinuousMode;
        }

        #endregion

        #region OVERRIDES
        public override void ResetDefault()
        {
            var currentCulture = System.Globalization.CultureInfo.CurrentCulture;

            // Climbs the parent chain until the next parent is the invariant culture. With
            // "fr-CH", the parent "fr" has the invariant culture as its own parent, so the loop
            // stops at "fr". If the current culture is already invariant, its parent is invariant
            // as well, so the loop does not run.
            while (!currentCulture.Parent.Equals(System.Globalization.CultureInfo.InvariantCulture))
                currentCulture = currentCulture.Parent;

            // Going through the setter means that a reset made between BeginUpdate and RollBack
            // can itself be rolled back.
            this.LCID = currentCulture.LCID;
            // by default the notification is set to true
            UpdateNotification = true;
            UpdateNotificationMessageDismissed = false;
            //by default it loads obnotec news
            LoadObnotecNews = true;
            ContinuousMode = false;
            // by default an autosave is done each 2 minutes
            AutoSaveEnabled = true;
            AutoSaveInterval = 2;
            // by default the stoponcalculation time is set to 7 seconds.
            FirstTimeStopCalculation = 7;
        }

        public override object Clone()
        {
            // MemberwiseClone also copies the base-class fields. The copy therefore shares the
            // PropertyChanged subscribers, the update flag and the recorded-values dictionary with
            // the original.
            return this.MemberwiseClone();
        }

        /// <summary>
        /// Leaves every value unchanged for any pair of versions.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {

        }


        /// <summary>
        /// Stored in LastFilter and not used anywhere else in this class.
        /// </summary>
        public enum FilterMode
        {
            Starred,
            Online,
            All
        }

        #endregion
    }
}
