using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;

namespace Singletons
{
    // Forwarding holders that the trajectory computer calls under the same names as the
    // interpreter, functions and macros of this assembly do. They are partial so that each side
    // declares the members it calls; the members here are the ones src/TrajectoryComputer/,
    // AxisRotator, MoveFunction.NewGeometryAndRtcpMovement and the trajectory compensator call.

    /// <summary>Square root (<see cref="Math.Sqrt"/>).</summary>
    internal static partial class InstanceHolder0083
    {
        internal static double Sqrt(double _Value) { return Math.Sqrt(_Value); }
        internal static double Evaluate(double _Value) { return Math.Sqrt(_Value); }
        internal static double Invoke(double _Value) { return Math.Sqrt(_Value); }
    }

    /// <summary>Arc cosine (<see cref="Math.Acos"/>).</summary>
    internal static partial class InstanceHolder0324
    {
        internal static double Invoke(double _Value) { return Math.Acos(_Value); }
    }

    /// <summary>Tangent (<see cref="Math.Tan"/>).</summary>
    internal static partial class InstanceHolder0603
    {
        internal static double Invert(double _Angle) { return Math.Tan(_Angle); }
    }

    /// <summary>Cosine (<see cref="Math.Cos"/>).</summary>
    internal static partial class InstanceHolder102
    {
        internal static double Cosine(double _Angle) { return Math.Cos(_Angle); }
    }

    /// <summary>Sine (<see cref="Math.Sin"/>).</summary>
    internal static partial class SingletonHolder23
    {
        internal static double Evaluate(double _Angle) { return Math.Sin(_Angle); }
    }

    /// <summary>Absolute value (<see cref="Math.Abs(double)"/>).</summary>
    internal static partial class PenRack
    {
        internal static double Abs(double _Value) { return Math.Abs(_Value); }
    }

    /// <summary>Logical negation.</summary>
    internal static partial class SelfHolder0052
    {
        internal static bool Negate(bool _Value) { return !_Value; }
    }

    /// <summary>Length of a text.</summary>
    internal static partial class SingletonHolder0212
    {
        internal static int GetLength(string _Text) { return _Text.Length; }
        internal static int Invoke(string _Text) { return _Text.Length; }
    }

    /// <summary>Ordinal equality of two texts.</summary>
    internal static partial class InstanceHolder992
    {
        internal static bool AreEqual(string _First, string _Second) { return string.Equals(_First, _Second); }
    }

    /// <summary>Advances an enumerator.</summary>
    internal static partial class InstanceHolder0964
    {
        internal static bool MoveNext<T>(IEnumerator<T> _Enumerator) { return _Enumerator.MoveNext(); }
    }

    /// <summary>Releases an enumerator.</summary>
    internal static partial class InstanceHolder794
    {
        internal static void DisposeEnumerator<T>(IEnumerator<T> _Enumerator) { _Enumerator.Dispose(); }
    }

    /// <summary>Number of movements of a list.</summary>
    internal static partial class SingletonHolder020
    {
        internal static int Size(List<Movement> _Movements) { return _Movements.Count; }
    }

    /// <summary>New circular movement.</summary>
    internal static partial class Holder81
    {
        internal static CircularMovement Create() { return new CircularMovement(); }
        internal static CircularMovement Invoke() { return new CircularMovement(); }
    }

    /// <summary>Segments of a movement, one per axis (<see cref="Movement.AxisSegments"/>).</summary>
    internal static partial class StaticHolder122
    {
        internal static IList<AxisSegment> Get(Movement _Movement) { return _Movement.AxisSegments; }
        internal static IList<AxisSegment> GetAxisSegments(Movement _Movement) { return _Movement.AxisSegments; }
        internal static IList<AxisSegment> Invoke(Movement _Movement) { return _Movement.AxisSegments; }
        internal static IList<AxisSegment> GetCoordinateSegments(Movement _Movement) { return _Movement.AxisSegments; }
    }

    /// <summary>Segments of the axes a movement does not use (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
    internal static partial class InstanceHolder064
    {
        internal static IList<AxisSegment> Get(Movement _Movement) { return _Movement.UnUsedAxisSegments; }
        internal static IList<AxisSegment> GetFallbackSegments(Movement _Movement) { return _Movement.UnUsedAxisSegments; }
        internal static IList<AxisSegment> Invoke(Movement _Movement) { return _Movement.UnUsedAxisSegments; }
        internal static IList<AxisSegment> GetSegments(Movement _Movement) { return _Movement.UnUsedAxisSegments; }
    }

    /// <summary>Adds a segment to a segment list.</summary>
    internal static partial class TokenHolder37
    {
        internal static void Invoke(IList<AxisSegment> _Segments, AxisSegment _Segment) { _Segments.Add(_Segment); }
        internal static void Add(IList<AxisSegment> _Segments, AxisSegment _Segment) { _Segments.Add(_Segment); }
    }

    /// <summary>Axis of a segment (<see cref="AxisSegment.Axis"/>).</summary>
    internal static partial class AxisNameAccessor
    {
        internal static Axis Extract(AxisSegment _Segment) { return _Segment.Axis; }
        internal static Axis Get(AxisSegment _Segment) { return _Segment.Axis; }
        internal static Axis GetAxis(AxisSegment _Segment) { return _Segment.Axis; }
        internal static Axis Invoke(AxisSegment _Segment) { return _Segment.Axis; }
        internal static Axis GetToken(AxisSegment _Segment) { return _Segment.Axis; }
    }

    /// <summary>Name of an axis.</summary>
    internal static partial class InstanceHolder345
    {
        internal static string Get(Axis _Axis) { return _Axis.Name; }
        internal static string GetName(Axis _Axis) { return _Axis.Name; }
        internal static string Invoke(Axis _Axis) { return _Axis.Name; }
        internal static string GetText(Axis _Axis) { return _Axis.Name; }
    }

    /// <summary>Direction of an axis (<see cref="Axis.Direction"/>).</summary>
    internal static partial class Steppe
    {
        internal static EnumAxisDirection Extract(Axis _Axis) { return _Axis.Direction; }
        internal static EnumAxisDirection Get(Axis _Axis) { return _Axis.Direction; }
    }

    /// <summary>End coordinate of a segment (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
    internal static partial class Slate
    {
        internal static AxisCoordinateValue Get(AxisSegment _Segment) { return _Segment.EndCoordinateValue; }
        internal static AxisCoordinateValue Invoke(AxisSegment _Segment) { return _Segment.EndCoordinateValue; }
    }

    /// <summary>Start coordinate of a segment (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
    internal static partial class InstanceHolder0643
    {
        internal static AxisCoordinateValue Get(AxisSegment _Segment) { return _Segment.StartCoordinateValue; }
        internal static AxisCoordinateValue GetTarget(AxisSegment _Segment) { return _Segment.StartCoordinateValue; }
        internal static AxisCoordinateValue Invoke(AxisSegment _Segment) { return _Segment.StartCoordinateValue; }
        internal static AxisCoordinateValue GetValueSegment(AxisSegment _Segment) { return _Segment.StartCoordinateValue; }
    }

    /// <summary>Programmed value of a coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
    internal static partial class SingletonHolder079
    {
        internal static double Get(AxisCoordinateValue _Value) { return _Value.ProgramCoordinate; }
        internal static double GetValue(AxisCoordinateValue _Value) { return _Value.ProgramCoordinate; }
        internal static double Invoke(AxisCoordinateValue _Value) { return _Value.ProgramCoordinate; }
        internal static double GetNumber(AxisCoordinateValue _Value) { return _Value.ProgramCoordinate; }
    }

    /// <summary>Machine value of a coordinate (<see cref="AxisCoordinateValue.MachineCoordinate"/>).</summary>
    internal static partial class InstanceHolder0402
    {
        internal static double Get(AxisCoordinateValue _Value) { return _Value.MachineCoordinate; }
    }

    /// <summary>Sets the programmed value of a coordinate.</summary>
    internal static partial class SingletonHolder0505
    {
        internal static void Invoke(AxisCoordinateValue _Value, double _Coordinate) { _Value.ProgramCoordinate = _Coordinate; }
        internal static void Set(AxisCoordinateValue _Value, double _Coordinate) { _Value.ProgramCoordinate = _Coordinate; }
        internal static void SetValue(AxisCoordinateValue _Value, double _Coordinate) { _Value.ProgramCoordinate = _Coordinate; }
    }

    /// <summary>Sets the machine value of a coordinate.</summary>
    internal static partial class StaticHolder0302
    {
        internal static void Invoke(AxisCoordinateValue _Value, double _Coordinate) { _Value.MachineCoordinate = _Coordinate; }
        internal static void Set(AxisCoordinateValue _Value, double _Coordinate) { _Value.MachineCoordinate = _Coordinate; }
    }

    /// <summary>Sets the end value of a segment (<see cref="AxisSegment.EndValue"/>).</summary>
    internal static partial class StaticHolder0772
    {
        internal static void Invoke(AxisSegment _Segment, double _Value) { _Segment.EndValue = _Value; }
    }

    /// <summary>Sets the start value of a segment (<see cref="AxisSegment.StartValue"/>).</summary>
    internal static partial class SelfHolder1072
    {
        internal static void Invoke(AxisSegment _Segment, double _Value) { _Segment.StartValue = _Value; }
    }

    /// <summary>Sets the generation type of an arc (<see cref="CircularMovement.ArcGenerationType"/>).</summary>
    internal static partial class SelfHolder0182
    {
        internal static void Apply(CircularMovement _Movement, EnumArcGenerationType _Type) { _Movement.ArcGenerationType = _Type; }
        internal static void SetArcGenerationType(CircularMovement _Movement, EnumArcGenerationType _Type) { _Movement.ArcGenerationType = _Type; }
    }

    /// <summary>Sets the turning direction of an arc (<see cref="CircularMovement.Direction"/>).</summary>
    internal static partial class StaticHolder0172
    {
        internal static void Apply(CircularMovement _Movement, EnumCircularDirection _Direction) { _Movement.Direction = _Direction; }
        internal static void SetCircularDirection(CircularMovement _Movement, EnumCircularDirection _Direction) { _Movement.Direction = _Direction; }
    }

    /// <summary>Sets the radius of an arc (<see cref="CircularMovement.Radius"/>).</summary>
    internal static partial class Cove
    {
        internal static void Apply(CircularMovement _Movement, double _Radius) { _Movement.Radius = _Radius; }
        internal static void SetRadius(CircularMovement _Movement, double _Radius) { _Movement.Radius = _Radius; }
    }

    /// <summary>Radius of an arc (<see cref="CircularMovement.Radius"/>).</summary>
    internal static partial class SingletonHolder0362
    {
        internal static double Apply(CircularMovement _Movement) { return _Movement.Radius; }
    }

    /// <summary>Feed of a movement (<see cref="Movement.Feed"/>).</summary>
    internal static partial class Bluff
    {
        internal static double Apply(Movement _Movement) { return _Movement.Feed; }
        internal static double Invoke(Movement _Movement) { return _Movement.Feed; }
    }

    /// <summary>Programmed axis values of a move function, by axis name (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
    internal static partial class StaticHolder052
    {
        internal static IDictionary<string, FunctionParameter<double>> Get(MoveFunction _Function) { return _Function.AxisValues; }
    }

    /// <summary>Whether an axis name is missing from a function's programmed values.</summary>
    internal static partial class InstanceHolder0276
    {
        internal static bool Get(IDictionary<string, FunctionParameter<double>> _Values, string _Name) { return !_Values.ContainsKey(_Name); }
    }

    /// <summary>Whether an axis name is missing from a function's programmed values.</summary>
    internal static partial class Sentinel51
    {
        internal static bool Get(IDictionary<string, FunctionParameter<double>> _Values, string _Name) { return !_Values.ContainsKey(_Name); }
    }
}
