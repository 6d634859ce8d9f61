/*
 * Gathers the bar loader's machine variables into one bindable object. The constructor builds
 * every data object with an identifier and a conversion helper, and each property setter raises
 * PropertyChanged under its own name when that object is replaced. Three enum properties fold
 * groups of boolean flags into a loader model, a loading mode and a speed mode: they read the
 * flags in a fixed priority and write all of them back on set. Scaled lengths, positions and
 * speeds are read through calculated data objects whose delegates call the private Get and Set
 * methods. Alarm flags from the open mobile guide onward are also listed in AlarmList with their
 * descriptions.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;

using TISIS.MachineBackend.Access;
using TISIS.MachineBackend.Access.Data;
using Obnotec.TISIS.MachineBackend.Data.MachineDataBase;
using Obnotec.TISIS.MachineBackend.Data.Enum;

namespace Obnotec.TISIS.MachineBackend.Data.MachineDataBase
{
    /// <summary>
    /// Every property here holds a data object rather than a plain value. This class raises
    /// PropertyChanged only when a whole object is swapped or an enum setter runs, not when the
    /// value inside an object changes. Listeners that need live machine values must watch the data
    /// objects themselves. The enum properties are the exception to the field-per-property pattern:
    /// they compute their result from the flag objects on every read.
    /// </summary>
    public class BarLoaderInfos : INotifyPropertyChanged
    {
        #region Constructor

        /// <summary>
        /// Creates every data object before any caller can see the instance. Setters run here, so
        /// OnPropertyChanged is called for each assignment, but no handler can be attached yet and
        /// each call returns at the null check. Delegates passed to the calculated objects are
        /// bound to this instance and read their source fields only when invoked. A calculated
        /// object must therefore not be asked for its value until the matching raw field has been
        /// assigned.
        /// </summary>
        public BarLoaderInfos()
        {
            // Created first because each alarm flag below is added to this collection as soon as
            // it exists. Moving this line after the first Add would make that Add throw a
            // NullReferenceException.
            AlarmList = new ObservableCollection<BarLoaderAlarmInfo>();

            // The identifier passed to each data object comes from nameof, so it always equals the
            // property name. Renaming a property therefore also changes the identifier its data
            // object is built with.
            StandardBarLoaderPresent = new SingleValueData<bool>(nameof(StandardBarLoaderPresent), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            Sbf216BarLoaderPresent = new SingleValueData<bool>(nameof(Sbf216BarLoaderPresent), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            Sbf532BarLoaderPresent = new SingleValueData<bool>(nameof(Sbf532BarLoaderPresent), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // These two take literal identifiers instead of nameof, so renaming IoLinkC2G0 or
            // IoLinkC2G1 leaves their identifiers untouched. Both flags are written by every
            // branch of the BarLoaderModel setter but never read by its getter.
            IoLinkC2G0 = new SingleValueData<bool>("SBF_532_BAR_LOADER_STATE_1", BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            IoLinkC2G1 = new SingleValueData<bool>("SBF_840_BAR_LOADER_STATE_1", BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // Constant thrust options for the standard loader are plain data objects; none of the
            // enum properties below reads them.
            StandardBarLoaderConstantThrust = new SingleValueData<bool>(nameof(StandardBarLoaderConstantThrust), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            StandardBarLoaderM82M83ValidWithConstantThrust = new SingleValueData<bool>(nameof(StandardBarLoaderM82M83ValidWithConstantThrust), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // The speed, position and stop flags created here are the three flags that
            // StandardBarLoaderLoadingMode folds into one enum value.
            StandardBarLoaderLoadModeSpeed = new SingleValueData<bool>(nameof(StandardBarLoaderLoadModeSpeed), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // The stop flag is written by the loading mode setter, but its getter never reads it.
            // The getter returns Stop by elimination.
            StandardBarLoaderLoadModePosition = new SingleValueData<bool>(nameof(StandardBarLoaderLoadModePosition), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            StandardBarLoaderLoadModeStop = new SingleValueData<bool>(nameof(StandardBarLoaderLoadModeStop), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            StandardBarLoaderLoadModeSpeedSpeed = new SingleValueData<int>(nameof(StandardBarLoaderLoadModeSpeedSpeed), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // A true value in this flag reads as Continuous through
            // StandardBarLoaderLoadingSpeedMode, and a false value reads as Alternate.
            StandardBarLoaderLoadModeSpeedMode = new SingleValueData<bool>(nameof(StandardBarLoaderLoadModeSpeedMode), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            StandardBarLoaderLoadModeSpeedAlternateTime = new SingleValueData<int>(nameof(StandardBarLoaderLoadModeSpeedAlternateTime), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarLoaderLoadModePositionAngle = new SingleValueData<int>(nameof(StandardBarLoaderLoadModePositionAngle), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Position control flags are stored as plain data objects; no derived property is
            // built on them.
            BarloaderPositionControl = new SingleValueData<bool>(nameof(BarloaderPositionControl), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            BarloaderPositionControlActivation = new SingleValueData<bool>(nameof(BarloaderPositionControlActivation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // Status flags of the standard loader use the pooled data type, unlike the
            // configuration flags above. Nothing in this class reads them, so they reach callers
            // only through their own properties.
            StandardBarLoaderBarPresence = new PooledSingleValueData<bool>(nameof(StandardBarLoaderBarPresence), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarLoaderReadyForMachining = new PooledSingleValueData<bool>(nameof(StandardBarLoaderReadyForMachining), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarLoaderEndOfLoading = new PooledSingleValueData<bool>(nameof(StandardBarLoaderEndOfLoading), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarLoaderOperatorRequired = new PooledSingleValueData<bool>(nameof(StandardBarLoaderOperatorRequired), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarThrustActivation = new PooledSingleValueData<bool>(nameof(StandardBarThrustActivation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarLoaderNewBarLoading = new PooledSingleValueData<bool>(nameof(StandardBarLoaderNewBarLoading), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            StandardBarLoaderSpindleColletOpen = new PooledSingleValueData<bool>(nameof(StandardBarLoaderSpindleColletOpen), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // Each scaled quantity comes as a pair: a raw data object holding the machine value
            // and a calculated object whose getter delegate converts it. For the theoretical
            // position the getter is GetAxisTheoreticalPosition, which divides the integer raw
            // value by the precision coefficient twice. The null argument means no setter delegate
            // is supplied for this value.
            SbfiAxisTheoreticalPosition = new SingleValueData<int>(nameof(SbfiAxisTheoreticalPosition), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAxisTheoreticalPositionValueCalcultation = new PooledSpecialValueData<double>(nameof(SbfiAxisTheoreticalPositionValueCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetAxisTheoreticalPosition, null);
            // The real position follows the same pattern as the theoretical position, with
            // GetAxisRealPosition as the getter and no setter delegate.
            SbfiAxisRealPosition = new SingleValueData<int>(nameof(SbfiAxisRealPosition), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAxisRealPositionValueCalculation = new PooledSpecialValueData<double>(nameof(SbfiAxisRealPosition), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetAxisRealPosition, null);
            // Torque is kept as a pooled integer with no calculated counterpart, so this class
            // applies no scaling to it.
            SbfiTorque = new PooledSingleValueData<int>(nameof(SbfiTorque), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiEndOfBar = new SingleValueData<int>(nameof(SbfiEndOfBar), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiEndOfBarValueCalculation = new PooledSpecialValueData<double>(nameof(SbfiEndOfBar), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetEndOfBar, null);
            SbfiAxeLocked = new PooledSingleValueData<bool>(nameof(SbfiAxeLocked), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Bar length left and part length are the two inputs of CalculatePartsLeft. Both are
            // created here, on the lines just before the parts-left calculated object that reads
            // them.
            SbfiAxeBarLengthLeft = new SingleValueData<double>(nameof(SbfiAxeBarLengthLeft), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAxePartLength = new SingleValueData<double>(nameof(SbfiAxePartLength), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Parts-left uses a literal identifier and a getter that computes a count instead of
            // scaling a single raw value. It has no setter delegate.
            SbfiAxePartLeftValueCalculation = new PooledSpecialValueData<int>("SBFI_AXE_PART_LEFT_VALUE_CALCULATION", BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, CalculatePartsLeft, null);

            // Axis selection and command flags that accompany the selected move values below.
            SbfiAxisIsSelected = new PooledSingleValueData<bool>(nameof(SbfiAxisIsSelected), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAxisIsCommanded = new PooledSingleValueData<bool>(nameof(SbfiAxisIsCommanded), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Each selected move or speed value is paired with a calculated object, but here the
            // calculated object is created before its raw object on the next line.
            // GetSelectedMovePositionAbs reads SbfiSelectedMovePositionAbs only when called. This
            // order therefore works only as long as the calculated object does not invoke its
            // getter while it is being constructed.
            SbfiSelectedMovePositionAbsValueCalcultation = new PooledSpecialValueData<double>(nameof(SbfiSelectedMovePositionAbsValueCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetSelectedMovePositionAbs, null);
            SbfiSelectedMovePositionAbs = new SingleValueData<double>(nameof(SbfiSelectedMovePositionAbs), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Speeds use getters that divide by the precision coefficient once, whereas the move
            // positions divide twice; see GetSelectedSpeedAbs and GetSelectedSpeedInc.
            SbfiSelectedSpeedAbsValueCalcultation = new PooledSpecialValueData<double>(nameof(SbfiSelectedSpeedAbsValueCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetSelectedSpeedAbs, null);
            SbfiSelectedSpeedAbs = new SingleValueData<double>(nameof(SbfiSelectedSpeedAbs), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Incremental and non-incremental move positions follow the absolute one: the same
            // double division and no setter delegate.
            SbfiSelectedMovePositionIncValueCalcultation = new PooledSpecialValueData<double>(nameof(SbfiSelectedMovePositionIncValueCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetSelectedMovePositionInc, null);
            SbfiSelectedMovePositionInc = new SingleValueData<double>(nameof(SbfiSelectedMovePositionInc), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiSelectedSpeedIncValueCalcultation = new PooledSpecialValueData<double>(nameof(SbfiSelectedSpeedIncValueCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetSelectedSpeedInc, null);
            SbfiSelectedSpeedInc = new SingleValueData<double>(nameof(SbfiSelectedSpeedInc), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiSelectedMovePositionNoIncValueCalcultation = new PooledSpecialValueData<double>(nameof(SbfiSelectedMovePositionNoIncValueCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetSelectedMovePositionNoInc, null);
            SbfiSelectedMovePositionNoInc = new SingleValueData<double>(nameof(SbfiSelectedMovePositionNoInc), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // Absolute positioning, incremental moving and the moving mode are kept as separate
            // flags. Unlike the standard loader's loading mode, they are not combined into an
            // enum.
            SbfiAxisIsAbsolutePositioning = new PooledSingleValueData<bool>(nameof(SbfiAxisIsAbsolutePositioning), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAxisIsIncrementalMoving = new PooledSingleValueData<bool>(nameof(SbfiAxisIsIncrementalMoving), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAxisMovingMode = new PooledSingleValueData<bool>(nameof(SbfiAxisMovingMode), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // The guiding steady has one state flag plus separate open and close action flags.
            // State and action are distinct objects, so writing an action flag here does not alter
            // any state flag in this class.
            SbfiGuidingSteadyState = new PooledSingleValueData<bool>(nameof(SbfiGuidingSteadyState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiGuidingSteadyOpenAction = new PooledSingleValueData<bool>(nameof(SbfiGuidingSteadyOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiGuidingSteadyCloseAction = new PooledSingleValueData<bool>(nameof(SbfiGuidingSteadyCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // The bar guide, jaws, mobile guide, new bar keeper, new bar selector and calibration
            // stop each get four flags: open state, close state, open action and close action,
            // created in that order.
            SbfiBarGuideOpenState = new PooledSingleValueData<bool>(nameof(SbfiBarGuideOpenState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiBarGuideCloseState = new PooledSingleValueData<bool>(nameof(SbfiBarGuideCloseState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiBarGuideOpenAction = new PooledSingleValueData<bool>(nameof(SbfiBarGuideOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiBarGuideCloseAction = new PooledSingleValueData<bool>(nameof(SbfiBarGuideCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiJawsOpenState = new PooledSingleValueData<bool>(nameof(SbfiJawsOpenState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiJawsCloseState = new PooledSingleValueData<bool>(nameof(SbfiJawsCloseState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiJawsOpenAction = new PooledSingleValueData<bool>(nameof(SbfiJawsOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiJawsCloseAction = new PooledSingleValueData<bool>(nameof(SbfiJawsCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiMobileGuideOpenState = new PooledSingleValueData<bool>(nameof(SbfiMobileGuideOpenState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiMobileGuideCloseState = new PooledSingleValueData<bool>(nameof(SbfiMobileGuideCloseState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiMobileGuideOpenAction = new PooledSingleValueData<bool>(nameof(SbfiMobileGuideOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiMobileGuideCloseAction = new PooledSingleValueData<bool>(nameof(SbfiMobileGuideCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarKeeperOpenState = new PooledSingleValueData<bool>(nameof(SbfiNewBarKeeperOpenState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarKeeperCloseState = new PooledSingleValueData<bool>(nameof(SbfiNewBarKeeperCloseState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarKeeperOpenAction = new PooledSingleValueData<bool>(nameof(SbfiNewBarKeeperOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarKeeperCloseAction = new PooledSingleValueData<bool>(nameof(SbfiNewBarKeeperCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarSelectorOpenState = new PooledSingleValueData<bool>(nameof(SbfiNewBarSelectorOpenState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarSelectorCloseState = new PooledSingleValueData<bool>(nameof(SbfiNewBarSelectorCloseState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarSelectorOpenAction = new PooledSingleValueData<bool>(nameof(SbfiNewBarSelectorOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNewBarSelectorCloseAction = new PooledSingleValueData<bool>(nameof(SbfiNewBarSelectorCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiCalibrationStopOpenState = new PooledSingleValueData<bool>(nameof(SbfiCalibrationStopOpenState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiCalibrationStopCloseState = new PooledSingleValueData<bool>(nameof(SbfiCalibrationStopCloseState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiCalibrationStopOpenAction = new PooledSingleValueData<bool>(nameof(SbfiCalibrationStopOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiCalibrationStopCloseAction = new PooledSingleValueData<bool>(nameof(SbfiCalibrationStopCloseAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // The clutch and the lubrication pump each have only an open action flag, with no
            // state flags and no close action.
            SbfiClutchOpenAction = new PooledSingleValueData<bool>(nameof(SbfiClutchOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiLubricationPumpOpenAction = new PooledSingleValueData<bool>(nameof(SbfiLubricationPumpOpenAction), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Reference state flag, created just before the editable length settings.
            SbfiReferenceState = new PooledSingleValueData<bool>(nameof(SbfiReferenceState), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // Unlike the read-only pairs above, the pusher length passes both a getter and a
            // setter delegate. SetPusherLength multiplies a written value by the precision
            // coefficient twice before storing it in the raw object. For instance, if the
            // coefficient were 10, writing 250.5 stores 25050, and GetPusherLength gives 250.5
            // back.
            SbfiPusherLength = new SingleValueData<double>(nameof(SbfiPusherLength), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiPusherLengthCalcultation = new PooledSpecialValueData<double>(nameof(SbfiPusherLengthCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetPusherLength, SetPusherLength);
            // The pushrod length pair uses the same getter and setter arrangement as the pusher
            // length, but each pair of delegates touches only its own raw object.
            SbfiPushrodLength = new SingleValueData<double>(nameof(SbfiPushrodLength), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiPushrodLengthCalcultation = new PooledSpecialValueData<double>(nameof(SbfiPushrodLengthCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetPushrodLength, SetPushrodLength);
            // Stop calibration, machine zero, bar position, collet insertion and top cut distances
            // all repeat the raw-plus-calculated arrangement with both delegates. Each of these
            // values can therefore be read and written in unscaled units.
            SbfiStopCalibrationDistance = new SingleValueData<double>(nameof(SbfiStopCalibrationDistance), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiStopCalibrationDistanceCalculation = new PooledSpecialValueData<double>(nameof(SbfiStopCalibrationDistanceCalculation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetStopCalibrationDistance, SetStopCalibrationDistance);
            SbfiMachineZeroDistance = new SingleValueData<double>(nameof(SbfiMachineZeroDistance), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiSbfiMachineZeroDistanceCalculation = new PooledSpecialValueData<double>(nameof(SbfiSbfiMachineZeroDistanceCalculation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetMachineZeroDistance, SetMachineZeroDistance);
            SbfiBarPositionDistance = new SingleValueData<double>(nameof(SbfiBarPositionDistance), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiBarPositionDistanceCalculation = new PooledSpecialValueData<double>(nameof(SbfiBarPositionDistanceCalculation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetBarPositionDistance, SetBarPositionDistance);
            SbfiPusherColletInsertion = new SingleValueData<double>(nameof(SbfiPusherColletInsertion), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiPusherColletInsertionCalcultation = new PooledSpecialValueData<double>(nameof(SbfiPusherColletInsertionCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetPusherColletInsertion, SetPusherColletInsertion);
            SbfiMachineTopCut = new SingleValueData<double>(nameof(SbfiMachineTopCut), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiMachineTopCutCalcultation = new PooledSpecialValueData<double>(nameof(SbfiMachineTopCutCalcultation), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool, GetMachineTopCut, SetMachineTopCut);
            // Insertion torque and attempt count are pooled doubles with no calculated partner, so
            // this class does not scale them.
            SbfiNewBarInsertionTorque = new PooledSingleValueData<double>(nameof(SbfiNewBarInsertionTorque), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiNumberOfAttempts = new PooledSingleValueData<double>(nameof(SbfiNumberOfAttempts), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // These alarm values are created but never added to AlarmList, so code that walks the
            // list does not see them. SbfiAlarmSoftwareLimit is an integer rather than a flag.
            SbfiAlarmReference = new PooledSingleValueData<bool>(nameof(SbfiAlarmReference), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiRunningSequence = new PooledSingleValueData<int>(nameof(SbfiRunningSequence), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAlarmBattery = new PooledSingleValueData<bool>(nameof(SbfiAlarmBattery), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAlarmFanucAlarms = new PooledSingleValueData<bool>(nameof(SbfiAlarmFanucAlarms), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            SbfiAlarmSoftwareLimit = new PooledSingleValueData<int>(nameof(SbfiAlarmSoftwareLimit), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

            // From here on, each alarm flag is created and then immediately wrapped in a
            // BarLoaderAlarmInfo. Its AlarmName holds the same object, and its Description comes
            // from AlarmMessages. The Add must follow the assignment; placed before it, AlarmName
            // would capture null. The list order follows these lines, not the property
            // declarations. Replacing an alarm property later does not update the entry already in
            // the list.
            SbfiAlarmOpenMobileGuide = new PooledSingleValueData<bool>(nameof(SbfiAlarmOpenMobileGuide), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmOpenMobileGuide, Description = AlarmMessages.Barloader_SbfiAlarmOpenMobileGuide });
            SbfiAlarmCloseMobileGuide = new PooledSingleValueData<bool>(nameof(SbfiAlarmCloseMobileGuide), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCloseMobileGuide, Description = AlarmMessages.Barloader_SbfiAlarmCloseMobileGuide });
            SbfiAlarmOpenNewBarSelector = new PooledSingleValueData<bool>(nameof(SbfiAlarmOpenNewBarSelector), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmOpenNewBarSelector, Description = AlarmMessages.Barloader_SbfiAlarmOpenNewBarSelector });
            SbfiAlarmNewBarSelectorProbe = new PooledSingleValueData<bool>(nameof(SbfiAlarmNewBarSelectorProbe), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmNewBarSelectorProbe, Description = AlarmMessages.Barloader_SbfiAlarmNewBarSelectorProbe });
            SbfiAlarmCloseJaws = new PooledSingleValueData<bool>(nameof(SbfiAlarmCloseJaws), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCloseJaws, Description = AlarmMessages.Barloader_SbfiAlarmCloseJaws });
            SbfiAlarmOpenJaws = new PooledSingleValueData<bool>(nameof(SbfiAlarmOpenJaws), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmOpenJaws, Description = AlarmMessages.Barloader_SbfiAlarmOpenJaws });
            SbfiAlarmOpenBarGuide = new PooledSingleValueData<bool>(nameof(SbfiAlarmOpenBarGuide), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmOpenBarGuide, Description = AlarmMessages.Barloader_SbfiAlarmOpenBarGuide });
            SbfiAlarmCloseBarGuide = new PooledSingleValueData<bool>(nameof(SbfiAlarmCloseBarGuide), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCloseBarGuide, Description = AlarmMessages.Barloader_SbfiAlarmCloseBarGuide });
            SbfiAlarmOpenCalibrationStop = new PooledSingleValueData<bool>(nameof(SbfiAlarmOpenCalibrationStop), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmOpenCalibrationStop, Description = AlarmMessages.Barloader_SbfiAlarmOpenCalibrationStop });
            SbfiAlarmCloseCalibrationStop = new PooledSingleValueData<bool>(nameof(SbfiAlarmCloseCalibrationStop), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCloseCalibrationStop, Description = AlarmMessages.Barloader_SbfiAlarmCloseCalibrationStop });
            SbfiAlarmForbidenAxisPosition = new PooledSingleValueData<bool>(nameof(SbfiAlarmForbidenAxisPosition), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmForbidenAxisPosition, Description = AlarmMessages.Barloader_SbfiAlarmForbidenAxisPosition });
            SbfiAlarmCloseNewBarSelector = new PooledSingleValueData<bool>(nameof(SbfiAlarmCloseNewBarSelector), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCloseNewBarSelector, Description = AlarmMessages.Barloader_SbfiAlarmCloseNewBarSelector });
            SbfiAlarmOpenNewBarKeeper = new PooledSingleValueData<bool>(nameof(SbfiAlarmOpenNewBarKeeper), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmOpenNewBarKeeper, Description = AlarmMessages.Barloader_SbfiAlarmOpenNewBarKeeper });
            SbfiAlarmCloseNewBarKeeper = new PooledSingleValueData<bool>(nameof(SbfiAlarmCloseNewBarKeeper), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCloseNewBarKeeper, Description = AlarmMessages.Barloader_SbfiAlarmCloseNewBarKeeper });
            SbfiAlarmNewBarKepperProbe = new PooledSingleValueData<bool>(nameof(SbfiAlarmNewBarKepperProbe), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmNewBarKepperProbe, Description = AlarmMessages.Barloader_SbfiAlarmNewBarKepperProbe });
            SbfiAlarmCircuitBreakerPump = new PooledSingleValueData<bool>(nameof(SbfiAlarmCircuitBreakerPump), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCircuitBreakerPump, Description = AlarmMessages.Barloader_SbfiAlarmCircuitBreakerPump });
            SbfiAlarmAxisCommandAcknowledge = new PooledSingleValueData<bool>(nameof(SbfiAlarmAxisCommandAcknowledge), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmAxisCommandAcknowledge, Description = AlarmMessages.Barloader_SbfiAlarmAxisCommandAcknowledge });
            SbfiAlarmCuttingMoveOpenedCollet = new PooledSingleValueData<bool>(nameof(SbfiAlarmCuttingMoveOpenedCollet), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmCuttingMoveOpenedCollet, Description = AlarmMessages.Barloader_SbfiAlarmCuttingMoveOpenedCollet });
            SbfiAlarmAxisMotionFeeding = new PooledSingleValueData<bool>(nameof(SbfiAlarmAxisMotionFeeding), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmAxisMotionFeeding, Description = AlarmMessages.Barloader_SbfiAlarmAxisMotionFeeding });
            SbfiAlarmIncorrectPartLength = new PooledSingleValueData<bool>(nameof(SbfiAlarmIncorrectPartLength), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);
            // This is the last alarm registered, so AlarmList ends up with twenty entries, one per
            // Add in this block. An alarm property added without its own Add here stays out of the
            // list.
            AlarmList.Add(new BarLoaderAlarmInfo() { AlarmName = this.SbfiAlarmIncorrectPartLength, Description = AlarmMessages.Barloader_SbfiAlarmIncorrectPartLength });

            // Beta axis selection is created after the alarms and is not part of AlarmList.
            SbfiBetaAxisSelected = new PooledSingleValueData<bool>(nameof(SbfiBetaAxisSelected), BinaryNumberSystemHelper.BLEForConversionFromUInt16ToBool);

        }

        #endregion

        #region Properties

        /// <summary>
        /// return if the bar loader is present or not
        /// </summary>
        public bool BarLoaderPresent
        {
            // Computed from BarLoaderModel on every read, so it needs no backing field. It is
            // false only when none of the three presence flags converts to true.
            get
            {
                return BarLoaderModel != EnumBarLoaderModel.None;
            }
        }

        /// <summary>
        /// return the current selected bar loader model
        /// </summary>
        public EnumBarLoaderModel BarLoaderModel
        {
            // Reads the presence flags in a fixed priority: Sbf216 first, then Sbf532, then
            // Standard, returning the first that converts to true. If several are true the
            // earliest wins, so Sbf216 and Sbf532 both true yields Sbf216. All false yields None.
            get
            {
                // Convert.ToBoolean receives the data object itself, so the result depends on how
                // that type converts to a boolean. A null field converts to false.
                if (Convert.ToBoolean(Sbf216BarLoaderPresent))
                {
                    return EnumBarLoaderModel.Sbf216;
                }
                if (Convert.ToBoolean(Sbf532BarLoaderPresent))
                {
                    return EnumBarLoaderModel.Sbf532;
                }
                if (Convert.ToBoolean(StandardBarLoaderPresent))
                {
                    return EnumBarLoaderModel.Standard;
                }
                return EnumBarLoaderModel.None;
            }
            // Every branch assigns all five flags, the two IoLink flags included, so no flag keeps
            // a value left over from an earlier model. The notifications at the end are raised
            // whichever branch ran.
            set
            {
                if (value == EnumBarLoaderModel.Sbf216)
                {
                    // Comparing the enum member with zero turns it into the boolean that Datas
                    // expects. The same expression form is used for every flag write in these
                    // setters.
                    Sbf216BarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    Sbf532BarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G0.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G1.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                else if (value == EnumBarLoaderModel.Sbf532)
                {
                    Sbf216BarLoaderPresent.Datas = eMachVarWriteBoolean.TRUE != 0;
                    Sbf532BarLoaderPresent.Datas = eMachVarWriteBoolean.TRUE != 0;
                    StandardBarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G0.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G1.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                else if (value == EnumBarLoaderModel.Standard)
                {
                    Sbf216BarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    Sbf532BarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G0.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G1.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                else
                {
                    Sbf216BarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    Sbf532BarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderPresent.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G0.Datas = eMachVarWriteBoolean.FALSE != 0;
                    IoLinkC2G1.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                // BarLoaderPresent has no setter of its own, so its listeners are notified here.
                // Without this line, a bound view would keep the old presence state after a model
                // change.
                OnPropertyChanged(nameof(BarLoaderPresent));
                OnPropertyChanged(nameof(BarLoaderModel));
            }
        }

        /// <summary>
        /// return the current loaded bar loader load mode
        /// </summary>
        public EnumBarLoaderLoadingMode StandardBarLoaderLoadingMode
        {
            // Speed is checked before position, and the stop flag is never read. Stop is what
            // remains when neither speed nor position converts to true; with both set, the result
            // is Speed.
            get
            {
                if (Convert.ToBoolean(StandardBarLoaderLoadModeSpeed))
                {
                    return EnumBarLoaderLoadingMode.Speed;
                }
                if (Convert.ToBoolean(StandardBarLoaderLoadModePosition))
                {
                    return EnumBarLoaderLoadingMode.Position;
                }
                return EnumBarLoaderLoadingMode.Stop;
            }
            // Every branch writes all three mode flags. The final else covers Position and any
            // other enum value.
            set
            {
                if (value == EnumBarLoaderLoadingMode.Stop)
                {
                    StandardBarLoaderLoadModeStop.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderLoadModeSpeed.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderLoadModePosition.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                else if (value == EnumBarLoaderLoadingMode.Speed)
                {
                    StandardBarLoaderLoadModeStop.Datas = eMachVarWriteBoolean.TRUE != 0;
                    StandardBarLoaderLoadModeSpeed.Datas = eMachVarWriteBoolean.TRUE != 0;
                    StandardBarLoaderLoadModePosition.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                else
                {
                    StandardBarLoaderLoadModeStop.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderLoadModeSpeed.Datas = eMachVarWriteBoolean.FALSE != 0;
                    StandardBarLoaderLoadModePosition.Datas = eMachVarWriteBoolean.TRUE != 0;
                }
                // Only this property is announced. The three flag properties are not, because
                // their objects stay the same and only their Datas change.
                OnPropertyChanged(nameof(StandardBarLoaderLoadingMode));
            }
        }

        /// <summary>
        /// return the current loaded bar loader load speed mode
        /// </summary>
        public EnumBarLoaderLoadingSpeedMode StandardBarLoaderLoadingSpeedMode
        {
            // A true speed mode flag means Continuous; false, or a null field, means Alternate.
            get
            {
                if (Convert.ToBoolean(StandardBarLoaderLoadModeSpeedMode))
                {
                    return EnumBarLoaderLoadingSpeedMode.Continuous;
                }
                return EnumBarLoaderLoadingSpeedMode.Alternate;
            }
            // Anything other than Continuous, including values outside the enum, writes false and
            // so reads back as Alternate.
            set
            {
                if (value == EnumBarLoaderLoadingSpeedMode.Continuous)
                {
                    StandardBarLoaderLoadModeSpeedMode.Datas = eMachVarWriteBoolean.TRUE != 0;
                }
                else
                {
                    StandardBarLoaderLoadModeSpeedMode.Datas = eMachVarWriteBoolean.FALSE != 0;
                }
                // Raised whether or not the written flag actually changed value.
                OnPropertyChanged(nameof(StandardBarLoaderLoadingSpeedMode));
            }
        }

        #endregion

        #region Datas

        /// <summary>
        /// Backing field for the Sbf216 presence flag. The same field-plus-property pattern repeats
        /// for every data object below.
        /// </summary>
        private SingleValueData<Boolean> _sbf216BarLoaderPresent;

        /// <summary>
        /// Setting the property replaces the data object and raises PropertyChanged with the name
        /// filled in by CallerMemberName. Assigning null makes the BarLoaderModel getter treat this
        /// flag as false.
        /// </summary>
        public SingleValueData<Boolean> Sbf216BarLoaderPresent
        {
            set { this._sbf216BarLoaderPresent = value; this.OnPropertyChanged(); }
            get { return this._sbf216BarLoaderPresent; }
        }

        /// <summary>
        /// The Sbf532 flag is checked second by the BarLoaderModel getter, so it decides the model
        /// only when the Sbf216 flag is false.
        /// </summary>
        private SingleValueData<Boolean> _sbf532BarLoaderPresent;

        public SingleValueData<Boolean> Sbf532BarLoaderPresent
        {
            set { this._sbf532BarLoaderPresent = value; this.OnPropertyChanged(); }
            get { return this._sbf532BarLoaderPresent; }
        }

        private SingleValueData<Boolean> _ioLinkC2G0;

        public SingleValueData<Boolean> IoLinkC2G0
        {
            set { this._ioLinkC2G0 = value; this.OnPropertyChanged(); }
            get { return this._ioLinkC2G0; }
        }

        private SingleValueData<Boolean> _ioLinkC2G1;

        public SingleValueData<Boolean> IoLinkC2G1
        {
            set { this._ioLinkC2G1 = value; this.OnPropertyChanged(); }
            get { return this._ioLinkC2G1; }
        }

        /// <summary>
        /// The standard presence flag is checked last by the BarLoaderModel getter, so it decides
        /// the model only when neither Sbf flag is true.
        /// </summary>
        private SingleValueData<Boolean> _standardBarLoaderPresent;
        public SingleValueData<Boolean> StandardBarLoaderPresent
        {
            set { this._standardBarLoaderPresent = value; this.OnPropertyChanged(); }
            get { return this._standardBarLoaderPresent; }
        }

        private SingleValueData<Boolean> _standardBarLoaderConstantThrust;

        public SingleValueData<Boolean> StandardBarLoaderConstantThrust
        {
            set { this._standardBarLoaderConstantThrust = value; this.OnPropertyChanged(); }
            get { return this._standardBarLoaderConstantThrust; }
        }

        private SingleValueData<Boolean> _standardBarLoaderM82M83ValidWithConstantThrust;

        public SingleValueData<Boolean> StandardBarLoaderM82M83ValidWithConstantThrust
        {
            set
            {
                this._standardBarLoaderM82M83ValidWithConstantThrust = value;
                OnPropertyChanged();
            }
            get { return this._standardBarLoaderM82M83ValidWithConstantThrust; }
        }

        /// <summary>
        /// Speed flag: checked first by StandardBarLoaderLoadingMode, so a true value here hides
        /// the position flag.
        /// </summary>
        private SingleValueData<Boolean> _standardBarLoaderLoadModeSpeed;

        public SingleValueData<Boolean> StandardBarLoaderLoadModeSpeed
        {
            set
            {
                this._standardBarLoaderLoadModeSpeed = value;
                OnPropertyChanged();
            }
            get { return this._standardBarLoaderLoadModeSpeed; }
        }

        /// <summary>
        /// Position flag: decides the loading mode only when the speed flag is false.
        /// </summary>
        private SingleValueData<Boolean> _standardBarLoaderLoadModePosition;

        public SingleValueData<Boolean> StandardBarLoaderLoadModePosition
        {
            set
            {
                this._standardBarLoaderLoadModePosition = value;
                OnPropertyChanged();
            }
            get { return _standardBarLoaderLoadModePosition; }
        }

        /// <summary>
        /// Stop flag: written by the loading mode setter but never read by its getter.
        /// </summary>
        private SingleValueData<Boolean> _standardBarLoaderLoadModeStop;

        public SingleValueData<Boolean> StandardBarLoaderLoadModeStop
        {
            set
            {
                this._standardBarLoaderLoadModeStop = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderLoadModeStop; }
        }

        private SingleValueData<int> _standardBarLoaderLoadModeSpeedSpeed;
        public SingleValueData<int> StandardBarLoaderLoadModeSpeedSpeed
        {
            set { this._standardBarLoaderLoadModeSpeedSpeed = value; this.OnPropertyChanged(); }
            get { return this._standardBarLoaderLoadModeSpeedSpeed; }
        }

        /// <summary>
        /// Read by StandardBarLoaderLoadingSpeedMode, where true means Continuous.
        /// </summary>
        private SingleValueData<Boolean> _standardBarLoaderLoadModeSpeedMode;

        public SingleValueData<Boolean> StandardBarLoaderLoadModeSpeedMode
        {
            set { this._standardBarLoaderLoadModeSpeedMode = value; this.OnPropertyChanged(); }
            get { return this._standardBarLoaderLoadModeSpeedMode; }
        }

        private SingleValueData<int> _standardBarLoaderLoadModeSpeedAlternateTime;
        public SingleValueData<int> StandardBarLoaderLoadModeSpeedAlternateTime
        {
            set
            {
                this._standardBarLoaderLoadModeSpeedAlternateTime = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderLoadModeSpeedAlternateTime; }
        }

        private SingleValueData<int> _standardBarLoaderLoadModePositionAngle;
        public SingleValueData<int> StandardBarLoaderLoadModePositionAngle
        {
            set
            {
                this._standardBarLoaderLoadModePositionAngle = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderLoadModePositionAngle; }
        }

        private SingleValueData<bool> _barloaderPositionControl;
        public SingleValueData<bool> BarloaderPositionControl
        {
            set
            {
                this._barloaderPositionControl = value;
                this.OnPropertyChanged();
            }
            get { return this._barloaderPositionControl; }
        }

        private SingleValueData<bool> _barloaderPositionControlActivation;
        public SingleValueData<bool> BarloaderPositionControlActivation
        {
            set
            {
                this._barloaderPositionControlActivation = value;
                this.OnPropertyChanged();
            }
            get { return this._barloaderPositionControlActivation; }
        }

        /// <summary>
        /// Pooled status flags from here on follow the same pattern. Replacing one raises
        /// PropertyChanged, but a change inside it does not pass through this class.
        /// </summary>
        private PooledSingleValueData<Boolean> _standardBarLoaderBarPresence;

        public PooledSingleValueData<Boolean> StandardBarLoaderBarPresence
        {
            set
            {
                this._standardBarLoaderBarPresence = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderBarPresence; }
        }

        private PooledSingleValueData<Boolean> _standardBarLoaderReadyForMachining;
        public PooledSingleValueData<Boolean> StandardBarLoaderReadyForMachining
        {
            set
            {
                this._standardBarLoaderReadyForMachining = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderReadyForMachining; }
        }

        private PooledSingleValueData<Boolean> _standardBarLoaderEndOfLoading;
        public PooledSingleValueData<Boolean> StandardBarLoaderEndOfLoading
        {
            set
            {
                this._standardBarLoaderEndOfLoading = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderEndOfLoading; }
        }

        private PooledSingleValueData<Boolean> _standardBarLoaderOperatorRequired;
        public PooledSingleValueData<Boolean> StandardBarLoaderOperatorRequired
        {
            set
            {
                this._standardBarLoaderOperatorRequired = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderOperatorRequired; }
        }

        private PooledSingleValueData<Boolean> _standardBarThrustActivation;
        public PooledSingleValueData<Boolean> StandardBarThrustActivation
        {
            set
            {
                this._standardBarThrustActivation = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarThrustActivation; }
        }

        private PooledSingleValueData<Boolean> _standardBarLoaderNewBarLoading;
        public PooledSingleValueData<Boolean> StandardBarLoaderNewBarLoading
        {
            set { this._standardBarLoaderNewBarLoading = value; this.OnPropertyChanged(); }
            get { return this._standardBarLoaderNewBarLoading; }
        }

        private PooledSingleValueData<Boolean> _standardBarLoaderSpindleColletOpen;
        public PooledSingleValueData<Boolean> StandardBarLoaderSpindleColletOpen
        {
            set
            {
                this._standardBarLoaderSpindleColletOpen = value;
                this.OnPropertyChanged();
            }
            get { return this._standardBarLoaderSpindleColletOpen; }
        }

        /// <summary>
        /// Raw theoretical position as an integer; its scaled form comes from
        /// SbfiAxisTheoreticalPositionValueCalcultation.
        /// </summary>
        private SingleValueData<int> _sbfiAxisTheoreticalPosition;
        public SingleValueData<int> SbfiAxisTheoreticalPosition
        {
            set { this._sbfiAxisTheoreticalPosition = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisTheoreticalPosition; }
        }

        /// <summary>
        /// Replacing this calculated object through the setter drops the delegate binding made in
        /// the constructor, unless the new object is built with one.
        /// </summary>
        private PooledSpecialValueData<double> _sbfiAxisTheoreticalPositionValueCalcultation;
        public PooledSpecialValueData<double> SbfiAxisTheoreticalPositionValueCalcultation
        {
            set { this._sbfiAxisTheoreticalPositionValueCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisTheoreticalPositionValueCalcultation; }
        }

        private SingleValueData<int> _sbfiAxisRealPosition;
        public SingleValueData<int> SbfiAxisRealPosition
        {
            set { this._sbfiAxisRealPosition = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisRealPosition; }
        }

        private PooledSpecialValueData<double> _sbfiAxisRealPositionValueCalculation;
        public PooledSpecialValueData<double> SbfiAxisRealPositionValueCalculation
        {
            set { this._sbfiAxisRealPositionValueCalculation = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisRealPositionValueCalculation; }
        }

        private PooledSingleValueData<int> _sbfiTorque;
        public PooledSingleValueData<int> SbfiTorque
        {
            set { this._sbfiTorque = value; this.OnPropertyChanged(); }
            get { return this._sbfiTorque; }
        }

        /// <summary>
        /// Raw end of bar as an integer, scaled by GetEndOfBar through
        /// SbfiEndOfBarValueCalculation.
        /// </summary>
        private SingleValueData<int> _sbfiEndOfBar;
        public SingleValueData<int> SbfiEndOfBar
        {
            set
            {
                this._sbfiEndOfBar = value;
                this.OnPropertyChanged();
            }
            get { return this._sbfiEndOfBar; }
        }

        private PooledSpecialValueData<double> _sbfiEndOfBarValueCalculation;
        public PooledSpecialValueData<double> SbfiEndOfBarValueCalculation
        {
            set
            {
                this._sbfiEndOfBarValueCalculation = value;
                this.OnPropertyChanged();
            }
            get { return this._sbfiEndOfBarValueCalculation; }
        }

        private PooledSingleValueData<bool> _sbfiAxeLocked;
        public PooledSingleValueData<bool> SbfiAxeLocked
        {
            set { this._sbfiAxeLocked = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxeLocked; }
        }

        /// <summary>
        /// Bar length left is the dividend in CalculatePartsLeft. It must exceed the minimum new
        /// bar length constant for the division to run.
        /// </summary>
        private SingleValueData<double> _sbfiAxeBarLengthLeft;
        public SingleValueData<double> SbfiAxeBarLengthLeft
        {
            set { this._sbfiAxeBarLengthLeft = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxeBarLengthLeft; }
        }

        /// <summary>
        /// Part length is the divisor in CalculatePartsLeft. It must exceed the gap distance
        /// constant for the division to run.
        /// </summary>
        private SingleValueData<double> _sbfiAxePartLength;
        public SingleValueData<double> SbfiAxePartLength
        {
            set
            {
                this._sbfiAxePartLength = value;
                this.OnPropertyChanged();
            }
            get { return this._sbfiAxePartLength; }
        }

        /// <summary>
        /// Calculated parts-left count. Its getter delegate is CalculatePartsLeft, which reads
        /// SbfiAxeBarLengthLeft and SbfiAxePartLength each time it runs.
        /// </summary>
        private PooledSpecialValueData<int> _sbfiAxePartLeftValueCalculation;
        public PooledSpecialValueData<int> SbfiAxePartLeftValueCalculation
        {
            set { this._sbfiAxePartLeftValueCalculation = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxePartLeftValueCalculation; }
        }

        private PooledSingleValueData<bool> _sbfiAxisIsSelected;
        public PooledSingleValueData<bool> SbfiAxisIsSelected
        {
            set { this._sbfiAxisIsSelected = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisIsSelected; }
        }

        private PooledSpecialValueData<double> _sbfiSelectedMovePositionAbsValueCalcultation;
        public PooledSpecialValueData<double> SbfiSelectedMovePositionAbsValueCalcultation
        {
            set { this._sbfiSelectedMovePositionAbsValueCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedMovePositionAbsValueCalcultation; }
        }

        /// <summary>
        /// Raw selected absolute move position, divided twice by GetSelectedMovePositionAbs.
        /// </summary>
        private SingleValueData<double> _sbfiSelectedMovePositionAbs;
        public SingleValueData<double> SbfiSelectedMovePositionAbs
        {
            set { this._sbfiSelectedMovePositionAbs = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedMovePositionAbs; }
        }

        private PooledSpecialValueData<double> _sbfiSelectedSpeedAbsValueCalcultation;
        public PooledSpecialValueData<double> SbfiSelectedSpeedAbsValueCalcultation
        {
            set { this._sbfiSelectedSpeedAbsValueCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedSpeedAbsValueCalcultation; }
        }

        /// <summary>
        /// Raw selected absolute speed, divided once by GetSelectedSpeedAbs.
        /// </summary>
        private SingleValueData<double> _sbfiSelectedSpeedAbs;
        public SingleValueData<double> SbfiSelectedSpeedAbs
        {
            set { this._sbfiSelectedSpeedAbs = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedSpeedAbs; }
        }

        private PooledSpecialValueData<double> _sbfiSelectedMovePositionIncValueCalcultation;
        public PooledSpecialValueData<double> SbfiSelectedMovePositionIncValueCalcultation
        {
            set { this._sbfiSelectedMovePositionIncValueCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedMovePositionIncValueCalcultation; }
        }

        private SingleValueData<double> _sbfiSelectedMovePositionInc;
        public SingleValueData<double> SbfiSelectedMovePositionInc
        {
            set { this._sbfiSelectedMovePositionInc = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedMovePositionInc; }
        }

        private PooledSpecialValueData<double> _sbfiSelectedSpeedIncValueCalcultation;
        public PooledSpecialValueData<double> SbfiSelectedSpeedIncValueCalcultation
        {
            set { this._sbfiSelectedSpeedIncValueCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedSpeedIncValueCalcultation; }
        }

        private SingleValueData<double> _sbfiSelectedSpeedInc;
        public SingleValueData<double> SbfiSelectedSpeedInc
        {
            set { this._sbfiSelectedSpeedInc = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedSpeedInc; }
        }

        private PooledSpecialValueData<double> _sbfiSelectedMovePositionNoIncValueCalcultation;
        public PooledSpecialValueData<double> SbfiSelectedMovePositionNoIncValueCalcultation
        {
            set { this._sbfiSelectedMovePositionNoIncValueCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedMovePositionNoIncValueCalcultation; }
        }

        private SingleValueData<double> _sbfiSelectedMovePositionNoInc;
        public SingleValueData<double> SbfiSelectedMovePositionNoInc
        {
            set { this._sbfiSelectedMovePositionNoInc = value; this.OnPropertyChanged(); }
            get { return this._sbfiSelectedMovePositionNoInc; }
        }

        private PooledSingleValueData<bool> _sbfiAxisIsCommanded;
        public PooledSingleValueData<bool> SbfiAxisIsCommanded
        {
            set { this._sbfiAxisIsCommanded = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisIsCommanded; }
        }

        private PooledSingleValueData<bool> _sbfiAxisIsAbsolutePositioning;
        public PooledSingleValueData<bool> SbfiAxisIsAbsolutePositioning
        {
            set { this._sbfiAxisIsAbsolutePositioning = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisIsAbsolutePositioning; }
        }

        private PooledSingleValueData<bool> _sbfiAxisIsIncrementalMoving;
        public PooledSingleValueData<bool> SbfiAxisIsIncrementalMoving
        {
            set { this._sbfiAxisIsIncrementalMoving = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisIsIncrementalMoving; }
        }

        private PooledSingleValueData<bool> _sbfiAxisMovingMode;
        public PooledSingleValueData<bool> SbfiAxisMovingMode
        {
            set { this._sbfiAxisMovingMode = value; this.OnPropertyChanged(); }
            get { return this._sbfiAxisMovingMode; }
        }

        private PooledSingleValueData<bool> _sbfiGuidingSteadyState;
        public PooledSingleValueData<bool> SbfiGuidingSteadyState
        {
            set { this._sbfiGuidingSteadyState = value; this.OnPropertyChanged(); }
            get { return this._sbfiGuidingSteadyState; }
        }

        private PooledSingleValueData<bool> _sbfiGuidingSteadyOpenAction;
        public PooledSingleValueData<bool> SbfiGuidingSteadyOpenAction
        {
            set { this._sbfiGuidingSteadyOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiGuidingSteadyOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiGuidingSteadyCloseAction;
        public PooledSingleValueData<bool> SbfiGuidingSteadyCloseAction
        {
            set { this._sbfiGuidingSteadyCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiGuidingSteadyCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiBarGuideOpenState;
        public PooledSingleValueData<bool> SbfiBarGuideOpenState
        {
            set { this._sbfiBarGuideOpenState = value; this.OnPropertyChanged(); }
            get { return this._sbfiBarGuideOpenState; }
        }

        private PooledSingleValueData<bool> _sbfiBarGuideCloseState;
        public PooledSingleValueData<bool> SbfiBarGuideCloseState
        {
            set { this._sbfiBarGuideCloseState = value; this.OnPropertyChanged(); }
            get { return this._sbfiBarGuideCloseState; }
        }

        private PooledSingleValueData<bool> _sbfiBarGuideOpenAction;
        public PooledSingleValueData<bool> SbfiBarGuideOpenAction
        {
            set { this._sbfiBarGuideOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiBarGuideOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiBarGuideCloseAction;
        public PooledSingleValueData<bool> SbfiBarGuideCloseAction
        {
            set { this._sbfiBarGuideCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiBarGuideCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiJawsOpenState;
        public PooledSingleValueData<bool> SbfiJawsOpenState
        {
            set { this._sbfiJawsOpenState = value; this.OnPropertyChanged(); }
            get { return this._sbfiJawsOpenState; }
        }

        private PooledSingleValueData<bool> _sbfiJawsCloseState;
        public PooledSingleValueData<bool> SbfiJawsCloseState
        {
            set { this._sbfiJawsCloseState = value; this.OnPropertyChanged(); }
            get { return this._sbfiJawsCloseState; }
        }

        private PooledSingleValueData<bool> _sbfiJawsOpenAction;
        public PooledSingleValueData<bool> SbfiJawsOpenAction
        {
            set { this._sbfiJawsOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiJawsOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiJawsCloseAction;
        public PooledSingleValueData<bool> SbfiJawsCloseAction
        {
            set { this._sbfiJawsCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiJawsCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiMobileGuideOpenState;
        public PooledSingleValueData<bool> SbfiMobileGuideOpenState
        {
            set { this._sbfiMobileGuideOpenState = value; this.OnPropertyChanged(); }
            get { return this._sbfiMobileGuideOpenState; }
        }

        private PooledSingleValueData<bool> _sbfiMobileGuideCloseState;
        public PooledSingleValueData<bool> SbfiMobileGuideCloseState
        {
            set { this._sbfiMobileGuideCloseState = value; this.OnPropertyChanged(); }
            get { return this._sbfiMobileGuideCloseState; }
        }

        private PooledSingleValueData<bool> _sbfiMobileGuideOpenAction;
        public PooledSingleValueData<bool> SbfiMobileGuideOpenAction
        {
            set { this._sbfiMobileGuideOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiMobileGuideOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiMobileGuideCloseAction;
        public PooledSingleValueData<bool> SbfiMobileGuideCloseAction
        {
            set { this._sbfiMobileGuideCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiMobileGuideCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarKeeperOpenState;
        public PooledSingleValueData<bool> SbfiNewBarKeeperOpenState
        {
            set { this._sbfiNewBarKeeperOpenState = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarKeeperOpenState; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarKeeperCloseState;
        public PooledSingleValueData<bool> SbfiNewBarKeeperCloseState
        {
            set { this._sbfiNewBarKeeperCloseState = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarKeeperCloseState; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarKeeperOpenAction;
        public PooledSingleValueData<bool> SbfiNewBarKeeperOpenAction
        {
            set { this._sbfiNewBarKeeperOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarKeeperOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarKeeperCloseAction;
        public PooledSingleValueData<bool> SbfiNewBarKeeperCloseAction
        {
            set { this._sbfiNewBarKeeperCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarKeeperCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarSelectorOpenState;
        public PooledSingleValueData<bool> SbfiNewBarSelectorOpenState
        {
            set { this._sbfiNewBarSelectorOpenState = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarSelectorOpenState; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarSelectorCloseState;
        public PooledSingleValueData<bool> SbfiNewBarSelectorCloseState
        {
            set { this._sbfiNewBarSelectorCloseState = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarSelectorCloseState; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarSelectorOpenAction;
        public PooledSingleValueData<bool> SbfiNewBarSelectorOpenAction
        {
            set { this._sbfiNewBarSelectorOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarSelectorOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiNewBarSelectorCloseAction;
        public PooledSingleValueData<bool> SbfiNewBarSelectorCloseAction
        {
            set { this._sbfiNewBarSelectorCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarSelectorCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiCalibrationStopOpenState;
        public PooledSingleValueData<bool> SbfiCalibrationStopOpenState
        {
            set { this._sbfiCalibrationStopOpenState = value; this.OnPropertyChanged(); }
            get { return this._sbfiCalibrationStopOpenState; }
        }

        private PooledSingleValueData<bool> _sbfiCalibrationStopCloseState;
        public PooledSingleValueData<bool> SbfiCalibrationStopCloseState
        {
            set { this._sbfiCalibrationStopCloseState = value; this.OnPropertyChanged(); }
            get { return this._sbfiCalibrationStopCloseState; }
        }

        private PooledSingleValueData<bool> _sbfiCalibrationStopOpenAction;
        public PooledSingleValueData<bool> SbfiCalibrationStopOpenAction
        {
            set { this._sbfiCalibrationStopOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiCalibrationStopOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiCalibrationStopCloseAction;
        public PooledSingleValueData<bool> SbfiCalibrationStopCloseAction
        {
            set { this._sbfiCalibrationStopCloseAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiCalibrationStopCloseAction; }
        }

        private PooledSingleValueData<bool> _sbfiClutchOpenAction;
        public PooledSingleValueData<bool> SbfiClutchOpenAction
        {
            set { this._sbfiClutchOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiClutchOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiLubricationPumpOpenAction;
        public PooledSingleValueData<bool> SbfiLubricationPumpOpenAction
        {
            set { this._sbfiLubricationPumpOpenAction = value; this.OnPropertyChanged(); }
            get { return this._sbfiLubricationPumpOpenAction; }
        }

        private PooledSingleValueData<bool> _sbfiReferenceState;
        public PooledSingleValueData<bool> SbfiReferenceState
        {
            set { this._sbfiReferenceState = value; this.OnPropertyChanged(); }
            get { return this._sbfiReferenceState; }
        }

        /// <summary>
        /// Raw pusher length, stored multiplied by the precision coefficient twice. Read it through
        /// SbfiPusherLengthCalcultation to get the unscaled value.
        /// </summary>
        private SingleValueData<double> _sbfiPusherLength;
        public SingleValueData<double> SbfiPusherLength
        {
            set
            {
                this._sbfiPusherLength = value;
                this.OnPropertyChanged();
            }
            get { return this._sbfiPusherLength; }
        }

        private PooledSpecialValueData<double> _sbfiPusherLengthCalcultation;
        public PooledSpecialValueData<double> SbfiPusherLengthCalcultation
        {
            set
            {
                this._sbfiPusherLengthCalcultation = value;
                this.OnPropertyChanged();
            }
            get { return this._sbfiPusherLengthCalcultation; }
        }

        private SingleValueData<double> _sbfiPushrodLength;
        public SingleValueData<double> SbfiPushrodLength
        {
            set { this._sbfiPushrodLength = value; this.OnPropertyChanged(); }
            get { return this._sbfiPushrodLength; }
        }

        private PooledSpecialValueData<double> _sbfiPushrodLengthCalcultation;
        public PooledSpecialValueData<double> SbfiPushrodLengthCalcultation
        {
            set { this._sbfiPushrodLengthCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiPushrodLengthCalcultation; }
        }

        private SingleValueData<double> _sbfiStopCalibrationDistance;
        public SingleValueData<double> SbfiStopCalibrationDistance
        {
            set { this._sbfiStopCalibrationDistance = value; this.OnPropertyChanged(); }
            get { return this._sbfiStopCalibrationDistance; }
        }

        private PooledSpecialValueData<double> _sbfiStopCalibrationDistanceCalculation;
        public PooledSpecialValueData<double> SbfiStopCalibrationDistanceCalculation
        {
            set { this._sbfiStopCalibrationDistanceCalculation = value; this.OnPropertyChanged(); }
            get { return this._sbfiStopCalibrationDistanceCalculation; }
        }

        private SingleValueData<double> _sbfiMachineZeroDistance;
        public SingleValueData<double> SbfiMachineZeroDistance
        {
            set { this._sbfiMachineZeroDistance = value; this.OnPropertyChanged(); }
            get { return this._sbfiMachineZeroDistance; }
        }

        private PooledSpecialValueData<double> _sbfiSbfiMachineZeroDistanceCalculation;
        public PooledSpecialValueData<double> SbfiSbfiMachineZeroDistanceCalculation
        {
            set { this._sbfiSbfiMachineZeroDistanceCalculation = value; this.OnPropertyChanged(); }
            get { return this._sbfiSbfiMachineZeroDistanceCalculation; }
        }

        private SingleValueData<double> _sbfiBarPositionDistance;
        public SingleValueData<double> SbfiBarPositionDistance
        {
            set { this._sbfiBarPositionDistance = value; this.OnPropertyChanged(); }
            get { return this._sbfiBarPositionDistance; }
        }

        private PooledSpecialValueData<double> _sbfiBarPositionDistanceCalculation;
        public PooledSpecialValueData<double> SbfiBarPositionDistanceCalculation
        {
            set { this._sbfiBarPositionDistanceCalculation = value; this.OnPropertyChanged(); }
            get { return this._sbfiBarPositionDistanceCalculation; }
        }

        private SingleValueData<double> _sbfiPusherColletInsertion;
        public SingleValueData<double> SbfiPusherColletInsertion
        {
            set { this._sbfiPusherColletInsertion = value; this.OnPropertyChanged(); }
            get { return this._sbfiPusherColletInsertion; }
        }

        private PooledSpecialValueData<double> _sbfiPusherColletInsertionCalcultation;
        public PooledSpecialValueData<double> SbfiPusherColletInsertionCalcultation
        {
            set { this._sbfiPusherColletInsertionCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiPusherColletInsertionCalcultation; }
        }

        private SingleValueData<double> _sbfiMachineTopCut;
        public SingleValueData<double> SbfiMachineTopCut
        {
            set { this._sbfiMachineTopCut = value; this.OnPropertyChanged(); }
            get { return this._sbfiMachineTopCut; }
        }

        private PooledSpecialValueData<double> _sbfiMachineTopCutCalcultation;
        public PooledSpecialValueData<double> SbfiMachineTopCutCalcultation
        {
            set { this._sbfiMachineTopCutCalcultation = value; this.OnPropertyChanged(); }
            get { return this._sbfiMachineTopCutCalcultation; }
        }

        private PooledSingleValueData<double> _sbfiNewBarInsertionTorque;
        public PooledSingleValueData<double> SbfiNewBarInsertionTorque
        {
            set { this._sbfiNewBarInsertionTorque = value; this.OnPropertyChanged(); }
            get { return this._sbfiNewBarInsertionTorque; }
        }

        private PooledSingleValueData<double> _sbfiNumberOfAttempts;
        public PooledSingleValueData<double> SbfiNumberOfAttempts
        {
            set { this._sbfiNumberOfAttempts = value; this.OnPropertyChanged(); }
            get { return this._sbfiNumberOfAttempts; }
        }

        private PooledSingleValueData<int> _sbfiRunningSequence;
        public PooledSingleValueData<int> SbfiRunningSequence
        {
            set { this._sbfiRunningSequence = value; this.OnPropertyChanged(); }
            get { return this._sbfiRunningSequence; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmReference;
        public PooledSingleValueData<bool> SbfiAlarmReference
        {
            set { this._sbfiAlarmReference = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmReference; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmBattery;
        public PooledSingleValueData<bool> SbfiAlarmBattery
        {
            set { this._sbfiAlarmBattery = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmBattery; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmFanucAlarms;
        public PooledSingleValueData<bool> SbfiAlarmFanucAlarms
        {
            set { this._sbfiAlarmFanucAlarms = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmFanucAlarms; }
        }

        /// <summary>
        /// The software limit alarm is an integer rather than a flag, and it is not in AlarmList.
        /// </summary>
        private PooledSingleValueData<int> _sbfiAlarmSoftwareLimit;
        public PooledSingleValueData<int> SbfiAlarmSoftwareLimit
        {
            set { this._sbfiAlarmSoftwareLimit = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmSoftwareLimit; }
        }

        /// <summary>
        /// First of the alarm flags the constructor registers in AlarmList. The property and the
        /// list entry point at the same object only until this property is assigned a new one.
        /// </summary>
        private PooledSingleValueData<bool> _sbfiAlarmOpenMobileGuide;
        public PooledSingleValueData<bool> SbfiAlarmOpenMobileGuide
        {
            set { this._sbfiAlarmOpenMobileGuide = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmOpenMobileGuide; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCloseMobileGuide;
        public PooledSingleValueData<bool> SbfiAlarmCloseMobileGuide
        {
            set { this._sbfiAlarmCloseMobileGuide = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCloseMobileGuide; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmOpenNewBarSelector;
        public PooledSingleValueData<bool> SbfiAlarmOpenNewBarSelector
        {
            set { this._sbfiAlarmOpenNewBarSelector = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmOpenNewBarSelector; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCloseNewBarSelector;
        public PooledSingleValueData<bool> SbfiAlarmCloseNewBarSelector
        {
            set { this._sbfiAlarmCloseNewBarSelector = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCloseNewBarSelector; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmNewBarSelectorProbe;
        public PooledSingleValueData<bool> SbfiAlarmNewBarSelectorProbe
        {
            set { this._sbfiAlarmNewBarSelectorProbe = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmNewBarSelectorProbe; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCloseJaws;
        public PooledSingleValueData<bool> SbfiAlarmCloseJaws
        {
            set { this._sbfiAlarmCloseJaws = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCloseJaws; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmOpenJaws;
        public PooledSingleValueData<bool> SbfiAlarmOpenJaws
        {
            set { this._sbfiAlarmOpenJaws = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmOpenJaws; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCloseBarGuide;
        public PooledSingleValueData<bool> SbfiAlarmCloseBarGuide
        {
            set { this._sbfiAlarmCloseBarGuide = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCloseBarGuide; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmOpenBarGuide;
        public PooledSingleValueData<bool> SbfiAlarmOpenBarGuide
        {
            set { this._sbfiAlarmOpenBarGuide = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmOpenBarGuide; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCloseCalibrationStop;
        public PooledSingleValueData<bool> SbfiAlarmCloseCalibrationStop
        {
            set { this._sbfiAlarmCloseCalibrationStop = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCloseCalibrationStop; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmOpenCalibrationStop;
        public PooledSingleValueData<bool> SbfiAlarmOpenCalibrationStop
        {
            set { this._sbfiAlarmOpenCalibrationStop = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmOpenCalibrationStop; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmForbidenAxisPosition;
        public PooledSingleValueData<bool> SbfiAlarmForbidenAxisPosition
        {
            set { this._sbfiAlarmForbidenAxisPosition = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmForbidenAxisPosition; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmOpenNewBarKeeper;
        public PooledSingleValueData<bool> SbfiAlarmOpenNewBarKeeper
        {
            set { this._sbfiAlarmOpenNewBarKeeper = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmOpenNewBarKeeper; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCloseNewBarKeeper;
        public PooledSingleValueData<bool> SbfiAlarmCloseNewBarKeeper
        {
            set { this._sbfiAlarmCloseNewBarKeeper = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCloseNewBarKeeper; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmNewBarKepperProbe;
        public PooledSingleValueData<bool> SbfiAlarmNewBarKepperProbe
        {
            set { this._sbfiAlarmNewBarKepperProbe = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmNewBarKepperProbe; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCircuitBreakerPump;
        public PooledSingleValueData<bool> SbfiAlarmCircuitBreakerPump
        {
            set { this._sbfiAlarmCircuitBreakerPump = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCircuitBreakerPump; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmAxisCommandAcknowledge;
        public PooledSingleValueData<bool> SbfiAlarmAxisCommandAcknowledge
        {
            set { this._sbfiAlarmAxisCommandAcknowledge = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmAxisCommandAcknowledge; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmCuttingMoveOpenedCollet;
        public PooledSingleValueData<bool> SbfiAlarmCuttingMoveOpenedCollet
        {
            set { this._sbfiAlarmCuttingMoveOpenedCollet = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmCuttingMoveOpenedCollet; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmAxisMotionFeeding;
        public PooledSingleValueData<bool> SbfiAlarmAxisMotionFeeding
        {
            set { this._sbfiAlarmAxisMotionFeeding = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmAxisMotionFeeding; }
        }

        private PooledSingleValueData<bool> _sbfiAlarmIncorrectPartLength;
        public PooledSingleValueData<bool> SbfiAlarmIncorrectPartLength
        {
            set { this._sbfiAlarmIncorrectPartLength = value; this.OnPropertyChanged(); }
            get { return this._sbfiAlarmIncorrectPartLength; }
        }

        /// <summary>
        /// Holds the alarm entries filled in the constructor. As an ObservableCollection it lets
        /// bound lists see additions, and replacing the whole collection raises PropertyChanged for
        /// AlarmList.
        /// </summary>
        private ObservableCollection<BarLoaderAlarmInfo> _alarmList;
        public ObservableCollection<BarLoaderAlarmInfo> AlarmList
        {
            set
            {
                this._alarmList = value;
                this.OnPropertyChanged();
            }
            get
            {
                return this._alarmList;
            }
        }

        private PooledSingleValueData<bool> _sbfiBetaAxisSelected;

        public PooledSingleValueData<bool> SbfiBetaAxisSelected
        {
            set
            {
                this._sbfiBetaAxisSelected = value;
                OnPropertyChanged();
            }
            get
            {
                return this._sbfiBetaAxisSelected;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Variable change event
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region methods
        /// <summary>
        /// Setter delegate for the bar position distance: multiplies the incoming value by the
        /// precision coefficient twice before storing it. It is the inverse of
        /// GetBarPositionDistance, so a value written and read back returns the same number, apart
        /// from floating-point rounding.
        /// </summary>
        private void SetBarPositionDistance(double _SourceValue)
        {
            // If the coefficient were 10, an input of 12.34 would be stored as 1234. The write
            // goes to Datas of the existing object, so this class raises no PropertyChanged.
            SbfiBarPositionDistance.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Getter delegate: divides the raw value by the coefficient twice, undoing
        /// SetBarPositionDistance. With a coefficient of 10, a stored 1234 reads as 12.34.
        /// </summary>
        private double GetBarPositionDistance()
        {
            return SbfiBarPositionDistance.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Machine zero distance uses the same double scaling as the bar position distance. This
        /// setter and the getter below must stay exact inverses, or a value saved and reloaded
        /// would shift by a factor of the coefficient.
        /// </summary>
        private void SetMachineZeroDistance(double _SourceValue)
        {
            SbfiMachineZeroDistance.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Inverse of SetMachineZeroDistance.
        /// </summary>
        private double GetMachineZeroDistance()
        {
            return SbfiMachineZeroDistance.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Stop calibration distance is scaled the same way; both delegates are handed to
        /// SbfiStopCalibrationDistanceCalculation in the constructor.
        /// </summary>
        private void SetStopCalibrationDistance(double _SourceValue)
        {
            SbfiStopCalibrationDistance.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Inverse of SetStopCalibrationDistance.
        /// </summary>
        private double GetStopCalibrationDistance()
        {
            return SbfiStopCalibrationDistance.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Getter delegate for SbfiAxePartLeftValueCalculation. It divides the length left by the
        /// part length only when the length left exceeds the minimum new bar length and the part
        /// length exceeds the gap distance. Otherwise it returns the minimum bar length constant.
        /// </summary>
        private int CalculatePartsLeft()
        {
            // Reads the raw Datas values directly rather than through scaling getters. Since one
            // length is divided by the other, a scale common to both cancels out.
            if (SbfiAxeBarLengthLeft.Datas > BarLoaderConstants.BARLOADER_MINIMUM_NEW_BAR_LENGTH)
            {
                // Whenever the gap constant is zero or positive, this test also keeps a zero part
                // length out of the division below.
                if (SbfiAxePartLength.Datas > BarLoaderConstants.BARLOADER_BAR_GAP_DISTANCE)
                {
                    // The constant is added before the cast, and the cast then truncates toward
                    // zero. For example, a length left of 1000 and a part length of 30 give 33.33
                    // plus the constant; if the constant were 0, the result would be 33.
                    return (int)(SbfiAxeBarLengthLeft.Datas / SbfiAxePartLength.Datas + BarLoaderConstants.BARLOADER_MINIMUM_BAR_LENGTH);
                }
            }
            // Fallback when either test fails: the method returns the same constant the formula
            // adds, rather than computing a ratio.
            return BarLoaderConstants.BARLOADER_MINIMUM_BAR_LENGTH;
        }

        /// <summary>
        /// Machine top cut: the same double scaling, paired in the constructor with
        /// GetMachineTopCut.
        /// </summary>
        private void SetMachineTopCut(double _SourceValue)
        {
            SbfiMachineTopCut.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Inverse of SetMachineTopCut.
        /// </summary>
        private double GetMachineTopCut()
        {
            return SbfiMachineTopCut.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Pusher collet insertion: the same double scaling in both directions.
        /// </summary>
        private void SetPusherColletInsertion(double _SourceValue)
        {
            SbfiPusherColletInsertion.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Inverse of SetPusherColletInsertion.
        /// </summary>
        private double GetPusherColletInsertion()
        {
            return SbfiPusherColletInsertion.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Pushrod length and pusher length are separate raw objects with identical scaling. Each
        /// pair of delegates touches only its own object.
        /// </summary>
        private void SetPushrodLength(double _SourceValue)
        {
            SbfiPushrodLength.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Inverse of SetPushrodLength.
        /// </summary>
        private double GetPushrodLength()
        {
            return SbfiPushrodLength.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        private void SetPusherLength(double _SourceValue)
        {
            SbfiPusherLength.Datas = _SourceValue * Constants.PrecisionCoefficient * Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Inverse of SetPusherLength.
        /// </summary>
        private double GetPusherLength()
        {
            return SbfiPusherLength.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// The getters for the selected move values have no Set partner, matching the null setter
        /// argument in the constructor. Positions divide by the coefficient twice.
        /// </summary>
        private double GetSelectedMovePositionAbs()
        {
            return SbfiSelectedMovePositionAbs.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Speeds divide by the coefficient only once, so they carry one fewer factor of scaling
        /// than positions. With a coefficient of 10, a stored 1500 reads as 150 here, whereas a
        /// position stored as 1500 reads as 15.
        /// </summary>
        private double GetSelectedSpeedAbs()
        {
            return SbfiSelectedSpeedAbs.Datas / Constants.PrecisionCoefficient;
        }

        private double GetSelectedMovePositionInc()
        {
            return SbfiSelectedMovePositionInc.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Incremental speed uses the same single division as the absolute speed.
        /// </summary>
        private double GetSelectedSpeedInc()
        {
            return SbfiSelectedSpeedInc.Datas / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Non-incremental move position: the same double division as the other positions.
        /// </summary>
        private double GetSelectedMovePositionNoInc()
        {
            return SbfiSelectedMovePositionNoInc.Datas / Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// The raw end-of-bar value is an int. Casting the coefficient to double before dividing
        /// makes the whole expression floating-point even if the coefficient is an integer. A
        /// stored 1234 with a coefficient of 10 therefore reads as 12.34, not a whole number cut by
        /// integer division.
        /// </summary>
        private double GetEndOfBar()
        {
            return SbfiEndOfBar.Datas / (double)Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// The same cast as GetEndOfBar, applied to the integer real position.
        /// </summary>
        private double GetAxisRealPosition()
        {
            return SbfiAxisRealPosition.Datas / (double)Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// The theoretical position uses the identical conversion, so real and theoretical
        /// positions come out on the same scale.
        /// </summary>
        private double GetAxisTheoreticalPosition()
        {
            return SbfiAxisTheoreticalPosition.Datas / (double)Constants.PrecisionCoefficient / Constants.PrecisionCoefficient;
        }

        /// <summary>
        /// Raises PropertyChanged for the given name. CallerMemberName fills in the calling
        /// property's name, so setters can call this without arguments; the enum setters pass
        /// nameof explicitly. It is virtual, so derived classes can change how notifications are
        /// raised.
        /// </summary>
        protected virtual void OnPropertyChanged([CallerMemberName] string _PropertyName = null)
        {
            // Copying the event to a local first means a handler removed on another thread between
            // the check and the call cannot leave a null delegate to invoke.
            PropertyChangedEventHandler _EventHandler = PropertyChanged;
            // With no subscribers, as during construction, nothing is raised.
            if (_EventHandler == null)
            {
                return;
            }
            _EventHandler(this, new PropertyChangedEventArgs(_PropertyName));
        }
        #endregion
    }
}
