using System;

using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ISOAnalyzer;
using TISIS.Generator.Data;
using TISIS.Generator.Exception;

namespace Singletons
{
    /// <summary>Channel number of a program channel.</summary>
    internal static partial class ValueHolder063
    {
        internal static int Get(ProgramChannel _Channel) { return _Channel.ChannelNumber; }
    }

    /// <summary>Channel of an analyzer channel result.</summary>
    internal static partial class SingletonHolder11912
    {
        internal static int Get(ISOAnalyzerChannelResult _Result) { return _Result.Channel; }
    }

    /// <summary>Program channel an editor shows.</summary>
    internal static partial class InstanceHolder1188
    {
        internal static ProgramChannel Get(ProgramEditor _Editor) { return _Editor.ProgramChannel; }
    }

    /// <summary>Channel a generator error belongs to.</summary>
    internal static partial class SingletonHolder13517
    {
        internal static int Get(GeneratorException _Error) { return _Error.Channel; }
    }

    /// <summary>Identifier of an operation.</summary>
    internal static partial class SingletonHolder11316
    {
        internal static Guid Get(Operation _Operation) { return _Operation.Id; }
    }

    /// <summary>Equality of two identifiers.</summary>
    internal static partial class SingletonHolder23
    {
        internal static bool Invoke(Guid _First, Guid _Second) { return _First == _Second; }
    }

    /// <summary>Value of a spindle position.</summary>
    internal static partial class InstanceHolder0854
    {
        internal static double Get(SpindlePosition _Position) { return _Position.Value; }
    }

    /// <summary>Value of a spindle position.</summary>
    internal static partial class InstanceHolder0072
    {
        internal static double Get(SpindlePosition _Position) { return _Position.Value; }
    }

    /// <summary>Absolute value.</summary>
    internal static partial class SingletonHolder09915
    {
        internal static double Invoke(double _Value) { return Math.Abs(_Value); }
    }
}
