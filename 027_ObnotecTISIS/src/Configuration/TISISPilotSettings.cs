using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Obnotec.TISIS.Pilot;
using TISIS.MachineBackend.Access.Alarm;

namespace Obnotec.TISIS.Configuration
{
    /// <summary>
    /// Special settings for TISIS Pilot
    /// </summary>
    public class TISISPilotSettings : SettingBase
    {
        public static readonly string MY_PART_DIRECTORY = @"MyPartDirectory";
        private static readonly string DEFAULT_CALIBRATION_APP_PATH = @"C:\TISIS\INTERRCAM\CamCalibration.exe";

        /// <summary>
        /// Collections are created here, not in field initialisers, so that XML deserialisation
        /// finds them non-null and appends loaded items to them.
        /// </summary>
        public TISISPilotSettings()
        {
            _ExternalApplications = new ObservableCollection<ExternalApplication>();
            _DockLaunchers = new ObservableCollection<string>();
            _ExcludeMessageOps = new ObservableCollection<long>();
            _ErrorExclusions = new ObservableCollection<ErrorExclusion>();
            ScreenSaverWait = default(EnumScreenSaverWait);
            // The default part directory is the symbolic name in MY_PART_DIRECTORY, not a full
            // path; resolving it to a folder is left to the code that reads it.
            DefaultPartDirectory = MY_PART_DIRECTORY;
            DefaultCalibrationAppPath = DEFAULT_CALIBRATION_APP_PATH;
            SaveAsFromUsb = false;
            WarningIfNotActivated = false;
            MachiningShowBottomPane = true;
            MachiningShowPositionPane = true;
            MachiningShowMacroDebugger = true;
            LastIsActiveCalculModePopupState = false;
            SynchronizeCursors = true;
            // The culture name is taken from the thread running the constructor, so the default
            // follows whatever culture is current at load time (for example "fr-BE").
            KeyboardCultureUsed = CultureInfo.CurrentCulture.Name;
            // The field is set directly, so no change notification is raised for the default
            // delay.
            _DelayScreenShot = 1000; // ms
        }

        /// <summary>
        /// list of applications that can be launched in dock
        /// </summary>
        [XmlArrayItem("Application")]
        [XmlArray]
        public ObservableCollection<ExternalApplication> ExternalApplications
        {
            get { return _ExternalApplications; }
            set { _ExternalApplications = value; OnPropertyChanged("ExternalApplications"); }
        }
        private ObservableCollection<ExternalApplication> _ExternalApplications;

        /// <summary>
        /// list of dock launchers
        /// </summary>
        [XmlArrayItem("Launcher")]
        [XmlArray]
        public ObservableCollection<string> DockLaunchers
        {
            get { return _DockLaunchers; }
            set { _DockLaunchers = value; OnPropertyChanged("DockLaunchers"); }
        }
        private ObservableCollection<string> _DockLaunchers;

        /// <summary>
        /// Excluded messages id
        /// </summary>
        [XmlArrayItem("ExcludeMessageOps")]
        [XmlArray]
        public ObservableCollection<long> ExcludeMessageOps
        {
            get { return _ExcludeMessageOps; }
            set { _ExcludeMessageOps = value; OnPropertyChanged("ExcludeMessageOps"); }
        }
        private ObservableCollection<long> _ExcludeMessageOps;

        /// <summary>
        /// Excluded errors number and type
        /// </summary>
        [XmlArrayItem("ErrorExclusion")]
        [XmlArray]
        public ObservableCollection<ErrorExclusion> ErrorExclusions
        {
            get { return _ErrorExclusions; }
            set { _ErrorExclusions = value; OnPropertyChanged("ErrorExclusions"); }
        }
        private ObservableCollection<ErrorExclusion> _ErrorExclusions;

        /// <summary>
        /// TCP path to get the TCP date and time
        /// </summary>
        public string TCPDualPath
        {
            get { return _TCPDualPath; }
            set
            {
                _TCPDualPath = value;
                OnPropertyChanged("TCPDualPath");
            }
        }
        private string _TCPDualPath; // TCP path to get the TCP date and time

        /// <summary>
        /// to wait before screen saver on PASCAL HMI is activated
        /// </summary>
        [XmlElement]
        public EnumScreenSaverWait ScreenSaverWait
        {
            get { return _ScreenSaverWait; }
            // The previous value is passed on with the notification, so listeners can compare old
            // and new screen-saver delays.
            set { EnumScreenSaverWait Last = _ScreenSaverWait; _ScreenSaverWait = value; OnPropertyChanged("ScreenSaverWait", Last); }
        }
        private EnumScreenSaverWait _ScreenSaverWait;

        /// <summary>
        /// Default part directory
        /// </summary>
        [XmlElement]
        public string DefaultPartDirectory
        {
            get { return _DefaultPartDirectory; }
            set { string Last = _DefaultPartDirectory; _DefaultPartDirectory = value; OnPropertyChanged("DefaultPartDirectory", Last); }
        }
        private string _DefaultPartDirectory;

        /// <summary>
        /// Laste opened directory
        /// directory of the last opened file
        /// </summary>
        [XmlElement]
        public string LastOpenedDirectory
        {
            // LastOpenedDirectory holds the last browsed folder, so that DefaultPartDirectory can
            // stay the fixed setting and is never overwritten by browsing.
            get { return _LastOpenedDirectory; }   // used to save the last opened part or machining because DefaultPartDirectory must be always in settings
            set { _LastOpenedDirectory = value; OnPropertyChanged("LastOpenedDirectory"); }
        }
        private string _LastOpenedDirectory;

        /// <summary>
        /// Calibration app path
        /// defaut install on C:\TISIS\INTERRCAM\CamCalibration.exe
        /// </summary>
        [XmlElement]
        public string DefaultCalibrationAppPath
        {
            get { return _DefaultCalibrationAppPath; }
            set { _DefaultCalibrationAppPath = value; OnPropertyChanged("DefaultCalibrationAppPath"); }
        }
        private string _DefaultCalibrationAppPath;    // default install on C:\TISIS\INTERRCAM\CamCalibration.exe

        /// <summary>
        /// If true, authorize save as from usb
        /// </summary>
        [XmlElement]
        public bool SaveAsFromUsb
        {
            get { return _SaveAsFromUsb; }
            set { bool Last = _SaveAsFromUsb; _SaveAsFromUsb = value; OnPropertyChanged("SaveAsFromUsb", Last); }
        }
        private bool _SaveAsFromUsb;

        /// <summary>
        /// true to get warning if machine is not activated to validate options
        /// </summary>
        [XmlElement]
        public bool WarningIfNotActivated
        {
            get { return _WarningIfNotActivated; }
            set { bool Last = _WarningIfNotActivated; _WarningIfNotActivated = value; OnPropertyChanged("WarningIfNotActivated", Last); }
        }
        private bool _WarningIfNotActivated;

        /// <summary>
        /// To synchronize scroll bar between the two machining comparator
        /// </summary>
        [XmlElement]
        public bool SynchronizeCursors
        {
            get { return _SynchronizeCursors; }
            set { _SynchronizeCursors = value; OnPropertyChanged("SynchronizeCursors"); }
        }
        private bool _SynchronizeCursors;

        /// <summary>
        /// Maximum time between the click and the screenshot (ms)
        /// </summary>
        [XmlElement]
        public int DelayScreenShot
        {
            get { return _DelayScreenShot; }
            set { _DelayScreenShot = value; OnPropertyChanged("DelayScreenShot"); }
        }
        private int _DelayScreenShot;

        /// <summary>
        /// Laste opened file
        /// </summary>
        [XmlElement]
        public string LastOpenedFile
        {
            get { return _LastOpenedFile; }
            // This setter raises no change notification, unlike most properties here, so bindings
            // are not refreshed when the last opened file changes.
            set { _LastOpenedFile = value; }
        }
        private string _LastOpenedFile;

        /// <summary>
        /// Last machining selected
        /// </summary>
        [XmlElement]
        public string LastMachiningFile
        {
            get { return _LastMachiningFile; }
            set { _LastMachiningFile = value; }
        }
        private string _LastMachiningFile;

        /// <summary>
        /// True to show length and diameter control pane
        /// </summary>
        [XmlElement]
        public bool MachiningShowPositionPane
        {
            get { return _MachiningShowPositionPane; }
            set { _MachiningShowPositionPane = value; OnPropertyChanged("MachiningShowPositionPane"); }
        }
        private bool _MachiningShowPositionPane;

        /// <summary>
        /// True to show macro debugger
        /// </summary>
        [XmlElement]
        public bool MachiningShowMacroDebugger
        {
            get { return _MachiningShowMacroDebugger; }
            set { _MachiningShowMacroDebugger = value; OnPropertyChanged("MachiningShowMacroDebugger"); }
        }
        private bool _MachiningShowMacroDebugger;

        /// <summary>
        /// True to show machining bottom pane
        /// </summary>
        [XmlElement]
        public bool MachiningShowBottomPane
        {
            get { return _MachiningShowBottomPane; }
            set { _MachiningShowBottomPane = value; OnPropertyChanged("MachiningShowBottomPane"); }
        }
        private bool _MachiningShowBottomPane;

        /// <summary>
        /// Keyboard culture info name used (fr-BE for example)
        /// </summary>
        [XmlElement]
        public string KeyboardCultureUsed
        {
            get { return _KeyboardCultureUsed; }
            set { _KeyboardCultureUsed = value; OnPropertyChanged("KeyboardCultureUsed"); }
        }
        private string _KeyboardCultureUsed;

        /// <summary>
        /// Tool display machining type
        /// </summary>
        [XmlElement]
        public int LastDisplayType
        {
            get { return _LastDisplayType; }
            // LastDisplayType and PhysicalDisplayMode also skip notification; they are written and
            // read only as stored state.
            set { _LastDisplayType = value; }
        }
        private int _LastDisplayType;

        /// <summary>
        /// Direction of the part on the physic screen
        /// RTD or TTD or RTG or TTG
        /// If not set, auto (previous behaviour)
        /// </summary>
        [XmlElement]
        public string PhysicalDisplayMode
        {
            get { return _PhysicalDisplayMode; }
            set { _PhysicalDisplayMode = value; }
        }
        /// <summary>
        /// A null or unset value means automatic orientation; otherwise one of RTD, TTD, RTG or TTG
        /// is expected.
        /// </summary>
        private string _PhysicalDisplayMode;

        /// <summary>
        /// Display or not the popup when calcul mode is clicked
        /// </summary>
        [XmlElement]
        public bool LastIsActiveCalculModePopupState
        {
            get { return _LastIsActiveCalculModePopupState; }
            set { _LastIsActiveCalculModePopupState = value; OnPropertyChanged("LastIsActiveCalculModePopupState"); }
        }
        private bool _LastIsActiveCalculModePopupState;

        /// <summary>
        /// reset to default values
        /// </summary>
        public override void ResetDefault()
        {
            // ResetDefault leaves DockLaunchers, TCPDualPath, the calibration path,
            // WarningIfNotActivated, the pane flags and the last-opened fields as they are.
            ExternalApplications = new ObservableCollection<ExternalApplication>();
            // The old exclusion list is replaced through the field, so no ExcludeMessageOps
            // notification is raised here.
            _ExcludeMessageOps = new ObservableCollection<long>();
            // ErrorExclusions is replaced before the default entry is added, so the list holds
            // exactly that single entry after a reset.
            ErrorExclusions = new ObservableCollection<ErrorExclusion>();
            // add default microStop setting for this error (1142) which appear only from time to time
            ErrorExclusions.Add(new ErrorExclusion() { Number = 1142, Type = EnumAlarmType.MICROSTOP, Description = "Arrêt automatique par changement de C.0118. [magnetic cartridge breakage]" });
            ScreenSaverWait = default(EnumScreenSaverWait);
            DefaultPartDirectory = MY_PART_DIRECTORY;
            SaveAsFromUsb = false;
            LastIsActiveCalculModePopupState = false;
            SynchronizeCursors = true;
            KeyboardCultureUsed = CultureInfo.CurrentCulture.Name;
            // As in the constructor, the delay is written to the field and raises no notification.
            _DelayScreenShot = 1000; // ms
        }

        /// <summary>
        /// clone the current instance
        /// </summary>
        /// <returns></returns>
        public override object Clone()
        {
            // The new instance starts with constructor defaults. Any property that is not copied
            // below keeps those defaults instead of the source values.
            TISISPilotSettings _New = new TISISPilotSettings();

            // Applications and exclusions are cloned item by item, so editing the copy does not
            // change the source lists. Launchers are strings, so copying the references is enough.
            foreach (ExternalApplication app in ExternalApplications)
                _New.ExternalApplications.Add((ExternalApplication)app.Clone());

            foreach (string s in DockLaunchers)
                _New.DockLaunchers.Add(s);

            // ExcludeMessageOps is not copied; after an upgrade it is expected to be empty.
            foreach (ErrorExclusion e in ErrorExclusions)
                _New.ErrorExclusions.Add((ErrorExclusion)e.Clone());

            // The scalar settings are carried over.
            _New.ScreenSaverWait = ScreenSaverWait;
            _New.DefaultPartDirectory = DefaultPartDirectory;
            _New.SaveAsFromUsb = SaveAsFromUsb;
            _New.WarningIfNotActivated = WarningIfNotActivated;
            _New.SynchronizeCursors = SynchronizeCursors;
            _New.TCPDualPath = TCPDualPath;
            _New.LastOpenedDirectory = LastOpenedDirectory;
            _New.DefaultCalibrationAppPath = DefaultCalibrationAppPath;
            _New.DelayScreenShot = DelayScreenShot;
            _New.LastOpenedFile = LastOpenedFile;
            _New.LastMachiningFile = LastMachiningFile;
            _New.MachiningShowPositionPane = MachiningShowPositionPane;
            _New.MachiningShowMacroDebugger = MachiningShowMacroDebugger;
            _New.MachiningShowBottomPane = MachiningShowBottomPane;
            _New.KeyboardCultureUsed = KeyboardCultureUsed;
            _New.LastDisplayType = LastDisplayType;
            _New.PhysicalDisplayMode = PhysicalDisplayMode;
            _New.LastIsActiveCalculModePopupState = LastIsActiveCalculModePopupState;

            return _New;
        }

        /// <summary>
        /// Upgrades the version of a machine setting to a newer version
        /// </summary>
        /// <param name="_CurrentVersion"></param>
        /// <param name="_NewVersion"></param>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
            // this modification should add new ErrorExclusion instance from a simple number
            // description is empty for the moment, run the function resetdefault to have
            // the descriptions for default numbers
            if ((_CurrentVersion == 0))
            {
                // An empty old list adds nothing but still goes through the Clear below.
                foreach (long number in _ExcludeMessageOps)
                {
                    // add the error with type macrostop
                    if (!_ErrorExclusions.Any(e => e.Number == number && e.Type == EnumAlarmType.MACROSTOP))
                    {
                        // Description is left unset. The cast to int truncates any stored value
                        // outside the int range.
                        _ErrorExclusions.Add(new ErrorExclusion()
                        {
                            Number = (int)number,
                            Type = EnumAlarmType.MACROSTOP,
                        });
                    }
                }
                // clear the previous list (useless to resave)
                _ExcludeMessageOps.Clear();
            }
        }
    }
}
