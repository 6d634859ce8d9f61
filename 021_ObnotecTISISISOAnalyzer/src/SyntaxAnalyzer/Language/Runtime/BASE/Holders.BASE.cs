using System;
using System.Globalization;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;

namespace Singletons
{
    // Forwarding holders the base language's decoders (SyntaxAnalyzer/Language/ISOLanguageBase*.cs) call; each forwards to
    // the member its name, argument and result types point to.

    #region Spindle synchronization (ISOLanguageBase.DecodeSpindleSynchronization.cs)

    /// <summary>The master spindle of the synchronization (<see cref="SpindleSynchronization.MasterSpindle"/>).</summary>
    internal static partial class Prism
    {
        internal static void Invoke(SpindleSynchronization _Function, FunctionParameter<int> _MasterSpindle) { _Function.MasterSpindle = _MasterSpindle; }
    }

    /// <summary>The master spindle of the synchronization, for the "given" test.</summary>
    internal static partial class BothHolder30
    {
        internal static FunctionParameter Invoke(SpindleSynchronization _Function) { return _Function.MasterSpindle; }
    }

    /// <summary>The slave spindle of the synchronization, by name (<see cref="SpindleSynchronization.SlaveSpindleName"/>).</summary>
    internal static partial class FunctionValueSetter
    {
        internal static void Invoke(SpindleSynchronization _Function, string _SlaveSpindleName) { _Function.SlaveSpindleName = _SlaveSpindleName; }
    }

    /// <summary>An integer parameter with its value and the element it was read from.</summary>
    internal static partial class InstanceHolder0654
    {
        internal static FunctionParameter<int> Invoke(string _Name, int _Value, CodeElement _CodeElement) { return new FunctionParameter<int>(_Name, _Value, _CodeElement); }
    }

    /// <summary>The value token of a code element (<see cref="CodeElement.Value"/>).</summary>
    internal static partial class Fern
    {
        internal static Token Invoke(CodeElement _CodeElement) { return _CodeElement.Value; }
    }

    /// <summary>The text of a token (<see cref="Token.Value"/>).</summary>
    internal static partial class InstanceHolder30
    {
        internal static string Invoke(Token _Token) { return _Token.Value; }
    }

    /// <summary>A text read as an integer.</summary>
    internal static partial class InstanceHolder14
    {
        internal static int Invoke(string _Text, IFormatProvider _Format) { return int.Parse(_Text, _Format); }
    }

    /// <summary>The culture program values are written in.</summary>
    internal static partial class DefaultMaterialProvider
    {
        internal static IFormatProvider Invoke() { return CultureInfo.InvariantCulture; }
    }

    #endregion
}

namespace Singletons
{
    // The result holders of the TMC channel function (src/Singletons/ChannelResultFunction.cs), under the names that file calls;
    // each does what the same holder does under its other names (Joined/Funcs, Joined/Macros, Joined/Core).

    /// <summary>New result list.</summary>
    internal static partial class StaticHolder025
    {
        internal static System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> CreateResultList() { return new System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult>(); }
    }

    /// <summary>New result.</summary>
    internal static partial class Lagoon2
    {
        internal static Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult CreateResult() { return new Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult(); }
    }

    /// <summary>Adds the result to the list.</summary>
    internal static partial class InstanceHolder0953
    {
        internal static void AddResult(System.Collections.Generic.List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> _Results, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result) { _Results.Add(_Result); }
    }

    /// <summary>The state the result starts from.</summary>
    internal static partial class SelfInstanceHolder086
    {
        internal static void SetStartPosition(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State) { _Result.StartState = _State; }
    }

    /// <summary>A snapshot of the interpretation state.</summary>
    internal static partial class InstanceHolder0404
    {
        internal static Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral GetPosition(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State) { return _State.GenerateSnapshotState(); }
    }

    /// <summary>The state the result ends in.</summary>
    internal static partial class LabelHolder
    {
        internal static void SetEndPosition(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult _Result, Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State) { _Result.EndState = _State; }
    }

    /// <summary>The last modal function of the channel (cleared with null), as in Joined/Core/Holders.Moves.Core.cs.</summary>
    internal static partial class InstanceHolder945
    {
        internal static void SetState(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataChannel _Channel, Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction _Function) { _Channel.LastModalFunction = _Function; }
    }
}
