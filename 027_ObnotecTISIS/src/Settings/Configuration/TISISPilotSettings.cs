/*
 * Holds the pilot application's user settings as an XML-serializable object derived from
 * SettingBase. It keeps collections of external applications, dock launchers and error exclusions,
 * along with part directories, the screen saver delay, alarm notification delays and colors,
 * report parameters, keyboard values and machining pane flags. The constructor fills the first-run
 * defaults, and ResetDefault reapplies a partly different set of defaults and seeds the exclusion
 * lists. Clone builds a fresh instance through the constructor, then copies values and collection
 * items into it, and UpgradeVersion migrates the older ExcludeMessageOps list into
 * ErrorExclusions. Most setters report changes through RaisePropertyChanged, some passing the
 * previous value as a second argument.
 */
using Obnotec.TISIS.Common.Settings;
using Obnotec.TISIS.Settings.Attributes;
using Obnotec.TISIS.UserRight;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;
using System.Xml.Serialization;
using Obnotec.TISIS.Pilot;
using Obnotec.TISIS.Common;
using TISIS.MachineBackend.Access.Alarm;
using Obnotec.TISIS.Keyboard.Common.Enum;

namespace Obnotec.TISIS.Settings.Configuration
{
    /// <summary>
    /// Properties without an explicit element name are serialized under their own property name, so
    /// renaming one changes the XML element it is read from and written to.
    /// </summary>
    public class TISISPilotSettings : SettingBase
    {
        /// <summary>
        /// Public relative part folder used as the DefaultPartDirectory default in both the
        /// constructor and ResetDefault, and as the initial LastOpenedDirectory.
        /// </summary>
        public static readonly string MY_PART_DIRECTORY = "/Part";
        private static readonly string PART_EXTENSION = ".iso";

        /// <summary>
        /// Creates every collection before anything else, so a freshly built instance never holds a
        /// null collection; Clone depends on this when it adds items to the copy.
        /// </summary>
        public TISISPilotSettings() : base()
        {
            ExternalApplications = new ObservableCollection<ExternalApplication>();
            DockLaunchers = new ObservableCollection<string>();
            ExcludeMessageOps = new ObservableCollection<long>();
            ErrorExclusions = new ObservableCollection<ErrorExclusion>();
            ScreenSaverWait = EnumScreenSaverWait.TwentyMinutes;
            DefaultPartDirectory = MY_PART_DIRECTORY;
            // Must follow the DefaultPartDirectory assignment because it copies that property, so
            // both start as "/Part"; swapping the two lines would leave this one null.
            LastOpenedDirectory = DefaultPartDirectory;
            SaveAsFromUsb = true;
            WarningIfNotActivated = true;
            // The first-run value comes from ProcessorHelper.Instance.Database, while ResetDefault
            // forces false, so a fresh instance and a reset one can differ here.
            SynchronizeCursors = ProcessorHelper.Instance.Database;
            LastIsActiveCalculModePopupState = true;
            DelayScreenShot = 3;
            DelayDisplayNCAlarm = 3;
            MachiningShowBottomPane = true;
            MachiningShowMacroDebugger = true;
            MachiningShowPositionPane = true;
            // ColorConverter parses the ARGB hex string and returns object, hence the cast; the
            // leading FF is a fully opaque alpha.
            ColorNotificationAlarmNc = (Color) ColorConverter.ConvertFromString("#FFD3CF70");
            ColorNotificationMessageNc = (Color)ColorConverter.ConvertFromString("#FFA1FCFF");
            ReportSubsidiary = EnumSubsidiary.Axis;
        }

        /// <summary>
        /// XmlArray writes the collection as one element named after the property, with each item
        /// as an Application child. Replacing the collection raises PropertyChanged, but adding or
        /// removing items only raises the collection's own CollectionChanged.
        /// </summary>
        [XmlArray, XmlArrayItem("Application")]
        public ObservableCollection<ExternalApplication> ExternalApplications
        {
            get { return _ExternalApplications; }
            set
            {
                _ExternalApplications = value;
                RaisePropertyChanged("ExternalApplications");
            }
        }
        private ObservableCollection<ExternalApplication> _ExternalApplications;

        [XmlArray, XmlArrayItem("Launcher")]
        public ObservableCollection<string> DockLaunchers
        {
            get { return _DockLaunchers; }
            set
            {
                _DockLaunchers = value;
                RaisePropertyChanged("DockLaunchers");
            }
        }
        private ObservableCollection<string> _DockLaunchers;

        /// <summary>
        /// Older list of bare message codes; for version 0 data, UpgradeVersion moves its entries
        /// into ErrorExclusions and then empties it.
        /// </summary>
        [XmlArray, XmlArrayItem("ExcludeMessageOps")]
        public ObservableCollection<long> ExcludeMessageOps
        {
            get { return _ExcludeMessageOps; }
            set
            {
                _ExcludeMessageOps = value;
                RaisePropertyChanged("ExcludeMessageOps");
            }
        }
        private ObservableCollection<long> _ExcludeMessageOps;

        [XmlArray, XmlArrayItem("ErrorExclusion")]
        public ObservableCollection<ErrorExclusion> ErrorExclusions
        {
            get { return _ErrorExclusions; }
            set
            {
                _ErrorExclusions = value;
                RaisePropertyChanged("ErrorExclusions");
            }
        }
        private ObservableCollection<ErrorExclusion> _ErrorExclusions;

        /// <summary>
        /// Carries no XML attribute, but XmlSerializer still writes public read/write properties,
        /// so this is stored as an element named TCPDualPath.
        /// </summary>
        public string TCPDualPath
        {
            get { return _TCPDualPath; }
            set
            {
                _TCPDualPath = value;
                RaisePropertyChanged("TCPDualPath");
            }
        }
        private string _TCPDualPath;

        [XmlElement]
        public EnumScreenSaverWait ScreenSaverWait
        {
            get { return _ScreenSaverWait; }
            set
            {
                // Captures the old value before overwriting it, so the two-argument
                // RaisePropertyChanged overload receives the previous setting along with the name;
                // DefaultPartDirectory, SaveAsFromUsb and WarningIfNotActivated follow the same
                // pattern.
                var saved = _ScreenSaverWait;
                _ScreenSaverWait = value;
                RaisePropertyChanged("ScreenSaverWait", saved);
            }
        }
        private EnumScreenSaverWait _ScreenSaverWait;

        // Emplacement par défaut de sélection des pièces
        [XmlElement]
        public string DefaultPartDirectory
        {
            get { return _DefaultPartDirectory; }
            set
            {
                string saved = _DefaultPartDirectory;
                _DefaultPartDirectory = value;
                RaisePropertyChanged("DefaultPartDirectory", saved);
            }
        }
        private string _DefaultPartDirectory;

        // Dernier chemin d'acces au fichier précedemment sauvegarder et dernier ouvert
        [IgnoreDefaultSettings(false)]
        [XmlElement]
        public string LastOpenedDirectory
        {
            get { return _LastOpenedDirectory; }
            set
            {
                _LastOpenedDirectory = value;
                RaisePropertyChanged("LastOpenedDirectory");
            }
        }
        private string _LastOpenedDirectory;

        [IgnoreDefaultSettings(false)]
        [GlobalSettings(false)]
        [XmlElement]
        public string DefaultCalibrationAppPath//calibration process' name
        {
            get { return _DefaultCalibrationAppPath; }
            set
            {
                _DefaultCalibrationAppPath = value;
                RaisePropertyChanged("DefaultCalibrationAppPath");
            }
        }
        private string _DefaultCalibrationAppPath;

        [XmlElement]
        public bool SaveAsFromUsb
        {
            get { return _SaveAsFromUsb; }
            set
            {
                bool saved = _SaveAsFromUsb;
                _SaveAsFromUsb = value;
                RaisePropertyChanged("SaveAsFromUsb", saved);
            }
        }
        private bool _SaveAsFromUsb;

        [XmlElement]
        public bool WarningIfNotActivated // Toast on off
        {
            get { return _WarningIfNotActivated; }
            set
            {
                bool saved = _WarningIfNotActivated;
                _WarningIfNotActivated = value;
                RaisePropertyChanged("WarningIfNotActivated", saved);
            }
        }
        private bool _WarningIfNotActivated;

        [XmlElement]
        public bool SynchronizeCursors // Synchronize files loaded in machining and programming 
        {
            get { return _SynchronizeCursors; }
            set
            {
                _SynchronizeCursors = value;
                RaisePropertyChanged("SynchronizeCursors");
            }
        }
        private bool _SynchronizeCursors;

        [XmlElement]
        public int DelayScreenShot // Time in second we want to display login screen
        {
            get { return _DelayScreenShot; }
            set
            {
                _DelayScreenShot = value;
                RaisePropertyChanged("DelayScreenShot");
            }
        }
        private int _DelayScreenShot;

        [GlobalSettings(false)]
        [IgnoreDefaultSettings(false)]
        [XmlElement]
        public EnumSubsidiary ReportSubsidiary // Dept that's reported when an event occurs in an Alarm (to logistic software on side on backend)                
        {
            get { return _ReportSubsidiary; }
            set
            {
                _ReportSubsidiary = value;
                RaisePropertyChanged("ReportSubsidiary");
            }
        }
        private EnumSubsidiary _ReportSubsidiary;

        [IgnoreDefaultSettings(false)]
        [XmlElement]
        [GlobalSettings(false)]
        public int MaxAlarmReport // Max number to keep in database to report in logistic sofware
        {
            get { return _MaxAlarmReport; }
            set
            {
                _MaxAlarmReport = value;
                RaisePropertyChanged("MaxAlarmReport");
            }
        }
        private int _MaxAlarmReport;

        [GlobalSettings(false)]
        [IgnoreDefaultSettings(false)]
        [XmlElement]
        public int HowManyDaysBeforeReport // Days of logs to keep before to report in logistic software
        {
            get { return _HowManyDaysBeforeReport; }
            set
            {
                _HowManyDaysBeforeReport = value;
                RaisePropertyChanged("HowManyDaysBeforeReport");
            }
        }
        private int _HowManyDaysBeforeReport;

        [XmlElement]
        public int DelayDisplayNCAlarm
        {
            get { return _DelayDisplayAlarm; }
            set
            {
                // The only setter here that skips equal values: assigning the current delay, for
                // example 3 over 3, raises no notification, while the other notifying setters fire
                // on every assignment.
                if (value == _DelayDisplayAlarm)
                    return;
                _DelayDisplayAlarm = value;
                RaisePropertyChanged("DelayDisplayNCAlarm");
            }
        }
        private int _DelayDisplayAlarm;// Time in second we want to display alarm nc

        [XmlElement]
        public Color ColorNotificationAlarmNc // Color for notif of alarm (intern and extern) Default: yellow = FFD3CF70
        {
            get { return _ColorNotificationAlarmNc; }
            set
            {
                _ColorNotificationAlarmNc = value;
                RaisePropertyChanged("ColorNotificationAlarmNc");
            }
        }
        private Color _ColorNotificationAlarmNc;

        [XmlElement]
        public Color ColorNotificationMessageNc // Color for notif of message (intern and extern) Default Blue = FFA1FCFF 
        {
            get { return _ColorNotificationMessageNc; }
            set
            {
                _ColorNotificationMessageNc = value;
                RaisePropertyChanged("ColorNotificationMessageNc");
            }
        }
        private Color _ColorNotificationMessageNc;

        [GlobalSettings(false)]
        [XmlElement]
        [IgnoreDefaultSettings(false)]
        public string LastOpenedFile
        {
            // Backed by _LastFilePathJson. This setter, like those of LastMachiningFile and
            // PhysicalDisplayMode, raises no change notification, so PropertyChanged listeners are
            // not told when it changes.
            get { return _LastFilePathJson; }
            set
            {
                _LastFilePathJson = value;
            }
        }
        private string _LastFilePathJson;

        [IgnoreDefaultSettings(false)]
        [GlobalSettings(false)]
        [XmlElement]
        public string LastMachiningFile
        {
            get { return _LastMachiningFile; }
            set
            {
                _LastMachiningFile = value;
            }
        }
        private string _LastMachiningFile;

        //Simulateur : Graph Menu

        [XmlElement]
        public bool MachiningShowPositionPane
        {
            get { return _MachiningShowPositionPane; }
            set
            {
                _MachiningShowPositionPane = value;
                RaisePropertyChanged("MachiningShowPositionPane");
            }
        }
        private bool _MachiningShowPositionPane;

        [XmlElement]
        public bool MachiningShowMacroDebugger
        {
            get { return _MachiningShowMacroDebugger; }
            set
            {
                _MachiningShowMacroDebugger = value;
                RaisePropertyChanged("MachiningShowMacroDebugger");
            }
        }
        private bool _MachiningShowMacroDebugger;

        [XmlElement]
        public bool MachiningShowBottomPane
        {
            get { return _MachiningShowBottomPane; }
            set
            {
                _MachiningShowBottomPane = value;
                RaisePropertyChanged("MachiningShowBottomPane");
            }
        }
        private bool _MachiningShowBottomPane;

        [GlobalSettings(false)]
        [XmlElement]
        [IgnoreDefaultSettings(false)]
        public string KeyboardCultureUsed
        {
            get { return _KeyboardCultureUsed; }
            set
            {
                _KeyboardCultureUsed = value;
                RaisePropertyChanged("KeyboardCultureUsed");
            }
        }
        private string _KeyboardCultureUsed;

        [XmlElement]
        public string PhysicalDisplayMode//physical clavier 
        {
            get { return _PhysicalDisplayMode; }
            set { _PhysicalDisplayMode = value; }
        }
        private string _PhysicalDisplayMode;


        [IgnoreDefaultSettings(false)]
        [XmlElement]
        public bool LastIsActiveCalculModePopupState
        {
            get { return _LastIsActiveCalculModePopupState; }
            set
            {
                _LastIsActiveCalculModePopupState = value;
                RaisePropertyChanged("LastIsActiveCalculModePopupState");
            }
        }
        private bool _LastIsActiveCalculModePopupState;

        /// <summary>
        /// Restores defaults for only a subset of properties. TCPDualPath, LastOpenedDirectory, the
        /// calibration and report settings, the last-opened files, the machining pane flags, the
        /// keyboard values and LastIsActiveCalculModePopupState all keep their current values. Each
        /// collection is replaced by a new instance, so code holding a reference to an old
        /// collection still sees its old contents.
        /// </summary>
        public override void ResetDefault()
        {
            ExternalApplications = new ObservableCollection<ExternalApplication>();
            DockLaunchers = new ObservableCollection<string>();
            ErrorExclusions = new ObservableCollection<ErrorExclusion>();
            // Seeds the older code list. If UpgradeVersion(0, ...) runs afterwards, these five
            // codes become PreparationAlarm entries in ErrorExclusions and the list is cleared.
            ExcludeMessageOps = new ObservableCollection<long>() { 262, 520, 1024, 19095396, 4200487 }; //Default messageOP
            // Builds the single default ErrorExclusion: code 262144 as a PreparationAlarm, with
            // its label read from the Lang resources at the moment of the reset.
            ErrorExclusion excludeUsermacro = new ErrorExclusion();
            excludeUsermacro.MessageOP = 262144;
            excludeUsermacro.MachineAlarmType = EnumAlarmType.PreparationAlarm;
            excludeUsermacro.Label = Obnotec.TISIS.Language.Lang.usrMacroEx;
            ErrorExclusions.Add(excludeUsermacro);
            ScreenSaverWait = EnumScreenSaverWait.TwentyMinutes;
            DefaultPartDirectory = MY_PART_DIRECTORY;
            SaveAsFromUsb = true;
            WarningIfNotActivated = true;
            SynchronizeCursors = false;
            DelayScreenShot = 3;
            DelayDisplayNCAlarm = 3;
            ColorNotificationAlarmNc = (Color)ColorConverter.ConvertFromString("#FFD3CF70");
            ColorNotificationMessageNc = (Color)ColorConverter.ConvertFromString("#FFA1FCFF");
        }

        /// <summary>
        /// The copy uses the constructor and then overwrites every scalar with the source value.
        /// ExcludeMessageOps is never copied and stays empty.
        /// </summary>
        public override object Clone()
        {
            // The object initializer runs after the constructor, so each copied value overrides
            // the constructor default, and each notifying setter fires on the new instance. The
            // collections are the constructor's empty ones and are filled by the loops below.
            var newSettings = new TISISPilotSettings()
            {
                ScreenSaverWait = this.ScreenSaverWait,
                DefaultPartDirectory = this.DefaultPartDirectory,
                SaveAsFromUsb = this.SaveAsFromUsb,
                WarningIfNotActivated = this.WarningIfNotActivated,
                SynchronizeCursors = this.SynchronizeCursors,
                TCPDualPath = this.TCPDualPath,
                LastOpenedDirectory = this.LastOpenedDirectory,
                DefaultCalibrationAppPath = this.DefaultCalibrationAppPath,
                DelayScreenShot = this.DelayScreenShot,
                ReportSubsidiary = this.ReportSubsidiary,
                MaxAlarmReport = this.MaxAlarmReport,
                HowManyDaysBeforeReport = this.HowManyDaysBeforeReport,
                DelayDisplayNCAlarm = this.DelayDisplayNCAlarm,
                ColorNotificationAlarmNc = this.ColorNotificationAlarmNc,
                ColorNotificationMessageNc = this.ColorNotificationMessageNc,
                LastOpenedFile = this.LastOpenedFile,
                LastMachiningFile = this.LastMachiningFile,
                MachiningShowPositionPane = this.MachiningShowPositionPane,
                MachiningShowMacroDebugger = this.MachiningShowMacroDebugger,
                MachiningShowBottomPane = this.MachiningShowBottomPane,
                KeyboardCultureUsed = this.KeyboardCultureUsed,
                PhysicalDisplayMode = this.PhysicalDisplayMode,
                LastIsActiveCalculModePopupState = this.LastIsActiveCalculModePopupState
            };
            // Each application goes into the copy through its own Clone rather than by reference;
            // the DockLaunchers strings below are immutable and are shared as they are.
            foreach (var a in this.ExternalApplications)
            {
                newSettings.ExternalApplications.Add((ExternalApplication)a.Clone());
            }
            foreach (var a in this.DockLaunchers)
            {
                newSettings.DockLaunchers.Add(a);
            }

            // Copied item by item through each exclusion's Clone, keeping the source's order.
            foreach (var a in this.ErrorExclusions)
            {
                newSettings.ErrorExclusions.Add((ErrorExclusion)a.Clone());
            }
            return newSettings;
        }

        #region Upgrade
        /// <summary>
        /// Migrates only version 0 data; for any other _CurrentVersion the method changes nothing.
        /// </summary>
        public override void UpgradeVersion(int _CurrentVersion, int _NewVersion)
        {
            // V1 vers la V2, on transforme les ExcludeMessageOps en ErrorExclusion
            if (_CurrentVersion == 0)
            {
                // Example: with ExcludeMessageOps {262, 520} and an existing PreparationAlarm
                // exclusion for 262, only a 520 entry is added, and the clear then leaves
                // ExcludeMessageOps empty. A second call finds nothing to move, so running the
                // migration again adds no duplicates.
                foreach (var op in ExcludeMessageOps)
                {
                    // Duplicates are matched on both the code and the PreparationAlarm type, so an
                    // exclusion with the same code under another alarm type does not block the new
                    // entry. Under C#'s default unchecked context, a long code outside the int
                    // range would wrap when cast for MessageOP.
                    if (!ErrorExclusions.Any(o => o.MessageOP == op && o.MachineAlarmType == EnumAlarmType.PreparationAlarm))
                        ErrorExclusions.Add(new ErrorExclusion() { MessageOP = (int)op, MachineAlarmType = EnumAlarmType.PreparationAlarm });
                }
                // Clearing after the loop rather than inside it avoids changing the collection
                // while foreach enumerates it, which would throw InvalidOperationException.
                ExcludeMessageOps.Clear();
            }
        }
        #endregion
    }
}
