/*
 * Finds where a straight compensation segment crosses a tool path given as a list of movements,
 * working in the 2D plane chosen by the plane index. Each consecutive pair of movements is tested
 * either as a straight piece through LineSegment.Intersect2D or as an arc through
 * IntersectionOfLineSegmentAndArc, and each hit is mapped back to an axis vector. Results go into
 * four caller-owned lists kept index-aligned: the point, the index of the pair, the fraction along
 * the path piece and the fraction along the compensation segment. Neighbouring near-duplicate hits
 * are then merged, and all four lists are sorted by the compensation-segment fraction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ArcDirection = Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumCircularDirection;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry
{
    public partial class TrajectoryCompensator
    {
        public TrajectoryCompensator() { }
       
        /// <summary>
        /// Returns true when at least one intersection remains. The output lists are cleared first,
        /// so their earlier contents are lost. _Movements must hold at least one element, because
        /// its last entry is read before the loop; with a single movement no pair exists and the
        /// result is false.
        /// </summary>
        public static bool IntersectionOfLineSegmentAndMovements(LineSegment _Segment, List<Movement> _Movements, int _PlaneIdx, ref List<AxisVector> _IntPoints, ref List<int> _Positions, ref List<double> _FirstParams, ref List<double> _SecondParams)
        {
            _IntPoints.Clear();
            _Positions.Clear();
            _FirstParams.Clear();
            _SecondParams.Clear();
            // ToVector projects an axis vector into the working plane, and FromVector maps a plane
            // point back, taking the coordinates outside the plane from the helper axis vector
            // passed in.
            AxisRotator _Ops = new AxisRotator(_PlaneIdx);
            Vector _Normal = new Vector(0, 0, 1);
            // End point of the whole path; a hit exactly there on the final pair is dropped
            // further down.
            AxisVector _LastAx = AxisRotator.ComputeAxisVector(_Movements[_Movements.Count() - 1]);

            for (int i = 0; i < _Movements.Count() - 1; ++i)
            {
                Vector _PlaneIsec = new Vector();
                Movement _CurrentMovement = _Movements[i];
                Movement _NextMovement = _Movements[i + 1];

                bool bIsArcMovement = _CurrentMovement as CircularMovement != null;
                bool bIsArcNextMovement = _NextMovement as CircularMovement != null;
                Vector _LastCurrentPoint = _Ops.ToVector(AxisRotator.ComputeAxisVector(_CurrentMovement));
                // The first pair, and any pair whose next movement is not circular, is handled as
                // a straight piece from the current point to the next one. Otherwise the arc
                // ending at the next movement is tested.
                if (i == 0 || !bIsArcNextMovement)
                {
                    AxisVector _CurrentHelper = AxisRotator.ComputeAxisVector(_Movements[i]);
                    Vector _PointCurrent = bIsArcMovement ? _Ops.ToVector(_CurrentHelper) : _LastCurrentPoint;
                    Vector _PointNext = _Ops.ToVector(AxisRotator.ComputeAxisVector(_Movements[i + 1]));
                    // Pieces whose end points compare equal have no direction, and they would make
                    // the path-fraction division below use a zero length.
                    if (_PointCurrent == _PointNext)
                    {
                        continue;
                    }

                    LineSegment _TrajectorySegment = new LineSegment(_PointCurrent, _PointNext);
                    LineSegment _TrajectoryLine = new LineSegment(_TrajectorySegment.P0, _TrajectorySegment.P1);
                    LineSegment _CompensationSegment = new LineSegment(_Segment.P0, _Segment.P1);

                    // A positive state means a single crossing point within the 1e-7 tolerance. A
                    // zero state is handled by testing each segment's end points against the other
                    // segment.
                    int nIntersectionState = LineSegment.Intersect2D(_CompensationSegment, _TrajectoryLine, ref _PlaneIsec, 0.0000001);
                    if (nIntersectionState > 0)
                    {
                        AxisVector _PlaneIsecVector = _Ops.FromVector(_PlaneIsec, _CurrentHelper);
                        // The hit is skipped only when it equals the path end and this is the last
                        // pair (i == Count - 2).
                        if (_PlaneIsecVector != _LastAx || i != _Movements.Count() - 2)
                        {
                            // Both fractions are distance ratios. For a compensation segment
                            // (0,0)-(10,0) and a piece (4,-2)-(4,2), the hit (4,0) gives a first
                            // fraction of 2/4 = 0.5 and a second of 4/10 = 0.4.
                            double dFirstParam = (_PlaneIsec - _PointCurrent).Magnitude / (_PointNext - _PointCurrent).Magnitude;
                            double dSecondParam = (_PlaneIsec - _Segment.P0).Magnitude / _Segment.Magnitude;

                            _FirstParams.Add(dFirstParam);
                            _SecondParams.Add(dSecondParam);
                            _IntPoints.Add(_PlaneIsecVector);
                            _Positions.Add(i);
                        }
                    }
                    else if (nIntersectionState == 0)
                    {
                        // Each contained end point is recorded separately, and the fraction for
                        // the segment that point belongs to is fixed at 0 or 1. Two end points at
                        // the same place give two entries, which the merge step collapses if they
                        // are adjacent.
                        if (_TrajectoryLine.Contains(_CompensationSegment.P0))
                        {
                            _PlaneIsec = _CompensationSegment.P0;
                            AxisVector _Vector = _Ops.FromVector(_PlaneIsec, _CurrentHelper);
                            double dFirst = (_PlaneIsec - _PointCurrent).Magnitude / (_PointNext - _PointCurrent).Magnitude;
                            double dSecond = 0;
                            _FirstParams.Add(dFirst);
                            _SecondParams.Add(dSecond);
                            _IntPoints.Add(_Vector);
                            _Positions.Add(i);
                        }
                        if (_TrajectoryLine.Contains(_CompensationSegment.P1))
                        {
                            _PlaneIsec = _CompensationSegment.P1;
                            AxisVector _Vector = _Ops.FromVector(_PlaneIsec, _CurrentHelper);
                            double dFirst = (_PlaneIsec - _PointCurrent).Magnitude / (_PointNext - _PointCurrent).Magnitude;
                            double dSecond = 1;
                            _FirstParams.Add(dFirst);
                            _SecondParams.Add(dSecond);
                            _IntPoints.Add(_Vector);
                            _Positions.Add(i);
                        }
                        if (_CompensationSegment.Contains(_TrajectoryLine.P0))
                        {
                            _PlaneIsec = _TrajectoryLine.P0;
                            AxisVector _Vector = _Ops.FromVector(_PlaneIsec, _CurrentHelper);
                            double dFirst = 0;
                            double dSecond = (_PlaneIsec - _Segment.P0).Magnitude / _Segment.Magnitude;
                            _FirstParams.Add(dFirst);
                            _SecondParams.Add(dSecond);
                            _IntPoints.Add(_Vector);
                            _Positions.Add(i);
                        }
                        if (_CompensationSegment.Contains(_TrajectoryLine.P1))
                        {
                            _PlaneIsec = _TrajectoryLine.P1;
                            AxisVector _Vector = _Ops.FromVector(_PlaneIsec, _CurrentHelper);
                            double dFirst = 1;
                            double dSecond = (_PlaneIsec - _Segment.P0).Magnitude / _Segment.Magnitude;
                            _FirstParams.Add(dFirst);
                            _SecondParams.Add(dSecond);
                            _IntPoints.Add(_Vector);
                            _Positions.Add(i);
                        }
                    }
                }
                else
                {
                    List<Vector> _ArcIsecPoints = new List<Vector>();
                    CircularMovement _Arc = (CircularMovement)_NextMovement;
                    Vector _ArcCenter = _Ops.ToVector(_Ops.ArcCenter(_Arc));
                    AxisVector _ArcEnd = AxisRotator.ComputeAxisVector(_Arc);
                    List<double> _ArcParams = new List<double>();
                    // The arc runs from the point read from the next movement to its computed end,
                    // in the plane with normal +Z, and is clockwise when the movement's direction
                    // says so.
                    if (IntersectionOfLineSegmentAndArc(_Segment, _ArcCenter, _Ops.ToVector(AxisRotator.ReadAxisVector(_NextMovement)), _Ops.ToVector(_ArcEnd), _Normal, _Arc.Direction == ArcDirection.Clockwise, ref _ArcIsecPoints, ref _ArcParams) > 0)
                    {
                        // Only the last returned point and its parameter are kept, even when the
                        // arc routine reports more than one.
                        AxisVector _ArcIsec = _Ops.FromVector(_ArcIsecPoints[_ArcIsecPoints.Count() - 1], _ArcEnd);
                        if (_ArcIsec != _LastAx || i != _Movements.Count() - 2)
                        {
                            _IntPoints.Add(_ArcIsec);
                            _Positions.Add(i);
                            _FirstParams.Add(_ArcParams[_ArcParams.Count() - 1]);
                            double dSecondParam = (_ArcIsecPoints[_ArcIsecPoints.Count() - 1] - _Segment.P0).Magnitude / _Segment.Magnitude;
                            _SecondParams.Add(dSecondParam);
                        }
                    }
                }
            }
            if (!_IntPoints.Any())
            {
                return false;
            }
            // Each point is compared only with its neighbour in discovery order. After a removal i
            // stays put, so a run such as A, A', A'' collapses to A before the loop moves on. All
            // four lists lose the same index so they stay aligned.
            for (int i = 0; i < _IntPoints.Count() - 1;)
            {
                Vector _Current = _Ops.ToVector(_IntPoints[i]);
                Vector _Next = _Ops.ToVector(_IntPoints[i + 1]);

                if ((_Current - _Next).Magnitude < 0.0000001)
                {
                    _IntPoints.RemoveAt(i + 1);
                    _Positions.RemoveAt(i + 1);
                    _FirstParams.RemoveAt(i + 1);
                    _SecondParams.RemoveAt(i + 1);
                }
                else
                {
                    ++i;
                }
            }

            // Bubble sort by compensation-segment fraction that swaps all four lists together, so
            // entry k still describes one intersection. Afterwards the points run from _Segment.P0
            // toward P1.
            for (int i = 0; i < _SecondParams.Count(); ++i)
            {
                for (int j = 0; j < _SecondParams.Count() - i - 1; ++j)
                {
                    if (_SecondParams[j] > _SecondParams[j + 1])
                    {
                        double dTemp = _SecondParams[j];
                        _SecondParams[j] = _SecondParams[j + 1];
                        _SecondParams[j + 1] = dTemp;

                        dTemp = _FirstParams[j];
                        _FirstParams[j] = _FirstParams[j + 1];
                        _FirstParams[j + 1] = dTemp;

                        int nTemp = _Positions[j];
                        _Positions[j] = _Positions[j + 1];
                        _Positions[j + 1] = nTemp;

                        AxisVector _TempIp = _IntPoints[j];
                        _IntPoints[j] = _IntPoints[j + 1];
                        _IntPoints[j + 1] = _TempIp;
                    }
                }
            }
            // The merge always keeps at least one entry, so this returns true whenever the early
            // return above was not taken.
            return _IntPoints.Any();
        }
    }
}
