using System.Collections.Generic;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    /// <summary>
    /// The trajectory computer (part .ComputeCompensatedPath) calls the compensation of a group of movements under
    /// another name than TrajectoryCompensator.CompensateTrajectory.cs declares it.
    /// </summary>
    public partial class TrajectoryCompensator
    {
        /// <summary>Intersections of a segment with an arc (<see cref="GeometryCalculator.IntersectionOfLineSegmentAndArc"/>).</summary>
        private static int IntersectionOfLineSegmentAndArc(LineSegment _Segment, Vector _Center, Vector _StartPoint, Vector _EndPoint, Vector _Axis, bool _CCW, ref List<Vector> _IntPoints, ref List<double> _Params)
        {
            return GeometryCalculator.IntersectionOfLineSegmentAndArc(_Segment, _Center, _StartPoint, _EndPoint, _Axis, _CCW, ref _IntPoints, ref _Params);
        }

        /// <summary>Intersections of a segment with an arc given by its start and end (<see cref="GeometryCalculator.IntersectionOfLineSegmentAndArc"/>).</summary>
        private static int IntersectionWithArcStartEnd(LineSegment _Segment, Vector _Center, Vector _StartPoint, Vector _EndPoint, Vector _Axis, bool _CCW, out List<Vector> _IntPoints, out List<double> _Params)
        {
            _IntPoints = new List<Vector>();
            _Params = new List<double>();
            return GeometryCalculator.IntersectionOfLineSegmentAndArc(_Segment, _Center, _StartPoint, _EndPoint, _Axis, _CCW, ref _IntPoints, ref _Params);
        }

        /// <summary>Intersections of two arcs (<see cref="GeometryCalculator.IntersectionBtwArcs"/>).</summary>
        private static List<Vector> IntersectionBetweenArcsTangentVectorEndPoint(Vector _FirstCenter, Vector _FirstStart, Vector _FirstEnd, Vector _FirstAxis, bool _FirstCCW,
                                                                                 Vector _SecondCenter, Vector _SecondStart, Vector _SecondEnd, Vector _SecondAxis, bool _SecondCCW,
                                                                                 out List<double> _FirstParams, out List<double> _SecondParams)
        {
            _FirstParams = new List<double>();
            _SecondParams = new List<double>();
            return GeometryCalculator.IntersectionBtwArcs(_FirstCenter, _FirstStart, _FirstEnd, _FirstAxis, _FirstCCW,
                                                          _SecondCenter, _SecondStart, _SecondEnd, _SecondAxis, _SecondCCW,
                                                          ref _FirstParams, ref _SecondParams);
        }

        /// <summary>Compensated path of a group of movements (<see cref="CompensateTrajectory"/>).</summary>
        public List<Movement> GenerateTrajectory3(IList<Movement> _Movements, bool _Left, double _ToolRadius, bool _LeadIn, bool _LeadOut, bool _BindingWithArc, int _PlaneIdx, double _Tolerance)
        {
            return CompensateTrajectory(_Movements, _Left, _ToolRadius, _LeadIn, _LeadOut, _BindingWithArc, _PlaneIdx, _Tolerance);
        }
    }
}
