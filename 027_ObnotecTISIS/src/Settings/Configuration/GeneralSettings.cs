/*
 * Holds the application's general user preferences as a serializable settings object: file paths,
 * update and news flags, auto-save and soft-limit warning options, loop and stop-calculation
 * numbers, and the last choices made in selection dialogs. Nearly every property setter stores the
 * new value and then reports the change through the base class's OnNotify or
 * OnNotifyIgnoreOldValue, under a notification name. The constructor fills in starting values, and
 * ResetDefault restores a subset of them. Clone gives a member-by-member copy.
 * IsTISISHelpInstalled is worked out from the Windows registry and the file system each time it is
 * read, rather than stored.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using Microsoft.Win32;
using Newtonsoft.Json;
using Obnotec.DNCLib;
using Obnotec.TISIS.Common.Logger;
using Obnotec.TISIS.Common.Model;
using Obnotec.TISIS.Common.PathConfiguration;
using Obnotec.TISIS.Settings.Attributes;

namespace Obnotec.TISIS.Settings.Configuration
{
    public partial class GeneralSettings : Common.Settings.SettingBase
    {
        bool _useTISISHelp;
        int _LCID;
        string _tspkUserPath;
        string _partTemplateUserPath;
        bool _updateNotification;
        bool _updateNotificationMessageDismissed;
        bool _loadObnotecNews;
        bool _continousMode;
        string _macroBPath;
        DNCLib.EnumMachineSubtype _lastSelectedMachineSubtype;
        DNCLib.EnumUnit _lastSelectedTemplateUnit;
        EnumIsoType _lastSelectedISOType;
        bool _lastSelectionBAxis;
        bool _lastSelectionBAxisInterpolateType;
        bool _autoSaveEnabled;
        /// <summary>
        /// Unit is not fixed by this code; ResetDefault sets it to 5, and the constructor leaves it
        /// at 0 until ResetDefault runs.
        /// </summary>
        double _autoSaveInterval;
        int _WhileLoopNumber;
        FilterMode _LastFilter;
        string _LastInstalledVersion;
        double _FirstTimeStopCalculation;
        bool _WarningNearSoftLimit;
        double _WarningNearSoftLimitInterval;

        /// <summary>
        /// Paths are assigned through their properties, so their change notifications already fire
        /// during construction. The fields set directly here fire nothing. Auto-save and the
        /// soft-limit warning are not set here, so they start as false and 0 until ResetDefault is
        /// called.
        /// </summary>
        public GeneralSettings()
        {
            // Both paths come from the shared ConfigurationManager instance, so a new object
            // reflects whatever configuration is current at that moment.
            TspkUserPath = ConfigurationManager.GetInstance().GetConfigurationFile(EnumConfigurationPath.TspkPath);
            PartTemplateUserPath = ConfigurationManager.GetInstance().GetConfigurationFile(EnumConfigurationPath.TemplatePath);
            UpdateNotification = true;
            UpdateNotificationMessageDismissed = false;
            LoadObnotecNews = false;
            LastSelectedMachineSubtype = default(DNCLib.EnumMachineSubtype);
            LastSelectedTemplateUnit = default(DNCLib.EnumUnit);
            LastSelectedISOType = default(EnumIsoType);
            // This writes the field rather than the property, so OnNotifyIgnoreOldValue is not
            // raised for this value during construction.
            _lastSelectionBAxisInterpolateType = false;
            ContinuousMode = false;
            MacroBPath = ConfigurationManager.GetInstance().GetConfigurationFile(EnumConfigurationPath.MacroBPath);
            // These two defaults, 10 and 0.25, are the same values ResetDefault assigns, but here
            // they are written without notification.
            _WhileLoopNumber = 10;
            _FirstTimeStopCalculation = 0.25;
        }

        /// <summary>
        /// Excluded from XML serialization because the value is recomputed from the machine's state
        /// on every read.
        /// </summary>
        [XmlIgnore]
        public bool IsTISISHelpInstalled
        {
            get
            {
                try
                {
                    string installPath = "";
                    // Reads under HKEY_LOCAL_MACHINE. If the key does not exist, helpKey is null
                    // and the GetValue call throws, which lands in the catch and yields false.
                    using (var helpKey = Registry.LocalMachine.OpenSubKey(TISISHelpRegistryKey))
                    {
                        // The cast throws if the stored value is not a string, for example a
                        // DWORD, and that case also ends in the catch.
                        installPath = (string)helpKey.GetValue(TISISHelpInstallPathValue);
                    }
                    // A null or empty install path skips the file check and falls through to the
                    // final false. Otherwise the result is true only if the help executable exists
                    // in that folder.
                    if (!string.IsNullOrEmpty(installPath))
                        return File.Exists(Path.Combine(installPath, TISISHelpExecutable));
                }
                catch (Exception)
                {
                    // Any failure, such as missing registry access, a missing key or a wrong value
                    // type, is reported as "not installed" rather than passed to the caller.
                    return false;
                }
                return false;
            }
        }

        [GlobalSettings(false)]
        [IgnoreDefaultSettings(false)]
        public int LCID
        {
            get { return _LCID; }
            set
            {
                // The old value is captured before the field is overwritten so OnNotify can pass
                // it along. The same pattern repeats in the other notifying setters. There is no
                // equality check, so assigning the current value still raises the notification.
                int dummy = _LCID;
                _LCID = value;
                OnNotify(ConfChangedNameConstants.LCIDChangedNotify, dummy);
            }
        }

        [GlobalSettings(false)]
        public string TspkUserPath
        {
            get { return _tspkUserPath; }
            set
            {
                string dummy = _tspkUserPath;
                _tspkUserPath = value;
                OnNotify(ConfChangedNameConstants.TspkUserPathChangedNotify, dummy);
            }
        }

        [GlobalSettings(false)]
        public string PartTemplateUserPath
        {
            get { return _partTemplateUserPath; }
            set
            {
                string dummy = _partTemplateUserPath;
                _partTemplateUserPath = value;
                OnNotify(ConfChangedNameConstants.PartTemplateUserPathChangedNotify, dummy);
            }
        }

        [GlobalSettings(false)]
        public string MacroBPath
        {
            get { return _macroBPath; }
            set
            {
                string dummy = _macroBPath;
                _macroBPath = value;
                // The notification name is a literal and differs from the property name. Any
                // listener matching by name must use this exact string.
                OnNotify("MacroPathChanged", dummy);
            }
        }

        public bool UpdateNotification
        {
            get { return _updateNotification; }
            set
            {
                bool dummy = _updateNotification;
                _updateNotification = value;
                OnNotify(ConfChangedNameConstants.UpdateNotificationChangedNotify, dummy);
            }
        }

        public bool UpdateNotificationMessageDismissed
        {
            get { return _updateNotificationMessageDismissed; }
            set
            {
                bool dummy = _updateNotificationMessageDismissed;
                _updateNotificationMessageDismissed = value;
                OnNotify("UpdateNotificationMessageDismissedChangedNotify", dummy);
            }
        }

        public bool LoadObnotecNews
        {
            get { return _loadObnotecNews; }
            set
            {
                bool dummy = _loadObnotecNews;
                _loadObnotecNews = value;
                OnNotify("LoadObnotecNewsChangedNotify", dummy);
            }
        }

        public bool ContinuousMode
        {
            get { return _continousMode; }
            set
            {
                bool dummy = _continousMode;
                _continousMode = value;
                // This literal must be matched exactly by listeners; its spelling follows the
                // backing field, not the ContinuousMode property.
                OnNotify("ContinousModeChanged", dummy);
            }
        }

        [IgnoreDefaultSettings(false)]
        public DNCLib.EnumMachineSubtype LastSelectedMachineSubtype
        {
            get { return _lastSelectedMachineSubtype; }
            set
            {
                _lastSelectedMachineSubtype = value;
                // The last-selection properties report only that a change happened. No previous
                // value is handed to the notification.
                OnNotifyIgnoreOldValue("LastSelectedMachineSubtypeChanged");
            }
        }

        [IgnoreDefaultSettings(false)]
        public DNCLib.EnumUnit LastSelectedTemplateUnit
        {
            get { return _lastSelectedTemplateUnit; }
            set
            {
                _lastSelectedTemplateUnit = value;
                OnNotifyIgnoreOldValue("LastSelectedTemplateUnitChanged");
            }
        }

        [IgnoreDefaultSettings(false)]
        public EnumIsoType LastSelectedISOType
        {
            get { return _lastSelectedISOType; }
            set
            {
                _lastSelectedISOType = value;
                OnNotifyIgnoreOldValue("LastSelectedISOTypeChanged");
            }
        }

        [IgnoreDefaultSettings(false)]
        public bool LastSelectionBAxis
        {
            get { return _lastSelectionBAxis; }
            set
            {
                _lastSelectionBAxis = value;
                OnNotifyIgnoreOldValue("LastSelectionBAxisChanged");
            }
        }

        [IgnoreDefaultSettings(false)]
        public bool LastSelectionBAxisInterpolateType
        {
            get { return _lastSelectionBAxisInterpolateType; }
            set
            {
                _lastSelectionBAxisInterpolateType = value;
                OnNotifyIgnoreOldValue("LastSelectionBAxisInterpolateTypeChanged");
            }
        }

        public bool WarningNearSoftLimit
        {
            get { return _WarningNearSoftLimit; }
            set
            {
                bool dummy = _WarningNearSoftLimit;
                _WarningNearSoftLimit = value;
                OnNotify("WarningNearSoftLimitChanged", dummy);
            }
        }

        public double WarningNearSoftLimitInterval
        {
            get { return _WarningNearSoftLimitInterval; }
            set
            {
                double dummy = _WarningNearSoftLimitInterval;
                _WarningNearSoftLimitInterval = value;
                OnNotify("WarningNearSoftLimitIntervalChanged", dummy);
            }
        }

        [GlobalSettings(false)]
        public bool AutoSaveEnabled
        {
            get { return _autoSaveEnabled; }
            set
            {
                bool dummy = _autoSaveEnabled;
                _autoSaveEnabled = value;
                OnNotify(ConfChangedNameConstants.AutoSaveEnabledChangedNotify, dummy);
            }
        }

        [GlobalSettings(false)]
        public double AutoSaveInterval
        {
            get { return _autoSaveInterval; }
            set
            {
                double dummy = _autoSaveInterval;
                _autoSaveInterval = value;
                OnNotify(ConfChangedNameConstants.AutoSaveIntervalChangedNotify, dummy);
            }
        }

        public double FirstTimeStopCalculation
        {
            get { return _FirstTimeStopCalculation; }
            set
            {
                double dummy = _FirstTimeStopCalculation;
                _FirstTimeStopCalculation = value;
                OnNotify("GeneralSettingsFirstTimeStopCalculationNotify", dummy);
            }
        }

        public int WhileLoopNumber
        {
            get { return _WhileLoopNumber; }
            set
            {
                int dummy = _WhileLoopNumber;
                _WhileLoopNumber = value;
                OnNotify("GeneralSettingsWhileLoopNumberNotify", dummy);
            }
        }

        [IgnoreDefaultSettings(false)]
        public FilterMode LastFilter
        {
            get { return _LastFilter; }
            set
            {
                FilterMode dummy = _LastFilter;
                _LastFilter = value;
                OnNotify("LastFilterChanged", dummy);
            }
        }

        [IgnoreDefaultSettings(false)]
        public string LastInstalledVersion
        {
            get { return _LastInstalledVersion; }
            // Unlike the other settings, this one raises no notification when it changes.
            set { _LastInstalledVersion = value; }
        }

        public bool UseTISISHelp
        {
            get { return _useTISISHelp; }
            set
            {
                bool dummy = _useTISISHelp;
                _useTISISHelp = value;
                OnNotify("UseTISISHelpChangedNotify", dummy);
            }
        }

        /// <summary>
        /// Every assignment goes through a setter, so each one raises its notification even when
        /// the value is unchanged. Paths, LCID, UseTISISHelp, LastFilter, LastInstalledVersion and
        /// all last selections except LastSelectionBAxis keep their current values.
        /// </summary>
        public override void ResetDefault()
        {
            UpdateNotification = true;
            UpdateNotificationMessageDismissed = false;
            LoadObnotecNews = false;
            ContinuousMode = false;
            LastSelectionBAxis = false;
            // After a reset, auto-save is on with an interval of 5, and soft-limit warnings are on
            // with an interval of 1.
            AutoSaveEnabled = true;
            AutoSaveInterval = 5;
            FirstTimeStopCalculation = 0.25;
            WhileLoopNumber = 10;
            WarningNearSoftLimit = true;
            WarningNearSoftLimitInterval = 1;
        }

        /// <summary>
        /// MemberwiseClone copies the fields declared here by value. Each of them is a value type,
        /// an enum or an immutable string, so changing a property on the copy does not change the
        /// original's fields.
        /// </summary>
        public override object Clone()
        {
            return (GeneralSettings)MemberwiseClone();
        }

        /// <summary>
        /// No migration is performed between setting versions for this class; both version numbers
        /// are ignored.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion) { }

        /// <summary>
        /// The last list filter chosen, stored through LastFilter.
        /// </summary>
        public enum FilterMode
        {
            /// <summary>
            /// Starred, Online and All take the implicit values 0, 1 and 2. CAD = 3 and Failure = 4
            /// continue that same sequence, so the explicit numbers do not shift any member.
            /// </summary>
            Starred,
            Online,
            All
            ,
            // Named by the machine plant tile: machines out of production, and machines in failure.
            CAD = 3,
            Failure = 4
        }
    }
}
