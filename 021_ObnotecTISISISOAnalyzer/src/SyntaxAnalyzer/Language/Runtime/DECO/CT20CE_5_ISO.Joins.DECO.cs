// Names CT20CE_5_ISO (SyntaxAnalyzer/Language/CT20CE_5) uses while it sets up the program variables, builds its function
// tables and decodes block parameters, declared in the dialect's namespace where it looks them up first. The G9xx
// function names stand for the classes with that help identifier (CT20CE_5_ISO.cs names them by alias), whose code is the
// identifier their Function attribute declares; the address classes (DCodeFunction ...) stand for their letter. The
// decoders' letters are matched to the declared parameters of the polygoning, hobbing and thread-milling cycles by their
// order and types; values kept on cycles are stored in the cycle's parameters under the dialect's name. Options, codes and
// functions that nothing in the source shows throw NotSupportedException.
using System;
using System.Globalization;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data.Features;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.CT20CE_5
{
    public partial class CT20CE_5_ISO : TMCISOLanguageAsiaMachine2Channel
    {
        /// <summary>The default of a parameter: a parameter under its address that carries no value.</summary>
        private FunctionParameter<T> GetDefaultValue<T>(string _Address)
        {
            return new FunctionParameter<T>(_Address);
        }

        /// <summary>Scan of a decoded element (or, for a missing parameter, of the function's code) for supported values: what it checks is not determined.</summary>
        private void ScanSupportValues(SyntaxAnalyserCodeElement _Element, bool _Missing)
        {
            throw new NotSupportedException("CT20CE_5_ISO.ScanSupportValues: target not determined");
        }

        /// <summary>Scan of a decoded element (or, for a missing parameter, of the function's code) for supported values: what it checks is not determined.</summary>
        private void ScanSupportValues(CodeElement _Element, bool _Missing)
        {
            throw new NotSupportedException("CT20CE_5_ISO.ScanSupportValues: target not determined");
        }
    }

    /// <summary>Units of the start-up offsets: millimetres per unit of the program.</summary>
    internal static class VariableConfigurationUtils
    {
        internal const double MMUnit = 1.0;
        internal const double INCHUnit = 25.4;
    }

    /// <summary>Number of a DNC variable given as its text ("#10011").</summary>
    internal static class DncVarIds
    {
        internal static int Set(string _Id)
        {
            return int.Parse(_Id.TrimStart('#'), NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>Whether a decoded parameter holds a value.</summary>
    internal static class ValidationUtils
    {
        internal static bool IsDefined(FunctionParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }
    }

    // The address letters the decoders compare the block's keys with.
    internal static class DCodeFunction { internal const string Code = "D"; }
    internal static class MCodeFunction { internal const string Code = "M"; }
    internal static class PCodeFunction { internal const string Code = "P"; }
    internal static class QCodeFunction { internal const string Code = "Q"; }
    internal static class RCodeFunction { internal const string Code = "R"; }
    internal static class GCodeFunction { internal const string Code = "G"; }
    internal static class SCodeFunction { internal const string Code = "S"; }
    internal static class TCodeFunction { internal const string Code = "T"; }
    internal static class FCodeFunction { internal const string Code = "F"; }
    internal static class ECodeFunction { internal const string Code = "E"; }
    internal static class XCodeFunction { internal const string Code = "X"; }
    internal static class ZCodeFunction { internal const string Code = "Z"; }
    internal static class JCodeFunction { internal const string Code = "J"; }
    internal static class IFlagCodeFunction { internal const string Code = "I"; }

    /// <summary>Names CT20CE_5_ISO uses on the variable tables, the function classes and the cycles.</summary>
    internal static class CT20CE_5Names
    {
        extension(VariableSettings _Variables)
        {
            /// <summary>Sets a start-up variable by its number (<see cref="VariableSettings.SettingProgramVariables"/>), replacing an earlier value.</summary>
            public void Set(int _Number, double _Value) { _Variables.SettingProgramVariables[_Number] = new VariableValue(_Number, _Value); }
        }

        extension(IInterpretableFunction _Function)
        {
            /// <summary>The code element of the function.</summary>
            public CodeElement CurrentCode { get { SimpleFunction l_Function = _Function as SimpleFunction; return l_Function != null ? l_Function.CodeElement : null; } }
        }

        /// <summary>Code of a function class: the help identifier its Function attribute declares (G951 for the polygoning cycle ...).</summary>
        extension<TFunction>(TFunction) where TFunction : IInterpretableFunction
        {
            public static string Code { get { return HelpIdent(typeof(TFunction)); } }
        }

        /// <summary>Machine option that selects the initialisation-part variant of the free M codes: not declared by the feature sets.</summary>
        extension(FeaturesManagementBase _Features)
        {
            public bool HasInitializationPartFeature() { throw new NotSupportedException("Machine option HasInitializationPartFeature: target not determined"); }
        }

        /// <summary>The letters of the G951 decoder in the order and of the types of the declared parameters.</summary>
        extension(PolygoningFunction _Function)
        {
            public FunctionParameter<int> VariableS { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> VariableT { get { return _Function.FaceNumber; } set { _Function.FaceNumber = value; } }
            public FunctionParameter<int> VariableP { get { return _Function.CuttingEdgeNumber; } set { _Function.CuttingEdgeNumber = value; } }
            public FunctionParameter<int> VariableF { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> VariableE { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> VariableX { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> VariableZ { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> VariableJ { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> VariableQ { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> VariableIFlag { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        /// <summary>The letters of the G952 decoder in the order and of the types of the declared parameters.</summary>
        extension(HobbingMode _Function)
        {
            public FunctionParameter<int> VariableS { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> VariableT { get { return _Function.PartTeethNumber; } set { _Function.PartTeethNumber = value; } }
            public FunctionParameter<int> VariableP { get { return _Function.MillingTeethNumber; } set { _Function.MillingTeethNumber = value; } }
            public FunctionParameter<int> VariableF { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> VariableE { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> VariableX { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> VariableZ { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> VariableJ { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> VariableQ { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> VariableIFlag { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        /// <summary>The letters of the G953 decoder in the order and of the types of the declared parameters.</summary>
        extension(ThreadMillingMode _Function)
        {
            public FunctionParameter<int> VariableS { get { return _Function.ActiveMode; } set { _Function.ActiveMode = value; } }
            public FunctionParameter<int> VariableF { get { return _Function.MaterialSpindle; } set { _Function.MaterialSpindle = value; } }
            public FunctionParameter<double> VariableE { get { return _Function.MaterialSpeed; } set { _Function.MaterialSpeed = value; } }
            public FunctionParameter<int> VariableX { get { return _Function.ToolRotation; } set { _Function.ToolRotation = value; } }
            public FunctionParameter<double> VariableZ { get { return _Function.Dephasing; } set { _Function.Dephasing = value; } }
            public FunctionParameter<int> VariableJ { get { return _Function.ToolNumber; } set { _Function.ToolNumber = value; } }
            public FunctionParameter<int> VariableQ { get { return _Function.ToolCorrector; } set { _Function.ToolCorrector = value; } }
            public FunctionParameter<double> VariableIFlag { get { return _Function.CustomRatio; } set { _Function.CustomRatio = value; } }
        }

        /// <summary>The letters of the G908 decoder, kept in the cycle's parameters under the dialect's names.</summary>
        extension(G908_PP_BASE_ASIA_CoolantManagement _Cycle)
        {
            public FunctionParameter<int> VariableD { get { return Get<int>(_Cycle, "VariableD"); } set { Set(_Cycle, "VariableD", value); } }
            public FunctionParameter<int> VariableM { get { return Get<int>(_Cycle, "VariableM"); } set { Set(_Cycle, "VariableM", value); } }
            public FunctionParameter<int> VariableP { get { return Get<int>(_Cycle, "VariableP"); } set { Set(_Cycle, "VariableP", value); } }
            public FunctionParameter<double> VariableQ { get { return Get<double>(_Cycle, "VariableQ"); } set { Set(_Cycle, "VariableQ", value); } }
            public FunctionParameter<int> VariableR { get { return Get<int>(_Cycle, "VariableR"); } set { Set(_Cycle, "VariableR", value); } }
        }

        /// <summary>The letters of the G923 decoder, kept in the cycle's parameters under the dialect's names.</summary>
        extension(G923_PP_BASE_BasicExtractor_Management _Cycle)
        {
            public FunctionParameter<int> VariableD { get { return Get<int>(_Cycle, "VariableD"); } set { Set(_Cycle, "VariableD", value); } }
            public FunctionParameter<double> VariableG { get { return Get<double>(_Cycle, "VariableG"); } set { Set(_Cycle, "VariableG", value); } }
            public FunctionParameter<int> VariableM { get { return Get<int>(_Cycle, "VariableM"); } set { Set(_Cycle, "VariableM", value); } }
            public FunctionParameter<int> VariableP { get { return Get<int>(_Cycle, "VariableP"); } set { Set(_Cycle, "VariableP", value); } }
            public FunctionParameter<double> VariableQ { get { return Get<double>(_Cycle, "VariableQ"); } set { Set(_Cycle, "VariableQ", value); } }
        }

        /// <summary>The letters of the G945 decoder, kept in the cycle's parameters under the dialect's names.</summary>
        extension(G945_PP_CTGT_CleaningBackSpindleManagement _Cycle)
        {
            public FunctionParameter<int> VariableS { get { return Get<int>(_Cycle, "VariableS"); } set { Set(_Cycle, "VariableS", value); } }
            public FunctionParameter<int> VariableT { get { return Get<int>(_Cycle, "VariableT"); } set { Set(_Cycle, "VariableT", value); } }
            public FunctionParameter<double> VariableP { get { return Get<double>(_Cycle, "VariableP"); } set { Set(_Cycle, "VariableP", value); } }
        }

        private static string HelpIdent(Type _Function)
        {
            return _Function.GetCustomAttribute<FunctionAttribute>().HelpIdent;
        }

        private static FunctionParameter<T> Get<T>(MacroFunctionBase _Cycle, string _Name)
        {
            FunctionParameter l_Parameter;
            return _Cycle.Parameters != null && _Cycle.Parameters.TryGetValue(_Name, out l_Parameter) ? l_Parameter as FunctionParameter<T> : null;
        }

        private static void Set(MacroFunctionBase _Cycle, string _Name, FunctionParameter _Parameter)
        {
            global::Singletons.ParameterSetter.SetParameter(_Cycle, _Name, _Parameter);
        }
    }

    // Functions CT20CE_5_ISO registers whose classes exist nowhere and whose work nothing in the code shows: interpreting one
    // throws (see UndeterminedFunction). G1000Function is registered under the code its name gives.
    public class GshtFunction : UndeterminedFunction
    {
        internal static string Code { get { throw new NotSupportedException("Code of GshtFunction is not available."); } }
    }

    public class GshtFunctionBasicMode : UndeterminedFunction { }

    public class G1000Function : UndeterminedFunction
    {
        internal const string Code = "G1000";
    }

    public class SetGuideBushOperationTypeFunction : UndeterminedFunction
    {
        internal static string Code { get { throw new NotSupportedException("Code of SetGuideBushOperationTypeFunction is not available."); } }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Interpreters
{
    /// <summary>Value of a code string: the number the text gives (written with the invariant culture).</summary>
    internal static class CodeStringInterpreter
    {
        internal static double CalculateValue(string _Code)
        {
            return double.Parse(_Code, NumberStyles.Float, CultureInfo.InvariantCulture);
        }
    }
}
