/*
 * Holds everything the backend knows about one CNC path: configuration holders keyed by parameter
 * name, pooled live values, and one child object per spindle, axis, tool geometry and tool offset.
 * The constructor builds all of it in a fixed order, reading spindle and axis counts from the CNC
 * through the FOCAS handle and passing itself to each child while it is still being filled. Pooled
 * holders then raise PropertyChanged, and private handlers turn those changes into derived values
 * (analog spindle speed, active tool numbers, PTO flags) that are re-raised through
 * OnPropertyChanged. InitMachinePositionCalculation is meant to run after construction, because it
 * needs the axis list and the index dictionary that the constructor fills.
 */
namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.CompilerServices;  // CallerMemberName

    using global::TISIS.MachineBackend.Access.Data;
    using global::TISIS.MachineBackend.Access.Data.Enum;
    using global::TISIS.MachineBackend.Access.DataAccess;
    using Obnotec.TISIS.Database;
    using Obnotec.TISIS.Database.CoordinateChangeData;
    using Obnotec.TISIS.MachineBackend.Data.Utils;


    /// <summary>
    /// Class contains all global information of a path. Each PathInfos instance corresponds with a path of a CNC.
    /// </summary>
    public partial class PathInfos : INotifyPropertyChanged
    {
        #region Fields:

        #region - Public: -

        /// <summary>
        /// Reference on the CNC informations where the path informations are written in.
        /// </summary>
        private readonly CncInfos _CncInfos;

        /// <summary>
        /// All linked drives in the managed path.
        /// </summary>
        public MultipleValueData<byte> AllSpindleDriveInPath;

        /// <summary>
        /// All Sering values of the linked spindle.
        /// </summary>
        public MultipleValueData<bool> AllSpindleSndInPath;

        /// <summary>
        /// All subscript1 values of the linked spindles.
        /// </summary>
        public MultipleValueData<byte> AllSpindleSubscript1InPath;

        /// <summary>
        /// All subscript2 values of the linked spindles.
        /// </summary>
        public MultipleValueData<byte> AllSpindleSubscript2InPath;

        /// <summary>
        /// All subscript3 values of the linked spindles.
        /// </summary>
        public MultipleValueData<byte> AllSpindleSubscript3InPath;

        /// <summary>
        /// All guide bush type of the linked spindle.
        /// </summary>
        public MultipleValueData<bool> AllSpindleGuideBushTypeInPath;

        /// <summary>
        /// All maximum speeds of the linked spindles.
        /// </summary>
        public MultipleValueData<int> AllSpindleMaximumSpeedInPath;

        /// <summary>
        /// All control axis of the linked spindles.
        /// </summary>
        public MultipleValueData<byte> AllAxisSpindleInPath;

        /// <summary>
        /// All drives of the linked axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisDriveInPath;

        /// <summary>
        /// All letters of the linked axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisLetterInPath;

        /// <summary>
        /// All display order of the axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisDispOrder;

        /// <summary>
        /// All subscript 1 values of the linked axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisSubscript1InPath;

        /// <summary>
        /// All subscript 2 values of the linked axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisSubscript2InPath;

        /// <summary>
        /// All subscript 3 values of the linked axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisSubscript3InPath;

        /// <summary>
        /// All diameter options of the linked axis.
        /// </summary>
        public MultipleValueData<bool> AllAxisDiameterInPath;

        /// <summary>
        /// All rotary options of the linked axis.
        /// </summary>
        public MultipleValueData<bool> AllAxisRotaryInPath;

        /// <summary>
        /// All live tool options of the linked axis.
        /// </summary>
        public MultipleValueData<bool> AllAxisLiveToolInPath;

        /// <summary>
        /// All rotation directions of the linked axis.
        /// </summary>
        public MultipleValueData<byte> AllAxisDirectionInPath;

        /// <summary>
        /// All display options of the linked axis.
        /// </summary>
        public MultipleValueData<bool> AllAxisDisplayInPath;

        /// <summary>
        /// IF TRUE, then AXNAM exists
        /// </summary>
        public SingleValueData<bool> AxisExtendedNameInPath;

        /// <summary>
        /// Set once in the constructor from CncTools.GetToolOffsetPairsNumber. The tool geometry
        /// and tool offset lists hold one more entry than this count, because index 0 is created as
        /// well.
        /// </summary>
        public SingleValueData<int> ToolOffsetsNumber;

        /// <summary>
        /// Built like the other configuration holders above, from the CncInfos parameter name
        /// array, with no path number or PMC data type.
        /// </summary>
        public MultipleValueData<byte> AllAxisResolutionInPath;

        #endregion

        #region - Private: -

        #region -- Statics: --

        /// <summary>
        /// NE9 option status.
        /// </summary>
        private SingleValueData<bool> _IsNE9Enabled;

        /// <summary>
        /// NE8 option status.
        /// </summary>
        private SingleValueData<bool> _IsNE8Enabled;

        /// <summary>
        /// Maximum speed of the analog spindle.
        /// </summary>
        private SingleValueData<int> _AnalogSpindleMaxSpeed;

        /// <summary>
        /// Speed value of the analog spindle as written by the CNC.
        /// </summary>
        private PooledSingleValueData<short> _AnalogSpindleSpeedCncValue;

        /// <summary>
        /// True if there is a valid conversion table for analog spindle speed and M10/M11
        /// </summary>
        private SingleValueData<bool> _PtoTableExist;

        /// <summary>
        /// PTO memory allocation of the path.
        /// </summary>
        private SingleValueData<short> _PtoMemoryAllocationInPath;

        /// <summary>
        /// True if the M01 Optional stop configuration status is available.
        /// </summary>
        private SingleValueData<bool> _M01Configuration;

        /// <summary>
        /// True if the Single bloc configuration status is available.
        /// </summary>
        private SingleValueData<bool> _SingleBlocConfiguration;

        /// <summary>
        /// True if the bloc skip bloc configuration status is available.
        /// </summary>
        private SingleValueData<bool> _BlocSkipConfiguration;

        /// <summary>
        /// Program break point.
        /// </summary>
        private SingleValueData<int> _ProgramBreakPoint;

        /// <summary>
        /// Interpolation break point.
        /// </summary>
        private SingleValueData<long> _ItpBreakPoint;

        /// <summary>
        /// Active tool geometry code of the path.
        /// </summary>
        private PooledSingleValueData<double> _ActiveToolGeometry;

        /// <summary>
        /// Start inhibition in automatic mode.
        /// </summary>
        private SingleValueData<bool> _StartInhibitionInAuto;

        /// <summary>
        /// Channel selection used to start a program.
        /// </summary>
        private SingleValueData<bool> _StartChannelSelection;

        #endregion

        #region -- Dinamics: --

        /// <summary>
        /// Copied once from Constants when the type is initialized and used as the divisor in
        /// analogSpindleSpeedCncValue_PropertyChanged. If it were zero, that integer division would
        /// throw DivideByZeroException.
        /// </summary>
        private static readonly int _AnalogSpindleSpeedScale = Constants.AnalogSpindleSpeedScale;

        /// <summary>
        /// One-based: the constructor stores the zero-based path index plus one.
        /// </summary>
        private int _Number;

        private int _MaxSpindle;

        private int _MaxAxis;

        /// <summary>
        /// Always set to 3 by the constructor; no CNC read supplies it.
        /// </summary>
        private int _MaxAxisLinear;

        private StatInfos _StatInfos;

        private MachiningInfos _MachiningInfos;

        private MCodeInfos _MCodeInfos;

        /// <summary>
        /// The pooled per-axis arrays below are all created in the constructor with this path's
        /// number. Each setter raises PropertyChanged under the property's own name.
        /// </summary>
        private PooledMultipleValueData<double> _AllAxisMachinePositions;

        private PooledMultipleValueData<double> _AllAxisAbsolutePositions;

        private PooledMultipleValueData<double> _AllAxisRelativePositions;

        private PooledMultipleValueData<double> _AllAxisDistancesToGo;

        /// <summary>
        /// Only created when CncInfos.IsoMachine is true; on other machines it stays null, so
        /// readers of AllAxisInfosRelays must handle null.
        /// </summary>
        private PooledMultipleValueData<byte> _AllAxisInfosRelays;

        private PooledMultipleValueData<byte> _AllAxisSwitchingInfos;

        private PooledMultipleValueData<double> _AllAxisRefPositionInPath;

        private PooledMultipleValueData<double> _AllAxisRefSecondPositionInPath;

        private PooledMultipleValueData<double> _AllAxisMinLimitInPath;

        private PooledMultipleValueData<double> _AllAxisMaxLimitInPath;

        private PooledMultipleValueData<byte> _AllAxisMotorTemperatures;

        private PooledMultipleValueData<byte> _AllAxisCoderTemperatures;

        private PooledMultipleValueData<int> _AllAxisLoads;

        private PooledMultipleValueData<byte> _AllSpindleMotorTemperatures;

        private PooledMultipleValueData<short> _AllSpindleLoads;

        private PooledMultipleValueData<int> _AllSpindleDeviations;

        private PooledMultipleValueData<int> _AllSpindleSpeeds;

        /// <summary>
        /// Created with the short constructor overload (name and machining parameter array only),
        /// unlike the other pooled arrays, which also get the path number, a PMC data type and an
        /// access type.
        /// </summary>
        private PooledMultipleValueData<double> _ModalGCodes;

        /// <summary>
        /// Byte array whose individual bits back PtoIsActive, PtoConversionInProgress and
        /// PtoConversionInAlarm. Those getters index bytes 0, 4 and 5, so the array must hold at
        /// least six bytes.
        /// </summary>
        private PooledMultipleValueData<byte> _PtoInfos;

        /// <summary>
        /// Derived value, written only by analogSpindleSpeedCncValue_PropertyChanged; stays 0 on
        /// any path that has no analog spindle holder.
        /// </summary>
        private int _AnalogSpindleSpeed;

        /// <summary>
        /// Written by activeToolGeometry_PropertyChanged together with _ActiveToolGeometryNumber;
        /// both fall back to 0 when no matching tool geometry is found.
        /// </summary>
        private int _ActiveToolNumber;

        private int _ActiveToolGeometryNumber;

        /// <summary>
        /// Filled by the constructor in axis index order, starting at
        /// FocasConstants.Focas_DataType_Axis_First.
        /// </summary>
        private List<AxisInfos> _CncPathAxisInfos;

        /// <summary>
        /// Filled by the constructor with one entry per spindle index, from 0 to MaxSpindle - 1.
        /// </summary>
        private List<SpindleInfos> _CncPathSpindleInfos;

        /// <summary>
        /// Position 0 is the reference tool and position i is tool i, so the list holds the offset
        /// pair count plus one.
        /// </summary>
        private List<ToolGeometryInfos> _CncPathToolGeometryList;

        /// <summary>
        /// Each of the six offset lists is only created when the matching IsToolOffset*Used flag of
        /// CncInfos is true; otherwise it stays null.
        /// </summary>
        private List<OffsetInfos> _CncPathToolOffsetX;

        private List<OffsetInfos> _CncPathToolOffsetY;

        private List<OffsetInfos> _CncPathToolOffsetZ;

        private List<OffsetInfos> _CncPathToolOffsetR;

        private List<OffsetInfos> _CncPathToolOffsetT;

        private List<OffsetInfos> _CncPathToolOffsetE;

        /// <summary>
        /// Maps an axis' ExtAndIntIndex to its AxisInfos, but only for indexes inside the Constants
        /// range for axes. InitMachinePositionCalculation looks up keys 1, 2 and 3 here.
        /// </summary>
        private Dictionary<int, AxisInfos> _AxisInfosByIndex;

        /// <summary>
        /// Starts as true in the constructor; its setter does not raise PropertyChanged, unlike
        /// most properties of this class.
        /// </summary>
        private bool _IsActive;

        #endregion

        #endregion

        #endregion

        #region Constructors:

        

        /// <summary>
        /// Path informations constructor.
        /// </summary>
        /// <param name="_FocasConnectionHandle">The focas connection handle.</param>
        /// <param name="_CncInfos">The CNC informations.</param>
        /// <param name="_PathNumber">The path number of the actual path.</param>
        public PathInfos(ushort _FocasConnectionHandle, CncInfos _CncInfos, int _PathNumber)
        {
            // These configuration holders are identified only by their name string and the
            // CncInfos parameter name array; no path number or PMC data type is passed, unlike the
            // pooled holders created further down.
            this.AllSpindleDriveInPath = new MultipleValueData<byte>("CfgAllSpindleDriveInPath", Constants.CncInfosParamNameArray);
            this.AllSpindleSndInPath = new MultipleValueData<bool>("CfgAllSpindleSndInPath", Constants.CncInfosParamNameArray);
            this.AllSpindleSubscript1InPath = new MultipleValueData<byte>("CfgAllSpindleSubscript1InPath", Constants.CncInfosParamNameArray);
            this.AllSpindleSubscript2InPath = new MultipleValueData<byte>("CfgAllSpindleSubscript2InPath", Constants.CncInfosParamNameArray);
            this.AllSpindleSubscript3InPath = new MultipleValueData<byte>("CfgAllSpindleSubscript3InPath", Constants.CncInfosParamNameArray);
            this.AllSpindleGuideBushTypeInPath = new MultipleValueData<bool>("CfgAllSpindleGuideBushTypeInPath", Constants.CncInfosParamNameArray);
            this.AllSpindleMaximumSpeedInPath = new MultipleValueData<int>("CfgAllSpindleMaximumSpeedInPath", Constants.CncInfosParamNameArray);

            this.AllAxisSpindleInPath = new MultipleValueData<byte>("CfgAllAxisSpindleInPath", Constants.CncInfosParamNameArray);
            this.AllAxisDriveInPath = new MultipleValueData<byte>("CfgAllAxisDriveInPath", Constants.CncInfosParamNameArray);
            this.AllAxisLetterInPath = new MultipleValueData<byte>("CfgAllAxisLetterInPath", Constants.CncInfosParamNameArray);
            this.AllAxisDispOrder = new MultipleValueData<byte>("CfgAllAxisDispOrder", Constants.CncInfosParamNameArray);
            this.AllAxisSubscript1InPath = new MultipleValueData<byte>("CfgAllAxisSubscript1InPath", Constants.CncInfosParamNameArray);
            this.AllAxisSubscript2InPath = new MultipleValueData<byte>("CfgAllAxisSubscript2InPath", Constants.CncInfosParamNameArray);
            this.AllAxisSubscript3InPath = new MultipleValueData<byte>("CfgAllAxisSubscript3InPath", Constants.CncInfosParamNameArray);
            this.AllAxisDiameterInPath = new MultipleValueData<bool>("CfgAllAxisDiameterInPath", Constants.CncInfosParamNameArray);
            this.AllAxisRotaryInPath = new MultipleValueData<bool>("CfgAllAxisRotaryInPath", Constants.CncInfosParamNameArray);
            this.AllAxisLiveToolInPath = new MultipleValueData<bool>("CfgAllAxisLiveToolInPath", Constants.CncInfosParamNameArray);
            this.AllAxisDirectionInPath = new MultipleValueData<byte>("CfgAllAxisDirectionInPath", Constants.CncInfosParamNameArray);
            this.AllAxisDisplayInPath = new MultipleValueData<bool>("CfgAllAxisDisplayInPath", Constants.CncInfosParamNameArray);
            this.AxisExtendedNameInPath = new SingleValueData<bool>("CfgAxisExtendedNameInPath", Constants.CncInfosParamNameArray);
            this.ToolOffsetsNumber = new SingleValueData<int>("Nombre correcteurs outil", Constants.CncInfosParamNameArray);
            this.AllAxisResolutionInPath = new MultipleValueData<byte>("CfgAllAxisResolutionInPath", Constants.CncInfosParamNameArray);

            // Both lists must exist before the spindle and axis loops add to them through the
            // CncPathSpindleInfos and CncPathAxisInfos getters.
            this._CncPathAxisInfos = new List<AxisInfos>();
            this._CncPathSpindleInfos = new List<SpindleInfos>();
            this._IsActive = true;



            // Must be stored before the child objects are built, because
            // CncTools.GetToolOffsetPairsNumber and the child constructors reach CncInfos through
            // this instance.
            this._CncInfos = _CncInfos;
            // Converts the zero-based index to the path number used everywhere else; index 0
            // becomes path 1, the only path that gets the analog spindle holders.
            this.Number = _PathNumber + 1;
            // Receives the same one-based number, cast to short, before any of the path-scoped
            // data objects below are created.
            CncDataAccessService.SetPath((short)this.Number);
            this.StatInfos = new StatInfos(this.Number, Constants.ParamNameArrayPath);
            this.MachiningInfos = new MachiningInfos(this.Number, Constants.ParamNameArrayMachining);
            // Sized from the axis count of the whole CNC, not from this path's MaxAxis, which is
            // not read until later.
            this.MCodeInfos = new MCodeInfos(_CncInfos.ComputeMaxAxisNumberOfCnc());
            // Assigned through the PtoInfos property rather than the field, so the setter attaches
            // ptoInfos_PropertyChanged; writing _PtoInfos directly would leave the three PTO flags
            // without change notifications.
            this.PtoInfos = new PooledMultipleValueData<byte>("PtoInfos", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            // The four position arrays share the path number, the Real data type and the access
            // type; only their name strings tell them apart.
            this.AllAxisMachinePositions = new PooledMultipleValueData<double>("AXISP", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisAbsolutePositions = new PooledMultipleValueData<double>("ACT", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisRelativePositions = new PooledMultipleValueData<double>("RFV", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisDistancesToGo = new PooledMultipleValueData<double>("RCH", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisSwitchingInfos = new PooledMultipleValueData<byte>("ARSW", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // On non-ISO machines this branch is skipped and AllAxisInfosRelays keeps its null
            // default.
            if(CncInfos.IsoMachine)
                this.AllAxisInfosRelays = new PooledMultipleValueData<byte>("AxisInfosRelays_Temp", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            
            // The reference and limit arrays use the axes parameter name array, while the other
            // pooled arrays here use the path array.
            this.AllAxisRefPositionInPath = new PooledMultipleValueData<double>("CfgAllAxisRefPositionInPath", Constants.ParamNameArrayAxes, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisRefSecondPositionInPath = new PooledMultipleValueData<double>("CfgAllAxisRefSecondPositionInPath", Constants.ParamNameArrayAxes, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisMinLimitInPath = new PooledMultipleValueData<double>("CfgAllAxisMinLimitInPath", Constants.ParamNameArrayAxes, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisMaxLimitInPath = new PooledMultipleValueData<double>("CfgAllAxisMaxLimitInPath", Constants.ParamNameArrayAxes, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            // The data type chosen here determines the element type: Byte for the temperature
            // bytes and Long for the int loads.
            this.AllAxisMotorTemperatures = new PooledMultipleValueData<byte>("SVMON", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisCoderTemperatures = new PooledMultipleValueData<byte>("SEMON", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllAxisLoads = new PooledMultipleValueData<int>("OPLS", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Long, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // The spindle arrays use the same path number and access type as the axis arrays;
            // loads are read as Word into short and deviations and speeds as Long into int.
            this.AllSpindleMotorTemperatures = new PooledMultipleValueData<byte>("spindle_SVMON", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllSpindleLoads = new PooledMultipleValueData<short>("spindle_OPLS", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Word, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllSpindleDeviations = new PooledMultipleValueData<int>("spindle_ERRD", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Long, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this.AllSpindleSpeeds = new PooledMultipleValueData<int>("spindle_RPM", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Long, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            // Uses the machining parameter array, matching MachiningInfos, instead of the path
            // array.
            this.ModalGCodes = new PooledMultipleValueData<double>("ModalGCodes", Constants.ParamNameArrayMachining);

            //read spindle information
            this.MaxSpindle = CncDataAccessService.GetCncInformations<short>(_FocasConnectionHandle, EnumCncInformations.CncMaxSpindleInPath);
            // Creates one SpindleInfos per spindle index; a count of 0 leaves the list empty. Each
            // SpindleInfos receives this half-built instance, so any member it reads that is
            // assigned further down is still at its default.
            for (short spindle = 0; spindle < this.MaxSpindle; spindle += 1)
            {
                var spindleInfo = new SpindleInfos(this, spindle);
                this.CncPathSpindleInfos.Add(spindleInfo);
            }

            // The axis count is read only after the spindles are created and before the axis loop
            // that uses it as its upper bound.
            this.MaxAxis = CncDataAccessService.GetCncInformations<short>(_FocasConnectionHandle, EnumCncInformations.CncMaxAxisInPath);
            this.MaxAxisLinear = 3;

            // Only the first path gets the analog spindle holders; on every other path
            // AnalogSpindleMaxSpeed and AnalogSpindleSpeedCncValue stay null.
            if (this.Number == 1)
            {
                // Any exception thrown while creating these holders is swallowed. Construction
                // then continues without the speed subscription, and AnalogSpindleSpeed stays 0.
                try
                {
                    this.AnalogSpindleMaxSpeed = new SingleValueData<int>("CncPathAnalogSpindleMaxSpeed", Constants.CncInfosParamNameArray, this.Number, FocasLibrary.PmcdataType.Long, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
                    // A maximum speed of 0 is treated as "no analog spindle": neither the speed
                    // holder nor its handler is created.
                    if (this.AnalogSpindleMaxSpeed.Value != 0)
                    {
                        this.AnalogSpindleSpeedCncValue = new PooledSingleValueData<short>("AnalogSpindleSpeed", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Word, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
                        // The handler is attached right after the holder exists, so every later
                        // change of the CNC value recomputes AnalogSpindleSpeed.
                        this.AnalogSpindleSpeedCncValue.PropertyChanged += this.analogSpindleSpeedCncValue_PropertyChanged;
                    }
                }
                catch (Exception)
                {
                }
            }

            // The holders from here on are created for every path, whatever happened in the analog
            // spindle block.
            this._PtoTableExist = new SingleValueData<bool>("CncPathIsPtoTableExist", Constants.CncInfosParamNameArray, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._PtoMemoryAllocationInPath = new SingleValueData<short>("CncPathPtoMemoryAllocationInPath", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Word, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._M01Configuration = new SingleValueData<bool>("CncPathM01Configuration", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._SingleBlocConfiguration = new SingleValueData<bool>("CncPathSingBlocConfiguration", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._BlocSkipConfiguration = new SingleValueData<bool>("CncPathBlocSkipConfiguration", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._ProgramBreakPoint = new SingleValueData<int>("CncPathProgramBreakPoint", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Long, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            this._ItpBreakPoint = new SingleValueData<long>("CncPathItpBreakPoint", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Long, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            // Both option holders must exist before the tool geometry setup below reads their
            // Value.
            this._IsNE9Enabled = new SingleValueData<bool>("CncPathIsNE9Enabled", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._IsNE8Enabled = new SingleValueData<bool>("CncPathIsNE8Enabled", Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            // Created with an empty name. Its handler reads CncPathToolGeometryList, which is only
            // assigned later in this constructor.
            this._ActiveToolGeometry = new PooledSingleValueData<double>(string.Empty, Constants.ParamNameArrayPath, this.Number, FocasLibrary.PmcdataType.Real, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            this._ActiveToolGeometry.PropertyChanged += this.activeToolGeometry_PropertyChanged;

            // Must exist before the axis loop fills it.
            this._AxisInfosByIndex = new Dictionary<int, AxisInfos>();

            // Both start holders read through the CncInfos parameter name array with this path's
            // number.
            this._StartInhibitionInAuto = new SingleValueData<bool>("StartInhibitionInAuto", Constants.CncInfosParamNameArray, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);
            //channel used to start program 
            this._StartChannelSelection = new SingleValueData<bool>("StartChannelSelection", Constants.CncInfosParamNameArray, this.Number, FocasLibrary.PmcdataType.Byte, EnumCncArrayValueAccesType.ReadByte_ExtAdrPathByte_ExtAdrAxisSbyte);

            //offsets of the axes used to build the tool offsets
            double XOffset = 0, YOffset = 0, ZOffset = 0, ROffset = 0, TOffset = 0, EOffset = 0;

            //read axis information
            for (short axis = FocasConstants.Focas_DataType_Axis_First; axis < this.MaxAxis; axis += 1) //go throught all
            {
                // ExtAndIntIndex and Offset are read from each AxisInfos right after it is
                // constructed and added.
                var axisInfo = new AxisInfos(this, axis);
                this.CncPathAxisInfos.Add(axisInfo);

                //initialize external indexers list
                if (axisInfo.ExtAndIntIndex >= Constants.DataDictionaryMinIndexForAxis)
                {
                    // Inclusive range check on both ends. Dictionary.Add throws ArgumentException
                    // when two axes report the same index, and that aborts the whole constructor.
                    if (axisInfo.ExtAndIntIndex <= Constants.DataDictionaryMaxIndexForAxis)
                        this._AxisInfosByIndex.Add(axisInfo.ExtAndIntIndex, axisInfo);
                }

                //keep the offsets of the tool offset axes
                if (axisInfo.ExtAndIntIndex == 140)
                    XOffset = axisInfo.Offset;
                // Each tool offset axis hands its Offset to the matching local variable; if
                // several axes carry the same index the last one wins, and if none does the value
                // stays 0.
                if (axisInfo.ExtAndIntIndex == 141)
                    YOffset = axisInfo.Offset;
                if (axisInfo.ExtAndIntIndex == 142)
                    ZOffset = axisInfo.Offset;
                if (axisInfo.ExtAndIntIndex == 145)
                    EOffset = axisInfo.Offset;
            }

            // The same pair count also sets the bound of the tool loop below.
            this.ToolOffsetsNumber.InitValue(CncTools.GetToolOffsetPairsNumber(this.CncInfos));

            //creating tools, for they are fix in focas configuration: position 0 is the reference tool ID 0, then tools ID from 1 to n are in same positions.

            this.CncPathToolGeometryList = new List<ToolGeometryInfos>();

            // Each offset list is created only when its CncInfos flag is set; a list whose flag is
            // off stays null, and so does its property.
            if (_CncInfos.IsToolOffsetXUsed)
            {
                this._CncPathToolOffsetX = new List<OffsetInfos>();
            }
            if (_CncInfos.IsToolOffsetYUsed)
            {
                this._CncPathToolOffsetY = new List<OffsetInfos>();
            }
            if (_CncInfos.IsToolOffsetZUsed)
            {
                this._CncPathToolOffsetZ = new List<OffsetInfos>();
            }
            if (_CncInfos.IsToolOffsetEUsed)
            {
                this._CncPathToolOffsetE = new List<OffsetInfos>();
            }
            if (_CncInfos.IsToolOffsetRUsed)
            {
                this._CncPathToolOffsetR = new List<OffsetInfos>();
            }
            if (_CncInfos.IsToolOffsetTUsed)
            {
                this._CncPathToolOffsetT = new List<OffsetInfos>();
            }

            // Either option alone is enough to turn off simple geometry.
            bool isNE9OrNE8Activated = IsNE9Enabled.Value || IsNE8Enabled.Value;

            // Simple geometry applies only to a single-slide machine with neither option active,
            // for example a single slide with only NE8 enabled does not use it.
            bool isToolsSimpleGeometryUsed = _CncInfos.StaticsMachineInformations.IsSingleSlide && !isNE9OrNE8Activated;

            // The bound is inclusive and is re-evaluated on every pass: a pair count of 10 gives
            // 11 entries, indexes 0 through 10, in every list built here.
            for (short i = 0; i <= CncTools.GetToolOffsetPairsNumber(this.CncInfos); i += 1)
            {
                var toolGeometry = new ToolGeometryInfos(this, i);

                // In simple geometry mode every tool gets the same fixed code, spindle and slide
                // from Constants in place of values of its own.
                if (isToolsSimpleGeometryUsed)
                {
                    toolGeometry.ToolCode.InitValue(Constants.SimpleGeometryToolCode);
                    toolGeometry.ToolSpindle.InitValue(Constants.SimpleGeometryToolSpindle);
                    toolGeometry.ToolSlide.InitValue(Constants.SimpleGeometryToolSlide);
                }

                this.CncPathToolGeometryList.Add(toolGeometry);

                // Each offset entry shares its index with the geometry entry built in the same
                // pass, and every entry of a list gets the same axis offset collected in the axis
                // loop.
                if (_CncInfos.IsToolOffsetXUsed)
                {
                    var offsetInfo = new OffsetInfos(this, "TOFSX", i);
                    offsetInfo.Offset = XOffset;
                    this.CncPathToolOffsetX.Add(offsetInfo);
                }

                if (_CncInfos.IsToolOffsetYUsed)
                {
                    var offsetInfo = new OffsetInfos(this, "TOFSY", i);
                    offsetInfo.Offset = YOffset;
                    this.CncPathToolOffsetY.Add(offsetInfo);
                }

                if (_CncInfos.IsToolOffsetZUsed)
                {
                    var offsetInfo = new OffsetInfos(this, "TOFSZ", i);
                    offsetInfo.Offset = ZOffset;
                    this.CncPathToolOffsetZ.Add(offsetInfo);
                }

                if (_CncInfos.IsToolOffsetEUsed)
                {
                    var offsetInfo = new OffsetInfos(this, "TOFSE", i);
                    offsetInfo.Offset = EOffset;
                    this.CncPathToolOffsetE.Add(offsetInfo);
                }

                if (_CncInfos.IsToolOffsetRUsed)
                {
                    var offsetInfo = new OffsetInfos(this, "TOFSR", i);
                    offsetInfo.Offset = ROffset;
                    this.CncPathToolOffsetR.Add(offsetInfo);
                }

                if (_CncInfos.IsToolOffsetTUsed)
                {
                    var offsetInfo = new OffsetInfos(this, "TOFST", i);
                    offsetInfo.Offset = TOffset;
                    this.CncPathToolOffsetT.Add(offsetInfo);
                }
            }
        }
        

        #endregion
        /// <summary>
        /// Cncs the infos.
        /// </summary>
        /// <value>
        /// The cnc infos.
        /// </value>
        public CncInfos CncInfos
        {
            // Read-only: the reference is fixed by the constructor for the life of the instance.
            get
            {
                return this._CncInfos;
            }
        }

        /// <summary>
        /// Number of the path.
        /// </summary>
        public int Number
        {
            get { return this._Number; }
            // The constructor sets this before creating any data object, and every path-scoped
            // holder receives the value that is current at that moment.
            set
            {
                this._Number = value;
                this.OnPropertyChanged("Number");
            }
        }


        /// <summary>
        /// Max number of spindle used by the path.
        /// </summary>
        public int MaxSpindle
        {
            get { return this._MaxSpindle; }
            set
            {
                this._MaxSpindle = value;
                this.OnPropertyChanged("MaxSpindle");
            }
        }

        /// <summary>
        /// MaXaxis max CNC number
        /// </summary>
        public int MaxAxis
        {
            get { return this._MaxAxis; }
            // Also the exclusive upper bound of the axis loop in the constructor.
            set
            {
                this._MaxAxis = value;
                this.OnPropertyChanged("MaxAxis");
            }
        }

        /// <summary>
        /// Max number of linear axis used by the path.
        /// </summary>
        public int MaxAxisLinear
        {
            get { return this._MaxAxisLinear; }
            set
            {
                this._MaxAxisLinear = value;
                this.OnPropertyChanged("MaxAxisLinear");
            }
        }

        /// <summary>
        /// NE9 option status.
        /// </summary>
        public SingleValueData<bool> IsNE9Enabled
        {
            // The option setters raise no notification, and tool geometry entries already built
            // are not rebuilt when a holder is replaced.
            get { return this._IsNE9Enabled; }
            set { this._IsNE9Enabled = value; }
        }

        /// <summary>
        /// NE8 option status.
        /// </summary>
        public SingleValueData<bool> IsNE8Enabled
        {
            get { return this._IsNE8Enabled; }
            set { this._IsNE8Enabled = value; }
        }

        /// <summary>
        /// StatInfos, MachiningInfos and MCodeInfos are created by the constructor with the
        /// one-based path number or the CNC axis count, and their setters notify under the property
        /// name.
        /// </summary>
        public StatInfos StatInfos 
        {
            get { return this._StatInfos; }

            set
            {
                this._StatInfos = value;
                this.OnPropertyChanged("StatInfos");
            }
        }

        public MachiningInfos MachiningInfos 
        {
            get { return this._MachiningInfos; }

            set
            {
                this._MachiningInfos = value;
                this.OnPropertyChanged("MachiningInfos");
            }
        }

        public MCodeInfos MCodeInfos 
        {
            get { return this._MCodeInfos; }

            set
            {
                this._MCodeInfos = value;
                this.OnPropertyChanged("MCodeInfos");
            }
        }

        /// <summary>
        /// Every pooled-array setter below replaces the holder reference and raises PropertyChanged
        /// under a literal name that matches the property.
        /// </summary>
        public PooledMultipleValueData<double> AllAxisMachinePositions
        {
            get { return this._AllAxisMachinePositions; }
            set
            {
                this._AllAxisMachinePositions = value;
                this.OnPropertyChanged("AllAxisMachinePositions");
            }
        }

        public PooledMultipleValueData<double> AllAxisAbsolutePositions
        {
            get { return this._AllAxisAbsolutePositions; }
            set
            {
                this._AllAxisAbsolutePositions = value;
                this.OnPropertyChanged("AllAxisAbsolutePositions");
            }
        }

        public PooledMultipleValueData<double> AllAxisRelativePositions
        {
            get { return this._AllAxisRelativePositions; }
            set
            {
                this._AllAxisRelativePositions = value;
                this.OnPropertyChanged("AllAxisRelativePositions");
            }
        }

        public PooledMultipleValueData<double> AllAxisDistancesToGo
        {
            get { return this._AllAxisDistancesToGo; }
            set
            {
                this._AllAxisDistancesToGo = value;
                this.OnPropertyChanged("AllAxisDistancesToGo");
            }
        }

        /// <summary>
        /// Returns null on non-ISO machines, because the constructor only creates this holder when
        /// CncInfos.IsoMachine is true.
        /// </summary>
        public PooledMultipleValueData<byte> AllAxisInfosRelays
        {
            get { return this._AllAxisInfosRelays; }
            set
            {
                this._AllAxisInfosRelays = value;
                this.OnPropertyChanged("AllAxisInfosRelays");
            }
        }

        public PooledMultipleValueData<byte> AllAxisSwitchingInfos
        {
            get { return this._AllAxisSwitchingInfos; }
            set
            {
                this._AllAxisSwitchingInfos = value;
                this.OnPropertyChanged("AllAxisSwitchingInfos");
            }
        }

        public PooledMultipleValueData<double> AllAxisRefPositionInPath
        {
            get { return this._AllAxisRefPositionInPath; }
            set
            {
                this._AllAxisRefPositionInPath = value;
                this.OnPropertyChanged("AllAxisRefPositionInPath");
            }
        }

        public PooledMultipleValueData<double> AllAxisRefSecondPositionInPath
        {
            get { return this._AllAxisRefSecondPositionInPath; }
            set
            {
                this._AllAxisRefSecondPositionInPath = value;
                this.OnPropertyChanged("AllAxisRefSecondPositionInPath");
            }
        }

        public PooledMultipleValueData<double> AllAxisMinLimitInPath
        {
            get { return this._AllAxisMinLimitInPath; }
            set
            {
                this._AllAxisMinLimitInPath = value;
                this.OnPropertyChanged("AllAxisMinLimitInPath");
            }
        }

        public PooledMultipleValueData<double> AllAxisMaxLimitInPath
        {
            get { return this._AllAxisMaxLimitInPath; }
            set
            {
                this._AllAxisMaxLimitInPath = value;
                this.OnPropertyChanged("AllAxisMaxLimitInPath");
            }
        }

        /// <summary>
        /// All axis motor temperatures 
        /// </summary>
        public PooledMultipleValueData<byte> AllAxisMotorTemperatures
        {
            get { return this._AllAxisMotorTemperatures; }
            set
            {
                this._AllAxisMotorTemperatures = value;
                this.OnPropertyChanged("AllAxisMotorTemperatures");
            }
        }

        /// <summary>
        /// All axis coder temperatures
        /// </summary>
        public PooledMultipleValueData<byte> AllAxisCoderTemperatures
        {
            get { return this._AllAxisCoderTemperatures; }
            set
            {
                this._AllAxisCoderTemperatures = value;
                this.OnPropertyChanged("AllAxisCoderTemperatures");
            }
        }

        /// <summary>
        /// All axis loads
        /// </summary>
        public PooledMultipleValueData<int> AllAxisLoads
        {
            get { return this._AllAxisLoads; }
            set
            {
                this._AllAxisLoads = value;
                this.OnPropertyChanged("AllAxisLoads");
            }
        }

        public PooledMultipleValueData<byte> AllSpindleMotorTemperatures 
        {
            get { return this._AllSpindleMotorTemperatures; }
            set
            {
                this._AllSpindleMotorTemperatures = value;
                this.OnPropertyChanged("AllSpindleMotorTemperatures");
            }
        }

        public PooledMultipleValueData<short> AllSpindleLoads 
        {
            get { return this._AllSpindleLoads; }
            set
            {
                this._AllSpindleLoads = value;
                this.OnPropertyChanged("AllSpindleLoads");
            }
        }

        public PooledMultipleValueData<int> AllSpindleDeviations 
        {
            get { return this._AllSpindleDeviations; }
            set
            {
                this._AllSpindleDeviations = value;
                this.OnPropertyChanged("AllSpindleDeviations");
            }
        }

        public PooledMultipleValueData<int> AllSpindleSpeeds 
        {
            get { return this._AllSpindleSpeeds; }
            set
            {
                this._AllSpindleSpeeds = value;
                this.OnPropertyChanged("AllSpindleSpeeds");
            }
        }

        public PooledMultipleValueData<double> ModalGCodes 
        {
            get { return this._ModalGCodes; }
            set
            {
                this._ModalGCodes = value;
                this.OnPropertyChanged("ModalGCodes");
            }
        }

        public PooledMultipleValueData<byte> PtoInfos 
        {
            get { return this._PtoInfos; }
            // Besides storing the holder, the setter wires it to ptoInfos_PropertyChanged so that
            // the three PTO flag getters are announced whenever its Value changes.
            set
            {
                //PtoInfos value drives the PTO status properties, propagate its changes
                this._PtoInfos = value;
                // Each assignment adds the handler to the assigned holder; assigning null throws
                // NullReferenceException here, before the field change is announced.
                this._PtoInfos.PropertyChanged += this.ptoInfos_PropertyChanged;

                this.OnPropertyChanged("PtoInfos");
            }
        }

        public int AnalogSpindleSpeed
        {
            get { return this._AnalogSpindleSpeed; }
            private set
            {
                this._AnalogSpindleSpeed = value;
                this.OnPropertyChanged("AnalogSpindleSpeed");
            }
        }

        /// <summary>
        /// Is PTO active for analog spindle
        /// </summary>
        public bool PtoIsActive
        {
            // Tests bit 0x4 of byte 0: a byte value of 0x06 gives true, 0x03 gives false.
            get { return (this.PtoInfos.Value[0] & 0x4) > 0;}
        }

        /// <summary>
        /// Is a PTO conversion in progress
        /// </summary>
        public bool PtoConversionInProgress
        {
            // Tests the lowest bit of byte 4, so any odd value (for example 0x01 or 0x05) gives
            // true.
            get { return (this.PtoInfos.Value[4] & 0x1) > 0; }
        }

        /// <summary>
        /// Is the PTO conversion in alarm
        /// </summary>
        public bool PtoConversionInAlarm
        {
            // Tests bit 0x20 of byte 5: 0x20 or 0x60 gives true, 0x1F gives false.
            get { return (this.PtoInfos.Value[5] & 0x20) > 0; }
        }

        /// <summary>
        /// Non-null only on path 1, and also null there if creating it threw in the constructor.
        /// </summary>
        public SingleValueData<int> AnalogSpindleMaxSpeed
        {
            get { return this._AnalogSpindleMaxSpeed; }
            set { this._AnalogSpindleMaxSpeed = value; }
        }

        /// <summary>
        /// Non-null only on path 1 when the maximum speed read from the CNC was not 0.
        /// </summary>
        public PooledSingleValueData<short> AnalogSpindleSpeedCncValue
        {
            get { return this._AnalogSpindleSpeedCncValue;}
            set { this._AnalogSpindleSpeedCncValue = value; }
        }

        /// <summary>
        /// The single-value setters from here down only replace the reference; none of them raises
        /// PropertyChanged.
        /// </summary>
        public SingleValueData<bool> PtoTableExist
        {
            get { return this._PtoTableExist; }
            set { this._PtoTableExist = value; }
        }

        public SingleValueData<short> PtoMemoryAllocationInPath
        {
            get { return this._PtoMemoryAllocationInPath; }
            set { this._PtoMemoryAllocationInPath = value; }
        }

        public SingleValueData<bool> M01Configuration
        {
            get { return this._M01Configuration; }
            set { this._M01Configuration = value; }
        }

        public SingleValueData<bool> SingleBlocConfiguration
        {
            get { return this._SingleBlocConfiguration; }
            set { this._SingleBlocConfiguration = value; }
        }

        public SingleValueData<bool> BlocSkipConfiguration
        {
            get { return this._BlocSkipConfiguration; }
            set { this._BlocSkipConfiguration = value; }
        }

        public SingleValueData<int> ProgramBreakPoint
        {
            get { return this._ProgramBreakPoint; }
            set { this._ProgramBreakPoint = value; }
        }

        public SingleValueData<long> ItpBreakPoint
        {
            get { return this._ItpBreakPoint; }
            set { this._ItpBreakPoint = value; }
        }

        /// <summary>
        /// Active tool geometry code of the path.
        /// </summary>
        public PooledSingleValueData<double> ActiveToolGeometry
        {
            // Replacing this holder does not move the handler that the constructor attached to the
            // original one.
            get { return this._ActiveToolGeometry; }
            set { this._ActiveToolGeometry = value; }
        }
        

        /// <summary>
        /// Start inhibition in automatic mode.
        /// </summary>
        public SingleValueData<bool> StartInhibitionInAuto
        {
            get { return this._StartInhibitionInAuto; }
            set { this._StartInhibitionInAuto = value; }
        }

        /// <summary>
        /// Channel selection used to start a program.
        /// </summary>
        public SingleValueData<bool> StartChannelSelection
        {
            get { return this._StartChannelSelection; }
            set { this._StartChannelSelection = value; }
        }

        /// <summary>
        /// Active tool number.
        /// </summary>
        public int ActiveToolNumber
        {
            get { return this._ActiveToolNumber; }
            // Publicly settable, but activeToolGeometry_PropertyChanged overwrites the value on
            // the next change of ActiveToolGeometry.
            set
            {
                this._ActiveToolNumber = value;
                this.OnPropertyChanged("ActiveToolNumber");
            }
        }

        /// <summary>
        /// Active tool geometry number.
        /// </summary>
        public int ActiveToolGeometryNumber
        {
            get { return this._ActiveToolGeometryNumber; }
            set
            {
                this._ActiveToolGeometryNumber = value;
                this.OnPropertyChanged("ActiveToolGeometryNumber");
            }
        }

        /// <summary>
        /// List of all axis used by the path.
        /// </summary>
        public List<AxisInfos> CncPathAxisInfos
        {
            get { return this._CncPathAxisInfos; }
            // The list setters announce only the replacement of the list; adding or removing items
            // in place raises nothing.
            set
            {
                this._CncPathAxisInfos = value;
                this.OnPropertyChanged("CncPathAxisInfos");
            }
        }

        /// <summary>
        /// List of all spindles used by the path.
        /// </summary>
        public List<SpindleInfos> CncPathSpindleInfos
        {
            get { return this._CncPathSpindleInfos; }
            set
            {
                this._CncPathSpindleInfos = value;
                this.OnPropertyChanged("CncPathSpindleInfos");
            }
        }

        public List<ToolGeometryInfos> CncPathToolGeometryList
        {
            get { return this._CncPathToolGeometryList; }
            set
            {
                this._CncPathToolGeometryList = value;
                this.OnPropertyChanged("CncPathToolGeometryList");
            }
        }

        /// <summary>
        /// Correctionpairs for tool for axe X
        /// </summary>
        public List<OffsetInfos> CncPathToolOffsetX
        {
            // Null when CncInfos.IsToolOffsetXUsed was false at construction; the same holds for
            // the other offset lists and their flags.
            get { return this._CncPathToolOffsetX; }
            set
            {
                this._CncPathToolOffsetX = value;
                this.OnPropertyChanged("CncPathToolOffsetX");
            }
        }

        /// <summary>
        /// Correctionpairs for tool for axe Y
        /// </summary>
        public List<OffsetInfos> CncPathToolOffsetY
        {
            get { return this._CncPathToolOffsetY; }
            set
            {
                this._CncPathToolOffsetY = value;
                this.OnPropertyChanged("CncPathToolOffsetY");
            }
        }

        /// <summary>
        /// Correctionpairs for tool for axe Z
        /// </summary>
        public List<OffsetInfos> CncPathToolOffsetZ
        {
            get { return this._CncPathToolOffsetZ; }
            set
            {
                this._CncPathToolOffsetZ = value;
                this.OnPropertyChanged("CncPathToolOffsetZ");
            }
        }

        /// <summary>
        /// Correctionpairs for tool for axe R
        /// </summary>
        public List<OffsetInfos> CncPathToolOffsetR
        {
            get { return this._CncPathToolOffsetR; }
            set
            {
                this._CncPathToolOffsetR = value;
                this.OnPropertyChanged("CncPathToolOffsetR");
            }
        }

        /// <summary>
        /// Correctionpairs for tool for axe T
        /// </summary>
        public List<OffsetInfos> CncPathToolOffsetT
        {
            get { return this._CncPathToolOffsetT; }
            set
            {
                this._CncPathToolOffsetT = value;
                this.OnPropertyChanged("CncPathToolOffsetT");
            }
        }

        /// <summary>
        /// Correctionpairs for tool for axe E
        /// </summary>
        public List<OffsetInfos> CncPathToolOffsetE
        {
            get { return this._CncPathToolOffsetE; }
            set
            {
                this._CncPathToolOffsetE = value;
                this.OnPropertyChanged("CncPathToolOffsetE");
            }
        }

        #region Events:

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        /// <summary>
        /// TRUE if standard NC
        /// </summary>
        public bool IsActive
        {
            get
            {
                return this._IsActive;
            }
            // Plain assignment without notification, so bindings on IsActive do not see changes.
            set
            {
                this._IsActive = value;
            }
        }
        #region Methods:

        /// <summary>
        /// Initializes the machine position converter of the axes belonging to the transformed coordinate system.
        /// </summary>
        /// <param name="_Machine">The machine to work on.</param>
        public void InitMachinePositionCalculation(IMachine _Machine)
        {
            // A null machine leaves every axis converter untouched.
            if (_Machine != null)
            {
                // At most one converter is created per call, and it is shared by every transformed
                // axis of the path.
                OrthogonalPositionConverter sharedConverter = null;

                foreach (AxisInfos item in this.CncPathAxisInfos)
                {
                    // Any machine that is not a MachineBase gives a null coordinate change, and
                    // then no axis gets a converter.
                    var changeSystem = _Machine is MachineBase ? ((MachineBase)_Machine).ChangeSystemCoordinate : null;

                    // Drops the prefix characters from the axis identifier: for an IdePrefix of
                    // length 2 and a StraightIde of "ABX1", tmpId becomes "X1".
                    var identifiers = item.StraightIde.Skip(item.IdePrefix.Length).ToArray();
                    var tmpId = new string(identifiers);

                    // Only axes whose ExtAndIntIndex is 1, 2 or 3 are candidates for the
                    // transformed coordinate system.
                    if (item.ExtAndIntIndex >= 1 && item.ExtAndIntIndex <= 3 && changeSystem != null)
                    {
                        // Contrôle si l'axe fait partie du repère transformé
                        if (changeSystem.TransformAxis.Any(element => element == tmpId))
                        {
                            // Created on the first matching axis. The dictionary indexer throws
                            // KeyNotFoundException if any of the keys 1, 2 or 3 was not added in
                            // the constructor, for example because it lies outside the Constants
                            // index range.
                            if (sharedConverter == null)
                                sharedConverter = new OrthogonalPositionConverter(this._AxisInfosByIndex[1], this._AxisInfosByIndex[2], this._AxisInfosByIndex[3], changeSystem);

                            // Every matching axis receives the same converter instance.
                            item.MachinePositionConverter = sharedConverter;
                        }
                    }
                }
            }
        }

        private void ptoInfos_PropertyChanged(Object sender,PropertyChangedEventArgs e)
        {
            // Only changes of the holder's Value are forwarded; other property names on the PTO
            // holder raise nothing here.
            if (e.PropertyName == "Value")
            {
                this.OnPropertyChanged("PtoIsActive");
                this.OnPropertyChanged("PtoConversionInProgress");
                this.OnPropertyChanged("PtoConversionInAlarm");
            }
        }

        private void analogSpindleSpeedCncValue_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // The multiplication runs in int before the integer division, so the result is
            // truncated: with a maximum speed of 6000, a CNC value of 2048 and a scale of 4096,
            // 12288000 / 4096 gives 3000. A product beyond the int range wraps, because the
            // expression is not checked.
            this.AnalogSpindleSpeed = this.AnalogSpindleMaxSpeed.Value * this.AnalogSpindleSpeedCncValue.Value / _AnalogSpindleSpeedScale;
        }

        private void activeToolGeometry_PropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Both results stay 0 when the geometry value is 0 or negative, when the quotient is
            // 0, or when no geometry entry matches.
            int toolNumber = 0;
            int toolGeometryNumber = 0;

            if (this.ActiveToolGeometry.Value > 0)
            {
                // The cast applies to Value before the division, so the fraction is dropped first:
                // with a divider of 100, a value of 1203.0 gives geometry 12.
                int geometryNumber = (int)this.ActiveToolGeometry.Value / Constants.ToolCodeDivider;
                if (geometryNumber > 0)
                {
                    // Matches on the entry's Number, not on its list position; if several entries
                    // share a number, the first one wins.
                    ToolGeometryInfos toolGeometry = this.CncPathToolGeometryList.FirstOrDefault(element => element.Number == geometryNumber);
                    if (toolGeometry != null)
                    {
                        // The matched tool code is split the same way: with a divider of 100, a
                        // code of 1507 gives tool 15 and geometry 7.
                        toolNumber = (int)toolGeometry.ToolCode.Value / Constants.ToolCodeDivider;
                        toolGeometryNumber = (int)toolGeometry.ToolCode.Value % Constants.ToolCodeDivider;
                    }
                }
            }

            // Both properties are assigned on every call, so their notifications fire even when
            // the numbers did not change.
            this.ActiveToolNumber = toolNumber;
            this.ActiveToolGeometryNumber = toolGeometryNumber;
        }

        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="_PropertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the delegate first means a handler removed by another thread between the
            // null check and the call cannot cause a NullReferenceException.
            var eventHandler = this.PropertyChanged;
            if (eventHandler != null)
                eventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }

        #endregion
    } // End of class PathInfos
} // End of namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
