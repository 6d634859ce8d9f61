using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorData;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using System;
using System.Collections.Generic;
using System.Linq;
using OxyPlot;
using OxyPlot.Series;
using TISIS.Generator.Data;
using TISIS.Generator.Comparers;

namespace ISOPlot2D
{
    public static class PlotTools
    {
        private static AxisPositionByTimeComparer _ApByTimeComparer = new AxisPositionByTimeComparer();

        #region Planes

        /// <summary>
        /// Gets the plane type regarding the given axes.
        /// </summary>
        /// <param name="_AxisX">Horizontal axis of the plot.</param>
        /// <param name="_AxisZ">Vertical axis of the plot.</param>
        /// <returns>Type of the plane.</returns>
        public static EnumISOPlane GetPlane(Axis _AxisX, Axis _AxisZ)
        {
            EnumISOPlane resultPlane = EnumISOPlane.UNKNOWN;
            // The first axis is the plot's horizontal axis and the second its vertical one, so
            // order matters: (X, Z) gives XZ_PLANE and (Z, X) gives ZX_PLANE. Any pair not listed
            // here stays UNKNOWN.
            if (_AxisX == Axis.X_AXIS)
            {
                if (_AxisZ == Axis.Y_AXIS)
                {
                    resultPlane = EnumISOPlane.XY_PLASE;
                }
                else if (_AxisZ == Axis.Z_AXIS)
                {
                    resultPlane = EnumISOPlane.XZ_PLANE;
                }
            }
            else if (_AxisX == Axis.Z_AXIS)
            {
                if (_AxisZ == Axis.X_AXIS)
                {
                    resultPlane = EnumISOPlane.ZX_PLANE;
                }
                else if (_AxisZ == Axis.C_AXIS)
                {
                    resultPlane = EnumISOPlane.ZC_PLANE;
                }
            }
            else if (_AxisX == Axis.Y_AXIS)
            {
                if (_AxisZ == Axis.C_AXIS)
                {
                    resultPlane = EnumISOPlane.YC_PLANE;
                }
                else if (_AxisZ == Axis.Z_AXIS)
                {
                    resultPlane = EnumISOPlane.YZ_PLANE;
                }
            }
            else if (_AxisX == Axis.C_AXIS)
            {
                if (_AxisZ == Axis.X_AXIS)
                {
                    resultPlane = EnumISOPlane.CX_PLANE;
                }
            }

            return resultPlane;
        }

        #endregion


        #region Circle


        /// <summary>
        /// The arc is taken to start at the origin, so the end point is relative to the start. The
        /// centre lies on the perpendicular bisector of that chord, at distance sqrt(r² -
        /// (chord/2)²) from its midpoint.
        /// </summary>
        public static void GetCircleCenter(Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection _MovementType, double _Radius, double _EndPointX, double _EndPointY,
              ref double _CenterX, ref double _CenterY)
        {
            _CenterX = 0.0;
            _CenterY = 0.0;

            #region mathematical solution


            // mathematical solution
            // B = complex number of (x, y)
            // A = B/2
            // C = sqrt(-A^2 + r^2) * i/lenAB
            // O1 = A + C
            // O2 = A - C

            var B = new Complex(_EndPointX, _EndPointY);
            // This is the chord length from the start (origin) to the end point.
            var CD = Math.Sqrt((_EndPointX * _EndPointX) + (_EndPointY * _EndPointY));
            var A = (B / new Complex(2.0, 0.0));
            var P = new Complex(0.0, 0.0);
            // If the radius is shorter than half the chord, this value is negative and Math.Sqrt
            // returns NaN, so both centre coordinates become NaN.
            double sqrt = (_Radius * _Radius) - (0.5 * 0.5 * CD * CD);
            sqrt = Math.Sqrt(sqrt);
            // This is the unit chord direction turned 90° by multiplying with i, then scaled to
            // the bisector offset. Example: end (2,0), r=2 gives chord 2, offset √3, P=(0,√3),
            // A=(1,0). Clockwise gives a centre of (1,-√3) and counterclockwise gives (1,√3).
            P = (B / new Complex(CD, 0.0) * new Complex(0.0, sqrt));

            // Clockwise takes the centre on the right of the chord and counterclockwise on the
            // left.
            var Center = A - P;
            if (_MovementType == Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection.CounterClockwise)
            {
                Center = A + P;
            }

            _CenterX = Center.Real;
            _CenterY = Center.Imaginary;

            #endregion
        }

        #endregion

        #region Groups Movements

        /// <summary>
        /// Collects sequential movements of each group into common LineSeries.
        /// Collectes consequent movements into groups.
        /// </summary>
        public static Dictionary<List<Movement>, LineSeries> GroupLineSeries(Dictionary<Movement,
           LineSeries> _AllLineSeries, IList<Movement> _Movements, List<LineSeries> _LinkingLineSeries, DrawingSettings _Settings,
           bool _IsHighlightMode = false)
        {
            // result group
            var result = new Dictionary<List<Movement>, LineSeries>();

            // current movement for comparing
            Movement currentMov = null;
            // current list of grouped movements
            List<Movement> groupedMovements = null;
            // current grouped line series
            LineSeries lastLineSeries = null;

            if (_LinkingLineSeries != null)
            {
                _LinkingLineSeries.Clear();
            }
            // go through all the movements
            foreach (var mov in _Movements)
            {
                bool createNewSeries = false;
                // The first movement always opens a new group, because currentMov and
                // lastLineSeries are still null.
                if (currentMov != null
                    && lastLineSeries != null)
                {
                    // if we have the same movement kind as previous - merge it
                    if (currentMov.IsMoved == mov.IsMoved)
                    {
                        // movements without own points are merged
                        if (!_AllLineSeries.ContainsKey(mov))
                        {
                            // A movement without its own series joins the current group of the
                            // same kind. It adds no points, so it never breaks continuity.
                            createNewSeries = true;
                        }
                        else if (lastLineSeries.Points.Count == 0)
                        {
                            // Likewise, it joins when the current series has no points yet,
                            // because there is no end point to compare against.
                            createNewSeries = true;
                        }
                        else
                        {
                            // merge this line series with previous if it starts where the previous one ended
                            var lastPoint = _AllLineSeries[mov].Points.First();
                            var firstX = lastPoint.X;
                            lastPoint = lastLineSeries.Points.Last();
                            // X may differ by up to 0.1, but Y must match to within
                            // Double.Epsilon. Only then is this movement appended.
                            if (Math.Abs(firstX - lastPoint.X) <= 0.1)
                            {
                                lastPoint = _AllLineSeries[mov].Points.First();
                                var firstY = lastPoint.Y;
                                lastPoint = lastLineSeries.Points.Last();
                                createNewSeries = Math.Abs(firstY - lastPoint.Y) < Double.Epsilon;
                            }
                            else
                            {
                                createNewSeries = false;
                            }
                        }
                    }
                }

                // append the movement to the current series
                if (createNewSeries)
                {
                    // A true flag here means append to the current series. Its movement is also
                    // added to the current group list.
                    if (_AllLineSeries.ContainsKey(mov))
                    {
                        lastLineSeries.Points.AddRange(_AllLineSeries[mov].Points);
                    }
                    groupedMovements.Add(mov);
                }
                else
                {
                    // finishing all the series
                    if (groupedMovements!=null)
                    {
                        // if this series contains any points - it will be stored
                        if (lastLineSeries.Points.Count > 1)
                        {
                            result.Add(groupedMovements, lastLineSeries);
                            if (_LinkingLineSeries != null)
                            {
                                // we need a linking line for non circular movements
                                if (_AllLineSeries.ContainsKey(mov) && !mov.IsCircular)
                                {
                                    var linkLine = new LineSeries();
                                    linkLine.Color = PlotTools.OxyColorFromColor(_Settings.GetLinkingLineColor());
                                    linkLine.Dashes = new[] { 2.0, 0.25 };
                                    // The tag marks helper series so they can be told apart from
                                    // the movement series.
                                    linkLine.Tag = "AuxiliarySeries";
                                    linkLine.StrokeThickness = 2;
                                    linkLine.Points.Add(lastLineSeries.Points.Last());
                                    linkLine.Points.Add(_AllLineSeries[mov].Points.First());

                                     // _LinkingLineSeries was cleared at the start, so it holds
                                     // only the links from this call.
                                     _LinkingLineSeries.Add(linkLine);
                                }
                            }
                        }
                    }

                    // new grouped movements list
                    var list = new List<Movement>();
                    list.Add(mov);
                    // The dictionary key is this list instance, so callers look groups up by
                    // reference and not by content.
                    groupedMovements = list;

                    lastLineSeries = new LineSeries();
                    if (!_IsHighlightMode)
                    {
                        lastLineSeries.Color = GetMovementColor(mov, _Settings);
                        lastLineSeries.StrokeThickness = GetMovementLineThickness(mov, _Settings);
                    }
                    else
                    {
                        lastLineSeries.Color = GetSelectedMovementColor(mov, _Settings);
                        lastLineSeries.Tag = "AuxiliarySeries";
                        // In highlight mode the line is 2 wider, so it draws over the normal line
                        // of the same movement.
                        lastLineSeries.StrokeThickness = GetMovementLineThickness(mov, _Settings) + 2;
                    }
                    

                    // circular movements keep the look of their own series
                    if (mov.IsCircular)
                    {
                        // This overrides the colour and thickness chosen above, including in
                        // highlight mode.
                        if (_AllLineSeries.ContainsKey(mov))
                        {
                            lastLineSeries.Color = _AllLineSeries[mov].Color;
                            lastLineSeries.StrokeThickness = 2;
                            lastLineSeries.LineStyle = _AllLineSeries[mov].LineStyle;
                        }
                        else
                        {
                            // With no series of its own, a circular movement falls back to opaque
                            // white, solid, thickness 2.
                            lastLineSeries.Color = OxyColor.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                            lastLineSeries.StrokeThickness = 2;
                            lastLineSeries.LineStyle = OxyPlot.LineStyle.Solid;
                        }
                    }

                    if (_AllLineSeries.ContainsKey(mov))
                    {
                        lastLineSeries.Points.AddRange(_AllLineSeries[mov].Points);
                    }
                }

                // The next movement is compared with this one's IsMoved, whether it was appended
                // or started a new group.
                currentMov = mov;
            }

            // finishing for the last series
            if (groupedMovements != null)
            {
                // if this series contains any points - it will be stored
                if (lastLineSeries.Points.Count > 1)
                {
                    // The last group is stored without a link line, because no movement follows
                    // it.
                    result.Add(groupedMovements, lastLineSeries);
                }
            }

            return result;
        }

        #endregion

        #region CloneAxisPosition(TISIS.Generator.Data.AxisPosition _AxisPosition, double _Time, double _CorrectionThreadingValue) : TISIS.Generator.Data.AxisPosition

        /// <summary>
        /// Clones axis position with correction value for time.
        /// </summary>
        public static TISIS.Generator.Data.AxisPosition CloneAxisPosition(TISIS.Generator.Data.AxisPosition _AxisPosition,
           double _Time, double _CorrectionThreadingValue)
        {
            TISIS.Generator.Data.AxisPosition axisPosition = new TISIS.Generator.Data.AxisPosition();
            // The correction is added to the accelerations and the velocity, but not to Position.
            // Time is replaced, not shifted.
            axisPosition.AccAbsolute = _AxisPosition.AccAbsolute + _CorrectionThreadingValue;
            axisPosition.AccRelative = _AxisPosition.AccRelative + _CorrectionThreadingValue;
            axisPosition.Velocity = _AxisPosition.Velocity + _CorrectionThreadingValue;
            axisPosition.Position = _AxisPosition.Position;
            axisPosition.Time = _Time;
            return axisPosition;
        }

        #endregion


        #region GetFirstPoint(AxisSegment _AxisSegment, double _LockingDelta, int _ProgramPosition) : double

        /// <summary>
        /// Gets the first axis position.
        /// </summary>
        public static double GetFirstPoint(AxisSegment _AxisSegment, double _LockingDelta, int _ProgramPosition)
        {
            if (_AxisSegment == null)
            {
                return 0.0;
            }

            // Program position 0 reads absolute ISM values and every other position reads
            // accumulated ones. The same split is used in the other GetFirstPoint and in
            // GetLastPoint.
            if (_ProgramPosition == 0)
            {
                return (_AxisSegment.FirstItem.AbsoluteIsm + _LockingDelta);
            }

            return (_AxisSegment.FirstItem.AccIsm + _LockingDelta);
        }

        #endregion


        #region GetFirstPoint(List<TISIS.Generator.Data.AxisPosition> _AxisPositions, AxisSegment _AxisSegment, double _LockingDelta, double _StartTime, int _ProgramPosition) : double

        /// <summary>
        /// Gets the first axis position.
        /// </summary>
        public static double GetFirstPoint(List<TISIS.Generator.Data.AxisPosition> _AxisPositions, AxisSegment _AxisSegment,
           double _LockingDelta, double _StartTime, int _ProgramPosition)
        {
            // _AxisPositions must be sorted by Time for BinarySearch to work.
            var index = _AxisPositions.BinarySearch(new TISIS.Generator.Data.AxisPosition() { Time = _StartTime }, _ApByTimeComparer);
            if (index < 0)
            {
                // When there is no exact match, ~index is the first entry later than _StartTime.
                // Subtracting one gives the last entry before it, for example ~index 3 gives entry
                // 2. The result is -1 when every entry is later.
                index = (~index) - 1;
            }

            if (index > -1)
            {
                // These positions are returned as stored, without _LockingDelta.
                return (_ProgramPosition == 0 ? _AxisPositions[index].AccAbsolute : _AxisPositions[index].AccRelative);
            }

            // When no recorded position precedes _StartTime, the segment's first item plus the
            // locking delta is used instead.
            return PlotTools.GetFirstPoint(_AxisSegment, _LockingDelta, _ProgramPosition);
        }

        #endregion


        #region GetLastPoint(AxisSegment _AxisSegment, Tuple<Movement, double> _CurrentMovementsAndTime, string _AxisName, GeneratorResult _GeneratorResult, int _ProgramPosition)

        /// <summary>
        /// Gets the last points.
        /// </summary>
        public static double? GetLastPoint(AxisSegment _AxisSegment, Tuple<Movement, double> _CurrentMovementsAndTime, string _AxisName,
           GeneratorResult _GeneratorResult, int _ProgramPosition)
        {
            if (_AxisSegment == null)
            {
                return null;
            }

            // This is the end time of the current movement: its start time (Item2) plus its
            // duration.
            double time = _CurrentMovementsAndTime.Item2 + _CurrentMovementsAndTime.Item1.Duration;
            return ((_ProgramPosition == 0
               ? _AxisSegment.LastItem.AbsoluteIsm
               : _AxisSegment.LastItem.AccIsm)
               + GetLastLockingPosition(time, _AxisName, _GeneratorResult));
        }

        /// <summary>
        /// Gets last locking position.
        /// </summary>
        /// <param name="_Time">The requested time.</param>
        /// <param name="_AxisName">The axis name.</param>
        /// <param name="_GeneratorResult">The generator result.</param>
        /// <returns></returns>
        private static double GetLastLockingPosition(double _Time, string _AxisName, GeneratorResult _GeneratorResult)
        {
            // find a locking element starting from requested time, only for current axis
            var lastLocking = _GeneratorResult.Locking.FirstOrDefault(locking =>
            {
                // The window is inclusive at both ends, Time ≤ _Time ≤ Time + LeftTimeOfAxis.
                // FirstOrDefault takes the first matching entry in list order.
                if (locking.Element.AxisName == _AxisName
                // include time greater than start time
                && locking.Time <= _Time

                // and if your braking time is still greater then requested time
                && locking.Time + locking.LeftTimeOfAxis >= _Time)
                {
                    return true;
                };
                return false;
            });

            // Without an active locking for this axis, no correction is added.
            if (lastLocking == null)
            {
                return 0.0;
            }

            // find a final axis position, only for current axis
            var finalPosition = _GeneratorResult.AxisPositions[lastLocking.Element.Axis].LastOrDefault(ap =>
            {
                if (ap.Time <= _Time)
                {
                    return true;
                }

                return false;
            });
            if (finalPosition == null)
            {
                return 0.0;
            }

            // This is how far the locking axis moved from its recorded last position. Example:
            // AccRelative 12.5 with LastAxisPosition 10 gives 2.5, or -2.5 when UseAxisSign is
            // false.
            var result = finalPosition.AccRelative - lastLocking.Element.LastAxisPosition;
            if (lastLocking.Element.UseAxisSign)
            {
                return result;
            }

            return -result;
        }

        #endregion


        #region private GetCorrectedPower(Movement _Movement, double _Power, string _AxisName) : double

        /// <summary>
        /// Gets a corrected power.
        /// </summary>
        private static double GetCorrectedPower(Movement _Movement, double _Power, string _AxisName)
        {
            if (_AxisName == Axis.Z_AXIS
               && _Movement != null)
            {
                return _Power;
            }

            return _Power + _Movement.GetPower();
        }

        #endregion



        #region private ApplySynchronizationIntoColor(double values, double _FeedRate) : double

        /// <summary>
        /// Scales the value by the feed rate.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="_FeedRate">The feed rate.</param>
        /// <returns></returns>
        private static double ApplySynchronizationIntoColor(double values, double _FeedRate)
        {
            // A feed rate of exactly 1 returns the value unchanged. Any other rate divides by
            // twice the rate, for example 10 at rate 2 gives 2.5.
            if (_FeedRate == 1.0)
            {
                return values;
            }

            return (values / (2.0 * _FeedRate));
        }

        #endregion


        #region Line Settings

        public static OxyColor GetMovementColor(Movement _Movement, DrawingSettings _Settings)
        {
            if (_Movement.IsMoved)
            {
                return PlotTools.OxyColorFromColor(_Settings.GetBrushColorByMovement());
            }

            return PlotTools.OxyColorFromColor(_Settings.GetMovementColorNotMoved());
        }

        public static OxyColor GetSelectedMovementColor(Movement _Movement, DrawingSettings _Settings)
        {
            if (_Movement.IsMoved)
            {
                return PlotTools.OxyColorFromColor(_Settings.GetMovementColorSelected());
            }

            return PlotTools.OxyColorFromColor(_Settings.GetSelectedRapidMovementColor());
        }

        /// <summary>
        /// Moved movements use the normal thickness and all others use the rapid thickness. The
        /// same IsMoved split chooses the colours above.
        /// </summary>
        public static int GetMovementLineThickness(Movement _Movement, DrawingSettings _Settings)
        {
            if (_Movement.IsMoved)
            {
                return _Settings.GetMovementLineThickness();
            }

            return _Settings.GetRapidMovementLineThickness();
        }

        #endregion

        #region Colors

        /// <summary>
        /// The alpha channel is copied, so transparent WPF colours stay transparent.
        /// </summary>
        public static OxyColor OxyColorFromColor(System.Windows.Media.Color _Color)
        {
            return OxyColor.FromArgb(_Color.A, _Color.R, _Color.G, _Color.B);
        }

        #endregion

        #region Intersections

        /// <summary>
        /// Check is it intersect rectangles or not.
        /// </summary>
        /// <param name="_RectangleMinX">The bot-left bound of rectangle.</param>
        /// <param name="_RectangleMinY">The bot-left bound of rectangle.</param>
        /// <param name="_RectangleMaxX">The up-right bound of rectangle.</param>
        /// <param name="_RectangleMaxY">The up-right bound of rectangle.</param>
        /// <param name="_P1x">The first point of segment.</param>
        /// <param name="_P1y">The first point of segment.</param>
        /// <param name="_P2x">The second point of segment.</param>
        /// <param name="_P2y">The second point of segment.</param>
        /// <returns></returns>
        public static bool SegmentIntersectRectangle(double _RectangleMinX, double _RectangleMinY, double _RectangleMaxX, double _RectangleMaxY,
           double _P1x, double _P1y, double _P2x, double _P2y)
        {
            // Find min and max X for the segment
            double minX = _P1x;
            // The segment's x-range is clipped to the rectangle. An empty result means no overlap
            // at all.
            double maxX = _P2x;

            if (_P1x > _P2x)
            {
                minX = _P2x;
                maxX = _P1x;
            }

            // Find the intersection of the segment's and rectangle's x-projections
            if (maxX > _RectangleMaxX)
            {
                maxX = _RectangleMaxX;
            }

            if (minX < _RectangleMinX)
            {
                minX = _RectangleMinX;
            }

            if (minX > maxX)   // If their projections do not intersect return false
            {
                return false;
            }

            // Find corresponding min and max Y for min and max X we found before
            double minY = _P1y;
            double maxY = _P2y;

            double dx = _P2x - _P1x;

            // For a non-vertical segment, y is evaluated on the segment's line at the clipped
            // x-range ends. Example: (0,0)-(10,10) clipped to x 2..4 gives y 2..4. A near-vertical
            // segment (|dx| ≤ 1e-7) keeps its endpoint y values.
            if (Math.Abs(dx) > 0.0000001)
            {
                double a = (_P2y - _P1y) / dx;
                double b = _P1y - a * _P1x;
                minY = a * minX + b;
                maxY = a * maxX + b;
            }

            // A falling segment yields minY > maxY, so the two are swapped before the y-range is
            // clipped.
            if (minY > maxY)
            {
                double tmp = maxY;
                maxY = minY;
                minY = tmp;
            }

            // Find the intersection of the segment's and rectangle's y-projections
            if (maxY > _RectangleMaxY)
            {
                maxY = _RectangleMaxY;
            }

            if (minY < _RectangleMinY)
            {
                minY = _RectangleMinY;
            }

            // Touching edges count as an intersection, because only a strictly empty range returns
            // false.
            if (minY > maxY)    // If Y-projections do not intersect return false
            {
                return false;
            }

            return true;
        }

        #endregion
    }
}
