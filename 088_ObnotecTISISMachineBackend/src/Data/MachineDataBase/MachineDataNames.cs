using System;
using TISIS.MachineBackend.Access.Data.Machine;

namespace Obnotec.TISIS.MachineBackend
{
    // Names the machine model passes to the CNC data items (016 SingleValueData & co.). A data
    // item takes the name of a CNC variable, which the variable mapping (CncVariableMapping) resolves
    // to an address, and the refresh interval of its value. The names below are keys into that one
    // mapping under the spellings the callers use; the interval names are the MachineConstants
    // periods of 016. Numbers whose value is not in the source are read through NotInSource, which
    // refuses.

    /// <summary>Refuses the numbers named in the code whose value is not in the source.</summary>
    internal static class NotInSource
    {
        internal static T Value<T>(string _Name)
        {
            throw new NotSupportedException(_Name + ": the value is not in the source.");
        }
    }

    /// <summary>Refresh interval of the polled (pooled) values.</summary>
    public static class BinaryNumberSystemHelper
    {
        public static TimeSpan BLEForConversionFromUInt16ToBool => MachineConstants.Refresh100MilliSecond;
    }

    /// <summary>Refresh intervals of the data items, by the group they belong to.</summary>
    public static class DataPools
    {
        public static TimeSpan Default => MachineConstants.Refresh100MilliSecond;
        public static TimeSpan Parameter => MachineConstants.Refresh1Second;
        public static TimeSpan Spindle => MachineConstants.Refresh100MilliSecond;
    }

    /// <summary>Refresh intervals of the data items, by how often their source changes.</summary>
    public static class DataContexts
    {
        public static TimeSpan Default => MachineConstants.Refresh1Second;
        public static TimeSpan Pooled => MachineConstants.Refresh100MilliSecond;
        public static TimeSpan Identification => MachineConstants.GetOnlyOnce;
    }

    /// <summary>Machine data read on every request.</summary>
    public static class MachineDataProvider
    {
        public static TimeSpan Instance => MachineConstants.GetAlways;
    }

    /// <summary>Machine options: they change only when the machine is set up again.</summary>
    public static class OptionDataProvider
    {
        public static TimeSpan Instance => MachineConstants.Refresh10Second;
    }

    /// <summary>Values read from the first PMC.</summary>
    public static class TargetPmcEnum
    {
        public static TimeSpan Pmc1 => MachineConstants.GetAlways;
    }

    /// <summary>Values of the drive (axis) side.</summary>
    public static class DriveWrapper
    {
        public static TimeSpan cIax => MachineConstants.Refresh1Second;
    }

    /// <summary>Values of the process side.</summary>
    public static class Process
    {
        public static TimeSpan Container => MachineConstants.GetAlways;
    }

    /// <summary>Values the performance screen shows.</summary>
    public static class TerminalUILevelPerformanceDataPoint
    {
        public static TimeSpan GetInstance() => MachineConstants.Refresh1Second;
    }

    /// <summary>Boolean written to machine variables.</summary>
    public enum eMachVarWriteBoolean : uint
    {
        FALSE = 0,
        TRUE = 1
    }

    /// <summary>FOCAS PMC data type codes (pmc_rdpmcrng type_d).</summary>
    public static class FocasLibrary
    {
        public static class PmcdataType
        {
            public const int Byte = 0;
            public const int Word = 1;
            public const int Long = 2;
            public const int Real = 4;
        }
    }

    /// <summary>Keys of the machine variables the machine model reads.</summary>
    public static class DataKeys
    {
        public const string PTO = nameof(PTO);
        public const string ISO = nameof(ISO);
        public const string MachineOnline = nameof(MachineOnline);

        public static class Machine
        {
            public const string MultiProgramOption = nameof(MultiProgramOption);
            public const string SystemVacuumPresent = nameof(SystemVacuumPresent);
            public const string System1560Bars = nameof(System1560Bars);
            public const string System120340Bars = nameof(System120340Bars);
            public const string SmokeCollectorNotPresent = nameof(SmokeCollectorNotPresent);
            public const string PartConveyorPresent = nameof(PartConveyorPresent);
            public const string LockDoorsByStartButton = nameof(LockDoorsByStartButton);
            public const string CoolingSystemPresent = nameof(CoolingSystemPresent);
            public const string ChipConveyorPresent = nameof(ChipConveyorPresent);
            public const string BeaconLightRedLightPresent = nameof(BeaconLightRedLightPresent);
            public const string BeaconLightOrangeLightPresent = nameof(BeaconLightOrangeLightPresent);
            public const string BeaconLightGreenLightPresent = nameof(BeaconLightGreenLightPresent);
            public const string BeaconLightBluelightPresent = nameof(BeaconLightBluelightPresent);
        }
    }

    /// <summary>Keys of the interpreter, handwheel light and option variables.</summary>
    public static class ApiData
    {
        public const string ComInterpreterMCodeId = nameof(ComInterpreterMCodeId);
        public const string ComInterpreterMCode2Id = nameof(ComInterpreterMCode2Id);
        public const string ComInterpreterMCode3Id = nameof(ComInterpreterMCode3Id);
        public const string ComInterpreterPooledMCodeId = nameof(ComInterpreterPooledMCodeId);
        public const string ComInterpreterCncMCodeId = nameof(ComInterpreterCncMCodeId);
        public const string Socat01HandwheelLightStatusId = nameof(Socat01HandwheelLightStatusId);
        public const string Socat01HandwheelLightApplyStatusId = nameof(Socat01HandwheelLightApplyStatusId);
        public const string ODOOPTIONLIN = nameof(ODOOPTIONLIN);
        public const string ODOOPTIONFex = nameof(ODOOPTIONFex);
    }

    /// <summary>Keys of the coolant variables.</summary>
    public static class CncMemoryLocation
    {
        public const string InactifGestionPressionCoolant = nameof(InactifGestionPressionCoolant);
        public const string InactifCoolant = nameof(InactifCoolant);
        public const string EtatPreChauffageCoolant = nameof(EtatPreChauffageCoolant);
        public const string Coolant1 = nameof(Coolant1);
        public const string Coolant2 = nameof(Coolant2);
        public const string Coolant3 = nameof(Coolant3);
        public const string Coolant4 = nameof(Coolant4);
        public const string Coolant5 = nameof(Coolant5);
        public const string Coolant6 = nameof(Coolant6);
        public const string Coolant7 = nameof(Coolant7);
        public const string Coolant8 = nameof(Coolant8);
    }

    /// <summary>Keys of the high pressure system variables.</summary>
    public static class MachineDatasetUtilities
    {
        public const string DatsetIDOf_SystemCoolingActivation = "SystemCoolingActivation";
        public const string DatsetIDOf_FluidManagerActivation = "FluidManagerActivation";
        public const string DatsetIDOf_1560BarsPumpActivationWithoutValves = "1560BarsPumpActivationWithoutValves";
        public const string DatsetIDOf_1560BarsAlarmActivationWithoutCommand = "1560BarsAlarmActivationWithoutCommand";
        public const string DatsetIDOf_1560BarsActivationWithoutCooling = "1560BarsActivationWithoutCooling";
        public const string DatsetIDOf_1560BarsActivation = "1560BarsActivation";
        public const string DatsetIDOf_1560Bars8Valves = "1560Bars8Valves";
        public const string DatsetIDOf_120340StopWithSpindle = "120340StopWithSpindle";
        public const string DatsetIDOf_120340BarsPumpActivationWithoutValves = "120340BarsPumpActivationWithoutValves";
        public const string DatsetIDOf_120340BarsAlarmActivationWithoutCommand = "120340BarsAlarmActivationWithoutCommand";
        public const string DatsetIDOf_120340BarsActivationWithoutCooling = "120340BarsActivationWithoutCooling";
        public const string DatsetIDOf_120340BarsActivation = "120340BarsActivation";
    }

    /// <summary>Keys of the recuperator and bucket variables.</summary>
    public static class EnumCncPlcVariablesAccess
    {
        public const string RecuparationBucketPresets = nameof(RecuparationBucketPresets);
        public const string IgusParkerInhibitionFirstPartControl = nameof(IgusParkerInhibitionFirstPartControl);
        public const string IgusParkerDoorCollisionUnactivation = nameof(IgusParkerDoorCollisionUnactivation);
        public const string IgusParkerDoorCollisionMinZonePlus = nameof(IgusParkerDoorCollisionMinZonePlus);
        public const string IgusParkerDoorCollisionMinZoneMinus = nameof(IgusParkerDoorCollisionMinZoneMinus);
        public const string IgusParkerDoorCollisionMaxZonePlus = nameof(IgusParkerDoorCollisionMaxZonePlus);
        public const string IgusParkerDoorCollisionMaxZoneMinus = nameof(IgusParkerDoorCollisionMaxZoneMinus);
        public const string IgusParkerCopCollisionUnactivation = nameof(IgusParkerCopCollisionUnactivation);
        public const string IgusParkerCopCollisionJogDistance = nameof(IgusParkerCopCollisionJogDistance);
        public const string IgusParkerCopCollisionAutoDistance = nameof(IgusParkerCopCollisionAutoDistance);
        public const string IgusParkerCopCollisionActualDistanceNew = nameof(IgusParkerCopCollisionActualDistanceNew);
        public const string IgusParkerCopCollisionActualDistance = nameof(IgusParkerCopCollisionActualDistance);
    }

    /// <summary>Keys of the multiprogram variables.</summary>
    public static class DictionaryDatabase
    {
        public static class EnumVariableId
        {
            public const string Q46_MultiProgramEditRequest = "MultiProgramEditRequest";
            public const string O96_MultiProgramRun = "MultiProgramRun";
            public const string O92_MultiProgramEditValid = "MultiProgramEditValid";
            public const string O163_MultiProgramStop = "MultiProgramStop";
            public const string O134_InProgramStartedByMultiProgram = "InProgramStartedByMultiProgram";
            public const string I90_MultiProgramOn = "MultiProgramOn";
            public const string I1_MultiProgramReset = "MultiProgramReset";
            public const string I110_MultiprogamStartAuto = "MultiprogamStartAuto";
            public const string I108_MultiProgramInit = "MultiProgramInit";
        }
    }

    /// <summary>Keys of the vacuum system and ISO tool geometry variables.</summary>
    public static class MachineDataBaseValueDescription
    {
        public const string ToolGeometryToolType_Iso = nameof(ToolGeometryToolType_Iso);
        public const string ToolGeometryPosition_Iso = nameof(ToolGeometryPosition_Iso);
        public const string ToolGeometryNumber_Iso = nameof(ToolGeometryNumber_Iso);
        public const string ToolGeometryGear_Iso = nameof(ToolGeometryGear_Iso);
        public const string SystemVacuumActivation = nameof(SystemVacuumActivation);
    }

    /// <summary>Key of the eco mode variables (all eco values share it).</summary>
    public static class TisisLocalization
    {
        public const string TerminalUIConfigurationMachine = nameof(TerminalUIConfigurationMachine);
    }

    /// <summary>Keys of the bar loader length variables.</summary>
    public static class CncVariableNames
    {
        public const string RZLength = nameof(RZLength);
        public const string RXLength = nameof(RXLength);
    }
}

namespace Obnotec.TISIS.MachineBackend
{
    using System.Collections.Generic;
    using global::TISIS.MachineBackend.Access.Data;
    using global::TISIS.MachineBackend.Access.DataAccess;

    /// <summary>Constants of the machine model: variable keys, intervals and numbers.</summary>
    public static class Constants
    {
        // Refresh intervals of the path, axis and machining arrays.
        public static TimeSpan CncInfosParamNameArray => MachineConstants.Refresh1Second;
        public static TimeSpan ParamNameArrayPath => MachineConstants.Refresh100MilliSecond;
        public static TimeSpan ParamNameArrayAxes => MachineConstants.Refresh100MilliSecond;
        public static TimeSpan ParamNameArrayMachining => MachineConstants.Refresh100MilliSecond;

        // Keys of the conveyor variables.
        public const string MAIN_SHAFT_FEED_ENABLE_SPINDLE1 = nameof(MAIN_SHAFT_FEED_ENABLE_SPINDLE1);
        public const string MAIN_SHAFT_FEED_TIMEON_SPINDLE1 = nameof(MAIN_SHAFT_FEED_TIMEON_SPINDLE1);
        public const string MAIN_SHAFT_FEED_TIMEOFF_SPINDLE1 = nameof(MAIN_SHAFT_FEED_TIMEOFF_SPINDLE1);
        public const string BUNDLE_TASK_STOP_DELOOP_SPINDLE1 = nameof(BUNDLE_TASK_STOP_DELOOP_SPINDLE1);
        public const string BUNDLE_TASK_STOP_DELOOPING_TIME_SPINDLE1 = nameof(BUNDLE_TASK_STOP_DELOOPING_TIME_SPINDLE1);
        public const string BUNDLE_TASK_STOP_JUMP_SPINDLE1 = nameof(BUNDLE_TASK_STOP_JUMP_SPINDLE1);

        /// <summary>A lathe T code is the tool number followed by two digits of geometry number.</summary>
        public const int ToolCodeDivider = 100;

        /// <summary>Most data items read in one FOCAS call (as 016 reads diagnostics in blocks).</summary>
        public const int MaxNcData = 10;

        public const string Point = ".";

        public static int PrecisionCoefficient => NotInSource.Value<int>(nameof(PrecisionCoefficient));
        public static int DataDictionaryMinIndexForAxis => NotInSource.Value<int>(nameof(DataDictionaryMinIndexForAxis));
        public static int DataDictionaryMaxIndexForAxis => NotInSource.Value<int>(nameof(DataDictionaryMaxIndexForAxis));
        public static int AnalogSpindleSpeedScale => NotInSource.Value<int>(nameof(AnalogSpindleSpeedScale));
        public static int SimpleGeometryToolCode => NotInSource.Value<int>(nameof(SimpleGeometryToolCode));
        public static int SimpleGeometryToolSpindle => NotInSource.Value<int>(nameof(SimpleGeometryToolSpindle));
        public static int SimpleGeometryToolSlide => NotInSource.Value<int>(nameof(SimpleGeometryToolSlide));
        public static string utilConstString => NotInSource.Value<string>(nameof(utilConstString));
    }

    /// <summary>
    /// The CNC variable mapping under the names of the preheat and bar loader code: the access and
    /// exchange keys are the refresh intervals of the values read once per request and of the
    /// values exchanged with the PLC, and GetCncVariables gives the mapped variables.
    /// </summary>
    public static class CncVariableBeckhoffDataMirror
    {
        public static TimeSpan GetAccessKey() => MachineConstants.GetAlways;

        public static TimeSpan GetExchangeKey() => MachineConstants.Refresh1Second;

        public static List<CncVariable> GetCncVariables() => CncDataAccessService.CncVariableMapping;
    }

    public static class CncVariableMappingNames
    {
        extension(CncVariable _Variable)
        {
            /// <summary>Name of the variable in the mapping.</summary>
            public string DataBaseString => _Variable.CncVariableName;
        }
    }
}

namespace Obnotec.TISIS.MachineBackend.Data.DncVariables
{
    /// <summary>Keys of the axis drive variables.</summary>
    public static class DncVariablesNames
    {
        public const string Axis_Data_AxSeqNu = nameof(Axis_Data_AxSeqNu);
        public const string TP_MA_Drive_MomentLim = nameof(TP_MA_Drive_MomentLim);
        public const string TP_MA_Drive_MaxErrL = nameof(TP_MA_Drive_MaxErrL);
        public const string PraMchEnbl = nameof(PraMchEnbl);
        public const string Position_Dsply_Cnt = nameof(Position_Dsply_Cnt);
        public const string Position_Display_Offest = nameof(Position_Display_Offest);
        public const string PmmaxPsnUserSel = nameof(PmmaxPsnUserSel);
        public const string PmmaxPsnRefPnt = nameof(PmmaxPsnRefPnt);
        public const string PmmaxNrEngCurLmtActv = nameof(PmmaxNrEngCurLmtActv);
        public const string PmchkErrSpc = nameof(PmchkErrSpc);
        public const string Per_MA_Drive_MomentLimAct = nameof(Per_MA_Drive_MomentLimAct);
        public const string Motor_Temp = nameof(Motor_Temp);
        public const string Coder_Temp = nameof(Coder_Temp);
        public const string Axis_Data_UsrUpLim = nameof(Axis_Data_UsrUpLim);
        public const string Axis_Data_UsrLoLim = nameof(Axis_Data_UsrLoLim);
        public const string AxPraMchTp = nameof(AxPraMchTp);
        public const string AxPraMchIg = nameof(AxPraMchIg);
        public const string AxMchMdRa = nameof(AxMchMdRa);
    }
}

namespace Obnotec.TISIS.MachineBackend
{
    /// <summary>Keys of the bar loader alarm descriptions (the localized texts are not in the source).</summary>
    public static class AlarmMessages
    {
        public const string Barloader_SbfiAlarmAxisCommandAcknowledge = nameof(Barloader_SbfiAlarmAxisCommandAcknowledge);
        public const string Barloader_SbfiAlarmAxisMotionFeeding = nameof(Barloader_SbfiAlarmAxisMotionFeeding);
        public const string Barloader_SbfiAlarmCircuitBreakerPump = nameof(Barloader_SbfiAlarmCircuitBreakerPump);
        public const string Barloader_SbfiAlarmCloseBarGuide = nameof(Barloader_SbfiAlarmCloseBarGuide);
        public const string Barloader_SbfiAlarmCloseCalibrationStop = nameof(Barloader_SbfiAlarmCloseCalibrationStop);
        public const string Barloader_SbfiAlarmCloseJaws = nameof(Barloader_SbfiAlarmCloseJaws);
        public const string Barloader_SbfiAlarmCloseMobileGuide = nameof(Barloader_SbfiAlarmCloseMobileGuide);
        public const string Barloader_SbfiAlarmCloseNewBarKeeper = nameof(Barloader_SbfiAlarmCloseNewBarKeeper);
        public const string Barloader_SbfiAlarmCloseNewBarSelector = nameof(Barloader_SbfiAlarmCloseNewBarSelector);
        public const string Barloader_SbfiAlarmCuttingMoveOpenedCollet = nameof(Barloader_SbfiAlarmCuttingMoveOpenedCollet);
        public const string Barloader_SbfiAlarmForbidenAxisPosition = nameof(Barloader_SbfiAlarmForbidenAxisPosition);
        public const string Barloader_SbfiAlarmIncorrectPartLength = nameof(Barloader_SbfiAlarmIncorrectPartLength);
        public const string Barloader_SbfiAlarmNewBarKepperProbe = nameof(Barloader_SbfiAlarmNewBarKepperProbe);
        public const string Barloader_SbfiAlarmNewBarSelectorProbe = nameof(Barloader_SbfiAlarmNewBarSelectorProbe);
        public const string Barloader_SbfiAlarmOpenBarGuide = nameof(Barloader_SbfiAlarmOpenBarGuide);
        public const string Barloader_SbfiAlarmOpenCalibrationStop = nameof(Barloader_SbfiAlarmOpenCalibrationStop);
        public const string Barloader_SbfiAlarmOpenJaws = nameof(Barloader_SbfiAlarmOpenJaws);
        public const string Barloader_SbfiAlarmOpenMobileGuide = nameof(Barloader_SbfiAlarmOpenMobileGuide);
        public const string Barloader_SbfiAlarmOpenNewBarKeeper = nameof(Barloader_SbfiAlarmOpenNewBarKeeper);
        public const string Barloader_SbfiAlarmOpenNewBarSelector = nameof(Barloader_SbfiAlarmOpenNewBarSelector);
    }

    /// <summary>Prefixes of the offset variable keys and keys of the localized labels.</summary>
    public static class Resources
    {
        public const string dgt_Localisation_29 = nameof(dgt_Localisation_29);
        public const string dgt_Localisation_30 = nameof(dgt_Localisation_30);
        public const string dgt_Localisation_31 = nameof(dgt_Localisation_31);
        public const string dgt_Localisation_32 = nameof(dgt_Localisation_32);
        public const string dgt_Localisation_33 = nameof(dgt_Localisation_33);
        public const string dgt_Localisation_34 = nameof(dgt_Localisation_34);
        public const string dgt_Localisation_35 = nameof(dgt_Localisation_35);
        public const string dgt_OffsetDiaDirection = nameof(dgt_OffsetDiaDirection);
        public const string dgt_OffsetRefDirection = nameof(dgt_OffsetRefDirection);
    }

    public enum enmProductionControlCheckbox { ProductionCheckbox, ProductSuppressionCheckbox }

    public enum enmCheckboxDailyPreheat { DailyWait, DailyCooling }

    public enum enmHpProcedureCheckboxDaily { DailyHpRequest, DailyHpProcedureCheckbox }

    /// <summary>Day bits of the weekly preheat validation, Sunday = Bit0.</summary>
    public enum enmBitPreheatWeekly { Bit0, Bit1, Bit2, Bit3, Bit4, Bit5, Bit6 }

    /// <summary>Index of each sensor value in a sensor's variable array.</summary>
    public enum EnumSensorArray { Inhibition, Teaching, ControlTime, ToolBreakClass0, ToolBreakClass1, PartPresenceClass0, PartPresenceClass1 }
}
