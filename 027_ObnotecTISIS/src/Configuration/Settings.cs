/*
 * Settings is the root configuration object, serialized by XmlSerializer as a "Settings" element
 * that holds a version number, a configuration name and eight settings groups. BeginUpdate,
 * Commit, RollBack, ResetDefault and UpgradeVersion each forward the call to every group, and the
 * transaction methods also run the base behavior for the root's own properties. Commit can
 * additionally ask whether to export unsaved user rights. Clone copies the root and replaces each
 * group with that group's own clone.
 */
using System;
using System.Globalization;
using System.IO.Compression;
using System.Windows;
using System.Xml.Serialization;
using Obnotec.TISIS.Common;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Configuration;
using TISIS.UserRights.Data;
using TISIS.UserRights.Data.Exceptions;

namespace Obnotec.TISIS.Configuration
{
    [XmlRootAttribute("Settings")]
    public class Settings : SettingBase
    {

        #region DEFINITIONS
        /// <summary>
        /// A stored Version below this value makes UpgradeVersion() run the groups' upgrade step
        /// before Version is raised to it.
        /// </summary>
        public const int CURRENT_VERSION = 1;

        #endregion

        #region FIELDS

        EditionSettings mEdition;

        HomeSettings mHome;

        /// <summary>
        /// The constructor never sets this field, so a freshly built instance has version 0 until
        /// UpgradeVersion() or deserialization changes it.
        /// </summary>
        int mVersion;

        String mConfigurationName;

        GeneralSettings mGeneral;

        LibrarySettings mLibrary;

        TISISPilotSettings mTISISPilot;

        LANBENORSettings mLANBENOR;

        ExtranetSettings mExtranet;

        CalendarSettings mCalendar;

        #endregion

        #region PROPERTIES

        [XmlElement()]
        public int Version
        {
            get { return mVersion; }
            set { mVersion = value; }
        }

        [XmlElement()]
        public String ConfigurationName
        {
            get { return mConfigurationName; }
            set
            {
                String lOldValue = this.mConfigurationName;
                this.mConfigurationName = value;
                OnPropertyChanged("ConfigurationName", lOldValue);
            }
        }

        [XmlElement()]
        public GeneralSettings General
        {
            get { return mGeneral; }
            set
            {
                GeneralSettings lOldValue = this.mGeneral;
                this.mGeneral = value;
                OnPropertyChanged("General", lOldValue);
            }
        }
    


        [XmlElement()]
        public EditionSettings Edition
        {
            get { return mEdition; }
            set
            {
                EditionSettings lOldValue = this.mEdition;
                this.mEdition = value;
                OnPropertyChanged("Edition", lOldValue);
            }
        }
        [XmlElement()]
        public HomeSettings Home
        {
            get { return mHome; }
            set
            {
                HomeSettings lOldValue = this.mHome;
                this.mHome = value;
                OnPropertyChanged("Home", lOldValue);
            }
        }

        [XmlElement()]
        public LibrarySettings Library
        {
            get { return mLibrary; }
            set
            {
                LibrarySettings lOldValue = this.mLibrary;
                this.mLibrary = value;
                OnPropertyChanged("Library", lOldValue);
            }
        }

        [XmlElement()]
        public TISISPilotSettings TISISPilot
        {
            get { return mTISISPilot; }
            set
            {
                TISISPilotSettings lOldValue = this.mTISISPilot;
                this.mTISISPilot = value;
                OnPropertyChanged("TISISPilot", lOldValue);
            }
        }

        [XmlElement()]
        public LANBENORSettings LANBENOR
        {
            get { return mLANBENOR; }
            set
            {
                LANBENORSettings lOldValue = this.mLANBENOR;
                this.mLANBENOR = value;
                OnPropertyChanged("LANBENOR", lOldValue);
            }
        }

        [XmlElement()]
        public ExtranetSettings Extranet
        {
            get { return mExtranet; }
            set
            {
                ExtranetSettings lOldValue = this.mExtranet;
                this.mExtranet = value;
                OnPropertyChanged("Extranet", lOldValue);
            }
        }

        [XmlElement()]
        public CalendarSettings Calendar
        {
            get { return mCalendar; }
            set
            {
                var lOldValue = this.mCalendar;
                this.mCalendar = value;
                OnPropertyChanged("Calendar", lOldValue);
            }
        }
        #endregion

        #region INITIALIZATION

        /// <summary>
        /// Constructeur par defaut
        /// </summary>
        public Settings()
            : base()
        {
            // The groups must exist before ResetDefault runs, because ResetDefault calls into each
            // of them without a null check. No update is in progress yet, so these assignments
            // record nothing.
            General = new GeneralSettings();
            Edition = new EditionSettings();
            Home = new HomeSettings();
            Library = new LibrarySettings();
            TISISPilot = new TISISPilotSettings();
            LANBENOR = new LANBENORSettings();
            Extranet = new ExtranetSettings();
            Calendar = new CalendarSettings();

            // This second reset runs General's ResetDefault again, which sets UpdateNotification,
            // UpdateNotificationMessageDismissed, LoadObnotecNews and ContinuousMode back to their
            // defaults over the values the GeneralSettings constructor had copied from
            // SettingsManager. The paths and last selections are kept.
            ResetDefault();
        }
        #endregion

        #region OVERRIDES

        public override void BeginUpdate()
        {
            // Each group starts its own record of old values. The root's record, started last,
            // covers only ConfigurationName and replacements of whole groups.
            General.BeginUpdate();
            Edition.BeginUpdate();
            Home.BeginUpdate();
            Library.BeginUpdate();
            TISISPilot.BeginUpdate();
            LANBENOR.BeginUpdate();
            Extranet.BeginUpdate();
            Calendar.BeginUpdate();

            base.BeginUpdate();
        }

        public override void Commit()
        {
            General.Commit();
            Edition.Commit();
            Home.Commit();
            Library.Commit();
            TISISPilot.Commit();
            LANBENOR.Commit();
            Extranet.Commit();
            Calendar.Commit();

            // The groups are already committed at this point. If the user rights are unsaved, the
            // user is asked whether to export them, and the default button is No.
            if (!UserRightsManager.InstanceOf().AreUserRightsSaved)
            {
                var result = MessageBox.Show(Localization.LocalizationManager.GetLocalizedString("UserRightsSaving"), "", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No);

                if (result == MessageBoxResult.Yes)
                {
                    try
                    {
                        // Only NoAdminUserSet is caught and answered with a warning. Any other
                        // exception leaves this method before base.Commit, so the root would still
                        // be recording.
                        UserRightsManager.InstanceOf().ExportUserRightsEncrypted();
                    }
                    catch (NoAdminUserSet)
                    {
                        var result2 = MessageBox.Show(Localization.LocalizationManager.GetLocalizedString("NoAdminUserSet"), "", MessageBoxButton.OK, MessageBoxImage.Warning);
                    }
                }
            }

            // The root stops recording only after the prompt, and its recorded values remain
            // available until the next BeginUpdate.
            base.Commit();
        }

        public override void RollBack()
        {
            // Each group restores its own recorded values first, and then the root restores any
            // group references replaced during the update. If General was replaced, the rollback
            // applies to the new object, and the old object then returns unchanged.
            General.RollBack();
            Edition.RollBack();
            Home.RollBack();
            Library.RollBack();
            TISISPilot.RollBack();
            LANBENOR.RollBack();
            Extranet.RollBack();
            Calendar.RollBack();

            base.RollBack();
        }

        /// <summary>
        /// The root's own Version and ConfigurationName are not reset here, only the eight groups.
        /// </summary>
        public override void ResetDefault()
        {
            General.ResetDefault();
            Edition.ResetDefault();
            Home.ResetDefault();
            Library.ResetDefault();
            TISISPilot.ResetDefault();
            LANBENOR.ResetDefault();
            Extranet.ResetDefault();
            Calendar.ResetDefault();
        }

        /// <summary>
        /// Every group is cloned here, so the copy shares no group object with the original.
        /// </summary>
        public override object Clone()
        {
            // MemberwiseClone copies the root's fields, including the PropertyChanged subscribers
            // and the update state. Each group is then replaced through its setter, so handlers
            // copied from the original receive these notifications, and a null group stays null in
            // the copy.
            Settings lSettings = (Settings)this.MemberwiseClone();
            lSettings.Edition = (EditionSettings)Edition?.Clone();
            lSettings.General = (GeneralSettings)General?.Clone();
            lSettings.Home = (HomeSettings)Home?.Clone();
            lSettings.Library = (LibrarySettings)Library?.Clone();
            lSettings.LANBENOR = (LANBENORSettings)LANBENOR?.Clone();
            lSettings.TISISPilot = (TISISPilotSettings)TISISPilot?.Clone();
            lSettings.Extranet = (ExtranetSettings)Extranet?.Clone();
            lSettings.Calendar = (CalendarSettings)Calendar?.Clone();

            return lSettings;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Returns true only when the stored Version is below CURRENT_VERSION. A new instance
        /// (version 0) is upgraded from 0 to 1 and returns true, a version of 1 returns false, and
        /// a higher stored version is lowered to 1 without any upgrade and returns false.
        /// </summary>
        public Boolean UpgradeVersion()
        {
            Boolean lUpdateVersion = false;

            if (Version < CURRENT_VERSION)
            {
                UpgradeVersion(Version, CURRENT_VERSION);
                lUpdateVersion = true;
            }

            Version = CURRENT_VERSION;

            return lUpdateVersion;
        }

        /// <summary>
        /// Every group receives the same version pair, and in GeneralSettings this call changes
        /// nothing.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
            General.UpgradeVersion(_CurrentVersion, _NewVersion);
            Edition.UpgradeVersion(_CurrentVersion, _NewVersion);
            Home.UpgradeVersion(_CurrentVersion, _NewVersion);
            Library.UpgradeVersion(_CurrentVersion, _NewVersion);
            TISISPilot.UpgradeVersion(_CurrentVersion, _NewVersion);
            LANBENOR.UpgradeVersion(_CurrentVersion, _NewVersion);
            Extranet.UpgradeVersion(_CurrentVersion, _NewVersion);
            Calendar.UpgradeVersion(_CurrentVersion, _NewVersion);
        }

        #endregion
    }
}
