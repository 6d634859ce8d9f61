using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Singletons
{
    // The same holders, under the other method names some core files call them by (Call, CallStatic, Get ...): each
    // forwards to the holder's method of the same parameter types.

    // The same holders, under the other method names some core files call them by (Call, CallStatic, Get ...): each
    // forwards to the holder's method of the same parameter types.

    // The same holders, under the other method names some core files call them by (Call, CallStatic, Get ...): each
    // forwards to the holder's method of the same parameter types.

    internal static partial class InstanceHolder10111
    {
        internal static EnumISOPlane Call(InterpretationDataChannel _Channel) { return Invoke(_Channel); }
    }

    internal static partial class StaticHolder122
    {
        internal static IList<AxisSegment> Call(Movement _Movement) { return Get(_Movement); }
    }

    internal static partial class Slate
    {
        internal static AxisCoordinateValue Call(AxisSegment _Segment) { return Get(_Segment); }
    }

    internal static partial class SingletonHolder079
    {
        internal static double Call(AxisCoordinateValue _Value) { return Get(_Value); }
    }

    internal static partial class InstanceHolder0643
    {
        internal static AxisCoordinateValue Call(AxisSegment _Segment) { return Get(_Segment); }
    }

    internal static partial class SingletonHolder0362
    {
        internal static double Call(CircularMovement _Movement) { return Invoke(_Movement); }
    }

    internal static partial class InstanceHolder0083
    {
        internal static double CallStatic(double _Value) { return Sqrt(_Value); }
    }

    internal static partial class SingletonHolder72
    {
        internal static bool Call(MachineDefinition _Machine) { return Apply(_Machine); }
    }

    internal static partial class SelfHolder0892
    {
        internal static List<InterpreterException> Call(InterpreterResult _Result) { return Invoke(_Result); }
    }

    internal static partial class SingletonHolder0895
    {
        internal static FunctionParameter<double> CallStatic(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Function) { return Invoke(_Function); }
    }

    internal static partial class SingletonHolder0823
    {
        internal static CodeElement Call(FunctionParameter _Parameter) { return Invoke(_Parameter); }
    }

    internal static partial class Holder51
    {
        internal static InterpreterException CallStatic(string _Message, object[] _Values) { return Invoke(_Message, _Values); }
    }

    internal static partial class InstanceHolder562
    {
        internal static void Call(InterpreterException _Exception, Block _Block) { Invoke(_Exception, _Block); }
    }

    internal static partial class DefaultHolder94
    {
        internal static void Call(InterpreterException _Exception, CodeElement _CodeElement) { Invoke(_Exception, _CodeElement); }
    }

    internal static partial class ExceptionListAdder
    {
        internal static void Call(List<InterpreterException> _Exceptions, InterpreterException _Exception) { Invoke(_Exceptions, _Exception); }
    }

    internal static partial class InstanceHolder0286
    {
        internal static List<InterpreterException> Call(InterpreterResult _Result) { return Invoke(_Result); }
    }

    internal static partial class Cove
    {
        internal static void Call(CircularMovement _Movement, double _Radius) { Invoke(_Movement, _Radius); }
    }
}
