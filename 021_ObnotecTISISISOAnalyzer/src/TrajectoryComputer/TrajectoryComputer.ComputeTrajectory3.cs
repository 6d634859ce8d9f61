/*
 * Turns groups of movements into a time-stamped list of interpolated axis positions. Groups with
 * too few movements are skipped. In each remaining group, an AxisRotator maps every movement's
 * start and end axis vectors into vector space to get its displacement. Circular movements are
 * sampled point by point through CircularInterpolator, and other movements go through
 * ComputeInterpolatedPath. The running time value is declared outside the group loop, so it
 * carries over from one group to the next. The first arc that yields too few points ends the whole
 * computation with an exception entry.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Evaluates left to right as (displacementAxisRadians / first constant) * second constant
        /// * displacement. ComputeTrajectory3 calls it with the group's spindle speed and StepScale
        /// to get the time step for each arc point.
        /// </summary>
        private double ComputeDuration(double displacementAxisRadians, double displacement)
        {
            return displacementAxisRadians / EmbeddedDataReader.ReadDouble(3436) * EmbeddedDataReader.ReadDouble(3444) * displacement;
        }

        #region Public

        /// <summary>
        /// Returns a result whose InterpolatedPositions are set only on success. On an arc failure
        /// it returns early with one exception and without any positions.
        /// </summary>
        private Result.TrajectoryComputerResult ComputeTrajectory3(Dictionary<int, List<Movement>> _tmpData)
        {
            var _result = new Result.TrajectoryComputerResult();

            // Collects points from every group and becomes the result's InterpolatedPositions at
            // the end.
            var _posToInterpolate = new List<InterpolatedPosition>();
            var _planeNormal = new Vector(EmbeddedDataReader.ReadDouble(3452), EmbeddedDataReader.ReadDouble(3460), EmbeddedDataReader.ReadDouble(3468));
            // Running time stamp shared by all groups; it is not reset per group.
            double _indexOnAxis = EmbeddedDataReader.ReadDouble(3476);
            // Time of the last linear movement, used to detect a new linear point landing on
            // almost the same time.
            double _previousindexOnAxi = EmbeddedDataReader.ReadDouble(3484);

            // A single instance reused for every movement; its components are overwritten on each
            // pass before ComputeInterpolatedPath receives it.
            var _posToinsert = new AxisVector();

            Logger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType).Debug(StringResources.ReadString(2895));

            foreach (var _keyPair in _tmpData)
            {
                // Groups below the minimum count add no positions and leave the running time
                // untouched.
                if (_keyPair.Value.Count < EmbeddedDataReader.ReadInt32(3492))
                {
                    continue;
                }

                var _movements = _keyPair.Value;
                int _planeIndex = AxisRotator.GetPlaneIndex(_movements[EmbeddedDataReader.ReadInt32(3496)]);
                // The plane of one chosen movement decides the component order for every movement
                // in the group.
                var _activeAxis = _movements[EmbeddedDataReader.ReadInt32(3500)].Plane;
                var _rotator = new AxisRotator(_planeIndex);
                var _currentAxis = AxisRotator.ComputeAxisVector(_movements[EmbeddedDataReader.ReadInt32(3504)]);
                var _origin = _rotator.ToVector(_currentAxis);
                var _axisDisplacement = _movements[EmbeddedDataReader.ReadInt32(3508)].Spindle.Speed;
                // Fixed time advance per arc point for this group.
                var _timeTmp = ComputeDuration(_axisDisplacement, StepScale);
                // Only set for movements that pass the displacement threshold; used for the
                // trailing pad point.
                Movement _lastMovement = null;

                foreach (var _movement in _movements)
                {
                    var _startAxis = AxisRotator.ReadAxisVector(_movement);
                    var _previousPos = _rotator.ToVector(_startAxis);
                    var _endAxis = AxisRotator.ComputeAxisVector(_movement);
                    var _meanDisplacement = _rotator.ToVector(_endAxis) - _previousPos;

                    // Reorders the displacement by plane. For (x,y,z) = (1,2,3), YZ gives (3,1,2),
                    // while ZX and None give (2,3,1).
                    switch (_activeAxis)
                    {
                        case EnumISOPlane.XY:
                            {
                                _posToinsert.X = _meanDisplacement.X;
                                _posToinsert.Y = _meanDisplacement.Y;
                                _posToinsert.Z = _meanDisplacement.Z;
                                break;
                            }

                        case EnumISOPlane.YZ:
                            {
                                _posToinsert.X = _meanDisplacement.Z;
                                _posToinsert.Y = _meanDisplacement.X;
                                _posToinsert.Z = _meanDisplacement.Y;
                                break;
                            }

                        case EnumISOPlane.None:
                        case EnumISOPlane.ZX:
                            {
                                _posToinsert.X = _meanDisplacement.Y;
                                _posToinsert.Y = _meanDisplacement.Z;
                                _posToinsert.Z = _meanDisplacement.X;
                                break;
                            }
                    }

                    // The threshold test uses the unpermuted X and Y. A movement with both inside
                    // their thresholds is ignored entirely.
                    var _deltaX = _meanDisplacement.X;
                    var _deltaY = _meanDisplacement.Y;

                    if (Math.Abs(_deltaX) > EmbeddedDataReader.ReadDouble(3516) || Math.Abs(_deltaY) > EmbeddedDataReader.ReadDouble(3524))
                    {
                        var _circular = _movement as CircularMovement;
                        if (_circular != null)
                        {
                            var _radius = _circular.Radius;
                            var _clockwise = (int)_circular.Direction == EmbeddedDataReader.ReadInt32(3536);
                            var _largeArc = (int)_circular.ArcSize == EmbeddedDataReader.ReadInt32(3540);
                            // The point count is the arc travel time scaled by a constant, divided
                            // by the time step and truncated by the int cast. For example, 10.7
                            // steps requests 10 points.
                            var _pointCount = (int)(CircularInterpolator.ComputeArcLength(_deltaX, _deltaY, _radius, _largeArc) / _movement.Velocity * EmbeddedDataReader.ReadDouble(3544) / _timeTmp);
                            var _arcPoints = CircularInterpolator.Interpolate(_origin, _origin + _previousPos, _radius, _planeNormal, _clockwise, _largeArc, _pointCount);

                            // Positions gathered so far are dropped, because InterpolatedPositions
                            // is never assigned on this path.
                            if (_arcPoints.Count < EmbeddedDataReader.ReadInt32(3552))
                            {
                                var _exception = new InterpolatorException(StringResources.ReadString(2942), null);
                                _exception.LineNumber = _movement.Block.LineNumber;
                                _result.Exceptions.Add(_exception);
                                return _result;
                            }

                            // Each point is compared with an earlier one at a fixed offset, so the
                            // start index must be at least that offset to stay in range.
                            for (int _index = EmbeddedDataReader.ReadInt32(3556); _index < _arcPoints.Count; _index += EmbeddedDataReader.ReadInt32(3568))
                            {
                                _indexOnAxis += _timeTmp;
                                _currentAxis = _rotator.FromVector(_arcPoints[_index], _startAxis);

                                var _direction = (_arcPoints[_index] - _arcPoints[_index - EmbeddedDataReader.ReadInt32(3564)]).Normalized();

                                var _axisX = new AxisResult();
                                // Each axis speed is the movement velocity times the matching
                                // component of the unit direction between consecutive sampled
                                // points.
                                _axisX.Speed = _movement.Velocity * _direction.X;
                                _axisX.Position = _currentAxis.X;
                                var _axisY = new AxisResult();
                                _axisY.Speed = _movement.Velocity * _direction.Y;
                                _axisY.Position = _currentAxis.Y;
                                var _axisZ = new AxisResult();
                                _axisZ.Speed = _movement.Velocity * _direction.Z;
                                _axisZ.Position = _currentAxis.Z;

                                var _position = new InterpolatedPosition();
                                _position.Axes.Add(StringResources.ReadString(2879), _axisX);
                                _position.Axes.Add(StringResources.ReadString(2873), _axisY);
                                _position.Axes.Add(StringResources.ReadString(3165), _axisZ);
                                _position.Time = _indexOnAxis;
                                _position.Movement = _movement;
                                _posToInterpolate.Add(_position);
                            }

                            // After the arc, the current axis is reset from the start position
                            // instead of the last sampled point.
                            _currentAxis = _rotator.FromVector(_origin + _previousPos, _startAxis);
                        }
                        else
                        {
                            // The time advance is the planar XY length over velocity, scaled by a
                            // constant; Z is ignored. For example, deltas 3 and 4 give length 5.
                            var _angle = Math.Sqrt(_deltaX * _deltaX + _deltaY * _deltaY) / _movement.Velocity * EmbeddedDataReader.ReadDouble(3572);

                            _indexOnAxis += _angle;

                            // Nudges the time so two consecutive linear points do not share almost
                            // the same stamp.
                            if (Math.Abs(_previousindexOnAxi - _indexOnAxis) < EmbeddedDataReader.ReadDouble(3580))
                            {
                                _indexOnAxis += EmbeddedDataReader.ReadDouble(3588);
                            }

                            // The time is signed by the spindle speed's sign. A zero speed makes
                            // Math.Sign return 0, so every point passed here gets time 0.
                            ComputeInterpolatedPath(_movement, _posToinsert, _indexOnAxis * Math.Sign(_axisDisplacement), _posToInterpolate);

                            if (_movement.ExactStop)
                            {
                                // For an exact stop, the time moves forward by the first constant
                                // minus the remainder modulo the second. With both constants equal
                                // to 1, t = 2.3 becomes 3.0. A second point is then emitted with a
                                // fresh AxisVector.
                                _indexOnAxis += EmbeddedDataReader.ReadDouble(3596) - _indexOnAxis % EmbeddedDataReader.ReadDouble(3604);
                                var _axis1 = new AxisVector();
                                ComputeInterpolatedPath(_movement, _axis1, _indexOnAxis * Math.Sign(_axisDisplacement), _posToInterpolate);
                            }

                            _previousindexOnAxi = _indexOnAxis;
                        }

                        _lastMovement = _movement;
                    }
                }

                // The cast truncates first, then integer division and multiplication apply. For
                // example, a time of 23.6 becomes 23, and with 5 and 5 this gives 20.
                double _integer = (int)_indexOnAxis / EmbeddedDataReader.ReadInt32(3612) * EmbeddedDataReader.ReadInt32(3616);

                // When the running time is away from that rounded value, one padding point is
                // added per group using the last counted movement.
                if (Math.Abs(_integer - _indexOnAxis) > EmbeddedDataReader.ReadDouble(3620))
                {
                    var _posTemp = _integer + EmbeddedDataReader.ReadDouble(3628);
                    var _axis = new AxisVector();
                    ComputeInterpolatedPath(_lastMovement, _axis, Math.Sign(_axisDisplacement) * _posTemp, _posToInterpolate);
                }
            }

            // Reached only when no arc failed in any group.
            _result.InterpolatedPositions = _posToInterpolate;

            return _result;
        }

        #endregion
    }
}
