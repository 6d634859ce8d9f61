/*
 * Describes a package as a whole: author, name, description, support, version and option numbers,
 * creation date, target machine types and subtype, usage text, package type, and a file name kept
 * only in memory. The class is the XML root, and every property except the file name is written as
 * an element. The machine types are written as a MachineTypes array of MachineType items. Setters
 * report changes through NotifyPropertyChanged. The machine-type collection is tied to the package
 * with SetParent both when it is replaced and when InitializeTrackable links the package to a
 * CommandManager.
 */
using System;
using System.Xml.Serialization;
using Obnotec.TISIS.CommandManager;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.Package.Model
{
    [XmlRoot]
    public class InfoPackage : TrackableBase, ICloneable
    {
        #region Class members
        private string _author;
        private string _description;
        private string _name;
        private int _supportNumber;
        private DateTime _creationDate;
        private ObservableTrackableCollection<Obnotec.DNCLib.EnumMachineType> _machineTypes;
        private int _versionNumber;
        private EnumMachineSubtype _machineSubType;
        private string _optionNumber;
        private string _useInformations;
        private string _tspkFileName;
        private EnumTspkType _tspkType;
        #endregion

        #region Class constructors
        /// <summary>
        /// Strings start empty rather than null and the collection starts empty, so getters on a
        /// fresh object return no null references. The new collection gets no parent here;
        /// InitializeTrackable attaches it later.
        /// </summary>
        public InfoPackage() : base()
        {
            _author = string.Empty;
            _description = string.Empty;
            _name = string.Empty;
            _supportNumber = PackageResources.SUPPORTNUMBER;
            // A parameterless DateTime is default(DateTime), equal to DateTime.MinValue, and stays
            // that way until CreationDate is set.
            _creationDate = new DateTime();
            _machineTypes = new ObservableTrackableCollection<EnumMachineType>();
            // Fresh packages default to no machine subtype and the Customer package type.
            _machineSubType = EnumMachineSubtype.None;
            _useInformations = string.Empty;
            _tspkFileName = string.Empty;
            _optionNumber = string.Empty;
            _tspkType = EnumTspkType.Customer;
            _versionNumber = PackageResources.VERSIONNUMBER;
        }
        #endregion

        #region TransientTrackableBase overrides
        /// <summary>
        /// Initializes the package, setting its CommandManager, adding children to the CommandManager when necessary, etc.
        /// </summary>
        /// <param name="_CommandManager">The application's CommandManager where he package TrackableElements will participate.</param>
        public override void InitializeTrackable(CommandManager.CommandManager _CommandManager)
        {
            // The base runs first so the package is set up with the CommandManager before its
            // collection is attached. The SetParent call also covers the collection created in the
            // constructor, which never passed through the MachineTypes setter.
            base.InitializeTrackable(_CommandManager);
            MachineTypes.SetParent(this);
        }
        #endregion

        #region ICloneable interface implementation
        public object Clone()
        {
            // Clone does not call InitializeTrackable, so linking the copy to a CommandManager and
            // parenting its collection is left to the caller.
            InfoPackage _cloned = new InfoPackage();
            _cloned.MachineSubType = MachineSubType;
            _cloned.Author = Author;
            _cloned.Description = Description;
            _cloned.Name = Name;
            _cloned.CreationDate = CreationDate;
            _cloned.UseInformations = UseInformations;
            // TspkFileName is excluded from XML, yet Clone still copies it, so an in-memory copy
            // keeps the file name.
            _cloned.TspkFileName = TspkFileName;
            _cloned.VersionNumber = VersionNumber;
            _cloned.TspkType = TspkType;
            _cloned.OptionNumber = OptionNumber;
            _cloned.SupportNumber = SupportNumber;
            // Items are added one by one to the clone's own collection instead of assigning the
            // source collection. Later adds or removes on either package therefore do not affect
            // the other.
            foreach (EnumMachineType _machineType in MachineTypes)
            {
                _cloned.MachineTypes.Add(_machineType);
            }
            return _cloned;
        }
        #endregion

        #region Public properties
        [XmlElement]
        public string Author
        {
            get { return _author; }
            set
            {
                string _old = _author;
                _author = value;
                NotifyPropertyChanged(nameof(Author), _old, value);
            }
        }

        [XmlElement]
        public string Description
        {
            get { return _description; }
            set
            {
                string _old = _description;
                _description = value;
                NotifyPropertyChanged(nameof(Description), _old, value);
            }
        }

        [XmlElement]
        public string Name
        {
            get { return _name; }
            set
            {
                string _old = _name;
                _name = value;
                NotifyPropertyChanged(nameof(Name), _old, value);
            }
        }

        [XmlElement]
        public int SupportNumber
        {
            get { return _supportNumber; }
            set
            {
                int _old = _supportNumber;
                _supportNumber = value;
                NotifyPropertyChanged(nameof(SupportNumber), _old, value);
            }
        }

        [XmlElement]
        public DateTime CreationDate
        {
            get { return _creationDate; }
            set
            {
                DateTime _old = _creationDate;
                _creationDate = value;
                NotifyPropertyChanged(nameof(CreationDate), _old, value);
            }
        }

        [XmlElement]
        public int VersionNumber
        {
            get { return _versionNumber; }
            set
            {
                // Unlike the other setters, only the property name is passed on here; no previous
                // or new value is handed to NotifyPropertyChanged.
                _versionNumber = value;
                NotifyPropertyChanged(nameof(VersionNumber));
            }
        }

        [XmlArray("MachineTypes")]
        [XmlArrayItem("MachineType")]
        public ObservableTrackableCollection<EnumMachineType> MachineTypes
        {
            get { return _machineTypes; }
            set
            {
                ObservableTrackableCollection<EnumMachineType> _old = _machineTypes;
                _machineTypes = value;
                // The replacement collection is attached to this package before the notification,
                // so a collection swapped in by a caller or by XmlSerializer stays linked. The old
                // collection's parent is not changed here.
                _machineTypes.SetParent(this);
                NotifyPropertyChanged(nameof(MachineTypes), _old, value);
            }
        }

        [XmlElement]
        public EnumMachineSubtype MachineSubType
        {
            get { return _machineSubType; }
            set
            {
                EnumMachineSubtype _old = _machineSubType;
                _machineSubType = value;
                NotifyPropertyChanged(nameof(MachineSubType), _old, value);
            }
        }

        [XmlElement]
        public string OptionNumber
        {
            get { return _optionNumber; }
            set
            {
                string _old = _optionNumber;
                _optionNumber = value;
                NotifyPropertyChanged(nameof(OptionNumber), _old, value);
            }
        }

        [XmlElement]
        public string UseInformations
        {
            get { return _useInformations; }
            set
            {
                string _old = _useInformations;
                _useInformations = value;
                NotifyPropertyChanged(nameof(UseInformations), _old, value);
            }
        }

        /// <summary>
        /// Being ignored by XmlSerializer, a deserialized package keeps the empty default until a
        /// caller sets the file name.
        /// </summary>
        [XmlIgnore]
        public string TspkFileName
        {
            get { return _tspkFileName; }
            set
            {
                string _old = _tspkFileName;
                _tspkFileName = value;
                NotifyPropertyChanged(nameof(TspkFileName), _old, value);
            }
        }

        [XmlElement]
        public EnumTspkType TspkType
        {
            get { return _tspkType; }
            set
            {
                EnumTspkType _old = _tspkType;
                _tspkType = value;
                NotifyPropertyChanged(nameof(TspkType), _old, value);
            }
        }
        #endregion
    }
}
