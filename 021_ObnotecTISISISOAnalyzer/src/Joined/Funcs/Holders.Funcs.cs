using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.NonExistingFunction;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Singletons
{
    // Forwarding holders the unknown-function (NonExistingGFunctionPto) calls; each forwards to the member its name, its types
    // and its call site point to, with the meaning the other callers of the same holder give it (Joined/Macros,
    // Joined/Tmc, Cycles/Runtime, TrajectoryComputer). InstanceHolder1006, MapperHolder, SelfHolder0892, ExceptionListAdder,
    // WarehouseBins and InstanceHolder992 already have the members it calls there.

    /// <summary>New, empty result.</summary>
    internal static partial class Lagoon2
    {
        internal static InterpreterResult Create() { return new InterpreterResult(); }
    }

    /// <summary>Records the function a result comes from (<see cref="InterpreterResult.Function"/>).</summary>
    internal static partial class SelfInstanceHolder041
    {
        internal static void SetFunction(InterpreterResult _Result, SimpleFunction _Function) { _Result.Function = _Function; }
    }

    /// <summary>Snapshot of an interpretation state (<see cref="InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
    internal static partial class InstanceHolder0404
    {
        internal static InterpretationDataGeneral GetLine(InterpretationDataGeneral _State) { return _State.GenerateSnapshotState(); }
    }

    /// <summary>Records the state before the function (<see cref="InterpreterResult.StartState"/>).</summary>
    internal static partial class SelfInstanceHolder086
    {
        internal static void SetLine(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.StartState = _State; }
    }

    /// <summary>Records the state after the function (<see cref="InterpreterResult.EndState"/>).</summary>
    internal static partial class LabelHolder
    {
        internal static void SetLabel(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.EndState = _State; }
    }

    /// <summary>A function as the code element it was created for.</summary>
    internal static partial class FunctionAsObjectConverter
    {
        internal static CodeElement Convert(SimpleFunction _Function) { return _Function.CodeElement; }
    }

    /// <summary>Name of the function a code element calls: its address followed by its value (e.g. G123).</summary>
    internal static partial class SingletonHolder0854
    {
        internal static string GetName(CodeElement _CodeElement) { return _CodeElement.Key.Value + _CodeElement.Value.Value; }
    }

    /// <summary>New exception with a message and its arguments.</summary>
    internal static partial class Holder51
    {
        internal static InterpreterException Create(string _Message, object[] _Values) { return new InterpreterException(_Message, _Values); }
    }

    /// <summary>Arguments of a message as an array.</summary>
    internal static partial class Holder44
    {
        internal static object[] ToArray(List<object> _Values) { return _Values.ToArray(); }
    }

    /// <summary>Ties an exception to a code element (<see cref="InterpreterException.SetSource"/>).</summary>
    internal static partial class DefaultHolder94
    {
        internal static void SetCodeElement(InterpreterException _Exception, CodeElement _CodeElement) { _Exception.SetSource(_CodeElement); }
    }

    /// <summary>New, empty list of results.</summary>
    internal static partial class StaticHolder025
    {
        internal static List<InterpreterResult> CreateList() { return new List<InterpreterResult>(); }
    }

    /// <summary>Adds a result to a list of results.</summary>
    internal static partial class InstanceHolder0953
    {
        internal static void Add(List<InterpreterResult> _Results, InterpreterResult _Result) { _Results.Add(_Result); }
    }

    /// <summary>New unknown-function instance.</summary>
    internal static partial class InstanceHolder1043
    {
        internal static NonExistingGFunctionPto Create() { return new NonExistingGFunctionPto(); }
    }
}
