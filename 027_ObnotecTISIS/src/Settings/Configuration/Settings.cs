/*
 * Bundles ten settings sections into one object that serializes as the "Settings" XML root, and
 * passes each lifecycle call on to every section in turn. Each call (begin update, commit, roll
 * back, reset to defaults, clone and version upgrade) is made on the sections first, and then on
 * the base class where the base is called. The constructor must create every section before the
 * defaults are reset, because the reset uses the sections without null checks. Commit also checks
 * the activation state and may ask the user whether to save the current layout. UpgradeVersion
 * compares the stored Version with CURRENT_VERSION, upgrades each section if it is older, and then
 * stamps the current number.
 */
namespace Obnotec.TISIS.Settings.Configuration
{
    using System;
    using Obnotec.TISIS.Settings;
    using Obnotec.TISIS.Common.Settings;
    using System.Diagnostics;
    using System.Windows;
    using Obnotec.TISIS.Settings.Attributes;
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Obnotec.TISIS.Settings.Configuration.Files;
    using System.ComponentModel;
    using global::TISIS.UserRights;
    using global::TISIS.UserRights.Data.Exceptions;
    using Obnotec.TISIS.Common;
    using Obnotec.TISIS.Common.IO;
    using Obnotec.EventLogger;

    /// <summary>
    /// General settings
    /// </summary>
    [XmlRoot("Settings")]
    public partial class Settings : SettingBase
    {
        /// <summary>
        /// Target schema number: a loaded Version below this value makes UpgradeVersion() run the
        /// section upgrades from that version to this one.
        /// </summary>
        public const Int32 CURRENT_VERSION = 1;

        private EditionSettings editionSettingsValue;
        private HomeSettings homeSettingsValue;
        private String configurationNameValue;
        private GeneralSettings generalSettingsValue;
        private LibrarySettings librarySettingsValue;
        private TISISPilotSettings tisisPilotSettingsValue;
        private LANBENORSettings lanbeNorSettingsValue;
        private ExtranetSettings extranetSettingsValue;
        private CalendarSettings calendarSettingsValue;
        private ExternalApplicationSettings externalApplicationSettingsValue;
        private StatusBarSettings statusBarSettings;
        /// <summary>
        /// Neither the constructor nor ResetDefault sets this field, so it stays 0 unless the
        /// serialized data or a caller supplies a value.
        /// </summary>
        private Int32 versionValue;

        public Settings() : base()
        {
            // The sections are assigned through their setters, so each assignment raises a change
            // notification with a null old value.
            this.General = new GeneralSettings();
            this.Edition = new EditionSettings();
            this.Home = new HomeSettings();
            this.Library = new LibrarySettings();
            this.TISISPilot = new TISISPilotSettings();
            this.LANBENOR = new LANBENORSettings();
            this.Extranet = new ExtranetSettings();
            this.Calendar = new CalendarSettings();
            this.ExternalApplicationSettings = new ExternalApplicationSettings();
            this.StatusBar = new StatusBarSettings();
            // Must come after all ten sections are created, since ResetDefault calls each section
            // directly and would throw on a null one.
            this.ResetDefault();
        }

        /// <summary>
        /// Version
        /// </summary>
        [XmlElement()]
        [Obnotec.TISIS.Settings.Attributes.IgnoreDefaultSettings(false)]
        public Int32 Version
        {
            // Unlike every other property here, setting Version raises no change notification.
            get => this.versionValue;
            set => this.versionValue = value;
        }

        /// <summary>
        /// Configuration Name
        /// </summary>
        [XmlElement()]
        [DefaultSettings(true)]
        public String ConfigurationName
        {
            get => this.configurationNameValue;
            set
            {
                // The old value is read before the field is overwritten so the notification can
                // report both states. It is raised even when the new value equals the old one.
                String oldValue = this.configurationNameValue;
                this.configurationNameValue = value;

                this.NotifyPropertyChanged(nameof(this.ConfigurationName), oldValue);
            }
        }

        /// <summary>
        /// General Settings
        /// </summary>
        [XmlElement()]
        public GeneralSettings General
        {
            get => this.generalSettingsValue;
            set
            {
                GeneralSettings oldValue = this.generalSettingsValue;
                this.generalSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.General), oldValue);
            }
        }

        /// <summary>
        /// Edition Settings
        /// </summary>
        [XmlElement()]
        public EditionSettings Edition
        {
            get => this.editionSettingsValue;
            set
            {
                EditionSettings oldValue = this.editionSettingsValue;
                this.editionSettingsValue = value;

                // Uses a string literal rather than nameof, so renaming the property would not
                // update this notification name.
                this.NotifyPropertyChanged("Edition", oldValue);
            }
        }

        /// <summary>
        /// Home Settings
        /// </summary>
        [XmlElement()]
        public HomeSettings Home
        {
            get => this.homeSettingsValue;
            set
            {
                HomeSettings oldValue = this.homeSettingsValue;
                this.homeSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.Home), oldValue);
            }
        }

        /// <summary>
        /// Libraries Settings
        /// </summary>
        [XmlElement()]
        public LibrarySettings Library
        {
            get => this.librarySettingsValue;
            set
            {
                LibrarySettings oldValue = this.librarySettingsValue;
                this.librarySettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.Library), oldValue);
            }
        }

        /// <summary>
        /// TISIS Pilot
        /// </summary>
        [XmlElement()]
        public TISISPilotSettings TISISPilot
        {
            get => this.tisisPilotSettingsValue;
            set
            {
                TISISPilotSettings oldValue = this.tisisPilotSettingsValue;
                this.tisisPilotSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.TISISPilot), oldValue);
            }
        }

        /// <summary>
        /// External Application
        /// </summary>
        [XmlElement()]
        public ExternalApplicationSettings ExternalApplicationSettings
        {
            get => this.externalApplicationSettingsValue;
            set
            {
                ExternalApplicationSettings oldValue = this.externalApplicationSettingsValue;
                this.externalApplicationSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.ExternalApplicationSettings), oldValue);
            }
        }

        /// <summary>
        /// TISIS CAM
        /// </summary>
        [XmlElement()]
        public LANBENORSettings LANBENOR
        {
            get => this.lanbeNorSettingsValue;
            set
            {
                LANBENORSettings oldValue = this.lanbeNorSettingsValue;
                this.lanbeNorSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.LANBENOR), oldValue);
            }
        }

        /// <summary>
        /// TISIS Extranet
        /// </summary>
        [XmlElement()]
        public ExtranetSettings Extranet
        {
            get => this.extranetSettingsValue;
            set
            {
                ExtranetSettings oldValue = this.extranetSettingsValue;
                this.extranetSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.Extranet), oldValue);
            }
        }

        /// <summary>
        /// Calendar
        /// </summary>
        [XmlElement()]
        public CalendarSettings Calendar
        {
            get => this.calendarSettingsValue;
            set
            {
                CalendarSettings oldValue = this.calendarSettingsValue;
                this.calendarSettingsValue = value;

                this.NotifyPropertyChanged(nameof(this.Calendar), oldValue);
            }
        }

        /// <summary>
        /// Status Bar
        /// </summary>
        [XmlElement()]
        public StatusBarSettings StatusBar
        {
            get => this.statusBarSettings;
            set
            {
                StatusBarSettings oldValue = this.statusBarSettings;
                this.statusBarSettings = value;

                this.NotifyPropertyChanged(nameof(this.StatusBar), oldValue);
            }
        }

        /// <summary>
        /// Starts an update on every section before the base, in the same section order that Commit
        /// and RollBack use.
        /// </summary>
        public override void BeginUpdate()
        {
            this.General.BeginUpdate();
            this.Edition.BeginUpdate();
            this.Home.BeginUpdate();
            this.Library.BeginUpdate();
            this.TISISPilot.BeginUpdate();
            this.LANBENOR.BeginUpdate();
            this.Extranet.BeginUpdate();
            this.Calendar.BeginUpdate();
            this.ExternalApplicationSettings.BeginUpdate();
            this.StatusBar.BeginUpdate();

            base.BeginUpdate();
        }

        /// <summary>
        /// Sections are committed before the activation check, so their changes are already
        /// committed whatever the user answers in the prompt.
        /// </summary>
        public override void Commit()
        {
            this.General.Commit();
            this.Edition.Commit();
            this.Home.Commit();
            this.Library.Commit();
            this.TISISPilot.Commit();
            this.LANBENOR.Commit();
            this.Extranet.Commit();
            this.Calendar.Commit();
            this.ExternalApplicationSettings.Commit();
            this.StatusBar.Commit();

            // The prompt runs only when the activation code is not active, and its default button
            // is No. Answering No skips the save and goes straight to base.Commit.
            if (Activation.ActivationCode.IsActive == false)
            {
                if (MessageBox.Show(Obnotec.TISIS.Resource.Converter.GetString("Activation.WarningExit"), "", MessageBoxButton.YesNo, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.Yes)
                {
                    try
                    {
                        // Saves the layout under the current activation code; any of the failures
                        // below is reported, but none stops the commit.
                        Pathes.SaveCurrentLayout(Activation.ActivationCode);
                    }
                    catch (Win32Exception x)
                    {
                        // A Win32Exception gets the localized layout-save error message and is
                        // written to the event log.
                        MessageBox.Show(Obnotec.TISIS.Resource.Converter.GetString("Settings.Message.ErrorOnSaveLayout"), "", false);
                        EventLogBase<Settings>.Instance.Error(x, (Int16)EventIdentifier.Exception, EventLogEntryType.Error, AllUsers: false);
                    }
                    catch (UnauthorizedAccessException x)
                    {
                        // Access denied during the save is reported and logged the same way as a
                        // Win32Exception.
                        MessageBox.Show(Obnotec.TISIS.Resource.Converter.GetString("Settings.Message.ErrorOnSaveLayout"), "", false);
                        EventLogBase<Settings>.Instance.Error(x, (Int16)EventIdentifier.Exception, EventLogEntryType.Error, AllUsers: false);
                    }
                    catch (NoAdminUserSet x)
                    {
                        // From here on, the dialogs pass explicit OK buttons and an error icon,
                        // unlike the two catches above.
                        MessageBox.Show(Obnotec.TISIS.Resource.Converter.GetString("Settings.Message.ErrorOnSaveLayout"), "", MessageBoxButton.OK, MessageBoxImage.Error, false);
                        EventLogBase<Settings>.Instance.Error(x, (Int16)EventIdentifier.Exception, EventLogEntryType.Error, AllUsers: false);
                    }
                    catch (ArgumentException x)
                    {
                        MessageBox.Show(Obnotec.TISIS.Resource.Converter.GetString("Settings.Message.ErrorOnSaveLayout"), "", MessageBoxButton.OK, MessageBoxImage.Error, false);
                        EventLogBase<Settings>.Instance.Error(x, (Int16)EventIdentifier.Exception, EventLogEntryType.Error, AllUsers: false);
                    }
                    catch (Exception x)
                    {
                        // Any other exception shows its type, message and stack trace in the
                        // dialog rather than the localized text. It is still logged and not
                        // rethrown.
                        MessageBox.Show("Exception type: " + x.GetType() + " Exception message: " + x.Message + " Stack trace: " + x.StackTrace, "", false);
                        EventLogBase<Settings>.Instance.Error(x, (Int16)EventIdentifier.Exception, EventLogEntryType.Error, AllUsers: false);
                    }
                }
            }

            // Always reached, because every exception from the layout save is caught above.
            base.Commit();
        }

        /// <summary>
        /// Rolls back every section first, then the base, matching the order of BeginUpdate and
        /// Commit.
        /// </summary>
        public override void RollBack()
        {
            this.General.RollBack();
            this.Edition.RollBack();
            this.Home.RollBack();
            this.Library.RollBack();
            this.TISISPilot.RollBack();
            this.LANBENOR.RollBack();
            this.Extranet.RollBack();
            this.Calendar.RollBack();
            this.ExternalApplicationSettings.RollBack();
            this.StatusBar.RollBack();

            base.RollBack();
        }

        /// <summary>
        /// Resets only the ten sections. A section set to null through its setter makes this throw
        /// a NullReferenceException.
        /// </summary>
        public override void ResetDefault()
        {
            this.General.ResetDefault();
            this.Edition.ResetDefault();
            this.Home.ResetDefault();
            this.Library.ResetDefault();
            this.TISISPilot.ResetDefault();
            this.LANBENOR.ResetDefault();
            this.Extranet.ResetDefault();
            this.Calendar.ResetDefault();
            this.ExternalApplicationSettings.ResetDefault();
            this.StatusBar.ResetDefault();
        }
        
        public override Object Clone()
        {
            // The cast requires base.Clone to return a Settings instance; any other type throws
            // InvalidCastException.
            Settings settings = (Settings) base.Clone();

            // Each section is replaced with that section's own Clone result, so the copy does not
            // keep references to this instance's section objects. The null-conditional keeps a
            // null section null instead of throwing, and each assignment raises a notification on
            // the clone.
            settings.Edition = (EditionSettings) this.Edition?.Clone();
            settings.General = (GeneralSettings) this.General?.Clone();
            settings.Home = (HomeSettings) this.Home?.Clone();
            settings.Library = (LibrarySettings) this.Library?.Clone();
            settings.LANBENOR = (LANBENORSettings) this.LANBENOR?.Clone();
            settings.TISISPilot = (TISISPilotSettings) this.TISISPilot?.Clone();
            settings.Extranet = (ExtranetSettings) this.Extranet?.Clone();
            settings.Calendar = (CalendarSettings) this.Calendar?.Clone();
            settings.ExternalApplicationSettings = (ExternalApplicationSettings) this.ExternalApplicationSettings?.Clone();
            settings.StatusBar = (StatusBarSettings) this.StatusBar?.Clone();

            return settings;
        }

        /// <summary>
        /// Example: a stored Version of 0 calls UpgradeVersion(0, 1) on every section, sets Version
        /// to 1 and returns true. A second call then returns false.
        /// </summary>
        public Boolean UpgradeVersion()
        {
            Boolean result = false;

            // An equal or higher stored version skips the section upgrades.
            if (this.Version < Settings.CURRENT_VERSION)
            {
                this.UpgradeVersion(this.Version, Settings.CURRENT_VERSION);
                result = true;
            }

            // Runs in every case, so a stored Version above CURRENT_VERSION, such as 2, is lowered
            // to 1 and the method returns false.
            this.Version = Settings.CURRENT_VERSION;
            return result;
        }
        
        /// <summary>
        /// Passes the same from/to pair to every section, in the same order as BeginUpdate. It does
        /// not change Version, so calling it directly leaves the stored number as it was.
        /// </summary>
        public override void UpgradeVersion(Int32 _CurrentVersion, Int32 _NewVersion)
        {
            this.General.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.Edition.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.Home.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.Library.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.TISISPilot.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.LANBENOR.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.Extranet.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.Calendar.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.ExternalApplicationSettings.UpgradeVersion(_CurrentVersion, _NewVersion);
            this.StatusBar.UpgradeVersion(_CurrentVersion, _NewVersion);
        }
    }
}
