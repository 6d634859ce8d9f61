/*
 * Models one spindle of a machine path and exposes its static settings and live CNC values as
 * properties that raise change notifications. The constructor copies per-spindle settings from the
 * owning PathInfos arrays by SpindleNumber. It then builds polled value objects bound to CNC
 * variable expressions, and wires special values to private callbacks that compute the speed sign,
 * temperature, load and degree conversions. Many callbacks go through PathAccess keyed by the
 * path, so they read shared per-path tables rather than state held in this object. Offsets are
 * kept twice: as raw integer values and as degree views scaled by the "124417_RetiLocation" entry.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.Database;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;
using Obnotec.TISIS.MachineBackend.Data.Enum;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Infos des spindles
    /// </summary>
    public partial class SpindleInfos: INotifyPropertyChanged
    {
        /// <summary>
        /// Référence au path
        /// </summary>
        public readonly PathInfos Path;

        #region Title

        /// <summary>
        /// Construct
        /// </summary>
        /// <param name="_PathInfos">Path</param>
        /// <param name="_SpindleNumber">d spindle path</param>
        public SpindleInfos(PathInfos _PathInfos, int _SpindleNumber)
        {
            // Path and SpindleNumber are assigned first because OwnLogicalSpindleNumber,
            // GetCncName and every array lookup below index by them.
            Path = _PathInfos;
            SpindleNumber = _SpindleNumber;
            // This must run before IsOffsetManaged is resolved at the end of the constructor,
            // which branches on whether a logical spindle was found (-1 when none).
            LogicalSpindleNumber = OwnLogicalSpindleNumber();
            // CncName is computed before Name because GetSpindleName uses it both as the lookup
            // key in the machine's spindle list and as the fallback name; Speed below also
            // receives it.
            CncName = GetCncName();
            Name = GetSpindleName(CncName);

            //Parametres a initialiser
            DriveNumber = _PathInfos.AllSpindleDriveInPath.Value[SpindleNumber];
            // These per-path arrays are indexed by SpindleNumber, so it must be a valid index into
            // each of them; the values are copied once here and are not refreshed afterwards.
            IsSnd = _PathInfos.AllSpindleSndInPath.Value[SpindleNumber];
            // This is derived from the DriveNumber copied just above: any drive number above 10
            // marks the spindle as disconnected, so 11 gives true and 10 gives false.
            IsDisconnected = DriveNumber > 10;
            IsGuideBush = _PathInfos.AllSpindleGuideBushTypeInPath.Value[SpindleNumber];
            MaximumSpeed = _PathInfos.AllSpindleMaximumSpeedInPath.Value[SpindleNumber];
            
            // Each polled flag gets an expression with SpindleNumber inserted into the #PATH
            // lookups, plus the path number and spindle number as extended addresses; only the
            // trailing field index differs between these flags, and all use the 100 ms refresh
            // constant.
            IsCsMode = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 6]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);


            IsSpeedReverse = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 2]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            IsOriented = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 0]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            IsSpeedSynchronized = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0,10]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            IsPhaseSynchronized = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0,12]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            SpindleDirectionPTO = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0,15]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            SpindleSynchronizationPTO = new PooledSingleValueData<bool>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0,17]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // Special values take a read callback instead of extended addresses: the pooled object
            // is given CalculSpindleSeed, and no writer is passed.
            Speed = new PooledSpecialValueData<int>(CncName, MachineConstants.Refresh100MilliSecond, () => CalculSpindleSeed(), null);

            // Temperature and load get their values from callbacks that read shared per-path
            // tables indexed by SpindleNumber; no writer is passed for either.
            MotorTemperature = new PooledSpecialValueData<byte>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 8]", MachineConstants.Refresh100MilliSecond, () => GetMotorTemperature(), null);
            Load = new PooledSpecialValueData<short>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 9]", MachineConstants.Refresh100MilliSecond, () => GetSpindleLoad(), null);

            //Spindle 1
            if (SpindleNumber == 0)
            {
                // Only spindle numbers 0 to 3 get an IsPresent value, each with its own preset
                // table name; for any other number no branch runs and IsPresent stays null.
                IsPresent = new SingleValueData<bool>("#SET CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]) #PRESET[$MC_SD_PRESET_VALUE_SPINDLE_IS_PRESENT_TAB]", MachineConstants.Refresh100MilliSecond,
                    Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            }
            //Spindle 2 
            else if (SpindleNumber == 1)
            {
                IsPresent = new SingleValueData<bool>("#SET CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]) #PRESET[$MC_SD_PRESET_VALUE_SPINDLE2_IS_PRESENT_TAB]", MachineConstants.Refresh100MilliSecond,
                    Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            }
            //Spindle 3 
            else if (SpindleNumber == 2)
            {
                IsPresent = new SingleValueData<bool>("#SET CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]) #PRESET[$MC_SD_PRESET_VALUE_SPINDLE3_IS_PRESENT_TAB]", MachineConstants.Refresh100MilliSecond,
                    Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            }
            //Spindle 4
            else if (SpindleNumber == 3)
            {
                IsPresent = new SingleValueData<bool>("#SET CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]) #PRESET[$MC_SD_PRESET_VALUE_SPINDLE4_IS_PRESENT_TAB]", MachineConstants.Refresh100MilliSecond,
                    Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            }

            //Orientation 
            OffsetOrientation = new SingleValueData<int>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 4]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // This is the degree view of OffsetOrientation: its read and write callbacks use
            // OffsetOrientation at call time and scale it by the "124417_RetiLocation" entry.
            OffsetOrientationCalculation = new PooledSpecialValueData<double>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0, 11]", MachineConstants.Refresh100MilliSecond, ReadOffsetOrientationCalculation, WriteOffsetOrientationCalculation);
            // This is the raw synchronization offset; OffsetSynchronizationCalculation just below
            // is its degree view and shares the same scale factor.
            OffsetSynchronization = new SingleValueData<int>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0,18]", MachineConstants.Refresh100MilliSecond,
                Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // The writer passed here also stores the degree value in the shared per-spindle
            // synchronization variable, unlike the ISO writers further down.
            OffsetSynchronizationCalculation = new PooledSpecialValueData<double>("#SPINDLE[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),/SS,0,19]", MachineConstants.Refresh100MilliSecond, ReadOffsetSynchronizationCalculation, WriteOffsetSynchronizationCalculation);
            // The ISO raw offsets read a named @CO entry of the channel; their degree views below
            // use the same scale factor as the non-ISO offsets.
            OffsetSynchronizationISO = new SingleValueData<int>("#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]) @CO[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),ts_synch]",
                MachineConstants.Refresh100MilliSecond, Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // This is the degree view of OffsetSynchronizationISO from the previous statement,
            // read and written through its ISO callbacks.
            OffsetSynchronizationCalculationISO = new PooledSpecialValueData<double>("@CO[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),ts_synch]", MachineConstants.Refresh100MilliSecond, ReadOffsetSynchronizationCalculationISO, WriteOffsetSynchronizationCalculationISO);
            OffsetPositioningISO = new SingleValueData<int>("#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]) @CO[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),tc_pos]",
                MachineConstants.Refresh100MilliSecond, Path.Number, SpindleNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // This is the degree view of OffsetPositioningISO, converted with the same factor as
            // the other offsets.
            OffsetPositioningCalculationISO = new PooledSpecialValueData<double>("@CO[#CHAN(#PATH[#TITLE," + SpindleNumber + "], #PATH[#CHANNEL," + SpindleNumber + "]),tc_pos]", MachineConstants.Refresh100MilliSecond, ReadOffsetPositioningCalculationISO, WriteOffsetPositioningCalculationISO);

            // A non-negative LogicalSpindleNumber is an index into PathInformations, so that
            // entry's OffsetManagement flag is used; otherwise the machine-wide
            // "124430_ServoOffsetTable" entry decides.
            if (LogicalSpindleNumber >= 0)
            {
                IsOffsetManaged = PathAccess.MachineDataBaseAccess[Path].StaticsMachineInformations.PathInformations[LogicalSpindleNumber].OffsetManagement;
            }
            else
            {
                // The entry is unboxed to int, so it must hold a boxed int; any nonzero value,
                // such as 1, makes IsOffsetManaged true.
                IsOffsetManaged = ((int)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124430_ServoOffsetTable"] != 0);
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// This is the backing field for SpindlesSpeeds; the constructor does not assign it, so it
        /// stays null until set from outside.
        /// </summary>
        private MultipleValueData<int> _spindlesSpeeds;
        #endregion

        #region Properties

        /// <summary>
        /// Numero de la spindle dans le path.
        /// </summary>
        public int SpindleNumber
        {
            get { return _spindleNumber; }
            // Every setter in this class except SpindlesSpeeds stores the value and then raises
            // PropertyChanged with the property's own name supplied by CallerMemberName; there is
            // no equality check, so assigning the same value still notifies.
            set { _spindleNumber = value; OnPropertyChanged(); }
        }
        //Numero dans le path
        private int _spindleNumber;

        /// <summary>
        /// Nom de la spindle
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; OnPropertyChanged(); }
        }
        private string _name;

        /// <summary>
        /// Spindle name in NC
        /// </summary>
        public string CncName
        {
            get { return _mCName; }
            set { _mCName = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// This is the backing field for CncName, which GetCncName builds as "S" followed by
        /// subscripts or the path number.
        /// </summary>
        private string _mCName;

        /// <summary>
        /// Numero de la spindle dans le driver 
        /// </summary>
        public short DriveNumber
        {
            get { return _driveNumber; }
            set { _driveNumber = value; OnPropertyChanged(); }
        }
        private short _driveNumber;

        /// <summary>
        /// Indique si la sonde utilisée est une sonde "Slave"
        /// </summary>
        public bool IsSnd
        {
            get { return _isSnd; }
            set { _isSnd = value; OnPropertyChanged(); }
        }
        private bool _isSnd;

        /// <summary>
        /// Indique si la broche est une broche de guide.
        /// </summary>
        public bool IsGuideBush
        {
            get { return _isGuideBush; }
            set { _isGuideBush = value; OnPropertyChanged(); }
        }
        private bool _isGuideBush;

        /// <summary>
        /// Vitesse maximum de la broche en tours par minutes.
        /// </summary>
        public int MaximumSpeed
        {
            get { return _maximumSpeed; }
            set { _maximumSpeed = value; OnPropertyChanged(); }
        }
        private int _maximumSpeed;

        /// <summary>
        /// Indique si la broche est déconnectée
        /// </summary>
        public bool IsDisconnected
        {
            get { return _isDisconnected; }
            set { _isDisconnected = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// This is set only from DriveNumber in the constructor; later changes to DriveNumber do
        /// not update it.
        /// </summary>
        private bool _isDisconnected;

        /// <summary>
        /// Indique si la broche est associée à un tourelle motorisée (live tool).
        /// </summary>
        public bool IsLiveTool
        {
            get { return _isLiveTool; }
            set { _isLiveTool = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// The constructor does not set this field, so IsLiveTool stays false until it is assigned.
        /// </summary>
        private bool _isLiveTool;

        /// <summary>
        /// Référence vers l'axe qui est associé à la spindle
        /// </summary>
        public AxisInfos AxisAssociated
        {
            get { return _axisAssociated; }
            set { _axisAssociated = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// The constructor does not set this field, so AxisAssociated stays null until it is
        /// assigned.
        /// </summary>
        private AxisInfos _axisAssociated;

        /// <summary>
        /// Indique si la broche est en ASYNCHRONE
        /// </summary>
        public PooledSingleValueData<bool> IsCsMode
        {
            get { return _isCsMode; }
            set { _isCsMode = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Mode reads this flag. When IsSt or CS mode is on, CS mode gives Positionning and
        /// otherwise Speed; when both are off, IsTableTool gives Orientation and otherwise Speed.
        /// For example, IsSt true with CS off yields Speed.
        /// </summary>
        private PooledSingleValueData<bool> _isCsMode;

        /// <summary>
        /// Mode d'utilisation de la broche
        /// </summary>
        public EnumSpindleMode Mode => IsSt || IsCsMode.Value ? IsCsMode.Value ? EnumSpindleMode.Positionning : EnumSpindleMode.Speed : IsTableTool ? EnumSpindleMode.Orientation : EnumSpindleMode.Speed;
        
        /// <summary>
        /// Indique si la broche tourne à l'envers.
        /// </summary>
        public PooledSingleValueData<bool> IsSpeedReverse
        {
            get { return _isSpeedReverse; }
            set { _isSpeedReverse = value; OnPropertyChanged(); }
        }
        private PooledSingleValueData<bool> _isSpeedReverse;

        /// <summary>
        /// Indique si la broche est en orientation.
        /// </summary>
        public PooledSingleValueData<bool> IsOriented
        {
            get { return _isOriented; }
            set { _isOriented = value; OnPropertyChanged(); }
        }
        private PooledSingleValueData<bool> _isOriented;

        /// <summary>
        /// Indique si la broche est en synchronisation en vitesse avec l'autre broche.
        /// </summary>
        public PooledSingleValueData<bool> IsSpeedSynchronized
        {
            get { return _isSpeedSynchronized; }
            set { _isSpeedSynchronized = value; OnPropertyChanged(); }
        }
        private PooledSingleValueData<bool> _isSpeedSynchronized;

        /// <summary>
        /// Indiqie si la broche est en synchonisation en phase avec l'autre broche.
        /// </summary>
        public PooledSingleValueData<bool> IsPhaseSynchronized
        {
            get { return _isPhaseSynchronized; }
            set { _isPhaseSynchronized = value; OnPropertyChanged(); }
        }
        private PooledSingleValueData<bool> _isPhaseSynchronized;

        /// <summary>
        /// Direction de la broche PTO
        /// </summary>
        public PooledSingleValueData<bool> SpindleDirectionPTO
        {
            get { return _spindleDirectionPTO; }
            set { _spindleDirectionPTO = value; OnPropertyChanged(); }
        }
        private PooledSingleValueData<bool> _spindleDirectionPTO;

        /// <summary>
        /// Synchronisation de la broche PTO
        /// </summary>
        public PooledSingleValueData<bool> SpindleSynchronizationPTO
        {
            get { return _spindleSynchronizationPTO; }
            set { _spindleSynchronizationPTO = value; OnPropertyChanged(); }
        }
        private PooledSingleValueData<bool> _spindleSynchronizationPTO;

        /// <summary>
        /// Vitesses des spindles
        /// </summary>
        public MultipleValueData<int> SpindlesSpeeds
        {
            get => _spindlesSpeeds;
            // Unlike the other properties, this setter raises no change notification.
            set => _spindlesSpeeds = value;
        }

        /// <summary>
        /// Vitesses des spindles
        /// </summary>
        public PooledSpecialValueData<int> Speed
        {
            get { return _speed; }
            set { _speed = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<int> _speed;



        /// <summary>
        /// Température du moteur
        /// </summary>
        public PooledSpecialValueData<byte> MotorTemperature
        {
            get { return _motorTemperature; }
            set { _motorTemperature = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<byte> _motorTemperature;
        /// <summary>
        /// Charge du moteur
        /// </summary>
        public PooledSpecialValueData<short> Load
        {
            get { return _load; }
            set { _load = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<short> _load;
        /// <summary>
        /// Orientation actuelle de la broche
        /// </summary>
        public PooledSingleValueData<int> SpindleOrientation
        {
            get { return _spindleOrientation; }
            set { _spindleOrientation = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// Orientation divides this polled value by the path's NomberToothOfCoupler; the
        /// constructor does not assign it, so it must be set before Orientation is read.
        /// </summary>
        private PooledSingleValueData<int> _spindleOrientation;
        /// <summary>
        /// Orientation actuelle de la broche en degrée
        /// </summary>
        public double Orientation => SpindleOrientation.Value / PathAccess.MachineDataBaseAccess[Path].NomberToothOfCoupler;

        /// <summary>
        /// Offset d'orientation de la broche
        /// </summary>
        public SingleValueData<int> OffsetOrientation
        {
            get { return _offsetOrientation; }
            set { _offsetOrientation = value; OnPropertyChanged(); }
        }
        private SingleValueData<int> _offsetOrientation;
        /// <summary>
        /// Offset de synchro en angle (°)
        /// </summary>
        public PooledSpecialValueData<double> OffsetOrientationCalculation
        {
            get { return _offsetOrientationCalculation; }
            set { _offsetOrientationCalculation = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<double> _offsetOrientationCalculation;

        /// <summary>
        /// Offset deliguage de synchro en mode SINUMERIK (124430_ServoOffsetTable = 0)
        /// </summary>
        /// <remarks>Offset de synchro en retis</remarks>
        public SingleValueData<int> OffsetSynchronization
        {
            get { return _offsetSynchronization; }
            set { _offsetSynchronization = value; OnPropertyChanged(); }
        }
        private SingleValueData<int> _offsetSynchronization;
        /// <summary>
        /// Offset de synchro en angle (°) en mode SINUMERIK (124430_ServoOffsetTable = 0)
        /// </summary>
        /// <remarks>Offset de synchro en degrée</remarks>
        public PooledSpecialValueData<double> OffsetSynchronizationCalculation
        {
            get { return _offsetSynchronizationCalculation; }
            set { _offsetSynchronizationCalculation = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<double> _offsetSynchronizationCalculation;
        

        /// <summary>
        /// Indique si la broche est presente sur le canal NC
        /// </summary>
        public SingleValueData<bool> IsPresent
        {
            get { return _isPresent; }
            set { _isPresent = value; OnPropertyChanged(); }
        }
        private SingleValueData<bool> _isPresent;

        /// <summary>
        /// Offset de synchro en mode ISO (124430_ServoOffsetTable = 1)
        /// </summary>
        public SingleValueData<int> OffsetSynchronizationISO
        {
            get { return _offsetSynchronizationISO; }
            set { _offsetSynchronizationISO = value; OnPropertyChanged(); }
        }
        private SingleValueData<int> _offsetSynchronizationISO;
        /// <summary>
        /// Offset de synchro en angle (°) MODE ISO (124430_ServoOffsetTable = 1)
        /// </summary>
        public PooledSpecialValueData<double> OffsetSynchronizationCalculationISO
        {
            get { return _offsetSynchronizationCalculationISO; }
            set { _offsetSynchronizationCalculationISO = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<double> _offsetSynchronizationCalculationISO;

        /// <summary>
        /// Offset d'orientation en mode ISO (124430_ServoOffsetTable = 1)
        /// </summary>
        public SingleValueData<int> OffsetPositioningISO
        {
            get { return _offsetPositioningISO; }
            set { _offsetPositioningISO = value; OnPropertyChanged(); }
        }
        private SingleValueData<int> _offsetPositioningISO;
        /// <summary>
        /// Offset d'orientation en angle (°) en mode ISO (124430_ServoOffsetTable = 1)
        /// </summary>
        public PooledSpecialValueData<double> OffsetPositioningCalculationISO
        {
            get { return _offsetPositioningCalculationISO; }
            set { _offsetPositioningCalculationISO = value; OnPropertyChanged(); }
        }
        private PooledSpecialValueData<double> _offsetPositioningCalculationISO;

        /// <summary>
        /// Indique si la gestion des offset est gérée par le logiciel ou par le NC.
        /// </summary>
        public bool IsOffsetManaged
        {
            get { return _isOffsetManaged; }
            set { _isOffsetManaged = value; OnPropertyChanged(); }
        }
        /// <summary>
        /// This is chosen once in the constructor from LogicalSpindleNumber or the servo offset
        /// table entry.
        /// </summary>
        private bool _isOffsetManaged;

        /// <summary>
        /// Reference broche logique
        /// </summary>
        public int LogicalSpindleNumber
        {
            get
            {
                return _logicalSpindleNumber;
            }
            set
            {
                _logicalSpindleNumber = value;
                OnPropertyChanged();
            }
        }
        /// <summary>
        /// This holds an index into PathInformations found by OwnLogicalSpindleNumber, or -1 when
        /// this path has no matching entry for the spindle.
        /// </summary>
        private int _logicalSpindleNumber;
        #endregion

        #region Methods

        #region PrivateMethods

        /// <summary>
        /// Construit le nom de la broche dans le NC à partir des indices du path
        /// </summary>
        /// <returns>Name</returns>
        private string GetCncName()
        {
            // Subscripts 1 and 2 are single bytes turned into one-character ASCII strings; a zero
            // byte becomes "\0", which the checks below treat as absent.
            string l_Subscript1 = Encoding.ASCII.GetString(new byte[] { Path.AllSpindleSubscript1InPath.Value[SpindleNumber] });
            string l_Subscript2 = Encoding.ASCII.GetString(new byte[] { Path.AllSpindleSubscript2InPath.Value[SpindleNumber] });
            // Subscript 3 is numeric, and its decimal text "0" means absent.
            string l_Subscript3 = Path.AllSpindleSubscript3InPath.Value[SpindleNumber].ToString();
            if (l_Subscript1 == "\0")
            {
                l_Subscript1 = "";
            }
            if (l_Subscript2 == "\0")
            {
                l_Subscript2 = "";
            }
            if (l_Subscript3 == "0")
            {
                l_Subscript3 = "";
            }
            // With subscript 1 present, the result is "S" + subscript 1 + subscript 2 and
            // subscript 3 is ignored. Without it, subscript 3 is used, or else the path number.
            // For example, '\0','\0',2 gives "S2"; '\0','\0',0 on path 1 gives "S1"; and
            // 'A','\0',5 gives "SA".
            if (l_Subscript1.Length == 0)
            {
                if (l_Subscript3.Length == 0)
                {
                    return "S" + Path.PathNumber;
                }
                return "S" + l_Subscript3;
            }
            return "S" + l_Subscript1 + l_Subscript2;
        }

        /// <summary>
        /// Read the spindle name in the NC
        /// </summary>
        /// <returns>Name</returns>
        private string GetSpindleName(string defaultValue)
        {
            // Without a machine model, the CNC name is returned as the display name.
            IMachine l_Machinedatabase = PathAccess.MachineDataBaseAccess[Path].MachineInfos.Machine;
            if (l_Machinedatabase == null)
            {
                return defaultValue;
            }

            // This takes the first spindle whose CncName matches exactly with string equality,
            // which is case-sensitive; later duplicates are ignored, and no match also falls back
            // to the CNC name.
            Spindle l_Spindle = l_Machinedatabase.SpindleList.FirstOrDefault(Spindles => Spindles.CncName == defaultValue);
            if (l_Spindle == null)
            {
                return defaultValue;
            }
            return l_Spindle.Name;
        }
        /// <summary>
        /// Calcule la vitesse de la broche, avec le signe selon le mode de la broche
        /// </summary>
        private int CalculSpindleSeed()
        {
            // The raw speed comes from the shared per-path speed table; the branches below only
            // change its sign, never its magnitude.
            int l_spindleSeed = PathAccess.SpindleSpeedValueData[Path][SpindleNumber];
            if (PathAccess.IsMachineTypeLathe[Path])
            {
                // On a lathe only a table tool is negated, and only when CS mode is off or
                // IsOmTool is set. With raw 1500, CS off gives -1500, while CS on with IsOmTool
                // false keeps 1500.
                if (IsTableTool)
                {
                    if (!IsCsMode.Value || IsOmTool)
                    {
                        l_spindleSeed *= -1;
                    }
                }
            }
            else if (IsSt || IsCsMode.Value)
            {
                // This is the non-lathe case with IsSt or CS mode on: only CS mode flips the sign.
                // Raw 800 with IsSt true and CS off stays 800, and with CS on it becomes -800;
                // IsTableTool is not consulted in this branch.
                if (IsCsMode.Value)
                {
                    l_spindleSeed *= -1;
                }
            }
            else if (IsTableTool)
            {
                // This is the non-lathe case with IsSt and CS mode both off: a table tool reports
                // a negated speed.
                l_spindleSeed *= -1;
            }
            return l_spindleSeed;
        }

        /// <summary>
        /// Retourn la température du moteur
        /// </summary>
        /// <returns></returns>
        private byte GetMotorTemperature()
        {
            // The value is read from the shared per-path VDI table at SpindleNumber and returned
            // unchanged.
            return PathAccess.MachineVDIValueData[Path][SpindleNumber];
        }
        /// <summary>
        /// Récupère la charge du moteur
        /// </summary>
        /// <returns></returns>
        private short GetSpindleLoad()
        {
            // The value is read from the shared per-path machine table at SpindleNumber and
            // returned unchanged.
            return PathAccess.MachineMachineValueData[Path][SpindleNumber];
        }

        /// <summary>
        /// Ecriture de la valeur en °
        /// </summary>
        /// <param name="_value"></param>
        private void WriteOffsetSynchronizationCalculation(double _value)
        {
            // Degrees are turned into raw units by multiplying by the "124417_RetiLocation" entry
            // and truncating toward zero. With a factor of 1000, 12.3456° stores 12345.
            OffsetSynchronization.Value = (int)(_value * ((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value);
            // The degree value is also stored in the shared per-spindle synchronization variable;
            // WriteOffsetOrientationCalculation writes the same entry, so whichever writer ran
            // last decides its content.
            PathAccess.SpindleSynchronizationCalculVariableData[Path][SpindleNumber].Value = _value;
        }
        /// <summary>
        /// Lecture de l'offset de synchro en angle(°)
        /// </summary>
        private double ReadOffsetSynchronizationCalculation()
        {
            // Raw units are turned into degrees with double division, so 12345 with factor 1000
            // reads 12.345; because of the truncation on write, a written value may not read back
            // exactly. A zero factor yields infinity or NaN rather than an exception.
            return OffsetSynchronization.Value / (double)((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value;
        }
        /// <summary>
        /// Ecriture de la valeur en °
        /// </summary>
        /// <param name="_value"></param>
        private void WriteOffsetSynchronizationCalculationISO(double _value)
        {
            // This is the ISO variant: it uses the same scaling as
            // WriteOffsetSynchronizationCalculation but updates only OffsetSynchronizationISO, not
            // the shared synchronization variable.
            OffsetSynchronizationISO.Value = (int)(_value * ((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value);
        }
        /// <summary>
        /// Lecture de l'offset de synchro en angle(°)
        /// </summary>
        private double ReadOffsetSynchronizationCalculationISO()
        {
            // This is the inverse of WriteOffsetSynchronizationCalculationISO and uses the same
            // factor.
            return OffsetSynchronizationISO.Value / (double)((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value;
        }


        /// <summary>
        /// Ecriture de la valeur en °
        /// </summary>
        /// <param name="_value"></param>
        private void WriteOffsetPositioningCalculationISO(double _value)
        {
            // The same degree-to-raw scaling with truncation is applied to the ISO positioning
            // offset.
            OffsetPositioningISO.Value = (int)(_value * ((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value);
        }
        /// <summary>
        /// Lecture de l'offset d'orientation en angle
        /// </summary>
        private double ReadOffsetPositioningCalculationISO()
        {
            // This is the inverse of WriteOffsetPositioningCalculationISO and uses the same
            // factor.
            return OffsetPositioningISO.Value / (double)((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value;
        }
        /// <summary>
        /// Ecriture de la valeur en °
        /// </summary>
        /// <param name="_value"></param>
        private void WriteOffsetOrientationCalculation(double _value)
        {
            // This uses the same scaling as the synchronization writer and also overwrites the
            // shared per-spindle synchronization variable with the degree value.
            OffsetOrientation.Value = (int)(_value * ((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value);
            PathAccess.SpindleSynchronizationCalculVariableData[Path][SpindleNumber].Value = _value;
        }
        /// <summary>
        /// Lecture de l'offset d'orientation en angle
        /// </summary>
        /// <returns></returns>
        private double ReadOffsetOrientationCalculation()
        {
            // This is the inverse of WriteOffsetOrientationCalculation and uses the same factor.
            return OffsetOrientation.Value / (double)((SingleValueData<int>)PathAccess.MachineDataBaseAccess[Path].GlobalMachineConfData["124417_RetiLocation"]).Value;
        }

        /// <summary>
        /// Determine la spindle logique
        /// </summary>
        /// <returns></returns>
        private int OwnLogicalSpindleNumber()
        {
            // This counts the matching entries seen so far, starting at -1 so that the first match
            // makes it 0, in line with the zero-based SpindleNumber.
            int l_spindleLogicalNumber = -1;
            //Index de la broche
            int l_spindleIndex = 0;
            while (l_spindleIndex < PathAccess.MachineDataBaseAccess[Path].StaticsMachineInformations.PathInformations.Count)
            {
                // An entry belongs to this path when its Param982 equals PathNumber.
                if (PathAccess.MachineDataBaseAccess[Path].StaticsMachineInformations.PathInformations[l_spindleIndex].Param982 == Path.PathNumber)
                {
                    l_spindleLogicalNumber += 1;
                }

                // The check runs after every entry, so the returned index is that of the match
                // that brought the count to SpindleNumber. With Param982 values [1,2,1,1],
                // PathNumber 1 and SpindleNumber 1: index 0 gives count 0, index 1 is skipped, and
                // index 2 gives count 1, so 2 is returned.
                if (l_spindleLogicalNumber == SpindleNumber)
                {
                    return l_spindleIndex;
                }

                l_spindleIndex += 1;
            }
            // Fewer matching entries than SpindleNumber + 1 give -1, which the constructor treats
            // as having no logical spindle.
            return -1;
        }
        #endregion

        #region Evenement

        /// <summary>
        /// Triggered when one of the properties is changed 
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the property changed.
        /// </summary>
        /// <param name="_PropertyName">Name of the property changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // The delegate is copied to a local so that unsubscribing between the check and the
            // call cannot cause a null invoke; with no subscribers nothing is raised.
            PropertyChangedEventHandler l_Handler = PropertyChanged;
            l_Handler?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion

        #endregion
    }
}
