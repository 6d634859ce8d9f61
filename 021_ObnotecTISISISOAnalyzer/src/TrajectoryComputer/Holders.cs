using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Singletons
{
    // Forwarding holders called only by the trajectory computer (src/TrajectoryComputer/),
    // AxisRotator and the trajectory compensator. Each forwards to the member its name, argument
    // and result types point to: vector arithmetic of Geometry.Vector, the components of
    // Geometry.AxisVector, list access, and the geometry routines of GeometryCalculator, Line,
    // LineSegment and TrajectoryCompensator.

    #region Scalars

    /// <summary>Arc sine (<see cref="Math.Asin"/>).</summary>
    internal static class BufferHolder
    {
        internal static double Invoke(double _Value) { return Math.Asin(_Value); }
    }

    /// <summary>Tangent (<see cref="Math.Tan"/>).</summary>
    internal static class Tangent
    {
        internal static double Evaluate(double _Angle) { return Math.Tan(_Angle); }
    }

    /// <summary>Smaller of two values (<see cref="Math.Min(double, double)"/>).</summary>
    internal static class Minimum
    {
        internal static double Min(double _First, double _Second) { return Math.Min(_First, _Second); }
    }

    /// <summary>Character of a text at an index.</summary>
    internal static class InstanceHolder523
    {
        internal static char CharAt(string _Text, int _Index) { return _Text[_Index]; }
        internal static char Invoke(string _Text, int _Index) { return _Text[_Index]; }
        internal static char GetChar(string _Text, int _Index) { return _Text[_Index]; }
    }

    #endregion

    #region Vector

    /// <summary>New vector from its coordinates.</summary>
    internal static class InstanceHolder0052
    {
        internal static Vector Create(double _X, double _Y, double _Z) { return new Vector(_X, _Y, _Z); }
        internal static Vector CreateVector(double _X, double _Y, double _Z) { return new Vector(_X, _Y, _Z); }
        internal static Vector Invoke(double _X, double _Y, double _Z) { return new Vector(_X, _Y, _Z); }
    }

    /// <summary>New zero vector.</summary>
    internal static class SingletonHolder1006
    {
        internal static Vector Create() { return new Vector(); }
        internal static Vector Invoke() { return new Vector(); }
    }

    /// <summary>Difference of two vectors.</summary>
    internal static class InstanceHolder0653
    {
        internal static Vector Create(Vector _First, Vector _Second) { return _First - _Second; }
        internal static Vector Invoke(Vector _First, Vector _Second) { return _First - _Second; }
        internal static Vector Subtract(Vector _First, Vector _Second) { return _First - _Second; }
    }

    /// <summary>Sum of two vectors.</summary>
    internal static class StaticHolder0702
    {
        internal static Vector Add(Vector _First, Vector _Second) { return _First + _Second; }
        internal static Vector Invoke(Vector _First, Vector _Second) { return _First + _Second; }
    }

    /// <summary>Vector scaled by a factor.</summary>
    internal static class InstanceHolder903
    {
        internal static Vector Invoke(Vector _Vector, double _Factor) { return _Vector * _Factor; }
        internal static Vector Multiply(Vector _Vector, double _Factor) { return _Vector * _Factor; }
    }

    /// <summary>Dot product of two vectors.</summary>
    internal static class InstanceHolder08
    {
        internal static double DotProduct(Vector _First, Vector _Second) { return _First * _Second; }
        internal static double Invoke(Vector _First, Vector _Second) { return _First * _Second; }
    }

    /// <summary>Cross product of two vectors.</summary>
    internal static class Kunzite
    {
        internal static Vector CrossProduct(Vector _First, Vector _Second) { return _First % _Second; }
        internal static Vector Invoke(Vector _First, Vector _Second) { return _First % _Second; }
    }

    /// <summary>Length of a vector (<see cref="Vector.Length"/>).</summary>
    internal static class SingletonHolder0662
    {
        internal static double Apply(Vector _Vector) { return _Vector.Length(); }
        internal static double Invoke(Vector _Vector) { return _Vector.Length(); }
        internal static double Length(Vector _Vector) { return _Vector.Length(); }
    }

    /// <summary>Normalizes a vector in place (<see cref="Vector.Normalize"/>).</summary>
    internal static class Sextant
    {
        internal static void Apply(Vector _Vector) { _Vector.Normalize(); }
        internal static void Normalize(Vector _Vector) { _Vector.Normalize(); }
    }

    /// <summary>Unit vector of the same direction (<see cref="Vector.Normalized"/>).</summary>
    internal static class SelfInstanceHolder101
    {
        internal static Vector Apply(Vector _Vector) { return _Vector.Normalized(); }
        internal static Vector Invoke(Vector _Vector) { return _Vector.Normalized(); }
    }

    /// <summary>Opposite vector.</summary>
    internal static class PlanarLength
    {
        internal static Vector Create(Vector _Vector) { return -_Vector; }
        internal static Vector Negate(Vector _Vector) { return -_Vector; }
        internal static Vector Invoke(Vector _Vector) { return -_Vector; }
    }

    /// <summary>Angle between two vectors (<see cref="GeometryCalculator.AngleCalc"/>).</summary>
    internal static class Wash
    {
        internal static double Angle(Vector _First, Vector _Second) { return GeometryCalculator.AngleCalc(_First, _Second); }
        internal static double Create(Vector _First, Vector _Second) { return GeometryCalculator.AngleCalc(_First, _Second); }
        internal static double Invoke(Vector _First, Vector _Second) { return GeometryCalculator.AngleCalc(_First, _Second); }
    }

    /// <summary>Vector rotated about an axis (<see cref="GeometryCalculator.Rotate(Vector, Vector, double)"/>).</summary>
    internal static class InstanceHolder355
    {
        internal static Vector Invoke(Vector _Axis, Vector _Vector, double _Angle) { return GeometryCalculator.Rotate(_Axis, _Vector, _Angle); }
        internal static Vector Rotate(Vector _Axis, Vector _Vector, double _Angle) { return GeometryCalculator.Rotate(_Axis, _Vector, _Angle); }
    }

    /// <summary>Equality of two vectors.</summary>
    internal static class InstanceHolder695
    {
        internal static bool AreEqual(Vector _First, Vector _Second) { return _First == _Second; }
        internal static bool Create(Vector _First, Vector _Second) { return _First == _Second; }
        internal static bool Invoke(Vector _First, Vector _Second) { return _First == _Second; }
    }

    /// <summary>Inequality of two vectors.</summary>
    internal static class SingletonHolder0405
    {
        internal static bool Invoke(Vector _First, Vector _Second) { return _First != _Second; }
    }

    /// <summary>X coordinate of a vector.</summary>
    internal static class SingletonHolder82
    {
        internal static double Get(Vector _Vector) { return _Vector.CoordinateX; }
        internal static double GetX(Vector _Vector) { return _Vector.CoordinateX; }
    }

    /// <summary>Y coordinate of a vector.</summary>
    internal static class Holder100
    {
        internal static double Get(Vector _Vector) { return _Vector.CoordinateY; }
        internal static double GetY(Vector _Vector) { return _Vector.CoordinateY; }
    }

    /// <summary>Z coordinate of a vector.</summary>
    internal static class Sentinel122
    {
        internal static double Get(Vector _Vector) { return _Vector.CoordinateZ; }
    }

    /// <summary>New empty list of points.</summary>
    internal static class InstanceHolder0164
    {
        internal static List<Vector> Create() { return new List<Vector>(); }
    }

    /// <summary>Point of a list at an index.</summary>
    internal static class Holder113
    {
        internal static Vector Apply(List<Vector> _Points, int _Index) { return _Points[_Index]; }
        internal static Vector GetAt(List<Vector> _Points, int _Index) { return _Points[_Index]; }
    }

    /// <summary>Replaces the point of a list at an index.</summary>
    internal static class Yoke
    {
        internal static void SetAt(List<Vector> _Points, int _Index, Vector _Point) { _Points[_Index] = _Point; }
    }

    #endregion

    #region AxisVector

    /// <summary>X coordinate of an axis vector.</summary>
    internal static class InstanceHolder0886
    {
        internal static double Get(AxisVector _Vector) { return _Vector.CoordinateX; }
        internal static double GetX(AxisVector _Vector) { return _Vector.CoordinateX; }
        internal static double Invoke(AxisVector _Vector) { return _Vector.CoordinateX; }
        internal static double GetComponent(AxisVector _Vector) { return _Vector.CoordinateX; }
    }

    /// <summary>Y coordinate of an axis vector.</summary>
    internal static class SingletonHolder43
    {
        internal static double Get(AxisVector _Vector) { return _Vector.CoordinateY; }
        internal static double GetY(AxisVector _Vector) { return _Vector.CoordinateY; }
        internal static double Invoke(AxisVector _Vector) { return _Vector.CoordinateY; }
        internal static double GetComponent(AxisVector _Vector) { return _Vector.CoordinateY; }
    }

    /// <summary>Z coordinate of an axis vector.</summary>
    internal static class InstanceHolder0223
    {
        internal static double Get(AxisVector _Vector) { return _Vector.CoordinateZ; }
        internal static double GetZ(AxisVector _Vector) { return _Vector.CoordinateZ; }
        internal static double Invoke(AxisVector _Vector) { return _Vector.CoordinateZ; }
        internal static double GetComponent(AxisVector _Vector) { return _Vector.CoordinateZ; }
    }

    /// <summary>C coordinate (fourth axis) of an axis vector.</summary>
    internal static class StaticHolder0492
    {
        internal static double Get(AxisVector _Vector) { return _Vector.CoordinateC; }
        internal static double GetFourthAxis(AxisVector _Vector) { return _Vector.CoordinateC; }
        internal static double Invoke(AxisVector _Vector) { return _Vector.CoordinateC; }
        internal static double GetComponent(AxisVector _Vector) { return _Vector.CoordinateC; }
    }

    /// <summary>A coordinate of an axis vector.</summary>
    internal static class SingletonHolder0315
    {
        internal static double Get(AxisVector _Vector) { return _Vector.CoordinateA; }
        internal static double Invoke(AxisVector _Vector) { return _Vector.CoordinateA; }
        internal static double GetComponent(AxisVector _Vector) { return _Vector.CoordinateA; }
    }

    /// <summary>B coordinate of an axis vector.</summary>
    internal static class StaticHolder038
    {
        internal static double Get(AxisVector _Vector) { return _Vector.CoordinateB; }
        internal static double GetFifthAxis(AxisVector _Vector) { return _Vector.CoordinateB; }
        internal static double Invoke(AxisVector _Vector) { return _Vector.CoordinateB; }
        internal static double GetComponent(AxisVector _Vector) { return _Vector.CoordinateB; }
    }

    /// <summary>New axis vector, in the constructor's order X, Y, Z, C, A, B.</summary>
    internal static class AxisVectorFactory
    {
        internal static AxisVector Create(double _X, double _Y, double _Z, double _C, double _A, double _B) { return new AxisVector(_X, _Y, _Z, _C, _A, _B); }
        internal static AxisVector Invoke(double _X, double _Y, double _Z, double _C, double _A, double _B) { return new AxisVector(_X, _Y, _Z, _C, _A, _B); }
    }

    /// <summary>Equality of two axis vectors.</summary>
    internal static class AxisVectorEquality
    {
        internal static bool Invoke(AxisVector _First, AxisVector _Second) { return _First == _Second; }
    }

    /// <summary>Inequality of two axis vectors.</summary>
    internal static class InstanceHolder255
    {
        internal static bool Invoke(AxisVector _First, AxisVector _Second) { return _First != _Second; }
    }

    /// <summary>New zero axis vector.</summary>
    internal static class InstanceHolder0217
    {
        internal static AxisVector Invoke() { return new AxisVector(); }
    }

    /// <summary>New empty list of axis vectors.</summary>
    internal static class SelfHolder1112
    {
        internal static List<AxisVector> Invoke() { return new List<AxisVector>(); }
    }

    /// <summary>Axis vector of a list at an index.</summary>
    internal static class Holder122
    {
        internal static AxisVector Apply(List<AxisVector> _Vectors, int _Index) { return _Vectors[_Index]; }
    }

    /// <summary>New empty list of indexes.</summary>
    internal static class SingletonHolder082
    {
        internal static List<int> Create() { return new List<int>(); }
    }

    /// <summary>Index of a list at a position.</summary>
    internal static class SelfHolder1182
    {
        internal static int ValueAt(List<int> _Indexes, int _Position) { return _Indexes[_Position]; }
    }

    #endregion

    #region Movements

    /// <summary>New empty list of movements.</summary>
    internal static class TokenHolder96
    {
        internal static List<Movement> Create() { return new List<Movement>(); }
    }

    /// <summary>Copy of a list of movements.</summary>
    internal static class Relay
    {
        internal static List<Movement> Copy(IEnumerable<Movement> _Movements) { return new List<Movement>(_Movements); }
    }

    /// <summary>Movement of a list at an index.</summary>
    internal static class Lagoon
    {
        internal static Movement Mask(IList<Movement> _Movements, int _Index) { return _Movements[_Index]; }
    }

    /// <summary>Movement of a list at an index.</summary>
    internal static class Sentinel47
    {
        internal static Movement Apply(IList<Movement> _Movements, int _Index) { return _Movements[_Index]; }
    }

    /// <summary>Adds a movement to a list.</summary>
    internal static class SelfHolder0572
    {
        internal static void Add(List<Movement> _Movements, Movement _Movement) { _Movements.Add(_Movement); }
    }

    /// <summary>Removes the movement of a list at an index.</summary>
    internal static class SingletonHolder35
    {
        internal static void Apply(List<Movement> _Movements, int _Index) { _Movements.RemoveAt(_Index); }
        internal static void RemoveAt(List<Movement> _Movements, int _Index) { _Movements.RemoveAt(_Index); }
    }

    /// <summary>Index of a movement in a list.</summary>
    internal static class IndexHolder
    {
        internal static int IndexOf(List<Movement> _Movements, Movement _Movement) { return _Movements.IndexOf(_Movement); }
    }

    /// <summary>Enumerator over a list of movements.</summary>
    internal static class InstanceHolder0662
    {
        internal static List<Movement>.Enumerator OpenEnumerator(List<Movement> _Movements) { return _Movements.GetEnumerator(); }
    }

    /// <summary>Advances a movement list enumerator.</summary>
    internal static class SelfInstanceHolder080
    {
        internal static bool AdvanceRef(ref List<Movement>.Enumerator _Enumerator) { return _Enumerator.MoveNext(); }
    }

    /// <summary>Current movement of a movement list enumerator.</summary>
    internal static class SingletonHolder116
    {
        internal static Movement ReadCurrentRef(ref List<Movement>.Enumerator _Enumerator) { return _Enumerator.Current; }
    }

    /// <summary>Copy of a movement (<see cref="Movement.Clone"/>).</summary>
    internal static class MovementCaster
    {
        internal static object Apply(Movement _Movement) { return _Movement.Clone(); }
        internal static object Invoke(Movement _Movement) { return _Movement.Clone(); }
    }

    /// <summary>New linear movement.</summary>
    internal static class PolicyHolder
    {
        internal static Movement Invoke() { return new LinearMovement(); }
    }

    /// <summary>Copies the common data of one movement onto another (<see cref="Movement.CloneBase"/>).</summary>
    internal static class InstanceHolder0972
    {
        internal static void Apply(Movement _Source, Movement _Target) { _Source.CloneBase(_Target); }
        internal static void Invoke(Movement _Source, Movement _Target) { _Source.CloneBase(_Target); }
    }

    /// <summary>Sets the feed of a movement (<see cref="Movement.Feed"/>).</summary>
    internal static class Lantern2
    {
        internal static void Apply(Movement _Movement, double _Feed) { _Movement.Feed = _Feed; }
        internal static void Invoke(Movement _Movement, double _Feed) { _Movement.Feed = _Feed; }
    }

    /// <summary>Interpolation plane of a movement (<see cref="Movement.InterpolationPlane"/>).</summary>
    internal static class InstanceHolder0266
    {
        internal static EnumISOPlane Apply(Movement _Movement) { return _Movement.InterpolationPlane; }
        internal static EnumISOPlane Get(Movement _Movement) { return _Movement.InterpolationPlane; }
        internal static EnumISOPlane GetPlane(Movement _Movement) { return _Movement.InterpolationPlane; }
    }

    /// <summary>Inclined plane of a movement (<see cref="Movement.InclinedPlane"/>).</summary>
    internal static class StaticHolder0392
    {
        internal static InclinedPlaneActive Get(Movement _Movement) { return _Movement.InclinedPlane; }
    }

    /// <summary>Function that produced a movement (<see cref="MachineAction.Function"/>).</summary>
    internal static class StaticHolder1212
    {
        internal static object Get(Movement _Movement) { return _Movement.Function; }
    }

    /// <summary>Tool compensation of a movement (<see cref="Movement.ToolCompensation"/>).</summary>
    internal static class CompensationExtractor
    {
        internal static EnumToolCompensation Extract(Movement _Movement) { return _Movement.ToolCompensation; }
    }

    /// <summary>Whether a movement is a rapid move (<see cref="Movement.IsRapidMove"/>).</summary>
    internal static class Holder87
    {
        internal static bool Extract(Movement _Movement) { return _Movement.IsRapidMove; }
    }

    /// <summary>Turning direction of an arc (<see cref="CircularMovement.Direction"/>).</summary>
    internal static class InstanceHolder0753
    {
        internal static EnumCircularDirection Apply(CircularMovement _Movement) { return _Movement.Direction; }
        internal static EnumCircularDirection GetDirection(CircularMovement _Movement) { return _Movement.Direction; }
    }

    /// <summary>Generation type of an arc (<see cref="CircularMovement.ArcGenerationType"/>).</summary>
    internal static class DefaultHolder43
    {
        internal static EnumArcGenerationType Apply(CircularMovement _Movement) { return _Movement.ArcGenerationType; }
        internal static EnumArcGenerationType GetMode(CircularMovement _Movement) { return _Movement.ArcGenerationType; }
    }

    /// <summary>Position of a machine action in its sequence (<see cref="MachineAction.Position"/>).</summary>
    internal static class Iris
    {
        internal static int Extract(MachineAction _Action) { return _Action.Position; }
    }

    /// <summary>Movement an interpolated position belongs to (<see cref="InterpolatedPosition.Movement"/>).</summary>
    internal static class InstanceHolder0204
    {
        internal static Movement Extract(InterpolatedPosition _Position) { return _Position.Movement; }
    }

    /// <summary>Whether there is a movement.</summary>
    internal static partial class SingletonHolder0704
    {
        internal static bool Extract(Movement _Movement) { return _Movement != null; }
    }

    /// <summary>Number of actions of a group of actions.</summary>
    internal static class InstanceHolder0817
    {
        internal static int Get(ref KeyValuePair<int, List<MachineAction>> _Group) { return _Group.Value.Count; }
    }

    /// <summary>Actions of a group of actions.</summary>
    internal static class InstanceHolder1179
    {
        internal static List<MachineAction> Get(ref KeyValuePair<int, List<MachineAction>> _Group) { return _Group.Value; }
    }

    /// <summary>Name of the axis of an interpolated axis result.</summary>
    internal static class SelfHolder0192
    {
        internal static string Get(ref KeyValuePair<string, AxisResult> _Axis) { return _Axis.Key; }
    }

    #endregion

    #region Segments

    /// <summary>Enumerator over segments.</summary>
    internal static class SingletonHolder1165
    {
        internal static IEnumerator<AxisSegment> Get(IEnumerable<AxisSegment> _Segments) { return _Segments.GetEnumerator(); }
        internal static IEnumerator<AxisSegment> GetEnumerator(IEnumerable<AxisSegment> _Segments) { return _Segments.GetEnumerator(); }
        internal static IEnumerator<AxisSegment> Invoke(IEnumerable<AxisSegment> _Segments) { return _Segments.GetEnumerator(); }
    }

    /// <summary>Current segment of a segment enumerator.</summary>
    internal static class EnumeratorCurrentSegment
    {
        internal static AxisSegment Get(IEnumerator<AxisSegment> _Enumerator) { return _Enumerator.Current; }
        internal static AxisSegment GetCurrent(IEnumerator<AxisSegment> _Enumerator) { return _Enumerator.Current; }
        internal static AxisSegment Invoke(IEnumerator<AxisSegment> _Enumerator) { return _Enumerator.Current; }
    }

    /// <summary>Segment of a list at an index.</summary>
    internal static class InstanceHolder1134
    {
        internal static AxisSegment Invoke(IList<AxisSegment> _Segments, int _Index) { return _Segments[_Index]; }
        internal static AxisSegment ElementAt(IList<AxisSegment> _Segments, int _Index) { return _Segments[_Index]; }
    }

    /// <summary>Index of a segment in a list.</summary>
    internal static class Sentinel89
    {
        internal static int IndexOf(IList<AxisSegment> _Segments, AxisSegment _Segment) { return _Segments.IndexOf(_Segment); }
        internal static int Invoke(IList<AxisSegment> _Segments, AxisSegment _Segment) { return _Segments.IndexOf(_Segment); }
    }

    /// <summary>Inserts a segment into a list at an index.</summary>
    internal static class Basin
    {
        internal static void Insert(IList<AxisSegment> _Segments, int _Index, AxisSegment _Segment) { _Segments.Insert(_Index, _Segment); }
        internal static void Invoke(IList<AxisSegment> _Segments, int _Index, AxisSegment _Segment) { _Segments.Insert(_Index, _Segment); }
    }

    /// <summary>Removes a segment from a list.</summary>
    internal static class InstanceHolder58
    {
        internal static bool Invoke(IList<AxisSegment> _Segments, AxisSegment _Segment) { return _Segments.Remove(_Segment); }
    }

    /// <summary>Removes the segment of a list at an index.</summary>
    internal static class InstanceHolder0306
    {
        internal static void RemoveAt(IList<AxisSegment> _Segments, int _Index) { _Segments.RemoveAt(_Index); }
    }

    /// <summary>Inserts a segment into a list at an index.</summary>
    internal static class SingletonHolder061
    {
        internal static void Insert(IList<AxisSegment> _Segments, int _Index, AxisSegment _Segment) { _Segments.Insert(_Index, _Segment); }
    }

    /// <summary>Copy of a segment (<see cref="AxisSegment.Clone"/>).</summary>
    internal static class TokenHolder11
    {
        internal static object Clone(AxisSegment _Segment) { return _Segment.Clone(); }
        internal static object Invoke(AxisSegment _Segment) { return _Segment.Clone(); }
    }

    /// <summary>Start value of a segment (<see cref="AxisSegment.StartValue"/>).</summary>
    internal static class InstanceHolder98
    {
        internal static double GetValue(AxisSegment _Segment) { return _Segment.StartValue; }
    }

    /// <summary>First segment of a plane's segment triple.</summary>
    internal static class TokenHolder58
    {
        internal static AxisSegment Get(Tuple<AxisSegment, AxisSegment, AxisSegment> _Segments) { return _Segments.Item1; }
    }

    /// <summary>Second segment of a plane's segment triple.</summary>
    internal static class SingletonHolder0755
    {
        internal static AxisSegment Get(Tuple<AxisSegment, AxisSegment, AxisSegment> _Segments) { return _Segments.Item2; }
    }

    /// <summary>New segment.</summary>
    internal static class SegmentProvider
    {
        internal static AxisSegment GetSegment() { return new AxisSegment(); }
    }

    #endregion

    /// <summary>Incremental name of an axis (<see cref="Axis.IncrementalName"/>).</summary>
    internal static class EncoderHolder
    {
        internal static string Get(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis _Axis) { return _Axis.IncrementalName; }
    }

    #region Lines, segments, arcs

    /// <summary>New segment between two points.</summary>
    internal static class LineSegmentFactory
    {
        internal static LineSegment Invoke(Vector _First, Vector _Second) { return new LineSegment(_First, _Second); }
    }

    /// <summary>Direction of a segment (<see cref="LineSegment.GetDirection"/>).</summary>
    internal static class CodecHolder
    {
        internal static Vector Apply(LineSegment _Segment) { return _Segment.GetDirection(); }
    }

    /// <summary>Whether a point lies on a segment (<see cref="LineSegment.IsPointOnSegment"/>).</summary>
    internal static class SpellDictionary
    {
        internal static bool Apply(LineSegment _Segment, Vector _Point) { return _Segment.IsPointOnSegment(_Point); }
    }

    /// <summary>New line through a point along a direction.</summary>
    internal static class Sentinel119
    {
        internal static Line Invoke(Vector _Origin, Vector _Direction) { return new Line(_Origin, _Direction); }
    }

    /// <summary>Direction of a line (<see cref="Line.Direction"/>).</summary>
    internal static class SelfHolder0782
    {
        internal static Vector Apply(Line _Line) { return _Line.Direction; }
    }

    /// <summary>Projection of a point onto a line (<see cref="Line.GetProjPoint"/>).</summary>
    internal static class SingletonHolder0835
    {
        internal static Vector Apply(Line _Line, Vector _Point) { return _Line.GetProjPoint(_Point); }
    }

    /// <summary>Intersection of two lines (<see cref="Line.GetIntersectionPoint(Line, ref Vector)"/>).</summary>
    internal static class InstanceHolder0084
    {
        internal static int Apply(Line _First, Line _Second, ref Vector _Intersection) { return _First.GetIntersectionPoint(_Second, ref _Intersection); }
    }

    /// <summary>New plane through a point with a normal.</summary>
    internal static class InstanceHolder0243
    {
        internal static Plane Invoke(Vector _Origin, Vector _Normal) { return new Plane(_Origin, _Normal); }
    }

    /// <summary>Distance of a point to a segment (<see cref="GeometryCalculator.PointLineDistance(Vector, LineSegment, bool, ref double, ref Vector)"/>).</summary>
    internal static class InstanceHolder876
    {
        internal static double Invoke(Vector _Point, LineSegment _Segment, bool _Normalized, ref double _Scalar, ref Vector _Projection)
        {
            return GeometryCalculator.PointLineDistance(_Point, _Segment, _Normalized, ref _Scalar, ref _Projection);
        }
    }

    /// <summary>Intersections of two circles (<see cref="GeometryCalculator.IntersectionBtwCircles"/>).</summary>
    internal static class InstanceHolder955
    {
        internal static List<Vector> Invoke(Vector _FirstCenter, double _FirstRadius, Vector _SecondCenter, double _SecondRadius, Vector _Axis)
        {
            return GeometryCalculator.IntersectionBtwCircles(_FirstCenter, _FirstRadius, _SecondCenter, _SecondRadius, _Axis);
        }
    }

    /// <summary>Whether the arc between two tangents is the shortest one (<see cref="GeometryCalculator.IsShortestArc"/>).</summary>
    internal static class InstanceHolder34
    {
        internal static bool Check(Vector _FirstTangent, Vector _SecondTangent, Vector _PlaneNormal, bool _Clockwise) { return GeometryCalculator.IsShortestArc(_FirstTangent, _SecondTangent, _PlaneNormal, _Clockwise); }
        internal static bool Invoke(Vector _FirstTangent, Vector _SecondTangent, Vector _PlaneNormal, bool _Clockwise) { return GeometryCalculator.IsShortestArc(_FirstTangent, _SecondTangent, _PlaneNormal, _Clockwise); }
    }

    /// <summary>Whether a point lies on an arc (<see cref="GeometryCalculator.IsPointOnArc"/>).</summary>
    internal static class InstanceHolder885
    {
        internal static bool Invoke(Vector _Point, Vector _Center, Vector _StartPoint, Vector _EndPoint, Vector _Axis, bool _CCW, bool _ShortestArc)
        {
            return GeometryCalculator.IsPointOnArc(_Point, _Center, _StartPoint, _EndPoint, _Axis, _CCW, _ShortestArc);
        }
    }

    /// <summary>Points of an Euler spiral (<see cref="GeometryCalculator.EulerSpiral"/>).</summary>
    internal static class InstanceHolder335
    {
        internal static List<Vector> GeneratePoints(double _End, double _Factor, double _Tolerance) { return GeometryCalculator.EulerSpiral(_End, _Factor, _Tolerance); }
    }

    /// <summary>Fresnel integrals (<see cref="GeometryCalculator.FresnelIntegral"/>).</summary>
    internal static class InstanceHolder743
    {
        internal static void Resolve(double _X, ref double _C, ref double _S) { GeometryCalculator.FresnelIntegral(_X, ref _C, ref _S); }
    }

    /// <summary>Offset direction of a compensation quadrant (<see cref="TrajectoryCompensator.CompensationDirection"/>).</summary>
    internal static class SelfInstanceHolder091
    {
        internal static Vector Invoke(int _Quadrant) { return TrajectoryCompensator.CompensationDirection(_Quadrant); }
    }

    /// <summary>Crossings of a segment with movements (<see cref="TrajectoryCompensator.IntersectionOfLineSegmentAndMovements(LineSegment, List{Movement}, int, ref List{AxisVector}, ref List{int})"/>).</summary>
    internal static class InstanceHolder913
    {
        internal static bool Invoke(LineSegment _Segment, List<Movement> _Movements, int _PlaneIdx, ref List<AxisVector> _IntPoints, ref List<int> _Positions)
        {
            return TrajectoryCompensator.IntersectionOfLineSegmentAndMovements(_Segment, _Movements, _PlaneIdx, ref _IntPoints, ref _Positions);
        }
    }

    /// <summary>Crossings of an arc with movements (<see cref="TrajectoryCompensator.IntersectionOfArcAndMovements"/>).</summary>
    internal static class InstanceHolder0905
    {
        internal static bool Invoke(Vector _Center, Vector _StartPoint, Vector _EndPoint, int _PlaneIdx, Vector _ArcAxis, bool _CCW, List<Movement> _Movements, ref List<AxisVector> _IntPoints, ref List<int> _Positions)
        {
            return TrajectoryCompensator.IntersectionOfArcAndMovements(_Center, _StartPoint, _EndPoint, _PlaneIdx, _ArcAxis, _CCW, _Movements, ref _IntPoints, ref _Positions);
        }
    }

    #endregion
}
