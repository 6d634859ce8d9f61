// Names the parts of EvoDECO20ISO_10 (SyntaxAnalyzer/Language/EvoDECO20_10) use while they decode block parameters and build
// their function tables, declared in the dialect's namespace where its parts look them up first. Parameters are matched
// to the function classes' declared parameters by the resource ids both use (4852 A, 4855 B, 2876 C, 7801 M, 9003 S,
// 9089 E, 8338 F, 1480 T, 9000 D, 9101 R; axes 2879 X, 2873 Y, 3165 Z, 9098 Q) or, where the decoder names them by labels,
// by the order and types of the declared parameters. Values kept on cycles are stored in the cycle's parameters under
// the dialect's name. Codes, labels, variable addresses and options that are not in the source throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using CallAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching;
using FreeAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.FreeAxisForSwitching;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>The default of a polygoning value named by its label: a parameter under the label that carries no value.</summary>
        private FunctionParameter<int> GetCmdValue(string _Label)
        {
            return new FunctionParameter<int>(_Label);
        }

        /// <summary>The default of a polygoning value named by its label: a parameter under the label that carries no value.</summary>
        private FunctionParameter<double> GetCmdValueDouble(string _Label)
        {
            return new FunctionParameter<double>(_Label);
        }

        /// <summary>True when nothing was decoded for the value.</summary>
        private bool IsEmpty<T>(DecodedValue<T> _Value)
        {
            return _Value == null || !_Value.HasValue;
        }

        /// <summary>The value of a machine variable by its address: the decoder has no variable values to read, so it is not determined.</summary>
        private double GetVariableValueSafety(long _Address)
        {
            throw new NotSupportedException("Value of variable " + _Address + ": target not determined");
        }

        /// <summary>
        /// Decodes the sensor check (G902): the value read under the address of resource 4852 (A, as in the function's
        /// image) is its control parameter; the element read is marked processed.
        /// </summary>
        private void DecodeG902Function(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            CheckSensor l_Function = (CheckSensor)_Function;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> l_Entry in _SyntaxCodeElements)
            {
                if (l_Entry.Key == global::Singletons.StringResources.GetMessage(4852))
                {
                    l_Function.ControlSensor = GetFunctionParameter<int>(l_Entry.Key, l_Entry.Value.First().CodeElement);
                    l_Entry.Value.First().Processed = true;
                }
            }
        }

        /// <summary>State of a parameter initialised without error (EvoDECO20ISO_10.G944G945G950Decoders.cs).</summary>
        private const EvoDECO20ISO_10Access.State AssignNoError = EvoDECO20ISO_10Access.State.AssignNoError;
    }

    /// <summary>Labels of the polygoning parameters (EvoDECO20ISO_10.DecodeG951Function.cs): not in the source, reading one throws.</summary>
    internal static class TMCISOLanguageSwissMachine4ChannelConstants
    {
        internal static string PROGRAM_CALLER_NUMBER_LABEL { get { throw NotInSource("PROGRAM_CALLER_NUMBER_LABEL"); } }
        internal static string PROGRAM_CALLER_NUMBER_2_LABEL { get { throw NotInSource("PROGRAM_CALLER_NUMBER_2_LABEL"); } }
        internal static string PROGRAM_CALLER_NUMBER_3_LABEL { get { throw NotInSource("PROGRAM_CALLER_NUMBER_3_LABEL"); } }
        internal static string MEASURING_DEVICE_NUMBER_LABEL { get { throw NotInSource("MEASURING_DEVICE_NUMBER_LABEL"); } }
        internal static string MEASUREMENT_TOOL_LABEL { get { throw NotInSource("MEASUREMENT_TOOL_LABEL"); } }
        internal static string MEASUREMENT_TOOL_2_LABEL { get { throw NotInSource("MEASUREMENT_TOOL_2_LABEL"); } }
        internal static string SPINDLE_NUMBER_LABEL { get { throw NotInSource("SPINDLE_NUMBER_LABEL"); } }
        internal static string SPINDLE_NUMBER_2_LABEL { get { throw NotInSource("SPINDLE_NUMBER_2_LABEL"); } }
        internal static string SPINDLE_NUMBER_3_LABEL { get { throw NotInSource("SPINDLE_NUMBER_3_LABEL"); } }
        internal static string MEASURED_ANGLE_LABEL { get { throw NotInSource("MEASURED_ANGLE_LABEL"); } }

        internal static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }

    /// <summary>Codes of the coolant cycle's parameters (EvoDECO20ISO_10.ApplyCoolantFunctionParameters.cs): not in the source, reading one throws.</summary>
    internal static class LanguageConstants
    {
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_AX { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_AX"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_AXAY { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_AXAY"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_AYBY { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_AYBY"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_BX { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_BX"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_OX { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_OX"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_OYAY { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_OYAY"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OX { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OX"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OYBY { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OYBY"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_BP { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_BP"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_EBY { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_EBY"); } }
        internal static string FUNCTION_PP_EvoDECO_CoolantManagement_SP_OXBX { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("FUNCTION_PP_EvoDECO_CoolantManagement_SP_OXBX"); } }
    }

    /// <summary>Addresses of the bar-loader variables (EvoDECO20ISO_10.FunctionDecoders.cs): not in the source, reading one throws.</summary>
    internal static class SpecificVariableAddress
    {
        internal static long NumBarre { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("NumBarre"); } }
        internal static long GrippageTubeBBI { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("GrippageTubeBBI"); } }
        internal static long NumPince { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("NumPince"); } }
        internal static long GrippeBarreDecoupeEncours { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("GrippeBarreDecoupeEncours"); } }
        internal static long NumLigneFichierActionBBI { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("NumLigneFichierActionBBI"); } }
    }

    /// <summary>Attributes of a syntax element's value (EvoDECO20ISO_10.G944G945G950Decoders.cs).</summary>
    internal enum eElementAttributeName
    {
        ElementValueMinimum,
    }

    /// <summary>Codes and element attributes of the G944, G945 and G950 decoders (EvoDECO20ISO_10.G944G945G950Decoders.cs): not in the source, reading one throws.</summary>
    internal static class GlobalConstants
    {
        internal static string SyntaxCode_ParameterE { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("SyntaxCode_ParameterE"); } }
        internal static string SyntaxCode_ParameterP { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("SyntaxCode_ParameterP"); } }
        internal static string SyntaxCode_ParameterQ { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("SyntaxCode_ParameterQ"); } }
        internal static string SyntaxCode_ParameterL { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("SyntaxCode_ParameterL"); } }
        internal static string SyntaxCode_ParameterU { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("SyntaxCode_ParameterU"); } }
        internal static string SyntaxCode_ParameterY { get { throw TMCISOLanguageSwissMachine4ChannelConstants.NotInSource("SyntaxCode_ParameterY"); } }

        internal static object GetElementAttributeValue(eElementAttributeName _Attribute, string _Code)
        {
            throw new NotSupportedException("Attribute " + _Attribute + " of syntax element " + _Code + " is not available.");
        }
    }

    #region Holders: axis-switching call (EvoDECO20ISO_10.ApplyAxisSwitchingCodes2.cs), in CallAxisForSwitching's parameter order

    internal static class AxisParameterSetter { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisX = _Parameter; } }
    internal static class InstanceHolder0746 { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisY = _Parameter; } }
    internal static class SingletonHolder0295 { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisZ = _Parameter; } }
    internal static class ThemeBundle { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisA = _Parameter; } }
    internal static class StaticHolder121 { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisB = _Parameter; } }
    internal static class StaticHolder088 { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisC = _Parameter; } }
    internal static class TaskHolder { internal static void Set(CallAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.SynchronizedChannel = _Parameter; } }
    internal static class AxisSwitchFirstCheck { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.AxisX; } }
    internal static class Holder105 { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.AxisY; } }
    internal static class SelfHolder004 { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.AxisZ; } }
    internal static class InstanceHolder1224 { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.AxisA; } }
    internal static class ColorHolder { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.AxisB; } }
    internal static class SelfInstanceHolder033 { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.AxisC; } }
    internal static class AxisHomeGetter { internal static FunctionParameter<int> Get(CallAxisForSwitching _Function) { return _Function.SynchronizedChannel; } }

    #endregion

    /// <summary>Names EvoDECO20ISO_10's decoders use on the function classes, the cycles and the decoded elements.</summary>
    internal static class EvoDECO20Names
    {
        /// <summary>Machine option that selects the motion-start M functions: not declared by the feature sets.</summary>
        extension(FeaturesManagementBase _Features)
        {
            public bool IsEvolutionMachine { get { throw new NotSupportedException("Machine option IsEvolutionMachine: target not determined"); } }
        }

        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>The element's value, read as a number.</summary>
            public Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement NumberAsInt { get { return _Element.CodeElement; } }
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>Initialisation of a decoded parameter at a program line.</summary>
            public void SetInitialization(int _Line, EvoDECO20ISO_10Access.State _State) { EvoDECO20ISO_10Access.SetInitialization(_Function, _Line, _State); }
        }

        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>Stores a decoded coolant parameter of the cycle under its code (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            public void AddF(string _Code, FunctionParameter _Parameter) { global::Singletons.ParameterSetter.SetParameter(_Cycle, _Code, _Parameter); }
        }

        /// <summary>The values G944 and G945 read under E, P and Q, kept in the cycle's parameters under those names.</summary>
        extension(G944_PP_EvoDECO2032_SwitchingSpindleTool _Cycle)
        {
            public FunctionParameter<int> ParameterE { get { return Get<int>(_Cycle, "ParameterE"); } set { global::Singletons.ParameterSetter.SetParameter(_Cycle, "ParameterE", value); } }
        }

        extension(G945_PP_EvoDECO_CleaningBackSpindleManagement _Cycle)
        {
            public FunctionParameter<int> ParameterE { get { return Get<int>(_Cycle, "ParameterE"); } set { global::Singletons.ParameterSetter.SetParameter(_Cycle, "ParameterE", value); } }
            public FunctionParameter<int> ParameterP { get { return Get<int>(_Cycle, "ParameterP"); } set { global::Singletons.ParameterSetter.SetParameter(_Cycle, "ParameterP", value); } }
            public FunctionParameter<double> ParameterQ { get { return Get<double>(_Cycle, "ParameterQ"); } set { global::Singletons.ParameterSetter.SetParameter(_Cycle, "ParameterQ", value); } }
        }

        /// <summary>The polygoning values by label, in the order and of the types of the declared parameters.</summary>
        extension(PolygoningFunction _Function)
        {
            public FunctionParameter<int> SubProgramCanal01Number { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> SubProgramCanal02Number { get { return _Function.FaceNumber; } set { _Function.FaceNumber = value; } }
            public FunctionParameter<int> SubProgramCanal03Number { get { return _Function.CuttingEdgeNumber; } set { _Function.CuttingEdgeNumber = value; } }
            public FunctionParameter<int> MeasuringDeviceNumber { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> MeasurementTool { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> MeasurementTool2 { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> SpindleNumber { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> SpindleNumber2 { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> SpindleNumber3 { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> MeasuredAngleNumber { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        extension(HobbingMode _Function)
        {
            public DecodedValue<int> DefInt { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public DecodedValue<int> DefSli { get { return _Function.PartTeethNumber; } set { _Function.PartTeethNumber = value; } }
            public DecodedValue<int> DefShf { get { return _Function.MillingTeethNumber; } set { _Function.MillingTeethNumber = value; } }
            public FunctionParameter<int> HobbingAndPickOperations { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> StockDistance { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> HobbingOutgoingMode { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> HobbingTangentialAppoach { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> HobbingMode1ClampingUnit { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> PickMode1ClampingUnit { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> TangentialEntryInFace { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        extension(ThreadMillingMode _Function)
        {
            public FunctionParameter<int> ReferenceDiameter { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> NumberOfEntrances { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> ThreadPitch { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> OffsetNumber { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> ProcessingOffsetNumber { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> DirectionCode { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> InternalThreadFlag { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> TappingAngle { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        /// <summary>The bar-loader values by resource id, as G804's letters A to F (4852 A, 4855 B, 2876 C, 9000 D, 9089 E, 8338 F).</summary>
        extension(VariableIntializationIntergratedBarLoader _Function)
        {
            public DecodedValue<double> NumBarre { get { return _Function.EndBarPosition; } set { _Function.EndBarPosition = value; } }
            public DecodedValue<double> GrippeTube { get { return _Function.WorkingFeed; } set { _Function.WorkingFeed = value; } }
            public DecodedValue<double> NumPince { get { return _Function.Torque; } set { _Function.Torque = value; } }
            public DecodedValue<int> NumLigneMPP { get { return _Function.TestPartLength; } set { _Function.TestPartLength = value; } }
            public DecodedValue<double> GrippeBarreDecoupeEncours { get { return _Function.PartLengthError; } set { _Function.PartLengthError = value; } }
            public DecodedValue<int> NumLigneFichierActionBBI { get { return _Function.TestCutting; } set { _Function.TestCutting = value; } }
        }

        /// <summary>The freeing call's values by resource id (2879 ... 9098): the six axes and the synchronized channel.</summary>
        extension(FreeAxisForSwitching _Function)
        {
            public DecodedValue<int> FeedRate { get { return _Function.AxisX; } set { _Function.AxisX = value; } }
            public DecodedValue<int> ForcedCompletedTeethDistance { get { return _Function.AxisY; } set { _Function.AxisY = value; } }
            public DecodedValue<int> ForcedCompletedTeethDistanceSignal { get { return _Function.AxisZ; } set { _Function.AxisZ = value; } }
            public DecodedValue<int> IndividualAdvancement { get { return _Function.AxisA; } set { _Function.AxisA = value; } }
            public DecodedValue<int> IndividualAdvancementSignal { get { return _Function.AxisB; } set { _Function.AxisB = value; } }
            public DecodedValue<int> IndividualCutAdvancementDepth { get { return _Function.AxisC; } set { _Function.AxisC = value; } }
            public DecodedValue<int> ToothNumberMergePieceA { get { return _Function.SynchronizedChannel; } set { _Function.SynchronizedChannel = value; } }
        }

        private static FunctionParameter<T> Get<T>(MacroFunctionBase _Cycle, string _Name)
        {
            FunctionParameter l_Parameter;
            return _Cycle.Parameters != null && _Cycle.Parameters.TryGetValue(_Name, out l_Parameter) ? l_Parameter as FunctionParameter<T> : null;
        }
    }

    /// <summary>Initialisation of a decoded parameter at a program line (EvoDECO20ISO_10.G944G945G950Decoders.cs): what it records on the function is not determined.</summary>
    internal static class EvoDECO20ISO_10Access
    {
        internal enum State
        {
            AssignNoError,
        }

        internal static void SetInitialization(IInterpretableFunction _Function, int _Line, State _State)
        {
            throw new NotSupportedException("SetInitialization: target not determined");
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // Functions EvoDECO20ISO_10.MAuxAndGMainFunctions.cs registers under codes whose classes exist nowhere and whose work nothing in the code
    // shows (no decoder, no readable table of a neighbouring dialect): interpreting one throws (see UndeterminedFunction).
    public class InterpretableFunction_MOTIONSTART : UndeterminedFunction { }
    public class InterpretableFunction_MOTION_WITHOUT_SPINDLEACCELERATION : UndeterminedFunction { }
    public class InterpretableFunction_MFRTR : UndeterminedFunction { }
    public class InterpretableFunction_SYSTEMVARIABLE_READ_ACKNOWLEDGED : UndeterminedFunction { }
    public class InterpretableFunction_UMB : UndeterminedFunction { }
    public class InterpretableFunction_KCCONTROL : UndeterminedFunction { }
    public class InterpretableFunction_LINKGROUPCONTROL : UndeterminedFunction { }
    public class InterpretableFunction_ASPINDLEON : UndeterminedFunction { }
    public class InterpretableFunction_ASPINDLEOFF : UndeterminedFunction { }
    public class InterpretableFunction_SEARCH : UndeterminedFunction { }
    public class InterpretableFunction_RELEASE : UndeterminedFunction { }
    public class InterpretableFunction_QUICKRELEASE : UndeterminedFunction { }
    public class InterpretableFunction_WORKORIGIN : UndeterminedFunction { }
    public class InterpretableFunction_GRIP : UndeterminedFunction { }
    public class InterpretableFunction_CUT : UndeterminedFunction { }
    public class InterpretableFunction_LINKAGECONTROL : UndeterminedFunction { }
    public class InterpretableFunction_LGS_UD_CTRL : UndeterminedFunction { }
    public class InterpretableFunction_CUTOFF : UndeterminedFunction { }
    public class InterpretableFunction_GS : UndeterminedFunction { }
    public class InterpretableFunction_HCUNLOAD : UndeterminedFunction { }
    public class InterpretableFunction_HTURN : UndeterminedFunction { }
    public class InterpretableFunction_HLOAD : UndeterminedFunction { }
    public class InterpretableFunction_LUBESAMPLING : UndeterminedFunction { }
}
