using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using OxyPlot;
using OxyPlot.Series;
using TISIS.Generator.Data;

namespace ISOPlot2D
{
    /// <summary>
    /// Builds the plot model of the control: one line series per movement, sampled in time on the
    /// two axes of the plot, and the groups of movements drawn as one line (see PlotTools).
    /// </summary>
    public static class PlotModelHelper
    {
        #region CreateMovementSeries

        /// <summary>
        /// Samples each movement every _TimeSampling from its start time (Item2) to its end (start +
        /// Duration) on the horizontal and the vertical axis, and returns its line series. The
        /// position of an axis at a time is the generator's last position at or before that time
        /// (PlotTools.GetFirstPoint); an axis the generator has no positions for moves from the
        /// start to the end of its segment, along the chord or, for an arc in the plot's plane,
        /// along the arc; an axis the movement does not move stays where it was. Only movements
        /// that move one of the two axes get a series.
        /// </summary>
        /// <param name="_PointsSeries">Filled with the time of each sampled point (the first time a point is reached).</param>
        /// <param name="_PointsForSlider">The sampled times and points, by ascending time.</param>
        /// <param name="_MovementDateToMovement">Each movement of positive duration by its start time.</param>
        /// <param name="_MovementToGcodeMovements">
        /// For a movement, the other movements the generator's positions on the two axes point to
        /// within its time span, so they are selected with it.
        /// </param>
        public static Dictionary<Movement, LineSeries> CreateMovementSeries(IList<Tuple<Movement, double>> _MovementsAndTimes, Channel _Channel,
           GeneratorResult _GeneratorResult, string _HorizontalAxisName, string _VerticalAxisName, Dictionary<DataPoint, double> _PointsSeries,
           out KeyValuePair<double, DataPoint>[] _PointsForSlider, out Dictionary<double, Movement> _MovementDateToMovement,
           out Dictionary<Movement, List<Movement>> _MovementToGcodeMovements, DrawingSettings _Settings, double _TimeSampling, int _ProgramPosition)
        {
            var result = new Dictionary<Movement, LineSeries>();
            var pointsForSlider = new List<KeyValuePair<double, DataPoint>>();
            _MovementDateToMovement = new Dictionary<double, Movement>();
            _MovementToGcodeMovements = new Dictionary<Movement, List<Movement>>();

            Axis horizontalAxis = FindAxis(_Channel, _GeneratorResult, _HorizontalAxisName);
            Axis verticalAxis = FindAxis(_Channel, _GeneratorResult, _VerticalAxisName);
            List<AxisPosition> horizontalPositions = GetPositions(_GeneratorResult, horizontalAxis);
            List<AxisPosition> verticalPositions = GetPositions(_GeneratorResult, verticalAxis);

            // where each axis stands after the last movement
            double? currentX = null;
            double? currentY = null;

            foreach (var movementAndTime in _MovementsAndTimes)
            {
                Movement movement = movementAndTime.Item1;
                double startTime = movementAndTime.Item2;
                double duration = Math.Max(movement.Duration, 0.0);
                if (duration > 0 && !_MovementDateToMovement.ContainsKey(startTime))
                {
                    _MovementDateToMovement.Add(startTime, movement);
                }

                AxisSegment horizontalSegment = FindSegment(movement, horizontalAxis, _HorizontalAxisName);
                AxisSegment verticalSegment = FindSegment(movement, verticalAxis, _VerticalAxisName);

                // start and end of each axis from the movement's segments
                double startX = horizontalSegment != null ? PlotTools.GetFirstPoint(horizontalSegment, 0.0, _ProgramPosition) : currentX ?? 0.0;
                double startY = verticalSegment != null ? PlotTools.GetFirstPoint(verticalSegment, 0.0, _ProgramPosition) : currentY ?? 0.0;
                double endX = PlotTools.GetLastPoint(horizontalSegment, movementAndTime, _HorizontalAxisName, _GeneratorResult, _ProgramPosition) ?? startX;
                double endY = PlotTools.GetLastPoint(verticalSegment, movementAndTime, _VerticalAxisName, _GeneratorResult, _ProgramPosition) ?? startY;

                if (horizontalSegment == null && verticalSegment == null)
                {
                    continue;
                }

                // an arc in the plot's plane: its centre relative to the start
                var circularMovement = movement as CircularMovement;
                double centerX = 0.0;
                double centerY = 0.0;
                bool onArc = circularMovement != null && horizontalSegment != null && verticalSegment != null && circularMovement.Radius > 0;
                if (onArc)
                {
                    PlotTools.GetCircleCenter(circularMovement.Direction, circularMovement.Radius, endX - startX, endY - startY, ref centerX, ref centerY);
                    onArc = !double.IsNaN(centerX) && !double.IsNaN(centerY);
                }

                var lineSeries = new LineSeries();
                lineSeries.Color = PlotTools.GetMovementColor(movement, _Settings);
                lineSeries.StrokeThickness = PlotTools.GetMovementLineThickness(movement, _Settings);

                int sampleCount = (duration > 0 && _TimeSampling > 0) ? (int)Math.Ceiling(duration / _TimeSampling) : 1;
                for (int i = 0; i <= sampleCount; i++)
                {
                    double time = (i == sampleCount) ? startTime + duration : startTime + (i * _TimeSampling);
                    double ratio = (sampleCount == 0) ? 1.0 : (double)i / sampleCount;
                    double x;
                    double y;
                    if (onArc)
                    {
                        GetArcPoint(circularMovement.Direction, startX, startY, endX, endY, centerX, centerY, ratio, out x, out y);
                    }
                    else
                    {
                        x = startX + ((endX - startX) * ratio);
                        y = startY + ((endY - startY) * ratio);
                    }

                    // the generator's positions, where it has some, give the axis at that time
                    if (horizontalSegment != null && horizontalPositions != null && horizontalPositions.Count > 0)
                    {
                        x = PlotTools.GetFirstPoint(horizontalPositions, horizontalSegment, 0.0, time, _ProgramPosition);
                    }
                    if (verticalSegment != null && verticalPositions != null && verticalPositions.Count > 0)
                    {
                        y = PlotTools.GetFirstPoint(verticalPositions, verticalSegment, 0.0, time, _ProgramPosition);
                    }

                    var point = new DataPoint(x, y);
                    lineSeries.Points.Add(point);
                    pointsForSlider.Add(new KeyValuePair<double, DataPoint>(time, point));
                    if (!_PointsSeries.ContainsKey(point))
                    {
                        _PointsSeries.Add(point, time);
                    }
                }

                currentX = lineSeries.Points.Last().X;
                currentY = lineSeries.Points.Last().Y;
                result.Add(movement, lineSeries);

                var linkedMovements = GetLinkedMovements(movement, startTime, startTime + duration, horizontalPositions, verticalPositions);
                if (linkedMovements.Count > 0)
                {
                    _MovementToGcodeMovements.Add(movement, linkedMovements);
                }
            }

            // OrderBy keeps the order of equal times, so a movement's points stay in order
            _PointsForSlider = pointsForSlider.OrderBy(_Pair => _Pair.Key).ToArray();
            return result;
        }

        /// <summary>
        /// The axis of the given name: the channel's, else one the generator has positions for.
        /// </summary>
        private static Axis FindAxis(Channel _Channel, GeneratorResult _GeneratorResult, string _AxisName)
        {
            Axis axis = null;
            if (_Channel != null && _Channel.Axes != null)
            {
                axis = _Channel.Axes.Values.FirstOrDefault(_Axis => _Axis != null && _Axis.Name == _AxisName);
                if (axis == null && _Channel.Axes.ContainsKey(_AxisName))
                {
                    axis = _Channel.Axes[_AxisName];
                }
            }
            if (axis == null && _GeneratorResult.AxisPositions != null)
            {
                axis = _GeneratorResult.AxisPositions.Keys.FirstOrDefault(_Axis => _Axis != null && _Axis.Name == _AxisName);
            }
            return axis;
        }

        /// <summary>
        /// The generator's positions of the axis, by time, or null.
        /// </summary>
        private static List<AxisPosition> GetPositions(GeneratorResult _GeneratorResult, Axis _Axis)
        {
            if (_Axis == null || _GeneratorResult.AxisPositions == null || !_GeneratorResult.AxisPositions.ContainsKey(_Axis))
            {
                return null;
            }
            return _GeneratorResult.AxisPositions[_Axis].OrderBy(_Position => _Position.Time).ToList();
        }

        /// <summary>
        /// The movement's segment on the axis (matched by the axis, else by its name), or null.
        /// </summary>
        private static AxisSegment FindSegment(Movement _Movement, Axis _Axis, string _AxisName)
        {
            if (_Movement.AxisSegments == null)
            {
                return null;
            }
            return _Movement.AxisSegments.FirstOrDefault(_Segment => _Segment.Axis != null && (_Segment.Axis == _Axis || _Segment.Axis.Name == _AxisName));
        }

        /// <summary>
        /// The point at the given ratio of the arc from start to end around the centre (relative to
        /// the start), clockwise or counterclockwise as the movement turns.
        /// </summary>
        private static void GetArcPoint(EnumCircularDirection _Direction, double _StartX, double _StartY, double _EndX, double _EndY,
           double _CenterX, double _CenterY, double _Ratio, out double _X, out double _Y)
        {
            double centerX = _StartX + _CenterX;
            double centerY = _StartY + _CenterY;
            double radius = Math.Sqrt((_CenterX * _CenterX) + (_CenterY * _CenterY));
            double startAngle = Math.Atan2(_StartY - centerY, _StartX - centerX);
            double endAngle = Math.Atan2(_EndY - centerY, _EndX - centerX);
            double sweep = endAngle - startAngle;
            if (_Direction == EnumCircularDirection.CounterClockwise)
            {
                if (sweep <= 0)
                {
                    sweep += 2 * Math.PI;
                }
            }
            else if (sweep >= 0)
            {
                sweep -= 2 * Math.PI;
            }
            double angle = startAngle + (sweep * _Ratio);
            _X = centerX + (radius * Math.Cos(angle));
            _Y = centerY + (radius * Math.Sin(angle));
        }

        /// <summary>
        /// The other movements the generator's positions point to between the start and the end.
        /// </summary>
        private static List<Movement> GetLinkedMovements(Movement _Movement, double _StartTime, double _EndTime, params List<AxisPosition>[] _PositionLists)
        {
            var result = new List<Movement>();
            foreach (var positions in _PositionLists)
            {
                if (positions == null)
                {
                    continue;
                }
                foreach (var position in positions.Where(_Position => _Position.Time >= _StartTime && _Position.Time <= _EndTime))
                {
                    if (position.Movement != null && position.Movement != _Movement && !result.Contains(position.Movement))
                    {
                        result.Add(position.Movement);
                    }
                }
            }
            return result;
        }

        #endregion

        #region Names of PlotTools

        /// <summary>
        /// Groups consecutive movements into common line series (PlotTools.GroupLineSeries).
        /// </summary>
        public static Dictionary<List<Movement>, LineSeries> GroupSeries(Dictionary<Movement, LineSeries> _AllLineSeries, IList<Movement> _Movements,
           List<LineSeries> _LinkingLineSeries, DrawingSettings _Settings, bool _IsHighlightMode = false)
        {
            return PlotTools.GroupLineSeries(_AllLineSeries, _Movements, _LinkingLineSeries, _Settings, _IsHighlightMode);
        }

        /// <summary>
        /// Whether the segment touches the rectangle (PlotTools.SegmentIntersectRectangle).
        /// </summary>
        public static bool SegmentIntersectsRectangle(double _RectangleMinX, double _RectangleMinY, double _RectangleMaxX, double _RectangleMaxY,
           double _P1x, double _P1y, double _P2x, double _P2y)
        {
            return PlotTools.SegmentIntersectRectangle(_RectangleMinX, _RectangleMinY, _RectangleMaxX, _RectangleMaxY, _P1x, _P1y, _P2x, _P2y);
        }

        /// <summary>
        /// Colour of the movement (PlotTools.GetMovementColor).
        /// </summary>
        public static OxyColor GetMovementColor(Movement _Movement, DrawingSettings _Settings)
        {
            return PlotTools.GetMovementColor(_Movement, _Settings);
        }

        #endregion
    }
}
