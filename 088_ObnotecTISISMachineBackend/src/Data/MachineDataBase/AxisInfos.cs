/*
 * Represents one CNC axis of a path and turns that path's shared per-axis arrays into named,
 * scaled and observable values for this axis. The constructor reads static configuration from the
 * owning PathInfos at index AxisNumber. It derives the CNC name, usual name, display order,
 * letter, diameter factor and resolution multiplier, links the axis to a spindle when it is
 * rotary, and then wraps live values in pooled data objects whose getters and setters are the
 * private methods further down. On ISO machines, changes in the axis-switching values re-run a
 * search over every axis of the machine, which decides the displayed Name and IsDisplayed. Every
 * settable property raises PropertyChanged. Name and IsDisplayed raise it only when the value
 * really changes.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using TISIS.MachineBackend.Access.Data;
using TISIS.MachineBackend.Access.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    public partial class AxisInfos : INotifyPropertyChanged
    {
        /// <summary>
        /// Owning path. Every per-axis array read in this class is indexed with AxisNumber on this
        /// object, and the machine is reached through Path.ParentMachine.
        /// </summary>
        public readonly PathInfos Path;

        #region BUSINESS CLASSE ============

        #region fields ==========
        private int _axisNumber;
        private string _usualName;
        private string _name;
        private short _axisDisplayPosition;
        private string _cncName;
        private string _letter;
        private short _driveNumber;
        private PooledSpecialValueData<double> _referencePosition;
        private PooledSpecialValueData<double> _referenceSecondPosition;
        private short _direction;
        private bool _isInvalid;
        private bool _isDisconnected;
        private bool _isDisplayed;
        private bool _isDiameter;
        private double _correctionFactor;
        /// <summary>
        /// Either 1 or 2, set by DetermineDivisionOfTurn. All position, reference and limit getters
        /// multiply by it.
        /// </summary>
        private int DivisionOfTurn;
        private bool _isLiveTool;
        private bool _isRotary;
        private double _relativePositionOffset;
        private PooledSpecialValueData<double> _minValue;
        private PooledSpecialValueData<double> _maxValue;
        private SpindleInfos _spindleAssociated;
        private PooledSingleValueData<bool> _isLocked;
        private SingleValueData<bool> _lockRequest;
        private PooledSingleValueData<bool> _isCsReverse;
        private PooledSingleValueData<bool> _isCsSpeedMode;
        private PooledSpecialValueData<double> _machinePositionCnc;
        /// <summary>
        /// Written as a side effect of MachinePositionCncPropertyGetter. It can differ from
        /// MachinePositionCnc when an OrthogonalPositionConverter is set.
        /// </summary>
        private double _machinePosition;
        private PooledSpecialValueData<double> _absolutePosition;
        private PooledSpecialValueData<double> _distanceToGo;
        private PooledSpecialValueData<short> _axisSwitchingPathNumber;
        private PooledSpecialValueData<short> _axisSwitchingAxisNumber;
        private PooledSpecialValueData<byte> _motorTemperature;
        private PooledSpecialValueData<byte> _coderTemperature;
        private PooledSpecialValueData<int> _load;
        private PooledSpecialValueData<bool> _isSelected;
        private PooledSpecialValueData<bool> _isInReferencePosition;
        private PooledSpecialValueData<bool> _isTorqueLimited;
        private PooledSpecialValueData<bool> _isErrorChecked;
        private SingleValueData<byte> _torqueLimitValue;
        private SingleValueData<byte> _actualTorqueLimitValue;
        private PooledSpecialValueData<byte> _torqueValueCalculation;
        private PooledSpecialValueData<byte> _actualTorqueValueCalculation;
        private SingleValueData<int> _errorLimitValue;
        private PooledSpecialValueData<double> _errorLimitValueCalculation;
        private PooledSingleValueData<double> _spindleOffset;
        /// <summary>
        /// Resolution multiplier of 1000, 10 or 1, chosen in the constructor from the axis
        /// resolution bits. Only the machine, absolute and distance-to-go getters apply it.
        /// </summary>
        private int AxisTypeNr;
        #endregion

        #region constructor ==========
        /// <summary>
        /// Constructeur 
        /// </summary>
        public AxisInfos(PathInfos _PathInfos, int _AxisNumber)
        {
            // Path and AxisNumber must be assigned first, because every helper called below
            // indexes the path arrays with AxisNumber.
            Path = _PathInfos;

            AxisNumber = _AxisNumber;
            // Besides returning the name, this call sets IsDisconnected. The usual-name and
            // division-of-turn lookups both key on this CNC name.
            _cncName = ConvertCncNameFromInVariable();
            _usualName = DetermineUsualName(_cncName);
            _name = _usualName;
            _axisDisplayPosition = ConvertAxisDisplayPosition();

            // Letter always keeps the raw letter byte, even when CncName replaced it with
            // Constants.Point for a disconnected axis.
            _letter = Encoding.ASCII.GetString(new byte[] { Path.AllAxisLetterInPath.Value[AxisNumber] });

            // DriveNumber must be set before DetermineSpindleAssociated, which derives the spindle
            // index from it.
            DriveNumber = _PathInfos.AllAxisDriveInPath.Value[AxisNumber];
            Direction = _PathInfos.AllAxisDirectionInPath.Value[AxisNumber];
            // IsDisplayedData keeps the configured flag. IsDisplayed starts equal to it but may
            // later take another axis's flag in Axis_Data_AxSeqNu_dynamicDataChanged.
            IsDisplayedData = _PathInfos.AllAxisDisplayInPath.Value[AxisNumber];
            IsDisplayed = IsDisplayedData;
            IsDiameter = _PathInfos.AllAxisDiameterInPath.Value[AxisNumber];

            DivisionOfTurn = DetermineDivisionOfTurn(_cncName);
            
            // Gives 0.5 for an axis that uses diameter (DivisionOfTurn 2) and 1.0 otherwise.
            CorrectionFactor = 1.0 / DivisionOfTurn;
            IsRotary = _PathInfos.AllAxisRotaryInPath.Value[AxisNumber];

            if (!IsRotary)
            {
                // LinearAxisCount is a counter shared on the path, and each non-rotary axis adds
                // one to it. Constructing the same axis twice counts it twice.
                _PathInfos.LinearAxisCount += 1;
            }
            else
            {
                // Only rotary axes look for a spindle, so SpindleAssociated and SpindleOffset stay
                // null for linear axes.
                SpindleAssociated = DetermineSpindleAssociated();
                if (SpindleAssociated != null)
                {
                    // Back-link, so the spindle can reach this axis. It also lets the later
                    // IsLiveTool and IsInvalid steps use the spindle.
                    SpindleAssociated.Axis = this;
                    // The offset is read through the path number and axis number. It is then
                    // tagged with the machine number so the variable targets the right machine.
                    SpindleOffset = new PooledSingleValueData<double>(nameof(SpindleOffset), DataPools.Default, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
                    SpindleOffset.Variable.MachineNumber = (ushort)Path.ParentMachine.MachineNumber;
                }
                else
                {
                    SpindleOffset = null;
                }
            }

            // Tests the low bits of the resolution byte. For example, 0x04 gives 0x04 & 0x03 = 0,
            // so 1000. 0x01 fails the first test but 0x01 & 0x0C = 0, so 10. 0x05 fails both
            // tests, so 1.
            if ((_PathInfos.AllAxisResolutionInPath.Value[AxisNumber] & 0x03) == 0)
            {
                AxisTypeNr = 1000;
            }
            else if ((_PathInfos.AllAxisResolutionInPath.Value[AxisNumber] & 0x0C) == 0)
            {
                AxisTypeNr = 10;
            }
            else
            {
                AxisTypeNr = 1;
            }
            IsLiveTool = _PathInfos.AllAxisLiveToolInPath.Value[AxisNumber];
            if (SpindleAssociated != null)
            {
                // The live-tool flag is copied onto the linked spindle so both objects agree.
                SpindleAssociated.IsLiveTool = IsLiveTool;
            }
            // A drive number of 255 (HasAmplifier false) forces IsInvalid to false. Otherwise the
            // spindle's flag is used when a spindle exists, and with neither the field keeps its
            // default false.
            if (DriveNumber == 255)
            {
                IsInvalid = false;
            }
            else if (SpindleAssociated != null)
            {
                IsInvalid = SpindleAssociated.IsInvalid;
            }

            // Per-axis CNC variables addressed by path and axis number. IsLocked is read later by
            // ActualTorqueValueCalculationPropertyGetter.
            IsLocked = new PooledSingleValueData<bool>(Data.DncVariables.DncVariablesNames.PraMchEnbl, DataPools.Default, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            LockRequest = new SingleValueData<bool>(Data.DncVariables.DncVariablesNames.AxPraMchTp, DataPools.Default, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            IsCsReverse = new PooledSingleValueData<bool>(Data.DncVariables.DncVariablesNames.AxMchMdRa, DataPools.Spindle, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            IsCsSpeedMode = new PooledSingleValueData<bool>(Data.DncVariables.DncVariablesNames.AxPraMchIg, DataPools.Spindle, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // These three objects get their values from the path's position arrays through the
            // getter methods below. The MachinePositionCnc getter also refreshes MachinePosition.
            MachinePositionCnc = new PooledSpecialValueData<double>(nameof(MachinePosition), DataPools.Default, MachinePositionCncPropertyGetter, null);
            AbsolutePosition = new PooledSpecialValueData<double>(nameof(MachinePosition), DataPools.Default, AbsolutePositionPropertyGetter, null);
            DistanceToGo = new PooledSpecialValueData<double>(nameof(MachinePosition), DataPools.Default, DistanceToGoPropertyGetter, null);
            
            // The switching-number objects exist only on ISO machines. On other machines they stay
            // null, and the change handler returns before reading them.
            if (Path.ParentMachine.IsoMachine)
            {
                AxisSwitchingAxisNumber = new PooledSpecialValueData<short>(Data.DncVariables.DncVariablesNames.Axis_Data_AxSeqNu, DataPools.Default, AxisSwitchingAxisNumberPropertyGetter, null);
                AxisSwitchingPathNumber = new PooledSpecialValueData<short>(Data.DncVariables.DncVariablesNames.Axis_Data_AxSeqNu, DataPools.Default, AxisSwitchingPathNumberPropertyGetter, null);
                // Both switching values share one handler, so a change in either re-evaluates Name
                // and IsDisplayed.
                AxisSwitchingPathNumber.PropertyChanged   += Axis_Data_AxSeqNu_dynamicDataChanged;
                AxisSwitchingAxisNumber.PropertyChanged   += Axis_Data_AxSeqNu_dynamicDataChanged;
            }

            // These parameter-pool values are scaled by DivisionOfTurn only, not by AxisTypeNr.
            ReferencePosition = new PooledSpecialValueData<double>(Data.DncVariables.DncVariablesNames.Position_Dsply_Cnt, DataPools.Parameter, ReferencePositionPropertyGetter, null);
            ReferenceSecondPosition = new PooledSpecialValueData<double>(Data.DncVariables.DncVariablesNames.Position_Display_Offest, DataPools.Parameter, ReferenceSecondPositionPropertyGetter, null);
            MinValue = new PooledSpecialValueData<double>(Data.DncVariables.DncVariablesNames.Axis_Data_UsrLoLim, DataPools.Parameter, MinValuePropertyGetter, null);
            MaxValue = new PooledSpecialValueData<double>(Data.DncVariables.DncVariablesNames.Axis_Data_UsrUpLim, DataPools.Parameter, MaxValuePropertyGetter, null);

            MotorTemperature = new PooledSpecialValueData<byte>(Data.DncVariables.DncVariablesNames.Motor_Temp, DataPools.Default, MotorTemperaturePropertyGetter, null);
            CoderTemperature = new PooledSpecialValueData<byte>(Data.DncVariables.DncVariablesNames.Coder_Temp, DataPools.Default, CoderTemperaturePropertyGetter, null);
            Load = new PooledSpecialValueData<int>(nameof(Load), DataPools.Default, LoadPropertyGetter, null);
            // Both flags come from the even status word of this axis in AllAxisStatusInPath.
            IsSelected = new PooledSpecialValueData<bool>(Data.DncVariables.DncVariablesNames.PmmaxPsnUserSel, DataPools.Default, IsSelectedPropertyGetter, null);
            IsInReferencePosition = new PooledSpecialValueData<bool>(Data.DncVariables.DncVariablesNames.PmmaxPsnRefPnt, DataPools.Default, IsInReferencePositionPropertyGetter, null);

            // TorqueLimitValue is created before TorqueValueCalculation because that object's
            // getter and setter read and write it.
            TorqueLimitValue = new SingleValueData<byte>(Data.DncVariables.DncVariablesNames.TP_MA_Drive_MomentLim, DataPools.Default, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            TorqueValueCalculation = new PooledSpecialValueData<byte>(nameof(TorqueValueCalculation), DataPools.Default, TorqueValueCalculationPropertyGetter, TorqueValueCalculationPropertySetter);
            ActualTorqueLimitValue = new SingleValueData<byte>(Data.DncVariables.DncVariablesNames.Per_MA_Drive_MomentLimAct, DataPools.Default, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            ActualTorqueValueCalculation = new PooledSpecialValueData<byte>(nameof(ActualTorqueValueCalculation), DataPools.Default, ActualTorqueValueCalculationPropertyGetter, null);

            // ErrorLimitValue is created first for the same reason: ErrorLimitValueCalculation
            // converts to and from it.
            ErrorLimitValue = new SingleValueData<int>(Data.DncVariables.DncVariablesNames.TP_MA_Drive_MaxErrL, DataPools.Default, Path.PathNumber, AxisNumber, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            ErrorLimitValueCalculation = new PooledSpecialValueData<double>(nameof(ErrorLimitValueCalculation), DataPools.Default, ErrorLimitValueCalculationPropertyGetter, ErrorLimitValueCalculationPropertySetter);

            // These two flags come from the odd status word of this axis.
            IsTorqueLimited = new PooledSpecialValueData<bool>(Data.DncVariables.DncVariablesNames.PmmaxNrEngCurLmtActv, DataPools.Default, IsTorqueLimitedPropertyGetter, null);
            IsErrorChecked = new PooledSpecialValueData<bool>(Data.DncVariables.DncVariablesNames.PmchkErrSpc, DataPools.Default, IsErrorCheckedPropertyGetter, null);
        }
        #endregion

        #region Properties
        public int AxisNumber
        {
            get { return _axisNumber; }
            set
            {
                _axisNumber = value;
                OnPropertyChanged();
            }
        }

        public string UsualName
        {
            get { return _usualName; }
            set
            {
                _usualName = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Unlike most setters here, Name notifies only on a real change, so the switching handler
        /// can reassign it freely.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value;
                    OnPropertyChanged();
                }
            }
        }

        public short AxisDisplayPosition
        {
            get { return _axisDisplayPosition; }
            set
            {
                _axisDisplayPosition = value;
                OnPropertyChanged();
            }
        }

        public string CncName
        {
            get { return _cncName; }
            set
            {
                _cncName = value;
                OnPropertyChanged();
            }
        }

        public string Letter
        {
            get { return _letter; }
            set
            {
                _letter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// A drive number of 255 is the only value treated as having no amplifier.
        /// </summary>
        public bool HasAmplifier
        {
            get { return DriveNumber != 255; }
        }

        public short DriveNumber
        {
            get { return _driveNumber; }
            set
            {
                _driveNumber = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Optional. When it is set, MachinePositionCncPropertyGetter replaces MachinePosition with
        /// its converted result.
        /// </summary>
        public Data.Utils.OrthogonalPositionConverter OrthogonalPositionConverter { get; set; }

        public PooledSpecialValueData<double> ReferencePosition
        {
            get { return _referencePosition; }
            set
            {
                _referencePosition = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<double> ReferenceSecondPosition
        {
            get { return _referenceSecondPosition; }
            set
            {
                _referenceSecondPosition = value;
                OnPropertyChanged();
            }
        }

        public short Direction
        {
            get { return _direction; }
            set
            {
                _direction = value;
                OnPropertyChanged();
            }
        }

        public bool IsInvalid
        {
            get { return _isInvalid; }
            set
            {
                _isInvalid = value;
                OnPropertyChanged();
            }
        }

        public bool IsDisconnected
        {
            get { return _isDisconnected; }
            set
            {
                _isDisconnected = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Configured display flag from the path. It has no change notification, and the switching
        /// handler copies it into IsDisplayed.
        /// </summary>
        public bool IsDisplayedData { get; set; }

        /// <summary>
        /// Raises PropertyChanged only when the value differs.
        /// </summary>
        public bool IsDisplayed
        {
            get { return _isDisplayed; }
            set
            {
                if (_isDisplayed != value)
                {
                    _isDisplayed = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsDiameter
        {
            get { return _isDiameter; }
            set
            {
                _isDiameter = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set once in the constructor to 1 / DivisionOfTurn. Nothing in this class reads it.
        /// </summary>
        public double CorrectionFactor
        {
            get { return _correctionFactor; }
            set
            {
                _correctionFactor = value;
                OnPropertyChanged();
            }
        }

        public bool IsLiveTool
        {
            get { return _isLiveTool; }
            set
            {
                _isLiveTool = value;
                OnPropertyChanged();
            }
        }

        public bool IsRotary
        {
            get { return _isRotary; }
            set
            {
                _isRotary = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Also notifies RelativePosition, because that property is computed from this offset.
        /// </summary>
        public double RelativePositionOffset
        {
            get { return _relativePositionOffset; }
            set
            {
                _relativePositionOffset = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(RelativePosition));
            }
        }

        /// <summary>
        /// The absolute position plus the offset. Rotary axes are wrapped into [0, 360). For
        /// example, -30 gives (-30 + 360) % 360 = 330, and 370 gives (10 + 360) % 360 = 10.
        /// </summary>
        public double RelativePosition
        {
            get
            {
                double _position = AbsolutePosition.CValue + _relativePositionOffset;
                if (IsRotary)
                {
                    _position = (_position % 360.0 + 360.0) % 360.0;
                }
                return _position;
            }
        }

        public PooledSpecialValueData<double> MinValue
        {
            get { return _minValue; }
            set
            {
                _minValue = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<double> MaxValue
        {
            get { return _maxValue; }
            set
            {
                _maxValue = value;
                OnPropertyChanged();
            }
        }

        public SpindleInfos SpindleAssociated
        {
            get { return _spindleAssociated; }
            set
            {
                _spindleAssociated = value;
                OnPropertyChanged();
            }
        }

        public PooledSingleValueData<bool> IsLocked
        {
            get { return _isLocked; }
            set
            {
                _isLocked = value;
                OnPropertyChanged();
            }
        }

        public SingleValueData<bool> LockRequest
        {
            get { return _lockRequest; }
            set
            {
                _lockRequest = value;
                OnPropertyChanged();
            }
        }

        public PooledSingleValueData<bool> IsCsReverse
        {
            get { return _isCsReverse; }
            set
            {
                _isCsReverse = value;
                OnPropertyChanged();
            }
        }

        public PooledSingleValueData<bool> IsCsSpeedMode
        {
            get { return _isCsSpeedMode; }
            set
            {
                _isCsSpeedMode = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<double> MachinePositionCnc
        {
            get { return _machinePositionCnc; }
            set
            {
                _machinePositionCnc = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Holds the last value written by MachinePositionCncPropertyGetter, which may be converted
        /// by OrthogonalPositionConverter.
        /// </summary>
        public double MachinePosition
        {
            get { return _machinePosition; }
            set
            {
                _machinePosition = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<double> AbsolutePosition
        {
            get { return _absolutePosition; }
            set
            {
                _absolutePosition = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<double> DistanceToGo
        {
            get { return _distanceToGo; }
            set
            {
                _distanceToGo = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<short> AxisSwitchingPathNumber
        {
            get { return _axisSwitchingPathNumber; }
            set
            {
                _axisSwitchingPathNumber = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<short> AxisSwitchingAxisNumber
        {
            get { return _axisSwitchingAxisNumber; }
            set
            {
                _axisSwitchingAxisNumber = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<byte> MotorTemperature
        {
            get { return _motorTemperature; }
            set
            {
                _motorTemperature = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<byte> CoderTemperature
        {
            get { return _coderTemperature; }
            set
            {
                _coderTemperature = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<int> Load
        {
            get { return _load; }
            set
            {
                _load = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<bool> IsSelected
        {
            get { return _isSelected; }
            set
            {
                _isSelected = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<bool> IsInReferencePosition
        {
            get { return _isInReferencePosition; }
            set
            {
                _isInReferencePosition = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<bool> IsTorqueLimited
        {
            get { return _isTorqueLimited; }
            set
            {
                _isTorqueLimited = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<bool> IsErrorChecked
        {
            get { return _isErrorChecked; }
            set
            {
                _isErrorChecked = value;
                OnPropertyChanged();
            }
        }

        public SingleValueData<byte> TorqueLimitValue
        {
            get { return _torqueLimitValue; }
            set
            {
                _torqueLimitValue = value;
                OnPropertyChanged();
            }
        }

        public SingleValueData<byte> ActualTorqueLimitValue
        {
            get { return _actualTorqueLimitValue; }
            set
            {
                _actualTorqueLimitValue = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<byte> TorqueValueCalculation
        {
            get { return _torqueValueCalculation; }
            set
            {
                _torqueValueCalculation = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<byte> ActualTorqueValueCalculation
        {
            get { return _actualTorqueValueCalculation; }
            set
            {
                _actualTorqueValueCalculation = value;
                OnPropertyChanged();
            }
        }

        public SingleValueData<int> ErrorLimitValue
        {
            get { return _errorLimitValue; }
            set
            {
                _errorLimitValue = value;
                OnPropertyChanged();
            }
        }

        public PooledSpecialValueData<double> ErrorLimitValueCalculation
        {
            get { return _errorLimitValueCalculation; }
            set
            {
                _errorLimitValueCalculation = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Null for linear axes and for rotary axes without a matching spindle, so callers must
        /// check it before use.
        /// </summary>
        public PooledSingleValueData<double> SpindleOffset
        {
            get { return _spindleOffset; }
            set
            {
                _spindleOffset = value;
                OnPropertyChanged();
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Name Processing
        /// <summary>
        /// The letter byte becomes the base name. Subscripts are appended when present, and
        /// otherwise the path number is appended. For example, letter X with no subscripts on path
        /// 1 gives X1.
        /// </summary>
        string ConvertCncNameFromInVariable()
        {
            /* Convert Axis letter-name to cnc name */

            String n = Encoding.ASCII.GetString(new byte[] { Path.AllAxisLetterInPath.Value[AxisNumber] });
            String m = Encoding.ASCII.GetString(new byte[] { Path.AllAxisSubscript1InPath.Value[AxisNumber] });
            String l = Encoding.ASCII.GetString(new byte[] { Path.AllAxisSubscript2InPath.Value[AxisNumber] });
            String o = Path.AllAxisSubscript3InPath.Value[AxisNumber].ToString();
            Boolean b = Path.AxisExtendedNameInPath.CValue;
            // Each part is compared with the string built from Constants.utilConstString. A
            // matching letter becomes Constants.Point and marks the axis disconnected, and a
            // matching subscript becomes empty.
            if (n == System.Convert.ToInt16(Constants.utilConstString).ToString ())
            {
                n = Constants.Point;
                IsDisconnected = true;
            }
            else
            {
                IsDisconnected = false;
            }

            if (m == System.Convert.ToInt16(Constants.utilConstString).ToString ())
            {
                m = String.Empty;
            }

            if (l == System.Convert.ToInt16 (Constants.utilConstString).ToString ())
            {
                l = String.Empty;
            }

            if (o == System.Convert.ToInt16(Constants.utilConstString).ToString ())
            {
                o = String.Empty;
            }

            // With the extended-name flag, the two byte subscripts take priority. Without it, only
            // the numeric third subscript is used.
            if (b)
            {
                if (m.Length == 0 )
                {
                    if (o.Length == 0 )
                    {
                        // No subscript is present, so the path number serves as the suffix.
                        return n + Convert.ToInt16(Path.PathNumber);
                    }

                    return n + o;
                }

                return n + m + l;
            }

            if (o.Length == 0)
            {
                return n + Convert.ToInt16(Path.PathNumber);
            }

            return n + o;
        }

        /// <summary>
        ///  convert the axis cnc name to Usual name 
        /// </summary>
        /// <returns></returns>
        String DetermineUsualName(String _name)
        {

            // Falls back to the CNC name when the machine info is not an IMachine or no structure
            // entry has that name.
            Obnotec.TISIS.Database.IMachine _MachineInfo = Path.ParentMachine.MachineInfos as TISIS.Database.IMachine;
            if (_MachineInfo is null) return _name;

            Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _AxisElement = _MachineInfo.MachineStructureData.FirstOrDefault(cc => cc.Name == _name);
            if (_AxisElement is null) return _name;

            return _AxisElement.UsualName;
        }

        #region AxisDisplayPosition

        /// <summary>
        /// Converts the axis display position.
        /// </summary>
        /// <returns></returns>
        Int16 ConvertAxisDisplayPosition()
        {

            // ISO machines read the display order array. Every other machine gets the fixed value
            // 512.
            if (Path.ParentMachine.IsoMachine)
            {
                return  Path.AllAxisDispOrder.Value[AxisNumber];
            }
            //data has no meaning for non ISO.-machines
            return 512;
        }
        #endregion

        /// <summary>
        /// Creates the division of turn.
        /// </summary>
        /// <returns></returns>
        int DetermineDivisionOfTurn(string _cncName)
        {

            // Returns 2 only when a structure entry with this CNC name exists and has UseDiameter
            // set. Every other case returns 1.
            Obnotec.TISIS.Database.IMachine _MachineInfo = Path.ParentMachine.MachineInfos as TISIS.Database.IMachine;
            if (_MachineInfo is null) return 1;

            Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _AxisElement = _MachineInfo.MachineStructureData.FirstOrDefault(x=>x.Name == _cncName);

            if (_AxisElement == null || !_AxisElement.UseDiameter )
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Determines the spindle associated.
        /// </summary>
        SpindleInfos DetermineSpindleAssociated()
        {
            // Maps negative drive numbers to spindle indexes: -1 gives 0 and -2 gives 1. A
            // positive drive such as 3 gives -4 and ends in null.
            int tmp = -(DriveNumber + 1);
            if (tmp > EnumSpaxCount.Count)
            {
                // When the drive-based index is above the spindle count, the index is taken
                // instead from the axis spindle array, offset by EnumAxis.ZAxis.
                tmp = Path.AllAxisSpindleInPath.Value[AxisNumber] - (int)EnumAxis.ZAxis;
            }

            // Out-of-range indexes, including every negative one, return null.
            if (tmp >= 0 && tmp < EnumSpaxCount.Count)
            {
                int k = 0;
                // k counts the earlier paths that share this path's Param982 value, and that count
                // picks the spindle. For example, Param982 values 5, 7, 5 with tmp 2 give k = 1,
                // so the result is Path.Spindles[1].
                int j = Path.ParentMachine.StaticsMachineInformations.PathInformations[tmp].Param982;
                int i = 0;
                while (i < tmp && i < Path.ParentMachine.StaticsMachineInformations.PathInformations.Count)
                {
                    if (Path.ParentMachine.StaticsMachineInformations.PathInformations[i].Param982 == j )
                    {
                        k = k + 1;
                    }

                    i = i + 1;
                }

                return Path.Spindles[k];
            }
            return null;
        }
        #endregion
        #region Dynamic Properties
        #region PropertyGetters
        /// <summary>
        /// Raw value times AxisTypeNr and DivisionOfTurn. It also writes MachinePosition, converted
        /// if a converter exists, but it returns the unconverted value.
        /// </summary>
        double MachinePositionCncPropertyGetter()
        {
            double _position = Path.AllAxisMachinePositionInPath[AxisNumber] * AxisTypeNr * DivisionOfTurn;
            MachinePosition = _position;
            if (OrthogonalPositionConverter != null)
            {
                MachinePosition = OrthogonalPositionConverter.ConvertPosition(this);
            }
            return _position;
        }

        double AbsolutePositionPropertyGetter()
        {
            // Raises RelativePosition on each read, so bindings on the derived value refresh along
            // with the absolute position.
            OnPropertyChanged(nameof(RelativePosition));
            return Path.AllAxisAbsolutePositionInPath[AxisNumber] * AxisTypeNr * DivisionOfTurn;
        }

        double DistanceToGoPropertyGetter()
        {
            return Path.AllAxisDistanceToGoInPath[AxisNumber] * AxisTypeNr * DivisionOfTurn;
        }

        /// <summary>
        /// DisplayOrderIso has two entries per axis: the axis value at index 2n and the path value
        /// at 2n+1. For example, axis 3 uses indexes 6 and 7.
        /// </summary>
        short AxisSwitchingAxisNumberPropertyGetter()
        {
            return Path.DisplayOrderIso[AxisNumber * 2];
        }
        short AxisSwitchingPathNumberPropertyGetter()
        {
            return Path.DisplayOrderIso[AxisNumber * 2 + 1];
        }

        /// <summary>
        /// Reference and limit values are multiplied only by DivisionOfTurn.
        /// </summary>
        double ReferencePositionPropertyGetter()
        {
            return Path.AllAxisReferencePositionInPath[AxisNumber] * DivisionOfTurn;
        }

        double ReferenceSecondPositionPropertyGetter()
        {
            return Path.AllAxisReferenceSecondPositionInPath[AxisNumber] * DivisionOfTurn;
        }

        double MinValuePropertyGetter()
        {
            return Path.AllAxisMinValueInPath[AxisNumber] * DivisionOfTurn;
        }

        double MaxValuePropertyGetter()
        {
            return Path.AllAxisMaxValueInPath[AxisNumber] * DivisionOfTurn;
        }

        byte MotorTemperaturePropertyGetter()
        {
            return Path.AllAxisMotorTemperatureInPath[AxisNumber];
        }

        byte CoderTemperaturePropertyGetter()
        {
            return Path.AllAxisCoderTemperatureInPath[AxisNumber];
        }

        int LoadPropertyGetter()
        {
            return Path.AllAxisLoadInPath[AxisNumber];

        }

        /// <summary>
        /// The status array has two words per axis. Bit 0 of the even word is the selected flag,
        /// and bit 1 of the same word is the reference flag.
        /// </summary>
        bool IsSelectedPropertyGetter()
        {
            return (Path.AllAxisStatusInPath[AxisNumber * 2] & 0x0001) != 0;
        }
        
        bool IsInReferencePositionPropertyGetter()
        {
            return (Path.AllAxisStatusInPath[AxisNumber * 2] & 0x0002) != 0;
        }

        /// <summary>
        /// Converts the 0–255 raw limit to a percentage. For example, 128 * 100 / 255 = 50.196,
        /// which FloatHelper.floorFloat reduces before the cast to byte.
        /// </summary>
        byte TorqueValueCalculationPropertyGetter()
        {
            return (byte)FloatHelper.floorFloat(TorqueLimitValue.CValue * 100.0 / 255.0);
        }

        /// <summary>
        /// Reports 100 when IsLocked is false. Only when it is true is the actual raw limit
        /// converted to a percentage like the one above.
        /// </summary>
        byte ActualTorqueValueCalculationPropertyGetter()
        {
            double _t = 100.0;

            if (IsLocked.CValue)
            {
                _t = ActualTorqueLimitValue.CValue * 100.0 / 255.0;
            }
            return (byte)FloatHelper.floorFloat(_t);
        }

        /// <summary>
        /// Divides the raw error limit by the machine's SpaceDevelopment. The setter below
        /// multiplies by the same value.
        /// </summary>
        double ErrorLimitValueCalculationPropertyGetter()
        {
            return ErrorLimitValue.CValue / Path.ParentMachine.SpaceDevelopment;
        }

        /// <summary>
        /// Bits 0 and 1 of the odd status word give the torque-limited and error-checked flags.
        /// </summary>
        bool IsTorqueLimitedPropertyGetter()
        {
            return (Path.AllAxisStatusInPath[AxisNumber * 2 + 1] & 0x0001) != 0;
        }

        bool IsErrorCheckedPropertyGetter()
        {
            return (Path.AllAxisStatusInPath[AxisNumber * 2 + 1] & 0x0002) != 0;

        }

        #endregion
        #region PropertySetters

        /// <summary>
        /// Inverse of the percentage getter. For example, 50 gives 127.5, which is reduced by
        /// FloatHelper.floorFloat. Because of that step, a raw value of 128 read back as 50 writes
        /// back as 127.
        /// </summary>
        void TorqueValueCalculationPropertySetter(byte _newValue)
        {
            double _t = _newValue * 255.0 / 100.0;
            TorqueLimitValue.CValue = (byte)FloatHelper.floorFloat(_t);
        }

        /// <summary>
        /// The (int) cast drops any fractional part of the product.
        /// </summary>
        void ErrorLimitValueCalculationPropertySetter(double _newValue)
        {
            ErrorLimitValue.CValue = (int)(_newValue * Path.ParentMachine.SpaceDevelopment);
        }
        #endregion
        #endregion
        #region Events Management

        /// <summary>
        /// Runs when either switching value of this axis changes. It chooses which axis's usual
        /// name and display flag this axis shows.
        /// </summary>
        private void Axis_Data_AxSeqNu_dynamicDataChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!Path.ParentMachine.IsoMachine)
            {
                Name = UsualName;
                IsDisplayed = IsDisplayedData;
                return;
            }

            // When this axis's own pair holds AxisNumber + 101 and its own path number, it keeps
            // its own name. For example, axis 2 on path 1 looks for the pair (103, 1).
            if (AxisSwitchingAxisNumber.CValue == AxisNumber + 101 && AxisSwitchingPathNumber.CValue == Path.PathNumber)
            {
                Name = UsualName;
                IsDisplayed = IsDisplayedData;
                return;
            }

            // Otherwise every axis of every path is scanned, and the first one whose pair matches
            // this axis and path supplies the name and display flag.
            foreach (PathInfos _path in Path.ParentMachine.PathAxisStructures)
            {
                foreach (AxisInfos _axisInfos in _path.AxisInformation)
                {
                    if (_axisInfos.AxisSwitchingAxisNumber.CValue == AxisNumber + 101 &&
                        _axisInfos.AxisSwitchingPathNumber.CValue == Path.PathNumber)
                    {
                        Name = _axisInfos.UsualName;
                        IsDisplayed = _axisInfos.IsDisplayedData;
                        return;
                    }
                }
            }

            // If no axis matched, the axis falls back to its own usual name and configured display
            // flag.
            Name = UsualName;
            IsDisplayed = IsDisplayedData;

        }

        /// <summary>
        /// CallerMemberName fills in the calling property's name, so setters can call this without
        /// arguments.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
        #endregion
    }
}
