// Names the parts of EvoDECO32ISO_10 (SyntaxAnalyzer/Language/EvoDECO32_10) use while they decode block parameters and build
// their function tables, declared in the dialect's namespace where its parts look them up first. Parameters are matched
// to the function classes' declared parameters by the resource ids both use (4852 A, 4855 B, 2876 C, 7801 M, 9003 S,
// 9089 E, 8338 F, 1480 T, 9000 D, 9101 R; axes 2879 X, 2873 Y, 3165 Z, 9098 Q) or, where the decoder names them by labels,
// by the order and types of the declared parameters; other values are kept as plain data. Codes, labels, tables and
// options that are not in the source, and function classes named nowhere, throw NotSupportedException.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
using FreeAxisForSwitching = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.FreeAxisForSwitching;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO32_10
{
    public partial class EvoDECO32ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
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

        /// <summary>Decoder of the coolant cycle (G908) this dialect registers: no decoder of that name exists and nothing shows its codes.</summary>
        private void ApplyCoolantManagement(IInterpretableFunction _Function, IDictionary<string, List<SyntaxAnalyserCodeElement>> _SyntaxCodeElements, ProgramContext _ProgramContext)
        {
            throw new NotSupportedException("EvoDECO32ISO_10.ApplyCoolantManagement: target not determined");
        }

        /// <summary>The value of a program variable by its address: the decoder has no variable values to read, so it is not determined.</summary>
        private object GetVariableValue(string _Address)
        {
            throw new NotSupportedException("Value of variable " + _Address + ": target not determined");
        }
    }

    /// <summary>Code tables of the dialect (EvoDECO32ISO_10.MAuxAndGMainFunctions.cs): the codes are not in the source, reading one throws.</summary>
    internal static class LanguageKeywordTable
    {
        internal static class MAuxTable
        {
            internal static string GetMAuxByNumber(int _Number) { throw new NotSupportedException("M code " + _Number + " is not available."); }
        }

        internal static class GCodeTable
        {
            internal static string GetGCodeByNumber(int _Number) { throw new NotSupportedException("G code " + _Number + " is not available."); }
        }
    }

    /// <summary>Numbers of the usual M functions (EvoDECO32ISO_10.MAuxAndGMainFunctions.cs): not in the source, reading one throws.</summary>
    internal static class eUsualMAuxNumber
    {
        internal static int FixedSpindleDirection { get { throw NotInSource("FixedSpindleDirection"); } }
        internal static int VariableSpindleDirection { get { throw NotInSource("VariableSpindleDirection"); } }
        internal static int SelfLoaderEject { get { throw NotInSource("SelfLoaderEject"); } }
        internal static int PostingInterruption { get { throw NotInSource("PostingInterruption"); } }
        internal static int NCRotaryTableIndex { get { throw NotInSource("NCRotaryTableIndex"); } }
        internal static int AxisotatedTable { get { throw NotInSource("AxisotatedTable"); } }
        internal static int Override52_Mode { get { throw NotInSource("Override52_Mode"); } }
        internal static int ReadM20_SpindleSpeed { get { throw NotInSource("ReadM20_SpindleSpeed"); } }

        internal static NotSupportedException NotInSource(string _Name)
        {
            return new NotSupportedException("Constant " + _Name + " is not available.");
        }
    }

    /// <summary>Numbers of the usual G functions (EvoDECO32ISO_10.MAuxAndGMainFunctions.cs): not in the source, reading one throws.</summary>
    internal static class eUsualGCodeNumber
    {
        internal static int Arc3Dir0 { get { throw eUsualMAuxNumber.NotInSource("Arc3Dir0"); } }
        internal static int TapingDynamicConstant { get { throw eUsualMAuxNumber.NotInSource("TapingDynamicConstant"); } }
        internal static int TapingDynamicProgramm { get { throw eUsualMAuxNumber.NotInSource("TapingDynamicProgramm"); } }
        internal static int CylindricalCurvilinearAbscissa { get { throw eUsualMAuxNumber.NotInSource("CylindricalCurvilinearAbscissa"); } }
        internal static int LinearPlatter { get { throw eUsualMAuxNumber.NotInSource("LinearPlatter"); } }
        internal static int DB { get { throw eUsualMAuxNumber.NotInSource("DB"); } }
        internal static int DC { get { throw eUsualMAuxNumber.NotInSource("DC"); } }
        internal static int MAux { get { throw eUsualMAuxNumber.NotInSource("MAux"); } }
        internal static int IncrementalPrepa { get { throw eUsualMAuxNumber.NotInSource("IncrementalPrepa"); } }
        internal static int SpindleSpeed { get { throw eUsualMAuxNumber.NotInSource("SpindleSpeed"); } }
        internal static int DegreeUnit { get { throw eUsualMAuxNumber.NotInSource("DegreeUnit"); } }
        internal static int CounterSpindleSpdOption { get { throw eUsualMAuxNumber.NotInSource("CounterSpindleSpdOption"); } }
        internal static int AuxFonction { get { throw eUsualMAuxNumber.NotInSource("AuxFonction"); } }
        internal static int Hexcond { get { throw eUsualMAuxNumber.NotInSource("Hexcond"); } }
        internal static int PtrBreaksCtrl { get { throw eUsualMAuxNumber.NotInSource("PtrBreaksCtrl"); } }
        internal static int SpindleNbAbaques { get { throw eUsualMAuxNumber.NotInSource("SpindleNbAbaques"); } }
        internal static int SpindleModeChange { get { throw eUsualMAuxNumber.NotInSource("SpindleModeChange"); } }
        internal static int Retraction_UNCFunction { get { throw eUsualMAuxNumber.NotInSource("Retraction_UNCFunction"); } }
        internal static int DisableMArbo { get { throw eUsualMAuxNumber.NotInSource("DisableMArbo"); } }
    }

    /// <summary>Labels of the polygoning parameters (EvoDECO32ISO_10.DecodeG951Function.cs): not in the source, reading one throws.</summary>
    internal static class FanucFunctionsIndexers
    {
        internal static string _SpindleSpeedMode { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedMode"); } }
        internal static string _SpindleSpeedModeMin { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedModeMin"); } }
        internal static string _SpindleSpeedModeMax { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedModeMax"); } }
        internal static string _SpindleSpeedOpmp { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedOpmp"); } }
        internal static string _SpindleSpeedOpmt { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedOpmt"); } }
        internal static string _SpindleSpeedOpma { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedOpma"); } }
        internal static string _SpindleSpeedModeFilter { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedModeFilter"); } }
        internal static string _SpindleSpeedModeVarMode { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedModeVarMode"); } }
        internal static string _SpindleSpeedMaximumStockDiameter { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedMaximumStockDiameter"); } }
        internal static string _SpindleSpeedMaximumPeripheralSpeed { get { throw eUsualMAuxNumber.NotInSource("_SpindleSpeedMaximumPeripheralSpeed"); } }
    }

    /// <summary>Keywords of the axis-switching call (EvoDECO32ISO_10.ApplyAxisSwitchingFunctions.cs): not in the source, reading one throws.</summary>
    internal static class KeyWordUIFunctionsNames
    {
        internal static string ActivateB1 { get { throw eUsualMAuxNumber.NotInSource("ActivateB1"); } }
        internal static string ActivateB2 { get { throw eUsualMAuxNumber.NotInSource("ActivateB2"); } }
        internal static string ActivateB3 { get { throw eUsualMAuxNumber.NotInSource("ActivateB3"); } }
        internal static string ActivateB4 { get { throw eUsualMAuxNumber.NotInSource("ActivateB4"); } }
        internal static string ActivateQ1 { get { throw eUsualMAuxNumber.NotInSource("ActivateQ1"); } }
        internal static string ActivateQ2 { get { throw eUsualMAuxNumber.NotInSource("ActivateQ2"); } }
        internal static string ActivateM1 { get { throw eUsualMAuxNumber.NotInSource("ActivateM1"); } }
    }

    /// <summary>Machine states the axis-switching call defaults to (EvoDECO32ISO_10.ApplyAxisSwitchingFunctions.cs): not in the source, reading one throws.</summary>
    internal static class MachineStates
    {
        internal static object B1c { get { throw eUsualMAuxNumber.NotInSource("B1c"); } }
        internal static object B2c { get { throw eUsualMAuxNumber.NotInSource("B2c"); } }
        internal static object B3 { get { throw eUsualMAuxNumber.NotInSource("B3"); } }
        internal static object B4 { get { throw eUsualMAuxNumber.NotInSource("B4"); } }
        internal static object Q1c { get { throw eUsualMAuxNumber.NotInSource("Q1c"); } }
        internal static object Q2c { get { throw eUsualMAuxNumber.NotInSource("Q2c"); } }
        internal static object M1 { get { throw eUsualMAuxNumber.NotInSource("M1"); } }
    }

    /// <summary>Address words of the thread-milling cycle (EvoDECO32ISO_10.DecodeG953Function.cs): not in the source, reading one throws.</summary>
    internal static class Resources
    {
        internal static string WORD_I { get { throw eUsualMAuxNumber.NotInSource("WORD_I"); } }
        internal static string WORD_J { get { throw eUsualMAuxNumber.NotInSource("WORD_J"); } }
        internal static string WORD_K { get { throw eUsualMAuxNumber.NotInSource("WORD_K"); } }
        internal static string WORD_F { get { throw eUsualMAuxNumber.NotInSource("WORD_F"); } }
        internal static string WORD_Q { get { throw eUsualMAuxNumber.NotInSource("WORD_Q"); } }
        internal static string WORD_R { get { throw eUsualMAuxNumber.NotInSource("WORD_R"); } }
        internal static string WORD_S { get { throw eUsualMAuxNumber.NotInSource("WORD_S"); } }
        internal static string WORD_T { get { throw eUsualMAuxNumber.NotInSource("WORD_T"); } }
    }

    /// <summary>Whether a decoded parameter holds a value (EvoDECO32ISO_10.DecodeG952Function.cs).</summary>
    internal static class UsefulFunctions
    {
        internal static bool IsParameterValid(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
    }

    #region Holders: axis-freeing call (EvoDECO32ISO_10.ApplyFreeAxisSwitching.cs), in FreeAxisForSwitching's parameter order

    internal static class InstanceHolder1247 { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisX = _Parameter; } }
    internal static class SingletonHolder0304 { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisY = _Parameter; } }
    internal static class SingletonHolder1075 { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisZ = _Parameter; } }
    internal static class StaticHolder0032 { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisA = _Parameter; } }
    internal static class StaticHolder0332 { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisB = _Parameter; } }
    internal static class ContactBook { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.AxisC = _Parameter; } }
    internal static class InstanceHolder933 { internal static void Invoke(FreeAxisForSwitching _Function, FunctionParameter<int> _Parameter) { _Function.SynchronizedChannel = _Parameter; } }
    internal static class OptionHolder { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.AxisX; } }
    internal static class InstanceHolder11011 { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.AxisY; } }
    internal static class BothHolder22 { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.AxisZ; } }
    internal static class SingletonHolder0284 { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.AxisA; } }
    internal static class InstanceHolder895 { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.AxisB; } }
    internal static class InstanceHolder84 { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.AxisC; } }
    internal static class InstanceHolder0436 { internal static FunctionParameter<int> Invoke(FreeAxisForSwitching _Function) { return _Function.SynchronizedChannel; } }

    #endregion

    /// <summary>Names EvoDECO32ISO_10's decoders use on the function classes.</summary>
    internal static class EvoDECO32Names
    {
        /// <summary>Machine option that selects the spindle-direction M functions: not declared by the feature sets.</summary>
        extension(FeaturesManagementBase _Features)
        {
            public bool IsStdPostProcessorImplemented() { throw new NotSupportedException("Machine option IsStdPostProcessorImplemented: target not determined"); }
        }

        extension<T>(FunctionParameter<T> _Parameter)
        {
            /// <summary>True when the parameter holds a value.</summary>
            public bool IsDefined { get { return _Parameter != null && _Parameter.HasValue; } }
        }

        /// <summary>Defaults of the polygoning values: a parameter under the label that carries no value.</summary>
        extension(PolygoningFunction)
        {
            public static FunctionParameter<int> GetDefaultIntParameter(string _Label) { return new FunctionParameter<int>(_Label); }
            public static FunctionParameter<double> GetDefaultDoubleParameter(string _Label) { return new FunctionParameter<double>(_Label); }
        }

        /// <summary>The polygoning values by label, in the order and of the types of the declared parameters.</summary>
        extension(PolygoningFunction _Function)
        {
            public FunctionParameter<int> SpindleSpeedMode { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> SpindleSpeedModeMin { get { return _Function.FaceNumber; } set { _Function.FaceNumber = value; } }
            public FunctionParameter<int> SpindleSpeedModeMax { get { return _Function.CuttingEdgeNumber; } set { _Function.CuttingEdgeNumber = value; } }
            public FunctionParameter<int> SpindleSpeedOpmp { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> SpindleSpeedOpmt { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> SpindleSpeedOpma { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> SpindleSpeedModeFilter { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> SpindleSpeedModeVarMode { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> SpindleSpeedMaximumStockDiameter { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> SpindleSpeedMaximumPeripheralSpeed { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        /// <summary>The thread-milling values by address word, in the order and of the types of the declared parameters.</summary>
        extension(ThreadMillingMode _Function)
        {
            public FunctionParameter<int> I { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> J { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> K { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> F { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> Q { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> R { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> S { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> T { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        /// <summary>The tool number read under T: the new tool of the indexing (its T parameter).</summary>
        extension(ToolIndexing _Function)
        {
            public DecodedValue<int> ToolNumber { get { return _Function.NewToolNumber; } set { _Function.NewToolNumber = value; } }
        }

        /// <summary>The bar-loader values by resource id, as G804's letters A to F (4852 A, 4855 B, 2876 C, 9000 D, 9089 E, 8338 F).</summary>
        extension(VariableIntializationIntergratedBarLoader _Function)
        {
            public DecodedValue<double> BarLoaderControlPunctualyVariableDtectionOffset { get { return _Function.EndBarPosition; } set { _Function.EndBarPosition = value; } }
            public DecodedValue<double> BarLoaderFeedLengthHeadPunctualyVariableTimeOfControl { get { return _Function.WorkingFeed; } set { _Function.WorkingFeed = value; } }
            public DecodedValue<double> BarLoaderFeedLengthHeadPunctualyVariable { get { return _Function.Torque; } set { _Function.Torque = value; } }
            public DecodedValue<int> BarLoaderPickerPeckingPunctualyVariable { get { return _Function.TestPartLength; } set { _Function.TestPartLength = value; } }
            public DecodedValue<double> BarLoaderFeedLengthHeadPunctualyVariableControlOffset { get { return _Function.PartLengthError; } set { _Function.PartLengthError = value; } }
            public DecodedValue<int> BarLoaderPickerVelocityPunctualyVariable { get { return _Function.TestCutting; } set { _Function.TestCutting = value; } }
        }
    }

}

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    /// <summary>Whether a decoded value holds a value (EvoDECO32ISO_10.EmitFunctionParameters.cs).</summary>
    internal static class NumericalParametersAnalyzer
    {
        internal static bool IsValid<T>(DecodedValue<T> _Value) { return _Value != null && _Value.HasValue; }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    // Functions EvoDECO32ISO_10.MAuxAndGMainFunctions.cs registers under codes whose classes exist nowhere and whose work nothing in the code
    // shows: interpreting one throws (see UndeterminedFunction).
    public class PointModeFunction : UndeterminedFunction { }
    public class EmptyFunction : UndeterminedFunction { }
    public class IgnoredFunction : UndeterminedFunction { }
    public class Arc3DirZeroGCodeFunction : UndeterminedFunction { }
    public class TapingDynamicConstantGCodeFunction : UndeterminedFunction { }
    public class TapingDynamicProgGCodeFunction : UndeterminedFunction { }
    public class CylindricalCurvAbsGCodeFunction : UndeterminedFunction { }
    public class AbsoluteCModeGCodeFunction : UndeterminedFunction { }
    public class LinearGCodeFunction : UndeterminedFunction { }
    public class AddActionDBFunction : UndeterminedFunction { }
    public class AddActionDCFunction : UndeterminedFunction { }
    public class MFunction : UndeterminedFunction { }
    public class IncrementalPrepGCodeFunction : UndeterminedFunction { }
    public class ForbidToDoFunction : UndeterminedFunction { }
    public class DegreeUnitGCodeFunction : UndeterminedFunction { }
    public class CSGcodeFunction : UndeterminedFunction { }
    public class AFunction : UndeterminedFunction { }
    public class GCodeHexcondFunction : UndeterminedFunction { }
    public class CancelPtrBreaksCtrlFunction : UndeterminedFunction { }
    public class SpindleNbAbaquesGCodeFunction : UndeterminedFunction { }
    public class SpindleModeChgGCodeFunction : UndeterminedFunction { }
    public class FigureInternalNameGCodeFunction : UndeterminedFunction { }
    public class DisableMArboGCodeFunction : UndeterminedFunction { }
}
