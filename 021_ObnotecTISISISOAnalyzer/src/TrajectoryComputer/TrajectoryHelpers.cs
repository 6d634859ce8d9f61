using System;
using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// Arc helpers of the threading interpolation (<see cref="TrajectoryComputer"/>, part .ComputeTrajectory3),
    /// on <see cref="GeometryCalculator"/>.
    /// </summary>
    internal static class CircularInterpolator
    {
        /// <summary>Length of the arc of a radius over a chord (<see cref="GeometryCalculator.CalculateArcLength"/>).</summary>
        internal static double ComputeArcLength(double _DeltaX, double _DeltaY, double _Radius, bool _LargeArc)
        {
            return GeometryCalculator.CalculateArcLength(_DeltaX, _DeltaY, _Radius, !_LargeArc);
        }

        /// <summary>Points of the arc of a radius between two points (<see cref="GeometryCalculator.InterpolateArc"/>).</summary>
        internal static List<Vector> Interpolate(Vector _StartPoint, Vector _EndPoint, double _Radius, Vector _Axis, bool _Clockwise, bool _LargeArc, int _PointCount)
        {
            return GeometryCalculator.InterpolateArc(_StartPoint, _EndPoint, _Radius, _Axis, !_Clockwise, !_LargeArc, _PointCount);
        }
    }

    /// <summary>Supplies new result objects to the interpolation (<see cref="TrajectoryComputer"/>, part .FeedRatesAndExceptions).</summary>
    internal static class ControlPool
    {
        internal static AxisResult InterpolatorResult_Axis_GetObject()
        {
            return new AxisResult();
        }

        internal static InterpolatedPosition InterpolatedPosition_GetObject()
        {
            return new InterpolatedPosition();
        }
    }

    /// <summary>Debug log of a type, written to <see cref="System.Diagnostics.Debug"/>.</summary>
    internal sealed class Logger
    {
        private readonly Type m_Type;

        private Logger(Type _Type)
        {
            m_Type = _Type;
        }

        internal static Logger GetLogger(Type _Type)
        {
            return new Logger(_Type);
        }

        internal void Debug(string _Message)
        {
            System.Diagnostics.Debug.WriteLine(m_Type?.FullName + ": " + _Message);
        }
    }

    /// <summary>Place in the program an interpolator error refers to: the line of its block.</summary>
    internal sealed class Position
    {
        internal Position(int _Line)
        {
            Line = _Line;
        }

        internal int Line { get; }
    }

    /// <summary>Settings of the trajectory computer.</summary>
    internal static class ConfigurationContext
    {
        internal static TrajectoryConfiguration Configuration { get; } = new TrajectoryConfiguration();
    }

    /// <summary>Settings of the trajectory computer (<see cref="ConfigurationContext.Configuration"/>).</summary>
    internal static class Utility
    {
        internal static TrajectoryConfiguration Configuration
        {
            get { return ConfigurationContext.Configuration; }
        }
    }

    /// <summary>Settings of the trajectory computer.</summary>
    internal sealed class TrajectoryConfiguration
    {
        /// <summary>Two consecutive movements of the same tool may be treated as one double tool movement.</summary>
        internal bool DeleteDoubleToolMovements { get; set; }

        internal TrajectoryParameters Parameters { get; } = new TrajectoryParameters();
    }

    /// <summary>Numeric parameters of the trajectory computer.</summary>
    internal sealed class TrajectoryParameters
    {
        /// <summary>Smallest travel that counts as a movement (<see cref="TrajectoryComputer.epsilon"/>).</summary>
        internal double Epsilon { get; set; } = TrajectoryComputer.epsilon;
    }

    /// <summary>Letters of the codes of a block.</summary>
    internal enum GCodeLetter
    {
        M
    }

    /// <summary>Modes of a G01 block; the number of each mode is the M code that selects it.</summary>
    internal enum EnumISOG01Modes
    {
        Discharge
    }

    /// <summary>Orientation of an axis rotator for rotary angles in degrees: no plane, the full X, Y, Z.</summary>
    internal static class AxisUnit
    {
        internal const int deg = -1;
    }

    /// <summary>Angle conversions (<see cref="GeometryCalculator"/>).</summary>
    internal static class MMath
    {
        internal static double Deg2Rad(double _Degrees)
        {
            return GeometryCalculator.Deg2Rad(_Degrees);
        }
    }

    /// <summary>Rotation matrices about the coordinate axes and their product with a vector.</summary>
    internal static class Vectors
    {
        /// <summary>Rotation by an angle (radians) about the X axis.</summary>
        internal static double[,] RotateAxisX(double _Angle)
        {
            double l_Cos = Math.Cos(_Angle);
            double l_Sin = Math.Sin(_Angle);
            return new double[,] { { 1, 0, 0 }, { 0, l_Cos, -l_Sin }, { 0, l_Sin, l_Cos } };
        }

        /// <summary>Rotation by an angle (radians) about the Z axis.</summary>
        internal static double[,] RotateAxisZ(double _Angle)
        {
            double l_Cos = Math.Cos(_Angle);
            double l_Sin = Math.Sin(_Angle);
            return new double[,] { { l_Cos, -l_Sin, 0 }, { l_Sin, l_Cos, 0 }, { 0, 0, 1 } };
        }

        /// <summary>Product of a 3x3 matrix and a column vector.</summary>
        internal static Vector MultiplyByMatrix(double[,] _Matrix, Vector _Vector)
        {
            return new Vector(_Matrix[0, 0] * _Vector.CoordinateX + _Matrix[0, 1] * _Vector.CoordinateY + _Matrix[0, 2] * _Vector.CoordinateZ,
                              _Matrix[1, 0] * _Vector.CoordinateX + _Matrix[1, 1] * _Vector.CoordinateY + _Matrix[1, 2] * _Vector.CoordinateZ,
                              _Matrix[2, 0] * _Vector.CoordinateX + _Matrix[2, 1] * _Vector.CoordinateY + _Matrix[2, 2] * _Vector.CoordinateZ);
        }
    }
}
