// Names the parts of EvoDECO16ISO_10 (SyntaxAnalyzer/Language/EvoDECO16_10) use while they decode block parameters and build
// their function tables. Holders and helpers are declared in the dialect's namespace, where its parts look them up first;
// each forwards to the member its name, argument and result types point to. Parameters are matched to the function
// classes' declared parameters by the resource ids both use (4852 A, 4855 B, 2876 C, 7801 M, 9003 S, 9089 E, 8338 F,
// 1480 T, 9000 D, 9101 R; axes 2879 X, 2873 Y, 3165 Z, 9098 Q), which give the same order and types. Codes, options and
// function classes that nothing in the code base shows are not determined: they throw NotSupportedException.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using CallAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.CallAxisForSwitching;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Functions.WorkingGang.EvoDecoMachine.EvoDeco16;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO16_10
{
    public partial class EvoDECO16ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        #region Function tables (EvoDECO16ISO_10.LanguageSpecificFunctions.cs)

        /// <summary>A new, empty table of functions by code.</summary>
        private Dictionary<string, IInterpretableFunction> CreateCommandDictionnary()
        {
            return new Dictionary<string, IInterpretableFunction>();
        }

        /// <summary>The decoders this dialect starts from: those of its base language.</summary>
        private Dictionary<Type, FunctionDecoder> GetFunctionDeCoders()
        {
            return base.GetLanguageSpecificFunctionDecoders();
        }

        #endregion

        #region Parameters

        /// <summary>The default of a parameter: a parameter under its address that carries no value.</summary>
        private FunctionParameter<T> InitializeFunctionParameter<T>(string _Key)
        {
            return new FunctionParameter<T>(_Key);
        }

        /// <summary>The default of a parameter: a parameter under its address that carries no value.</summary>
        private FunctionParameter<T> GetDefaultValue<T>(string _Key)
        {
            return new FunctionParameter<T>(_Key);
        }

        /// <summary>The default of a parameter given by its meaning in the syntax context: the meanings' addresses are not in the source.</summary>
        private FunctionParameter<T> GetDefaultFunctionParameter<T>(int _Meaning)
        {
            throw new NotSupportedException("Address of syntax meaning " + (eSyntaxContextType)_Meaning + " is not available.");
        }

        /// <summary>The default of an axis-switching parameter: a parameter under its code that carries no value.</summary>
        private FunctionParameter<int> CLC(string _Code)
        {
            return new FunctionParameter<int>(_Code);
        }

        /// <summary>True when the parameter holds a value.</summary>
        private bool IsParameterSet(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>True when the parameter holds a value.</summary>
        private bool IsUpdated(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        #endregion

        #region Axis-switching codes (EvoDECO16ISO_10.ApplyAxisSwitchingCodes.cs)

        // The codes are not in the source. The switch of the decoder needs constants, so each carries its own name: no
        // program address equals one of them, and every parameter then takes its default.
        private const string CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_FORWARD = nameof(CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_FORWARD);
        private const string CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_BACKWARD = nameof(CALL_FUNCTION_A_AXIS_IN_PROGRAM_FLOW_BACKWARD);
        private const string CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_FORWARD = nameof(CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_FORWARD);
        private const string CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_BACKWARD = nameof(CALL_FUNCTION_B_AXIS_IN_PROGRAM_FLOW_BACKWARD);
        private const string CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_FORWARD = nameof(CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_FORWARD);
        private const string CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_BACKWARD = nameof(CALL_FUNCTION_C_AXIS_IN_PROGRAM_FLOW_BACKWARD);
        private const string CALL_FUNCTION_Y_AXIS_IN_PROGRAM_FLOW_FORWARD = nameof(CALL_FUNCTION_Y_AXIS_IN_PROGRAM_FLOW_FORWARD);

        #endregion
    }

    /// <summary>Meanings of the hobbing parameters in the syntax context (EvoDECO16ISO_10.DecodeG952Function.cs).</summary>
    internal enum eSyntaxContextType
    {
        HOBBINGMODE_FILE,
        HOBBINGMODE_CHAIN,
        HOBBINGMODE_LOCK,
        HOBBINGMODE_START,
        HOBBINGMODE_STARTGEAR,
        HOBBINGMODE_STARTOFFSET,
        HOBBINGMODE_ENDGEAR,
        HOBBINGMODE_ENDOFFSET,
        HOBBINGMODE_GEAROVERRIDECHSW,
        HOBBINGMODE_POSTDEBURRING,
    }

    /// <summary>Which address a meaning of the syntax context has: the table is not in the source, reading it throws.</summary>
    internal static class SyntaxAnalyser
    {
        internal static bool IsSyntaxContextMeaning(string _Key, int _Meaning)
        {
            throw new NotSupportedException("Address of syntax meaning " + (eSyntaxContextType)_Meaning + " is not available.");
        }
    }

    /// <summary>Markers of unset parameters of the thread-milling decoder (EvoDECO16ISO_10.DecodeG953Function.cs): not in the source, reading one throws.</summary>
    internal static class GlobalConstants
    {
        internal static FunctionParameter<int> INITIAL_INT_DATA_VALUE { get { throw NotInSource("INITIAL_INT_DATA_VALUE"); } }
        internal static FunctionParameter<double> INITIAL_DOUBLE_DATA_VALUE { get { throw NotInSource("INITIAL_DOUBLE_DATA_VALUE"); } }
        internal static FunctionParameter<int> INITIAL_PARAMETER_PROPERTY_VALUE_INT { get { throw NotInSource("INITIAL_PARAMETER_PROPERTY_VALUE_INT"); } }
        internal static FunctionParameter<double> INITIAL_PARAMETER_PROPERTY_VALUE_DOUBLE { get { throw NotInSource("INITIAL_PARAMETER_PROPERTY_VALUE_DOUBLE"); } }

        private static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }

    /// <summary>Whether a tool-rotation value (a read parameter or a plain number) is defined (EvoDECO16ISO_10_transformed.cs).</summary>
    internal static class MathUtility
    {
        internal static bool IsValueDefined(object _Value)
        {
            FunctionParameter l_Parameter = _Value as FunctionParameter;
            return l_Parameter != null ? l_Parameter.HasValue : _Value != null;
        }
    }

    #region Function table entries (EvoDECO16ISO_10.LanguageSpecificFunctions.cs)

    /// <summary>The counter-spindle working gang (G904): the dialect decodes it as a <see cref="CounterSpindleWorkingGangEvoDeco16Machine"/>.</summary>
    internal static class CounterSpindleFunctionFactory
    {
        internal static IInterpretableFunction CreateCounterSpindleFunction() { return new CounterSpindleWorkingGangEvoDeco16Machine(); }
    }

    // Entries whose function class neither the holder's name, nor a decoder of this dialect, nor a readable table of a
    // neighbouring dialect shows (the EvoDECO20 table registers other classes under the same codes).
    internal static class InstanceHolder1055 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("InstanceHolder1055"); } }
    internal static class InstanceHolder1048 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("InstanceHolder1048"); } }
    internal static class PanelHolder { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("PanelHolder"); } }
    internal static class InstanceHolder686 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("InstanceHolder686"); } }
    internal static class AxisFunctionFactory { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("AxisFunctionFactory"); } }
    internal static class InstanceHolder0513 { internal static IInterpretableFunction CreateSpecialFunction() { throw EvoDECO16Undetermined.Of("InstanceHolder0513"); } }
    internal static class SingletonHolder1204 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("SingletonHolder1204"); } }
    internal static class ChannelAverageFunction { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("ChannelAverageFunction"); } }
    internal static class SelfHolder0972 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("SelfHolder0972"); } }
    internal static class InstanceHolder93 { internal static IInterpretableFunction CreateProbeFunction() { throw EvoDECO16Undetermined.Of("InstanceHolder93"); } }
    internal static class SingletonHolder0093 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("SingletonHolder0093"); } }
    internal static class TokenHolder10 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("TokenHolder10"); } }
    internal static class InstanceHolder0714 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("InstanceHolder0714"); } }
    internal static class StaticHolder0782 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("StaticHolder0782"); } }
    internal static class InstanceHolder0033 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("InstanceHolder0033"); } }
    internal static class InstanceHolder0992 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("InstanceHolder0992"); } }
    internal static class SingletonHolder0955 { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("SingletonHolder0955"); } }
    internal static class GearFunctionFactory { internal static IInterpretableFunction Create() { throw EvoDECO16Undetermined.Of("GearFunctionFactory"); } }

    internal static class EvoDECO16Undetermined
    {
        internal static NotSupportedException Of(string _Holder)
        {
            return new NotSupportedException(_Holder + ".Create: target not determined");
        }
    }

    #endregion

    /// <summary>Names EvoDECO16ISO_10's decoders use on the function classes and their elements.</summary>
    internal static class EvoDECO16Names
    {
        /// <summary>Machine option of the M12XX set (EvoDECO16ISO_10.LanguageSpecificFunctions.cs): not declared by the feature sets.</summary>
        extension(FeaturesManagementBase _Features)
        {
            public EvoDECO16TMCFeature GetFeatureForTMC() { return new EvoDECO16TMCFeature(); }
        }

        extension(MacroFunctionBase _Cycle)
        {
            /// <summary>The cycle itself, whose parameters the decoder fills by name.</summary>
            public MacroFunctionBase AsCycle() { return _Cycle; }

            /// <summary>Stores a decoded parameter of the cycle under its name (<see cref="MacroFunctionBase.Parameters"/>).</summary>
            public void SetParameter(string _Name, FunctionParameter _Parameter) { global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter); }
        }

        extension(IDictionary<string, FunctionParameter> _Parameters)
        {
            /// <summary>Stores a decoded parameter under its name, replacing an earlier one.</summary>
            public void SetParameter(string _Name, FunctionParameter _Parameter) { _Parameters[_Name] = _Parameter; }
        }

        extension(SyntaxAnalyserCodeElement _Element)
        {
            /// <summary>Where the element stands in the program: its line.</summary>
            public int GetPosition() { return _Element.LineNumber; }
        }

        /// <summary>Bar-loader start-up values by letter (A to F as in G804's images); D and E differ in type from the declared parameters and are kept on the class.</summary>
        extension(VariableIntializationIntergratedBarLoader _Function)
        {
            public FunctionParameter<double> ParameterA { get { return _Function.EndBarPosition; } set { _Function.EndBarPosition = value; } }
            public FunctionParameter<double> ParameterB { get { return _Function.WorkingFeed; } set { _Function.WorkingFeed = value; } }
            public FunctionParameter<double> ParameterC { get { return _Function.Torque; } set { _Function.Torque = value; } }
            public FunctionParameter<int> ParameterF { get { return _Function.TestCutting; } set { _Function.TestCutting = value; } }
        }

        extension(ToolIndexing _Function)
        {
            public FunctionParameter<int> Selection { get { return _Function.NewToolNumber; } set { _Function.NewToolNumber = value; } }
            public FunctionParameter<int> Kapp { get { return _Function.NewGeometryNumber; } set { _Function.NewGeometryNumber = value; } }
            public FunctionParameter<int> ToolNumber { get { return _Function.IndexingType; } set { _Function.IndexingType = value; } }
            public FunctionParameter<double> InitServo { get { return _Function.IndexingFeed; } set { _Function.IndexingFeed = value; } }
        }

        extension(CallAxisForSwitching _Function)
        {
            public FunctionParameter<int> Pier_X_Pos { get { return _Function.AxisX; } set { _Function.AxisX = value; } }
            public FunctionParameter<int> Pier_Y_Pos { get { return _Function.AxisY; } set { _Function.AxisY = value; } }
            public FunctionParameter<int> Pier_Z_Pos { get { return _Function.AxisZ; } set { _Function.AxisZ = value; } }
            public FunctionParameter<int> Pier_A_Pos { get { return _Function.AxisA; } set { _Function.AxisA = value; } }
            public FunctionParameter<int> Pier_V_Pos { get { return _Function.AxisB; } set { _Function.AxisB = value; } }
            public FunctionParameter<int> Pier_B_Pos { get { return _Function.AxisC; } set { _Function.AxisC = value; } }
            public FunctionParameter<int> Pier_T_Pos { get { return _Function.SynchronizedChannel; } set { _Function.SynchronizedChannel = value; } }
        }

        extension(PolygoningFunction _Function)
        {
            public FunctionParameter<int> PolishUndercut { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> PolishStock { get { return _Function.FaceNumber; } set { _Function.FaceNumber = value; } }
            public FunctionParameter<int> UDGCutDepth { get { return _Function.CuttingEdgeNumber; } set { _Function.CuttingEdgeNumber = value; } }
            public FunctionParameter<int> UDGType { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> ProfileTolerance { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> PropagationZone { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> ProfileAccuracy { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> UnfinishedCutFeed { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> RadialLongitudinal { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> ToolHead { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
            public bool IsPolishUndercutInitialized { get { return IsSet(_Function.ActiveMode); } }
            public bool IsPolishStockInitialized { get { return IsSet(_Function.FaceNumber); } }
            public bool IsUDGCutDepthInitialized { get { return IsSet(_Function.CuttingEdgeNumber); } }
            public bool IsUDGTypeInitialized { get { return IsSet(_Function.MaterialSpindle); } }
            public bool IsProfileToleranceInitialized { get { return IsSet(_Function.MaterialSpeed); } }
            public bool IsPropagationZoneInitialized { get { return IsSet(_Function.ToolRotation); } }
            public bool IsProfileAccuracyInitialized { get { return IsSet(_Function.Dephasing); } }
            public bool IsUnfinishedCutFeedInitialized { get { return IsSet(_Function.ToolNumber); } }
            public bool IsRadialLongitudinalInitialized { get { return IsSet(_Function.ToolCorrector); } }
            public bool IsToolHeadInitialized { get { return IsSet(_Function.CustomRatio); } }
        }

        /// <summary>The hobbing parameters in the order of the meanings read (file, chain ... post-deburring), as declared.</summary>
        extension(HobbingMode _Function)
        {
            public FunctionParameter<int> File { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> Chain { get { return _Function.PartTeethNumber; } set { _Function.PartTeethNumber = value; } }
            public FunctionParameter<int> Lock { get { return _Function.MillingTeethNumber; } set { _Function.MillingTeethNumber = value; } }
            public FunctionParameter<int> Start { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> StartGear { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> StartOffset { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> EndGear { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> EndOffset { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> GearOverrideChangeSwitch { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> PostDeburring { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
            public bool IsFileDefined { get { return IsSet(_Function.ActiveMode); } }
            public bool IsChainDefined { get { return IsSet(_Function.PartTeethNumber); } }
            public bool IsLockDefined { get { return IsSet(_Function.MillingTeethNumber); } }
            public bool IsStartDefined { get { return IsSet(_Function.MaterialSpindle); } }
            public bool IsStartGearDefined { get { return IsSet(_Function.MaterialSpeed); } }
            public bool IsStartOffsetDefined { get { return IsSet(_Function.ToolRotation); } }
            public bool IsEndGearDefined { get { return IsSet(_Function.Dephasing); } }
            public bool IsEndOffsetDefined { get { return IsSet(_Function.ToolNumber); } }
            public bool IsGearOverrideChangeSwitchDefined { get { return IsSet(_Function.ToolCorrector); } }
            public bool IsPostDeburringDefined { get { return IsSet(_Function.CustomRatio); } }
        }

        extension(ThreadMillingMode _Function)
        {
            public FunctionParameter<int> Feed { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> FeedRadial { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> Final { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> Modality { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> Outside { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> Radial { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> Z { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> Beta { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        private static bool IsSet(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }
    }

    /// <summary>Options of the TMC feature set: not declared by the feature sets, reading one throws.</summary>
    internal sealed class EvoDECO16TMCFeature
    {
        public bool isGenericGMFunctionAllowed { get { throw new NotSupportedException("Machine option isGenericGMFunctionAllowed: target not determined"); } }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    // M codes EvoDECO16ISO_10.LanguageSpecificFunctions.cs registers ("12XX generic function", "1503 keep the spindles orientation") whose classes
    // exist nowhere and whose work nothing in the code shows: interpreting one throws (see UndeterminedFunction).
    public class M1202Function : UndeterminedFunction { }
    public class M1503Function : UndeterminedFunction { }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.M12XXFunctions
{
    public class Generic : UndeterminedFunction { }
}
