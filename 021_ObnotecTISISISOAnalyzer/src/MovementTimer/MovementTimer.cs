/*
 * Works out a path length and a duration for every movement in a list of interpreter results, and
 * writes both values onto the movement objects in place. ComputeTime walks results, then action
 * blocks, then movements, and for each one computes the length first, because every duration path
 * reads the Length just stored. Linear lengths are a Euclidean norm of the axis deltas, and
 * circular lengths come from chord and radius through GetCurvSegmentLength. For durations, the
 * channel state selects either plain feed timing or constant-surface-speed timing. The second
 * steps along the path in small increments, because spindle speed changes with the X position.
 * Feed or spindle problems are added to Errors, and that movement's Duration is left as it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.MovementTimer
{
    /// <summary>
    /// 
    /// </summary>
    public class MovementTimer
    {
        #region members

        /// <summary>
        /// 
        /// </summary>
        private MachineDefinition m_MachineDefinition;

        /// <summary>
        /// 
        /// </summary>
        private IsoAnalyzerConfig m_Config;

        /// <summary>
        /// Overwritten for each movement in ComputeMovementDuration before anything reads it, so
        /// its value always belongs to the movement currently being timed. The
        /// constant-surface-speed methods call CalculateSpindleSpeed on it.
        /// </summary>
        private ConstantSurfaceSpeedParameter m_ConstantSurfaceSpeed;

        /// <summary>
        /// Path step used when integrating time along a move in constant-surface-speed mode. A move
        /// of length 1 takes about 101 loop passes, and a smaller step gives more passes and finer
        /// spindle-speed updates.
        /// </summary>
        const double DELTACURVELENGTH = 0.01;
        #endregion

        #region constructor
        /// <summary>
        /// 
        /// </summary>
        /// <param name="_MachineDefinition"></param>
        /// <param name="_Config"></param>
        public MovementTimer(MachineDefinition _MachineDefinition, IsoAnalyzerConfig _Config)
        {
            // Both lists start empty, so callers can read Errors right after construction. Entries
            // are only ever appended, never cleared, so errors from repeated ComputeTime calls
            // build up in the same list.
            Errors = new List<ISOAnalyzerException>();
            Results = new List<InterpreterResult>();
            this.m_MachineDefinition = _MachineDefinition;
            this.m_Config = _Config;
        }
        #endregion

        #region properties

        /// <summary>
        /// 
        /// </summary>
        public List<ISOAnalyzerException> Errors { get; set; }

        /// <summary>
        /// 
        /// </summary>
        public List<InterpreterResult> Results { get; set; }

        #endregion

        #region methods


        /// <summary>
        /// 
        /// </summary>
        /// <param name="_InterpreterResults"></param>
        /// <param name="_Channel"></param>
        /// <returns></returns>
        public IEnumerable<InterpreterResult> ComputeTime(List<InterpreterResult> _InterpreterResults, int _Channel)
        {
            // Results, blocks and movements are handled strictly in document order. Each movement
            // is independent, apart from the shared surface-speed field that is reset for every
            // movement.
            foreach (InterpreterResult IResult in _InterpreterResults)
            {
                foreach (ActionBlock Block in IResult.ActionBlocks)
                {
                    // OfType skips every machine action that is not a Movement, so other actions
                    // in a block get no length and no duration.
                    foreach (Movement Movement in Block.MachineActions.OfType<Movement>())
                    {
                        ComputeMovementLength(Movement);
                        // Must run after ComputeMovementLength, because every duration formula
                        // divides or steps over _Movement.Length.
                        ComputeMovementDuration(IResult, Movement, _Channel);
                    }
                }
            }

            // The same list instance is returned. Callers see the lengths and durations as changes
            // to the objects they passed in, not as copies.
            return _InterpreterResults;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_Movement"></param>
        private void ComputeMovementLength(Movement _Movement)
        {
            // Circular is tested first and returns early. Any other Movement subtype is neither
            // circular nor linear and keeps whatever Length it already had.
            if (_Movement is CircularMovement)
            {
                ComputeCircularMovementLength((CircularMovement)_Movement);
                return;
            }//End If
            if (_Movement is LinearMovement)
            {
                ComputeLinearMovementLength((LinearMovement)_Movement);
            }//End If
        }//End computeMovementLength

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_Movement"></param>
        private void ComputeLinearMovementLength(LinearMovement _Movement)
        {
            // A move with no axis segments gets length 0, which later makes CalculateTime return
            // 0.
            if (_Movement.AxisSegments.Count != 0)
            {
                double Length = 0, SlaveLength = 0, MasterLength = 0;

                // Both sums hold squared deltas of machine coordinates, not lengths. Linear axes
                // go into one sum and rotary axes into the other, and axes of any other type are
                // ignored. Example: X 0→3 and Y 0→4 give 9+16=25.
                MasterLength = _Movement.AxisSegments.Where(_A => _A.Axis.Type == EnumAxisType.Linear).Sum(_AxisSegment => Math.Pow(_AxisSegment.EndCoordinateValue.MachineCoordinate - _AxisSegment.StartCoordinateValue.MachineCoordinate, 2));
                SlaveLength = _Movement.AxisSegments.Where(_A => _A.Axis.Type == EnumAxisType.RotaryAxis).Sum(_AxisSegment => Math.Pow(_AxisSegment.EndCoordinateValue.MachineCoordinate - _AxisSegment.StartCoordinateValue.MachineCoordinate, 2));

                // With mixed units, linear and rotary deltas are combined into one norm. Example:
                // X 0→3, Y 0→4 and a rotary axis 0→12 give sqrt(9+16+144)=13.
                if (!_Movement.AllAxesInDegree)
                {
                    Length = MasterLength + SlaveLength;
                }
                else
                {
                    // When the flag is set, only one group counts. The linear sum is used unless
                    // it is practically zero (below 0.00001), in which case the rotary sum is
                    // used.
                    Length = Math.Abs(MasterLength) < 0.00001 ? SlaveLength : MasterLength;
                }
                // The square root is taken only here, so 25 becomes 5.
                _Movement.Length = Math.Sqrt(Length);

            }
            else
            {
                // A circle with no segments also ends at 0, and GetCurvSegmentLength is never
                // called for it.
                _Movement.Length = 0;
            }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_Movement"></param>
        private void ComputeCircularMovementLength(CircularMovement _Movement)
        {
            if (_Movement.AxisSegments.Count != 0)
            {
                double Length = 0;
                double xLength = 0;
                // Axes are matched by the literal names X, Y, Z and C. Only absolute deltas are
                // kept, so the arc length depends on the chord size and not on the direction of
                // travel.
                AxisSegment aX = _Movement.AxisSegments.FirstOrDefault(s => s.Axis.Name == "X");
                if (aX != null)
                {
                    xLength = Math.Abs(aX.EndCoordinateValue.MachineCoordinate - aX.StartCoordinateValue.MachineCoordinate);
                }

                double yLength = 0;
                AxisSegment aY = _Movement.AxisSegments.FirstOrDefault(s => s.Axis.Name == "Y");
                if (aY != null)
                {
                    yLength = Math.Abs(aY.EndCoordinateValue.MachineCoordinate - aY.StartCoordinateValue.MachineCoordinate);
                }

                double zLength = 0;
                AxisSegment aZ = _Movement.AxisSegments.FirstOrDefault(s => s.Axis.Name == "Z");
                if (aZ != null)
                {
                    zLength = Math.Abs(aZ.EndCoordinateValue.MachineCoordinate - aZ.StartCoordinateValue.MachineCoordinate);
                }
                double cLength = 0;
                AxisSegment aC = _Movement.AxisSegments.FirstOrDefault(s => s.Axis.Name == "C");
                if (aC != null)
                {
                    cLength = Math.Abs(aC.EndCoordinateValue.MachineCoordinate - aC.StartCoordinateValue.MachineCoordinate);
                }

                // Each plane passes its two in-plane deltas as the chord components and the
                // remaining axis as the helical part. A plane not listed here leaves Length at 0.
                if (_Movement.InterpolationPlane == EnumISOPlane.XY)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, xLength, yLength, zLength, _Movement.ArcGenerationType);
                }
                else if (_Movement.InterpolationPlane == EnumISOPlane.ZX)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, zLength, xLength, yLength, _Movement.ArcGenerationType);
                }
                else if (_Movement.InterpolationPlane == EnumISOPlane.YZ)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, yLength, zLength, xLength, _Movement.ArcGenerationType);
                }
                else if (_Movement.InterpolationPlane == EnumISOPlane.ZC)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, zLength, cLength, xLength, _Movement.ArcGenerationType);
                }
                else if (_Movement.InterpolationPlane == EnumISOPlane.XC)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, xLength, cLength, zLength, _Movement.ArcGenerationType);
                }
                else if (_Movement.InterpolationPlane == EnumISOPlane.CY)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, cLength, yLength, xLength, _Movement.ArcGenerationType);
                }
                else if (_Movement.InterpolationPlane == EnumISOPlane.CZ)
                {
                    Length = GetCurvSegmentLength(_Movement.Radius, cLength, zLength, xLength, _Movement.ArcGenerationType);
                }
                // Example: in the XY plane with dx=3, dy=4 and radius 5, the chord is 5 and the
                // stored length is about 5.236.
                _Movement.Length = Length;
            }
            else
            {
                _Movement.Length = 0;
            }//End If
        }//End computeCircularMovementLength

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_Radius"></param>
        /// <param name="_EndReal"></param>
        /// <param name="_EndIm"></param>
        /// <param name="_EndSlave"></param>
        /// <param name="_ArcGenerationType"></param>
        /// <returns></returns>
        private double GetCurvSegmentLength(double _Radius, double _EndReal, double _EndIm, double _EndSlave, EnumArcGenerationType _ArcGenerationType)
        {
            double localLength = 0;
            double diffRadius = 0;
            double starEndPtDist = 0;
            double sweepAngle = 0;
            // A radius below 0.0001 counts as zero and the arc gets no length. This also keeps the
            // later division by 2*radius well defined.
            if (_Radius < 0.0001)
            {
                return 0;
            }
            // The chord is the straight distance between the arc's start and end in the plane.
            // Only its size is used, so start and end positions never enter the calculation.
            starEndPtDist = Math.Sqrt(Math.Pow(_EndReal, 2) + Math.Pow(_EndIm, 2));
            diffRadius = _Radius * 2 - starEndPtDist;
            // A chord longer than the diameter by less than 0.00001 is treated as a rounding
            // error. The radius is nudged up so the Acos argument stays below 1.
            if (diffRadius < 0 && diffRadius > -0.00001)
            {
                _Radius += 0.00001;
            }
            else if (diffRadius < 0.0)
            {
                // A chord clearly longer than the diameter cannot lie on this circle, so the arc
                // gets length 0.
                return 0;
            }
            // Since chord = 2R·sin(θ/2), Acos(chord/2R) equals π/2 − θ/2, and the next line turns
            // that into the swept angle θ. Example: chord 5 and R 5 give Acos(0.5)=π/3.
            sweepAngle = Math.Abs(Math.Acos(starEndPtDist / (2.0 * _Radius)));
            // This gives the shorter arc, at most π. Example: π − 2π/3 = π/3, so R·θ = 5.236. A
            // chord equal to the diameter gives π, a half circle.
            sweepAngle = Math.PI - (2.0 * sweepAngle);
            if (_ArcGenerationType == EnumArcGenerationType.LongestArc)
            {
                // Takes the other side of the circle. When start and end coincide the chord is 0,
                // so the short sweep is 0 and this branch yields a full 2π·R.
                sweepAngle = 2 * Math.PI - sweepAngle;
            }
            localLength = _Radius * sweepAngle;
            if (Math.Abs(_EndSlave) > 0.00001)
            {
                // A helical offset above 0.00001 is combined with the unrolled arc like the sides
                // of a right triangle. Example: arc 3 and offset 4 give 5.
                localLength = Math.Sqrt(Math.Pow(localLength, 2) + Math.Pow(_EndSlave, 2));
            }
            return localLength;

        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="_InterpreterResult"></param>
        /// <param name="_Movement"></param>
        /// <param name="_Channel"></param>
        private void ComputeMovementDuration(InterpreterResult _InterpreterResult, Movement _Movement, int _Channel)
        {
            // Looks up the state of the requested channel at the end of the result. If that
            // channel has no surface-speed entry, a freshly constructed default parameter is used
            // instead.
            if (!_InterpreterResult.EndState.InterpretionDataChannels.FirstOrDefault(_V => _V.Key == _Channel).Value.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
            {
                m_ConstantSurfaceSpeed = new ConstantSurfaceSpeedParameter();
            }
            else
            {
                m_ConstantSurfaceSpeed = (ConstantSurfaceSpeedParameter)_InterpreterResult.EndState.InterpretionDataChannels.FirstOrDefault(_V => _V.Key == _Channel).Value.FunctionData[typeof(ConstantSurfaceSpeedParameter)];
            }

            // Only the mode flag of the parameter picks the path. G96 timing may still fall back
            // to the normal path when the feed is given per time.
            if (!m_ConstantSurfaceSpeed.ConstantSurfaceSpeedMode)
            {
                // Unit is mm per minute or Inch per minute
                ComputeNormalMovementDuration(_InterpreterResult, _Movement, _Channel); //Time in Minute
            }
            else
            {
                ComputeG96MovementDuration(_InterpreterResult, _Movement, _Channel);
            }

        }

        /// <summary>
        /// Returns the program coordinate used to evaluate spindle speed. Example: a rapid move on
        /// X from 20 to 40 reports 40, and a feed move reports 20. If the move has no segment on
        /// this axis, the start-state register is used, and 0 if none is found.
        /// </summary>
        private double GetAxisPosition(InterpreterResult _InterpreterResult, Movement _Movement, string _AxisName)
        {
            double Position = 0;

            AxisSegment Segment = _Movement.AxisSegments.FirstOrDefault(s => s.Axis.Name == _AxisName);
            if (Segment != null)
            {
                // A rapid move is evaluated at its end position, and a feed move at its start
                // position.
                Position = _Movement.IsRapidMove ? Segment.EndCoordinateValue.ProgramCoordinate : Segment.StartCoordinateValue.ProgramCoordinate;
            }
            else
            {
                // The register is read from the start state's own active channel, not from the
                // channel passed to ComputeTime.
                var AxisRegister = _InterpreterResult.StartState.InterpretionDataChannels.FirstOrDefault(
                    _V => _V.Key == _InterpreterResult.StartState.ActiveChannel).Value.AxisRegisters
                    .FirstOrDefault(_Reg => _Reg.Key.Name == _AxisName);

                // FirstOrDefault on key/value pairs returns a default pair when nothing matches.
                // Comparing against that default is how the missing-register case is detected.
                if (!AxisRegister.Equals(default(KeyValuePair<Axis, AxisRegister>)))
                {
                    Position = AxisRegister.Value.Value.ProgramCoordinate;
                } // End If
            } // End If

            return Position;
        }

        /// <summary>
        /// Handles only per-time feed, by delegating, and per-revolution feed. For any other feed
        /// mode, Duration is left untouched.
        /// </summary>
        private void ComputeG96MovementDuration(InterpreterResult _InterpreterResult, Movement _Movement, int _Channel)
        {
            // Compute feedSpeed:
            if (_Movement.FeedMode == EnumFeedMode.LengthByTime)
            {
                ComputeNormalMovementDuration(_InterpreterResult, _Movement, _Channel);
            }
            else if (_Movement.FeedMode == EnumFeedMode.LengthByRotation)
            {

                double convertValue = 1;
                if (m_Config.Unit == EnumUnit.INCH)
                {
                    convertValue = 25.4;  //G96 parameter always mm in ISOAnalyzer
                }
                double Duration = 0;
                
                // Rapids get no stepping: spindle speed is taken once at the end X position. That
                // single speed sets the top speed for the acceleration model in GetRapidMoveTime.
                if (_Movement.IsRapidMove)
                {
                                        //in ISOAnalyzer mode we will stay in feed mode instead of switching to rapid mode as it's defined in XYZ compensation. We will calculate traveling time as a duration
                    double spindleRadialPosition = GetAxisPosition(_InterpreterResult, _Movement, "X");
                                
                    double spindleSpeed = m_ConstantSurfaceSpeed.CalculateSpindleSpeed(spindleRadialPosition);
                    
                    // Feed per revolution times revolutions per minute gives path speed per
                    // minute. Example: 0.2 × 1000 gives 200. The sign is dropped, so a negative
                    // feed or spindle speed does not reverse time.
                    var ComputedRapidFeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue;

                    // The length is scaled by the same unit factor as the feed, so both values
                    // reach GetRapidMoveTime in the same units.
                    Duration = GetRapidMoveTime(ComputedRapidFeed,_Movement.Length*convertValue);
                }                                                
                else
                {               

                    double spindleRadialPosition = GetAxisPosition(_InterpreterResult, _Movement, "X");
                                   
                    double spindleSpeed = m_ConstantSurfaceSpeed.CalculateSpindleSpeed(spindleRadialPosition);
                    // This is the starting speed per minute. Inside the stepping loops it is
                    // converted to per-second and recomputed after every step.
                    double feedSpeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue;


                    // Get finish position with travel direction
                    if (feedSpeed != 0)
                    {


                        // With no X segment the radius stays constant for a linear move, so one
                        // speed covers the whole path. An arc in this case still changes radius
                        // and needs stepping.
                        AxisSegment segmentX = _Movement.AxisSegments.FirstOrDefault(_Axis => _Axis.Axis.Name == "X");
                        if (segmentX == null)
                        {
                            // no movement in X axis (traveling parallel to Z axis)
                            if (_Movement is LinearMovement)
                            {
                                // Passes a per-minute speed that CalculateTime converts to
                                // per-second itself, so the loops' own division by 60 must not
                                // happen first.
                                Duration = CalculateTime(_Movement.Length, feedSpeed, convertValue);
                            }
                            else if (_Movement is CircularMovement)
                            {
                                CircularMovement circularMovement = _Movement as CircularMovement;

                                // An arc without a Z segment is not stepped, so its Duration stays
                                // 0.
                                AxisSegment segmentZ2 = _Movement.AxisSegments.FirstOrDefault(_Axis => _Axis.Axis.Name == "Z");
                                if (segmentZ2 != null)
                                {
                                    // Per-second speed. Each loop step's time is 0.01 divided by
                                    // this value.
                                    feedSpeed = feedSpeed / 60d;

                                    double TimeOfOneStepInPathLength = 0;
                                    double CurveLength = 0;
                                    int directionCoeff = 1;
                                    // Chooses whether X first moves down (-1) or up (+1) from the
                                    // start, based on arc direction combined with the sign of the
                                    // Z travel.
                                    if ((circularMovement.Direction == EnumCircularDirection.Clockwise
                                        && segmentZ2.EndCoordinateValue.MachineCoordinate < segmentZ2.StartCoordinateValue.MachineCoordinate)
                                        || (circularMovement.Direction == EnumCircularDirection.CounterClockwise
                                        && segmentZ2.EndCoordinateValue.MachineCoordinate > segmentZ2.StartCoordinateValue.MachineCoordinate))
                                    {
                                        directionCoeff = -1;
                                    }

                                    Boolean PlaneChangeDone = false; 
                                    // The condition uses <=, so even a zero-length arc runs one
                                    // step. Time accumulates in seconds if the feed is per minute.
                                    while (CurveLength <= _Movement.Length)
                                    {
                                        // Each step uses the speed computed at the end of the
                                        // previous step. The first step therefore uses the speed
                                        // at the starting X.
                                        TimeOfOneStepInPathLength = DELTACURVELENGTH / feedSpeed;
                                        Duration += TimeOfOneStepInPathLength;
                                        CurveLength += DELTACURVELENGTH;
                                        // Converts arc length covered into a centre angle. The
                                        // offset R·sin(angle) approximates how far X has moved
                                        // from its start.
                                        double arcCenterAngle2 = CurveLength / circularMovement.Radius;
                                        double diffAxis2 = circularMovement.Radius * Math.Sin(arcCenterAngle2);
                                        spindleSpeed = m_ConstantSurfaceSpeed.CalculateSpindleSpeed((spindleRadialPosition + directionCoeff * diffAxis2));
                                        feedSpeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue / 60d;
                                        // At the midpoint of the arc the X offset starts to go
                                        // back, so the sign flips exactly once. This models an arc
                                        // that bulges out and then returns in X.
                                        if (CurveLength >= (_Movement.Length / 2d) && !PlaneChangeDone)
                                        {
                                            PlaneChangeDone = true;
                                            directionCoeff *= -1;
                                        }

                                    }
                                }
                            }


                        }
                        else
                        {
                            // From here on all speeds are per second, matching the per-step
                            // division below.
                            feedSpeed = (feedSpeed / 60d);

                            double TimeOfOneStepInPathLength = 0;
                            double CurveLength = 0;
                            int zDirectionCoeff = 1;
                           
                            // Falling X means the radius shrinks along the move, so spindle speed
                            // rises under constant surface speed.
                            if ((segmentX.EndCoordinateValue.MachineCoordinate - segmentX.StartCoordinateValue.MachineCoordinate) < 0.0)
                            {
                                zDirectionCoeff = -1;
                            }
                            // A move that is neither linear nor circular keeps the starting speed
                            // for every step.
                            while (CurveLength <= _Movement.Length)
                            {
                                TimeOfOneStepInPathLength = DELTACURVELENGTH / feedSpeed;
                                Duration += TimeOfOneStepInPathLength;
                                CurveLength += DELTACURVELENGTH;
                                if (_Movement is LinearMovement)
                                {
                                    AxisSegment segmentZ2 = _Movement.AxisSegments.FirstOrDefault(_Axis => _Axis.Axis.Name == "Z");
                                    if (segmentZ2 != null)
                                    {
                                        // get angle between line traveled and Z axis
                                        double arcCenterAngle1 = Math.Atan2(segmentX.EndCoordinateValue.MachineCoordinate - segmentX.StartCoordinateValue.MachineCoordinate, segmentZ2.EndCoordinateValue.MachineCoordinate - segmentZ2.StartCoordinateValue.MachineCoordinate);
                                        // Sin of the angle from the Z axis equals dX/|d|, so the X
                                        // offset grows in proportion to the distance travelled and
                                        // keeps the sign of the X travel.
                                        double diffAxis1 = (CurveLength) * Math.Sin(arcCenterAngle1);                                        
                                        spindleSpeed = m_ConstantSurfaceSpeed.CalculateSpindleSpeed((spindleRadialPosition + diffAxis1));
                                        feedSpeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue / 60d;

                                    }
                                    else
                                    {
                                        // With X moving and no Z, the whole path length is X
                                        // travel, so the offset equals the distance covered.
                                        spindleSpeed = m_ConstantSurfaceSpeed.CalculateSpindleSpeed((spindleRadialPosition + zDirectionCoeff * CurveLength));
                                        feedSpeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue / 60d;
                                    }
                                }
                                else if (_Movement is CircularMovement)
                                {
                                    CircularMovement circularMovement = _Movement as CircularMovement;

                                    // rate between length traveled on arc(curvelength) and its radius, 
                                    // this rate is tranformed to angle expressed in radians.
                                    double arcCenterAngle = CurveLength / circularMovement.Radius;
                                    // compute third side of triangle with two equals sides "_ControlCircularMovement.Radius" and the angle "arcCenterAngle"
                                    double diffAxis = circularMovement.Radius * Math.Sin(arcCenterAngle);
                                    // Same chord approximation as the X-less arc branch, but with
                                    // no midpoint flip. The sign comes only from the overall X
                                    // direction.
                                    spindleSpeed = m_ConstantSurfaceSpeed.CalculateSpindleSpeed((spindleRadialPosition + zDirectionCoeff * diffAxis));
                                    feedSpeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue / 60d;
                                }
                            }
                        }//End If
                    }
                }
                // Step times become infinite or NaN when a recomputed speed is 0, for example when
                // the spindle speed evaluates to 0. Such a move is stored with 0 instead.
                if (double.IsInfinity(Duration) || double.IsNaN(Duration))
                {
                    _Movement.Duration = 0;
                }
                else
                {
                    _Movement.Duration = Duration;
                }

            }

        }

        /// <summary>
        /// Trapezoid model in seconds for a per-minute speed. Example: speed 600 and length 10 give
        /// 10/s, ramp distance 0.12, and (10−0.24)/10+0.048 = 1.024 s.
        /// </summary>
        private double CalculateTime(double _Length, double _Speed, double _ConvertValue)
        {

            double Duration = 0;

                if (_Length != 0)
                {
                    // Compute Speed:
                    _Speed = _Speed / 60d;//feedSpeed converted to seconds
                    // Despite its name, this value is the distance covered during a 0.024 s ramp
                    // at the average half speed.
                    double acceleration = 0.024 * ((_Speed / 2));
                    // Removes the distance of both the acceleration ramp and the deceleration
                    // ramp. The result is clamped at zero for moves shorter than the ramps.
                    double totalBreakDistance = _Length * _ConvertValue - (acceleration * 2);
                    if (totalBreakDistance < 0)
                        totalBreakDistance = 0;
                    // Cruise time plus the two 0.024 s ramps. Any non-zero length therefore takes
                    // at least 0.048 s.
                    Duration = totalBreakDistance
                                / (_Speed)//MovementSpeed
                                + 0.048;
                }
                else
                {
                    Duration = 0.0;
                } //End If

            return Duration;
        }

        /// <summary>
        /// 
        /// </summary>
        private void ComputeNormalMovementDuration(InterpreterResult _InterpreterResult, Movement _Movement, int _Channel)
        {
            // Duration is written only at the end. Every error branch returns early and leaves the
            // movement's previous Duration in place.
            double Duration = 0;
            double feedSpeed = 0;

            double convertValue = 1;
            if (m_Config.Unit == EnumUnit.INCH)
            {
                convertValue = 25.4;
            }

            // For per-revolution feed, path speed is feed times the reference spindle's speed,
            // scaled by the tool's rotation ratio. Example: 0.2 × 1000 × 1 = 200 per minute.
            if (_Movement.FeedMode == EnumFeedMode.LengthByRotation)
            {


                // Get the reference axis speed
                Spindle RefSpindle = _Movement.ReferenceSpindleValue.ReferenceSpindle;


                double rotationRation = 1;

                // The ratio defaults to 1 unless the start state has a register for this exact
                // spindle.
                if (RefSpindle != null && _InterpreterResult.StartState.SpindleRegisters.Count > 0 && _InterpreterResult.StartState.SpindleRegisters.ContainsKey(RefSpindle))
                {
                    rotationRation = _InterpreterResult.StartState.SpindleRegisters[RefSpindle].ToolInformation.RotationRatio;
                }


                if (RefSpindle != null)
                {
                    // Uses the spindle speed stored on the movement, not a value from the
                    // start-state register.
                    double spindleSpeed = _Movement.ReferenceSpindleValue.SpindleSpeed * rotationRation;
                    if (spindleSpeed != 0)
                    {
                        feedSpeed = Math.Abs(_Movement.Feed * spindleSpeed) * convertValue;
                    }
                    else
                    {
                        // A stopped spindle would give zero feed. The error is tagged with the
                        // movement's block and the movement keeps no new duration.
                        Errors.Add(new Exceptions.MovementTimerException("ISOAnalyzerExceptionMovementTimerSpindleStopped") { Block = _Movement.Function.Block });
                        return;
                    }
                }
                else
                {
                    // Without a reference spindle, a per-revolution feed cannot be turned into
                    // speed, so timing stops here with an error.
                    Errors.Add(new Exceptions.MovementTimerException("ISOAnalyzerExceptionMovementTimerSpindleRefNotFound") { Block = _Movement.Function.Block });
                    return;
                } // End If

            }//End If
            else if (_Movement.FeedMode == EnumFeedMode.LengthByTime)
            {
                // Per-time feed is used directly after unit scaling, so no spindle data is needed.
                feedSpeed = _Movement.Feed * convertValue;
            }//End If
            // Catches a zero per-time feed, and any feed mode that is neither per time nor per
            // revolution, since both leave feedSpeed at 0.
            if (feedSpeed == 0)
            {
                Errors.Add(new Exceptions.MovementTimerException("ISOAnalyzerExceptionMovementTimerFeedZero") { Block = _Movement.Function.Block });
                return;
            }//End If
            // Rapids use the stepped acceleration model, and feeds use the simple trapezoid in
            // CalculateTime.
            if (_Movement.IsRapidMove)
            {
                Duration = GetRapidMoveTime(feedSpeed,_Movement.Length*convertValue);
            }
            else
            {
                Duration = CalculateTime( _Movement.Length,  feedSpeed,  convertValue);
                
            }//End If                           
            _Movement.Duration = Duration;
        }
        /// <summary>
        /// Simulates speed in 1 ms steps up to the top speed, or to half the length, then mirrors
        /// that ramp for braking. The result is in seconds. A zero length returns 0.
        /// </summary>
        private double GetRapidMoveTime(double _MaxSpeed, double _Length)
        { 
        // Per-minute speed becomes distance per millisecond. Example: 6000 becomes 0.1. From here
        // on, one loop pass stands for one millisecond.
        _MaxSpeed = _MaxSpeed / 1000 / 60;  //mm per ms      
        double acceleration = 0.000035;
        double res = 0;
        double stepSpeed = 0;
        double distanceTravelled = 0; 
        double currentSpeed = 0; 

        res = 0;
        // Stops either when half the length is covered, so the move is all ramp, or when the top
        // speed is reached, so cruising follows.
        while (distanceTravelled < _Length / 2 && currentSpeed < _MaxSpeed)
        {

            // stepSpeed is the change in speed per millisecond. In the first quarter of the length
            // it grows by 0.000035 each pass until speed reaches half of the top speed.
            if (distanceTravelled < _Length / 4 && currentSpeed < _MaxSpeed / 2)
            {
                stepSpeed += acceleration; // Acceleration
            }
            else if (distanceTravelled < _Length / 4 && currentSpeed > _MaxSpeed / 2)
            {
                stepSpeed -= acceleration;
            }
            else if (distanceTravelled >= _Length / 4 && distanceTravelled < _Length / 2 && stepSpeed > 0)
            {
                // In the second quarter the acceleration tapers off, giving an S-shaped speed
                // rise.
                stepSpeed -= acceleration;
            }
            else if (distanceTravelled >= _Length / 4 && distanceTravelled < _Length / 2 && stepSpeed < 0)
            {
                // Acceleration is clamped at zero so speed never drops while still ramping up.
                stepSpeed = 0;
            }

            currentSpeed += stepSpeed;
            
            // Speed is distance per ms and each pass is 1 ms, so adding the speed adds that step's
            // distance.
            distanceTravelled += currentSpeed;
            res++;
        }
        // Assumes braking covers the same distance as the ramp-up, so the cruise section is what
        // remains after both.
        double remainingLength = _Length - 2 * distanceTravelled;
        if (remainingLength > 0)
        {
            // Cruise time at top speed is added, and the ramp-up count is added again as the
            // braking time. The total is twice the ramp plus the cruise.
            res += (remainingLength / _MaxSpeed) + res;
        }
        else
        {
            // No cruise section: the move is ramp-up plus a mirrored ramp-down.
            res *= 2;
        }

        // Milliseconds to seconds.
        return res / 1000; 
        } 

        #endregion
    }
}
