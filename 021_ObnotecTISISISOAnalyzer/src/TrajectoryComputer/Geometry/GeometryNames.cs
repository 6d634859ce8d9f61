using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    /// <summary>
    /// The trajectory computer names the members of its geometry classes (Vector, AxisVector,
    /// Line, LineSegment, Plane) by several names; these join each name to the declared member.
    /// </summary>
    internal static class GeometryNames
    {
        extension(Vector _Vector)
        {
            /// <summary>X coordinate (<see cref="Vector.CoordinateX"/>).</summary>
            public double X { get { return _Vector.CoordinateX; } set { _Vector.CoordinateX = value; } }

            /// <summary>Y coordinate (<see cref="Vector.CoordinateY"/>).</summary>
            public double Y { get { return _Vector.CoordinateY; } set { _Vector.CoordinateY = value; } }

            /// <summary>Z coordinate (<see cref="Vector.CoordinateZ"/>).</summary>
            public double Z { get { return _Vector.CoordinateZ; } set { _Vector.CoordinateZ = value; } }

            /// <summary>X coordinate (<see cref="Vector.CoordinateX"/>).</summary>
            public double vx { get { return _Vector.CoordinateX; } set { _Vector.CoordinateX = value; } }

            /// <summary>Y coordinate (<see cref="Vector.CoordinateY"/>).</summary>
            public double vy { get { return _Vector.CoordinateY; } set { _Vector.CoordinateY = value; } }

            /// <summary>Z coordinate (<see cref="Vector.CoordinateZ"/>).</summary>
            public double vz { get { return _Vector.CoordinateZ; } set { _Vector.CoordinateZ = value; } }

            /// <summary>Length (<see cref="Vector.Length"/>).</summary>
            public double Magnitude { get { return _Vector.Length(); } }

            public double GetX() { return _Vector.CoordinateX; }

            public double GetY() { return _Vector.CoordinateY; }

            public double GetZ() { return _Vector.CoordinateZ; }

            public void SetX(double _Value) { _Vector.CoordinateX = _Value; }

            public void SetY(double _Value) { _Vector.CoordinateY = _Value; }

            public void SetZ(double _Value) { _Vector.CoordinateZ = _Value; }

            /// <summary>Length (<see cref="Vector.Length"/>).</summary>
            public double GetLength() { return _Vector.Length(); }

            /// <summary>Length (<see cref="Vector.Length"/>).</summary>
            public double Norm() { return _Vector.Length(); }

            /// <summary>Unit vector of the same direction (<see cref="Vector.Normalized"/>).</summary>
            public Vector GetNormalized() { return _Vector.Normalized(); }

            /// <summary>Unit vector of the same direction (<see cref="Vector.Normalized"/>).</summary>
            public Vector AutoScale() { return _Vector.Normalized(); }

            /// <summary>Unit vector of the same direction (<see cref="Vector.Normalized"/>).</summary>
            public Vector ShareNormalize() { return _Vector.Normalized(); }

            /// <summary>Normalizes this vector (<see cref="Vector.Normalize"/>).</summary>
            public void NormalizeInPlace() { _Vector.Normalize(); }

            public Vector Add(Vector _Other) { return _Vector + _Other; }

            public Vector Subtract(Vector _Other) { return _Vector - _Other; }

            public Vector Multiply(double _Factor) { return _Vector * _Factor; }

            /// <summary>Cross product with another vector.</summary>
            public Vector CrossProduct(Vector _Other) { return _Vector % _Other; }

            /// <summary>Whether the two points coincide (<see cref="Vector.op_Equality"/>).</summary>
            public bool IsSameLocation(Vector _Other) { return _Vector == _Other; }
        }

    }

    /// <summary>
    /// Static names of the geometry classes (kept apart from <see cref="GeometryNames"/>, whose
    /// instance names would clash with them).
    /// </summary>
    internal static class GeometryStaticNames
    {
        extension(Vector)
        {
            /// <summary>Dot product.</summary>
            public static double Dot(Vector _First, Vector _Second) { return _First * _Second; }

            /// <summary>Dot product.</summary>
            public static double DotProduct(Vector _First, Vector _Second) { return _First * _Second; }

            /// <summary>Cross product.</summary>
            public static Vector Cross(Vector _First, Vector _Second) { return _First % _Second; }

            /// <summary>Cross product.</summary>
            public static Vector CrossProduct(Vector _First, Vector _Second) { return _First % _Second; }

            /// <summary>Distance between two points.</summary>
            public static double Distance(Vector _First, Vector _Second) { return (_First - _Second).Length(); }

            /// <summary>Rotation about an axis (<see cref="GeometryCalculator.Rotate(Vector, Vector, double)"/>).</summary>
            public static Vector Rotate(Vector _Axis, Vector _Vector, double _Angle) { return GeometryCalculator.Rotate(_Axis, _Vector, _Angle); }

            /// <summary>Angle from the first to the second vector, signed by the reference axis (<see cref="GeometryCalculator.RotAngleCalc"/>).</summary>
            public static double SignedAngle(Vector _First, Vector _Second, Vector _Axis) { return GeometryCalculator.RotAngleCalc(_First, _Second, _Axis); }

            /// <summary>
            /// Angle from the first to the second vector turning anticlockwise about the axis,
            /// in [0, 2π) (<see cref="GeometryCalculator.RotAngleCalc"/>).
            /// </summary>
            public static double AngleBetweenVectorsAnticlockwise(Vector _First, Vector _Second, Vector _Axis)
            {
                double l_Angle = GeometryCalculator.RotAngleCalc(_First, _Second, _Axis);
                return l_Angle < 0 ? l_Angle + 2 * Math.PI : l_Angle;
            }

            /// <summary>Vectors stepping from one direction to another (<see cref="GeometryCalculator.InterpolateBtwVectors"/>).</summary>
            public static List<Vector> GetMovingVectors(Vector _Start, Vector _End, double _Step) { return GeometryCalculator.InterpolateBtwVectors(_Start, _End, _Step); }
        }

    }

    internal static partial class GeometryNamesAxis
    {
        extension(AxisVector _Vector)
        {
            public double X { get { return _Vector.CoordinateX; } set { _Vector.CoordinateX = value; } }

            public double Y { get { return _Vector.CoordinateY; } set { _Vector.CoordinateY = value; } }

            public double Z { get { return _Vector.CoordinateZ; } set { _Vector.CoordinateZ = value; } }

            public double A { get { return _Vector.CoordinateA; } set { _Vector.CoordinateA = value; } }

            public double C { get { return _Vector.CoordinateC; } set { _Vector.CoordinateC = value; } }

            /// <summary>Fourth slot (<see cref="AxisVector.CoordinateA"/>), the first auxiliary axis.</summary>
            public double U { get { return _Vector.CoordinateA; } set { _Vector.CoordinateA = value; } }

            /// <summary>Fifth slot (<see cref="AxisVector.CoordinateB"/>), the second auxiliary axis.</summary>
            public double V { get { return _Vector.CoordinateB; } set { _Vector.CoordinateB = value; } }

            /// <summary>Sixth slot (<see cref="AxisVector.CoordinateC"/>), the third auxiliary axis.</summary>
            public double W { get { return _Vector.CoordinateC; } set { _Vector.CoordinateC = value; } }

            /// <summary>First rotary angle (<see cref="AxisVector.CoordinateA"/>).</summary>
            public double FirstAxisValue { get { return _Vector.CoordinateA; } set { _Vector.CoordinateA = value; } }

            /// <summary>Second rotary angle (<see cref="AxisVector.CoordinateB"/>).</summary>
            public double SecondAxisValue { get { return _Vector.CoordinateB; } set { _Vector.CoordinateB = value; } }

            /// <summary>Third rotary angle (<see cref="AxisVector.CoordinateC"/>).</summary>
            public double ThirdAxisValue { get { return _Vector.CoordinateC; } set { _Vector.CoordinateC = value; } }

            /// <summary>Start position along the first axis (<see cref="AxisVector.CoordinateX"/>).</summary>
            public double Start { get { return _Vector.CoordinateX; } set { _Vector.CoordinateX = value; } }

            /// <summary>Offset along the second axis (<see cref="AxisVector.CoordinateY"/>).</summary>
            public double Offset { get { return _Vector.CoordinateY; } set { _Vector.CoordinateY = value; } }

            /// <summary>Offset along the second axis taken the other way (<see cref="AxisVector.CoordinateY"/> negated).</summary>
            public double ReverseOffset { get { return -_Vector.CoordinateY; } set { _Vector.CoordinateY = -value; } }

            public double GetX() { return _Vector.CoordinateX; }

            public double GetY() { return _Vector.CoordinateY; }

            public double GetZ() { return _Vector.CoordinateZ; }

            public double GetU() { return _Vector.CoordinateA; }

            public double GetV() { return _Vector.CoordinateB; }

            public double GetW() { return _Vector.CoordinateC; }
        }

        extension(Line _Line)
        {
            /// <summary>Origin of the line (<see cref="Line.LineOrigin"/>).</summary>
            public Vector ml { get { return _Line.LineOrigin; } }

            /// <summary>Unit direction of the line (<see cref="Line.Direction"/>).</summary>
            public Vector mr { get { return _Line.Direction; } }

            public Vector GetPoint1() { return _Line.LineOrigin; }

            public Vector GetDirection() { return _Line.Direction; }

            /// <summary>Foot of the perpendicular from the point onto the line (<see cref="Line.GetProjPoint"/>).</summary>
            public Vector GetPointOnLine(Vector _Point) { return _Line.GetProjPoint(_Point); }
        }

        extension(LineSegment _Segment)
        {
            /// <summary>First point (<see cref="LineSegment.GetFirstPoint"/>).</summary>
            public Vector P0 { get { return _Segment.GetFirstPoint(); } }

            /// <summary>Second point (<see cref="LineSegment.GetSecondPoint"/>).</summary>
            public Vector P1 { get { return _Segment.GetSecondPoint(); } }

            /// <summary>First point (<see cref="LineSegment.GetFirstPoint"/>).</summary>
            public Vector A { get { return _Segment.GetFirstPoint(); } }

            /// <summary>Second point (<see cref="LineSegment.GetSecondPoint"/>).</summary>
            public Vector B { get { return _Segment.GetSecondPoint(); } }

            /// <summary>First point (<see cref="LineSegment.GetFirstPoint"/>).</summary>
            public Vector ml { get { return _Segment.GetFirstPoint(); } }

            /// <summary>Second point (<see cref="LineSegment.GetSecondPoint"/>).</summary>
            public Vector mq { get { return _Segment.GetSecondPoint(); } }

            /// <summary>Middle point (<see cref="LineSegment.GetMiddlePoint"/>).</summary>
            public Vector mp { get { return _Segment.GetMiddlePoint(); } }

            /// <summary>Unit direction (<see cref="LineSegment.GetDirection"/>).</summary>
            public Vector mr { get { return _Segment.GetDirection(); } }

            /// <summary>Length (<see cref="LineSegment.GetLength"/>).</summary>
            public double Magnitude { get { return _Segment.GetLength(); } }

            public Vector GetPoint1() { return _Segment.GetFirstPoint(); }

            public Vector GetPoint2() { return _Segment.GetSecondPoint(); }

            /// <summary>Whether the point lies on the segment (<see cref="LineSegment.IsPointOnSegment"/>).</summary>
            public bool IsPointOnLine(Vector _Point) { return _Segment.IsPointOnSegment(_Point); }

            /// <summary>Whether the point lies on the segment (<see cref="LineSegment.IsPointOnSegment"/>).</summary>
            public bool Contains(Vector _Point) { return _Segment.IsPointOnSegment(_Point); }
        }

        extension(Line _Line)
        {
            /// <summary>Intersection with a segment (<see cref="Line.GetIntersectionPoint(LineSegment, ref Vector)"/>).</summary>
            public int Intersect(LineSegment _Segment, ref Vector _Intersection)
            {
                return _Line.GetIntersectionPoint(_Segment, ref _Intersection);
            }
        }

        extension(Line)
        {
            /// <summary>Intersection of two lines (<see cref="Line.GetIntersectionPoint(Line, ref Vector)"/>).</summary>
            public static int Intersect(Line _First, Line _Second, ref Vector _Intersection)
            {
                return _First.GetIntersectionPoint(_Second, ref _Intersection);
            }
        }

        extension(LineSegment)
        {
            /// <summary>Intersection of two segments (<see cref="GeometryCalculator.IntersectionBtwLineSegments"/>).</summary>
            public static int Intersect(LineSegment _First, LineSegment _Second, ref Vector _Intersection, double _Tolerance)
            {
                return GeometryCalculator.IntersectionBtwLineSegments(_First, _Second, ref _Intersection, _Tolerance);
            }

            /// <summary>Intersection of two segments (<see cref="GeometryCalculator.IntersectionBtwLineSegments"/>).</summary>
            public static int Intersect2D(LineSegment _First, LineSegment _Second, ref Vector _Intersection, double _Tolerance)
            {
                return GeometryCalculator.IntersectionBtwLineSegments(_First, _Second, ref _Intersection, _Tolerance);
            }
        }

        extension(Plane _Plane)
        {
            /// <summary>Intersection with a line (<see cref="Plane.GetIntersectionPoint(Line, ref Vector, double)"/>).</summary>
            public bool IntersectPlane(Line _Line, ref Vector _Intersection, double _Tolerance)
            {
                return _Plane.GetIntersectionPoint(_Line, ref _Intersection, _Tolerance);
            }

            /// <summary>Intersection with a segment (<see cref="Plane.GetIntersectionPoint(LineSegment, ref Vector, double)"/>).</summary>
            public bool IntersectPlane(LineSegment _Segment, ref Vector _Intersection, double _Tolerance)
            {
                return _Plane.GetIntersectionPoint(_Segment, ref _Intersection, _Tolerance);
            }
        }

        extension(double _Value)
        {
            /// <summary>Absolute value.</summary>
            public double GetAbsoluteVal() { return Math.Abs(_Value); }

            /// <summary>Degrees to radians (<see cref="GeometryCalculator.Deg2Rad"/>).</summary>
            public double ToRadians() { return GeometryCalculator.Deg2Rad(_Value); }
        }
    }

    /// <summary>Geometric constants.</summary>
    internal static class GeometryConstant
    {
        /// <summary>Half a turn in radians.</summary>
        internal const double PiToRadian = Math.PI;
    }

    /// <summary>Intersections and orientation of points in space, on <see cref="GeometryCalculator"/>.</summary>
    internal static class LineUtilities
    {
        /// <summary>
        /// Points at the given distances from two centers, in the plane normal to the axis
        /// (<see cref="GeometryCalculator.IntersectionBtwCircles"/>).
        /// </summary>
        internal static List<Vector> IntersectLineSphere(Vector _FirstCenter, double _FirstRadius, Vector _SecondCenter, double _SecondRadius, Vector _Axis)
        {
            return GeometryCalculator.IntersectionBtwCircles(_FirstCenter, _FirstRadius, _SecondCenter, _SecondRadius, _Axis);
        }

        /// <summary>Angle from the first to the second direction, signed by the reference (<see cref="GeometryCalculator.RotAngleCalc"/>).</summary>
        internal static double Orientation(Vector _First, Vector _Second, Vector _Reference)
        {
            return GeometryCalculator.RotAngleCalc(_First, _Second, _Reference);
        }
    }
}
