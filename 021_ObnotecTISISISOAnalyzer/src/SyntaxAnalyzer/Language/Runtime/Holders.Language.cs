using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language;

namespace Singletons
{
    // Forwarding holders the dialects (SyntaxAnalyzer/Language) call while they decode the parameters of a block and set
    // up the program variables. Each forwards to the member its name, argument and result types point to: the parsed
    // elements of a block (SyntaxAnalyserCodeElement and the key/element-list pairs of a decoded block), the parameters
    // of the cycles (MacroFunctionBase.Parameters, read back by name when the cycle is interpreted) and the variable
    // tables of VariableSettings.

    #region Parsed elements of a block

    /// <summary>Marks a parsed element as handled by the decoder (<see cref="SyntaxAnalyserCodeElement.Processed"/>).</summary>
    internal static partial class BothHolder63
    {
        internal static void SetFlag(SyntaxAnalyserCodeElement _Element, bool _Processed) { _Element.Processed = _Processed; }
    }

    /// <summary>Code element wrapped by a parsed element (<see cref="SyntaxAnalyserCodeElement.CodeElement"/>).</summary>
    internal static partial class ParameterValueWrapper
    {
        internal static CodeElement Wrap(SyntaxAnalyserCodeElement _Element) { return _Element.CodeElement; }
    }

    /// <summary>Elements of a decoded block entry (<see cref="KeyValuePair{TKey, TValue}.Value"/>).</summary>
    internal static partial class PairValueAccessor
    {
        internal static List<SyntaxAnalyserCodeElement> GetElements(ref KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Entry) { return _Entry.Value; }
    }

    /// <summary>Parameter key of a decoded block entry (<see cref="KeyValuePair{TKey, TValue}.Key"/>).</summary>
    internal static partial class InstanceHolder1103
    {
        internal static string GetKey(ref KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Entry) { return _Entry.Key; }
    }

    /// <summary>Enumerator over the entries of a decoded block.</summary>
    internal static partial class LightHolder
    {
        internal static IEnumerator<KeyValuePair<string, List<SyntaxAnalyserCodeElement>>> GetEnumerator(IDictionary<string, List<SyntaxAnalyserCodeElement>> _Elements) { return _Elements.GetEnumerator(); }
    }

    /// <summary>Current item of an enumerator (<see cref="IEnumerator{T}.Current"/>).</summary>
    internal static partial class EnumeratorCurrent
    {
        internal static T GetCurrent<T>(IEnumerator<T> _Enumerator) { return _Enumerator.Current; }
    }

    #endregion

    #region Parameters

    /// <summary>A real parameter a program did not give: the parameter under its name, holding its default value.</summary>
    internal static partial class InstanceHolder0745
    {
        internal static FunctionParameter<double> CreateDefaultValue(string _Name) { return new FunctionParameter<double>(_Name); }
    }

    /// <summary>An integer parameter a program did not give: the parameter under its name, holding its default value.</summary>
    internal static partial class InstanceHolder0774
    {
        internal static FunctionParameter<int> CreateDefaultToolSet(string _Name) { return new FunctionParameter<int>(_Name); }
    }

    /// <summary>A decoded function as the cycle (macro) whose parameters the decoder fills by name.</summary>
    internal static partial class DateRange
    {
        internal static MacroFunctionBase AsCycle(object _Function) { return (MacroFunctionBase)_Function; }
    }

    /// <summary>
    /// Stores a decoded parameter of a cycle under its name (<see cref="MacroFunctionBase.Parameters"/>); the cycle reads it
    /// back by that name when it is interpreted. A later value under the same name replaces the earlier one.
    /// </summary>
    internal static partial class ParameterSetter
    {
        internal static void SetParameter(MacroFunctionBase _Cycle, string _Name, FunctionParameter _Parameter)
        {
            if (_Cycle.Parameters == null)
            {
                _Cycle.Parameters = new Dictionary<string, FunctionParameter>();
            }
            _Cycle.Parameters[_Name] = _Parameter;
        }
    }

    #endregion

    #region Variable tables

    /// <summary>Argument variables of the programs, by number (<see cref="VariableSettings.SettingProgramVariables"/>).</summary>
    internal static partial class SingletonHolder95
    {
        internal static IDictionary<int, VariableValue> GetVariableSettings(VariableSettings _Variables) { return _Variables.SettingProgramVariables; }
    }

    /// <summary>Common variables of the channels, by channel (<see cref="VariableSettings.ChannelVariables"/>).</summary>
    internal static partial class VariableSettingsAccessor
    {
        internal static IDictionary<int, IDictionary<int, VariableValue>> GetChannelVariable(VariableSettings _Variables) { return _Variables.ChannelVariables; }
    }

    /// <summary>The variable table stored under a key of a table of tables; an empty one is stored first when there is none.</summary>
    internal static partial class InstanceHolder0902
    {
        internal static IDictionary<int, VariableValue> WrapExpression(IDictionary<int, IDictionary<int, VariableValue>> _Tables, int _Key)
        {
            IDictionary<int, VariableValue> l_Table;
            if (!_Tables.TryGetValue(_Key, out l_Table))
            {
                l_Table = new Dictionary<int, VariableValue>();
                _Tables[_Key] = l_Table;
            }
            return l_Table;
        }
    }

    /// <summary>Stores a variable under its number, replacing a variable stored there.</summary>
    internal static partial class TokenHolder2
    {
        internal static void AddInstruction(IDictionary<int, VariableValue> _Table, int _Number, VariableValue _Variable) { _Table[_Number] = _Variable; }
    }

    /// <summary>Stores a variable under its number, replacing a variable stored there.</summary>
    internal static partial class InstanceHolder294
    {
        internal static void SetVariable(IDictionary<int, VariableValue> _Table, int _Number, VariableValue _Variable) { _Table[_Number] = _Variable; }
    }

    /// <summary>Stores a table of variables under its key, replacing a table stored there.</summary>
    internal static partial class SelfHolder019
    {
        internal static void SetVariableFamily(IDictionary<int, IDictionary<int, VariableValue>> _Tables, int _Key, Dictionary<int, VariableValue> _Table) { _Tables[_Key] = _Table; }
    }

    #endregion

    #region Language set-up

    /// <summary>Gives a language its (empty) list of syntax errors (<see cref="ISOLanguageBase.SyntaxErrors"/>).</summary>
    internal static partial class SelfHolder026
    {
        internal static void SetSyntaxExceptions(ISOLanguageBase _Language, List<SyntaxException> _Errors) { _Language.SyntaxErrors = _Errors; }
    }

    #endregion
}
