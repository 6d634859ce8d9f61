/*
 * Collects trajectory segments, plans a speed profile over them as an ordered list of
 * ComputerProcess phases, and then walks that profile one step at a time, returning the arc-length
 * position, the projected master and slave coordinates, the speed, the acceleration and the phase
 * at each step. A caller first runs PrepareNewTrajectory (or InitializeFreeInterpolation), which
 * creates the lists. It then adds segments with AddSegment (or SetInterpolation) and may call
 * ConfigurationG96 and SetSynchrFeed. Next, GetFirstPoint or GetSynChronizedFirstPoint builds the
 * processes and returns step zero, and GetNextPoint is called repeatedly until it reports the last
 * point. Every stage shares the m_ fields, the Segments and ComputerProcesses lists and the
 * CurrentSegment and ComputerProcess cursors. Failures are reported through m_ComputerError
 * together with a bool or int result.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.Interpolator
{
    public class ComputerInterface
    {
        #region Attributes

        #region Internal and protected attributes

        /// <summary>
        /// Does all the geometry and kinematics work for this class. It is created once in the
        /// constructor, handed to every Segment and every AddProcess call, and queried for lengths,
        /// step counts and points.
        /// </summary>
        internal Computer Computer;
        /// <summary>
        /// The segment that the current stepping position lies in. GetProjPoint sets it to the
        /// first segment on a start call and moves it forward as the arc-length position passes
        /// each segment's end.
        /// </summary>
        internal Obnotec.TISIS.Interpolator.Data.Segment CurrentSegment;
        /// <summary>
        /// Segments in the order they were added. The list is null until PrepareNewTrajectory runs.
        /// GetFirstPointTry rewrites the Speed and AdjustFactor of these same objects, so callers
        /// see the corrected values afterwards.
        /// </summary>
        internal List<Obnotec.TISIS.Interpolator.Data.Segment> Segments;
        /// <summary>
        /// Phases produced by the planning methods, consumed in order by GetProjPoint. Their step
        /// counts, summed with Computer.GetLong, give m_TotalStep.
        /// </summary>
        internal List <ComputerProcess> ComputerProcesses;
        /// <summary>
        /// The phase that holds the current step. CalculateSpeedG96 reads its m_ulPhase to decide
        /// whether the end of the move has to be replanned.
        /// </summary>
        internal ComputerProcess ComputerProcess;

        /// <summary>
        /// Last error code, E_NO_ERROR when nothing has failed. AddSegment never clears it, so an
        /// error left from an earlier call makes each later AddSegment return false until
        /// PrepareNewTrajectory resets it.
        /// </summary>
        private UInt64 m_ComputerError;
        private double m_PositionBeginCurrentSegment;
        private double m_PositionEndCurrentSegment;
        /// <summary>
        /// Index of the next segment to take, not of the current one, because every read uses a
        /// post-increment. Planning and stepping both use it; GetProjPoint resets it on a start
        /// call.
        /// </summary>
        private int m_IndexCurrentSegment;
        /// <summary>
        /// During planning, this holds the total length covered by the processes accepted so far.
        /// During stepping, it holds the arc-length position of the current step.
        /// </summary>
        private double m_CurvilinearCurrentPosition;
        private Int64 m_CurrentStep;
        /// <summary>
        /// Sum of the step counts of all processes. GetProjPoint reports the last point when
        /// m_CurrentStep equals it, and CalculateSpeedG96 may rewrite it during stepping.
        /// </summary>
        private Int64 m_TotalStep;
        private Int32 m_ProcessIndex;
        private double m_StartPositionCurrentSegment;
        /// <summary>
        /// Global step number at which ComputerProcess begins. GetPoint is given m_CurrentStep
        /// minus this value as the local step within the phase.
        /// </summary>
        private Int64 m_StartStepCurrentProcess;
        /// <summary>
        /// Arc-length position reached when the current process began; each phase's own offset is
        /// added to it.
        /// </summary>
        private double m_PositionBeginPhase;
        /// <summary>
        /// Running sums of the FinalPoint and FinalPointSlave values of the segments already
        /// passed. Segment end points are added up, so they act as displacements from the end of
        /// the previous segment.
        /// </summary>
        private double m_Master1Position;
        private double m_Master2Position;
        private double m_SlavePosition;
        /// <summary>
        /// The m_SurfaceSpeed, m_StartPositionAxis, m_MaxSpeed and m_AxisType settings come from
        /// ConfigurationG96. CalculateSpeedG96 and the axis-position update in GetProjPoint read
        /// them.
        /// </summary>
        private double m_SurfaceSpeed;
        private double m_StartPositionAxis;
        /// <summary>
        /// Position of the axis selected by m_AxisType. ConfigurationG96 seeds it, GetProjPoint
        /// updates it each step, and CalculateSpeedG96 uses its distance from m_OriginShifting as a
        /// radius.
        /// </summary>
        private double m_CurrentPosition;
        private double m_FeedRate;
        private double m_MaxSpeed;
        private Int16 m_AxisType;
        public double m_MaxAngularSpeed;
        public double m_MaxAngularAcceleration;
        /// <summary>
        /// When true, GetProjPoint runs CalculateSpeedG96 before each step is evaluated.
        /// SetSynchrFeed sets it from its G95 flag, and CalculateSpeedG96 can also set it.
        /// </summary>
        private bool m_RevolutionByRpmFeed;
        private double m_OriginShifting;
        /// <summary>
        /// Cached total length of all segments, valid only while m_CurvilinearLengthOk is true.
        /// GetCurvLength adds onto the existing value, so whoever clears the flag must also zero
        /// the length.
        /// </summary>
        private double m_CurvilinearLength;
        private bool m_CurvilinearLengthOk;

        #endregion

        #endregion

        #region Constructors

        /// <summary>
        /// Segments and ComputerProcesses are left null here, so PrepareNewTrajectory must run
        /// before any segment is added or any point is requested. The default axis type
        /// N_CURVILIGNE makes GetProjPoint track the first master coordinate.
        /// </summary>
        public ComputerInterface()
        {
            Computer = new Computer();
            
            m_CurvilinearLength = 0.0;
            m_CurvilinearLengthOk = false;
            m_IndexCurrentSegment = 0;
            m_ProcessIndex = 0;
            m_PositionBeginCurrentSegment = 0.0;
            m_PositionEndCurrentSegment = 0.0;
            m_CurvilinearCurrentPosition = 0.0;
            m_CurrentStep = 0;
            m_TotalStep = 0;
            m_SurfaceSpeed = 0.0;
            m_StartPositionAxis = 0.0;
            m_CurrentPosition = 0.0;
            m_FeedRate = 0.0;
            m_MaxSpeed = 0.0;
            m_MaxAngularSpeed = 0.0;
            m_MaxAngularAcceleration = 0.0;
            m_AxisType = Computer.N_CURVILIGNE;
            m_RevolutionByRpmFeed = false;
            m_OriginShifting = 0.0;
            m_ComputerError = Computer.E_NO_ERROR;
        }

        #endregion

        #region Access methods

        /// <summary>
        /// Same value as GetError; the code of the most recent failure, or E_NO_ERROR.
        /// </summary>
        public UInt64 ComputerError
        {
            get { return m_ComputerError; }
        }

        #endregion

        #region Exposed methods

        /// <summary>
        /// Empties the segment list in place. It needs PrepareNewTrajectory to have created the
        /// list, or the call throws a NullReferenceException.
        /// </summary>
        public void RemoveListSeg()
        {
            Segments.Clear();
        }

        /// <summary>
        /// Discards all planned phases. The first-point methods call it before they replan, so
        /// processes from an earlier plan never mix with new ones.
        /// </summary>
        public void RemoveListProc()
        {
            ComputerProcesses.Clear();
        }

        /// <summary>
        /// Resets the planning and stepping state and replaces both lists with new empty ones. The
        /// G96 and feed settings (surface speed, axis type, feed rate, origin shift and
        /// m_RevolutionByRpmFeed) are not touched, so they carry over to the next trajectory.
        /// </summary>
        public void PrepareNewTrajectory()
        {
            m_CurvilinearLength = 0.0;
            m_CurvilinearLengthOk = false;
            m_ComputerError = Computer.E_NO_ERROR;
            m_PositionBeginCurrentSegment=0.0;
            m_PositionEndCurrentSegment=0.0;
            m_IndexCurrentSegment=0;
            m_CurvilinearCurrentPosition=0.0;
            m_CurrentStep = 0;
            m_TotalStep = 0;
            m_ProcessIndex = 0;
            m_StartPositionCurrentSegment=0.0;
            m_StartStepCurrentProcess = 0;
            m_PositionBeginPhase=0.0;
            m_Master1Position=0.0;
            m_Master2Position=0.0;
            m_SlavePosition=0.0;

            Segments = new List<Obnotec.TISIS.Interpolator.Data.Segment>();
            ComputerProcesses = new List <ComputerProcess> ();
        }


        /// <summary>
        /// Validates one move, wraps it in a Segment and appends it. The result is true only when
        /// the segment was stored; otherwise m_ComputerError tells why.
        /// </summary>
        public bool AddSegment(UInt64 _MovementTypeFct,
                        double _Real,
                        double _Imaginary,
                        double _Slave,
                        double _Feed,
                        double _Acceleration,
                        double _Radius,
                        ISIS.ISOAnalyzer.Data.Movements.Movement _Movement,
                        long AdjustTime, 
                        double AdjustFactor)
        {
            // Masks the movement type with O_MOVEMENT_MASK, so the segment's ModKind keeps only
            // the bits inside that mask.
            _MovementTypeFct &= Computer.O_MOVEMENT_MASK;
            if (_Acceleration <= 0.0)
            {
                m_ComputerError = Computer.E_NULL_ACCELERATION;
                return false;
            }
            // A move counts as null only when all three components are zero, so a segment with
            // Real and Imaginary at 0 but a non-zero Slave is still accepted.
            if (_Real == 0.0 && _Imaginary == 0.0)
            {
                if (_Slave == 0.0)
                {
                    m_ComputerError = Computer.E_NULL_MOVEMENT;
                    return false;
                }
            }
            if (_Feed <= 0.0)
            {
                m_ComputerError = Computer.E_NULL_SPEED;
                return false;
            }
            Obnotec.TISIS.Interpolator.Data.Segment _Segment = new Obnotec.TISIS.Interpolator.Data.Segment(Computer);
            _Segment.FinalPointSlave = _Slave;
            _Segment.FinalPoint.Real =  _Real;
            _Segment.FinalPoint.Imaginary = _Imaginary ;
            _Segment.Radius = _Radius;
            _Segment.ModKind = _MovementTypeFct;
            _Segment.Speed = _Feed;
            _Segment.Acceleration = _Acceleration;
            _Segment.AdjustTime = AdjustTime;
            _Segment.AdjustFactor = AdjustFactor;
            // When ControlRadius rejects the segment, the error code comes from GetSegmentSpeedOk
            // for that segment. The segment is stored only if the resulting m_ComputerError is
            // E_NO_ERROR.
            if (!Computer.ControlRadius(_Segment))
            {
                m_ComputerError = Computer.GetSegmentSpeedOk(_Segment);
            }
            // Defaults are applied and the segment length is credited to _Movement before the
            // error test at the end, so _Movement.AddLength runs even for a segment that is then
            // rejected.
            Computer.SetSegmentDefaultPara(_Segment, _Movement);
            _Movement.AddLength(Computer.GetLength(_Segment));
            // A new segment changes the total length, so the cache is invalidated. The value is
            // zeroed too because GetCurvLength adds onto it rather than overwriting it.
            m_CurvilinearLengthOk = false;
            m_CurvilinearLength = 0.0;
            if (m_ComputerError == Computer.E_NO_ERROR)
            {
                Segments.Add (_Segment);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Stores the constant-surface-speed parameters read by CalculateSpeedG96. The tracked axis
        /// position starts at _FirstPositionAxis and is then updated by GetProjPoint on each step
        /// from the projection that _AxisType selects.
        /// </summary>
        public void ConfigurationG96(double _SurfaceSpeed, 
                                    double _FirstPositionAxis, 
                                    double _MaxSpeed, 
                                    Int16 _AxisType)
        {
            m_SurfaceSpeed = _SurfaceSpeed;
            m_StartPositionAxis = _FirstPositionAxis;
            m_CurrentPosition = m_StartPositionAxis;
            m_MaxSpeed = _MaxSpeed;
            m_AxisType = _AxisType;
        }

        /// <summary>
        /// Sets the feed factor, the G95 flag and the origin shift. A true _G95Active makes every
        /// later GetProjPoint call run CalculateSpeedG96 first.
        /// </summary>
        public void SetSynchrFeed(double _Feed, Boolean _G95Active, double _Shift)
        {
            m_FeedRate = _Feed;
            m_RevolutionByRpmFeed = _G95Active;
            m_OriginShifting = _Shift;
        }

        /// <summary>
        /// Plans the speed profile without time constraints, then evaluates step zero. Segments are
        /// grouped while their speeds stay within 1 of each other. For each group,
        /// Computer.CalculateSpeed turns the group length, the incoming value _pos and the group
        /// speed into step counts for its phases, and those become processes. The method then
        /// checks that the processes cover the whole length, sums their steps into m_TotalStep and
        /// calls GetProjPoint with _Start set.
        /// </summary>
        public bool GetFirstPoint(ref double _CurvilinearLength, 
                                ref Int64 _StepNumber, 
                                ref double _CurvilinearPosition,
                                ref double _ProjectionPositionMaster1,
                                ref double _ProjectionPositionMaster2,
                                ref double _ProjectionPositionSlave,
                                ref double _CurvilinearSpeed,
                                ref double _CurvilinearAcceleration,
                                ref UInt64 _CurrentPhase, 
                                 out ISIS.ISOAnalyzer.Data.Movements.Movement _Movement)
        {
          
            // With no segments, nothing can be planned; E_GEN_NO_BPOINT is reported and _Movement
            // is null.
            if (Segments.Any() == false)
            {
                m_ComputerError = Computer.E_GEN_NO_BPOINT;
                _Movement = null;
                return false;
            }
            if (ComputerProcesses.Any())
            {
                RemoveListProc();
            }
   
            m_IndexCurrentSegment = 0;
            m_CurvilinearCurrentPosition = 0.0;
            // _pos carries the boundary value handed from one group's last process to the next
            // group's first process. It starts at 0.0, and each process chain in this method that
            // finishes the trajectory ends at 0.0.
            double _pos = 0.0;
            double _SegmentsLength = 0.0;
            Int64 _LengthDecelerationStep = 0;
            Int64 _LengthAccelerationStep = 0;
            Int64 _LengthConstantStep = 0;
            double _CurrentSegmentLengthRemaining = 0.0;
            // Total length of the trajectory, taken from the cached GetCurvLength. It is also the
            // reference for the coverage check after the loop.
            double _TotalLength = GetCurvLength();
            Obnotec.ISIS.ISOAnalyzer.Data.Movements.Movement _Temp = null;

            do
            {
                // Get segment speed and calculate relevant phases
                // ===============================================
                _LengthDecelerationStep = 0;
                _LengthAccelerationStep = 0;
                _LengthConstantStep = 0;
                _CurrentSegmentLengthRemaining = 0.0;

                // The post-increment leaves m_IndexCurrentSegment pointing at the following
                // segment, which is the one peeked at below and the one that ends the loop when it
                // equals Count.
                Obnotec.TISIS.Interpolator.Data.Segment _seg = Segments.ElementAt(m_IndexCurrentSegment++);
                _Temp = _seg.Movement;
                double _CurrentSegmentSpeed = _seg.Speed;
                double _Acceleration = _seg.Acceleration;
                double _CurrentLength = Computer.GetLength(_seg);
                // _SegmentsLength is the arc length up to the end of the current group.
                // Subtracting m_CurvilinearCurrentPosition gives the length still to be planned
                // for this group.
                _SegmentsLength += _CurrentLength;
                m_ComputerError = Computer.GetSegmentSpeedOk(_seg);
                if (m_ComputerError != Computer.E_NO_ERROR)
                {
                    _Movement = _seg.Movement;
                    return false;
                }
                if (m_IndexCurrentSegment < Segments.Count())
                {
                    Obnotec.TISIS.Interpolator.Data.Segment _segNext = Segments.ElementAt(m_IndexCurrentSegment);
                    double _NextSegSpeed = _segNext.Speed;

                    // Equal speed between segments: handled together with the next one
                    if (System.Math.Abs(_CurrentSegmentSpeed - _NextSegSpeed) < 1)
                    {
                        // Speeds closer than 1 unit are merged. With 1000 and 1000.5 the
                        // difference is 0.5, so the loop moves on while _SegmentsLength keeps
                        // growing, and one later CalculateSpeed covers both segments. With 1000
                        // and 1001 the difference is exactly 1, so they are planned separately. In
                        // a do-while, continue jumps to the loop condition.
                        continue;
                    }

                    double _EndCurvilinearSpeedThis;
                    if (_CurrentSegmentSpeed < _NextSegSpeed)
                    {
                        // The value from GetPointSpeed is compared with the length still left
                        // after this group. When too little length remains, the rest of the
                        // trajectory is planned now as one final chain.
                        double _EndCurvilinearSpeedMaxNext = Computer.GetPointSpeed(_CurrentSegmentSpeed, _Acceleration);

                        if ((_TotalLength - _SegmentsLength) < _EndCurvilinearSpeedMaxNext)
                        {
                            // The final chain spans from the current planned position to
                            // _TotalLength, not just to the end of this group. All later segments
                            // are absorbed into it, and a failure here is reported as E_BAD_SPEED.
                            if (Computer.CalculateSpeed(_TotalLength - m_CurvilinearCurrentPosition,
                                                                        _pos,
                                                                        _CurrentSegmentSpeed,
                                                                        _Acceleration, 
                                                                        ref _LengthDecelerationStep, 
                                                                        ref _LengthAccelerationStep, 
                                                                        ref _LengthConstantStep, 
                                                                        ref _CurrentSegmentLengthRemaining) == false)
                            {
                                m_ComputerError = Computer.E_BAD_SPEED;
                                _Movement = _seg.Movement;
                                return false;
                            }
                            // The first phase is N_CONSTANT_MOTION when the incoming value is
                            // below the value CalculateSpeed reached, and N_DECELERATION_MOTION
                            // otherwise. The chain then holds that value with an
                            // N_ACCELERATION_MOTION phase and ends with a phase that goes to 0.0.
                            ComputerProcess _hProcess = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                            _pos,
                                                                            _CurrentSegmentLengthRemaining,
                                                                            _LengthDecelerationStep,
                                                                            Computer);
                            _EndCurvilinearSpeedThis = Computer.GetProcessLength(_hProcess);
                            ComputerProcess _hProcess2 = Computer.AddProcess(Computer.N_ACCELERATION_MOTION,
                                                                 _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                 Computer);
                            _EndCurvilinearSpeedThis += Computer.GetProcessLength(_hProcess2);
                            ComputerProcess _hProcess1 = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                 _CurrentSegmentLengthRemaining, 0.0, _LengthAccelerationStep,
                                                                 Computer);
                            _EndCurvilinearSpeedThis += Computer.GetProcessLength(_hProcess1);
                            ComputerProcesses.Add(_hProcess);
                            ComputerProcesses.Add(_hProcess2);
                            ComputerProcesses.Add(_hProcess1);
                            m_CurvilinearCurrentPosition += _EndCurvilinearSpeedThis;
                            _pos = 0.0;
                            // Forcing the index to Count ends the do-while, because the remaining
                            // segments are already inside this chain.
                            m_IndexCurrentSegment = Segments.Count();
                            _Movement = _seg.Movement;
                            break;
                        }

                        // If CalculateSpeed fails for the group, nothing is added and
                        // m_CurvilinearCurrentPosition stays put. The next iteration therefore
                        // retries with the group extended by the following segment.
                        if (Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                                        _pos,
                                                                        _CurrentSegmentSpeed,
                                                                        _Acceleration,
                                                                        ref _LengthDecelerationStep,
                                                                        ref _LengthAccelerationStep,
                                                                        ref _LengthConstantStep,
                                                                        ref _CurrentSegmentLengthRemaining) == false)
                        {
                            continue;
                        }
                        ComputerProcess _hProcessA = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                            _pos,
                                                                            _CurrentSegmentLengthRemaining,
                                                                            _LengthDecelerationStep,
                                                                            Computer);
                        _EndCurvilinearSpeedThis = Computer.GetProcessLength(_hProcessA);
                        ComputerProcess _hProcessB = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                 _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                 Computer);
                        _EndCurvilinearSpeedThis += Computer.GetProcessLength(_hProcessB);
                        ComputerProcesses.Add(_hProcessA);
                        ComputerProcesses.Add(_hProcessB);
                        m_CurvilinearCurrentPosition += _EndCurvilinearSpeedThis;
                        // The value this group reached becomes the start value for the next
                        // group's first process.
                        _pos = _CurrentSegmentLengthRemaining;
                    }
                    else if (_CurrentSegmentSpeed > _NextSegSpeed)
                    {
                        // CurrentSegment speed is higher than Next Segment Speed
                        // =======================================================
                        double _EndCurvilinearSpeedNext = _NextSegSpeed;
                        // The comparison uses the larger of the current segment speed and the
                        // incoming value _pos. Example: with speed 800 and _pos 900, 900 is passed
                        // to GetPointSpeed.
                        if ((_TotalLength - _SegmentsLength) <
                            Computer.GetPointSpeed((_CurrentSegmentSpeed > _pos ? _CurrentSegmentSpeed : _pos),
                                                                    _Acceleration))
                        {
                            // Same end-of-trajectory shortcut as in the accelerating branch. The
                            // last three processes cover everything from the current position to
                            // _TotalLength, and the loop is ended through the index.
                            if (Computer.CalculateSpeed(_TotalLength - m_CurvilinearCurrentPosition,
                                                                        _pos,
                                                                        _CurrentSegmentSpeed,
                                                                        _Acceleration,
                                                                        ref _LengthDecelerationStep,
                                                                        ref _LengthAccelerationStep,
                                                                        ref _LengthConstantStep,
                                                                        ref _CurrentSegmentLengthRemaining) == false)
                            {
                                m_ComputerError = Computer.E_BAD_SPEED;
                                _Movement = _seg.Movement;
                                return false;
                            }
                            ComputerProcess cpDecel = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                                _pos,
                                                                                _CurrentSegmentLengthRemaining,
                                                                                _LengthDecelerationStep,
                                                                                Computer);
                            _EndCurvilinearSpeedThis = Computer.GetProcessLength(cpDecel);
                            ComputerProcess cpDecel2 = Computer.AddProcess(Computer.N_ACCELERATION_MOTION,
                                                                    _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                    Computer);
                            _EndCurvilinearSpeedThis += Computer.GetProcessLength(cpDecel2);
                            ComputerProcess _cpConst = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                 _CurrentSegmentLengthRemaining, 0.0, _LengthAccelerationStep,
                                                                 Computer);
                            _EndCurvilinearSpeedThis += Computer.GetProcessLength(_cpConst);
                            ComputerProcesses.Add(cpDecel);
                            ComputerProcesses.Add(cpDecel2);
                            ComputerProcesses.Add(_cpConst);
                            m_CurvilinearCurrentPosition += _EndCurvilinearSpeedThis;
                            _pos = 0.0;
                            m_IndexCurrentSegment = Segments.Count();
                            break;
                        }

                        // On failure, the group is extended with the next segment, exactly as in
                        // the accelerating branch.
                        if (Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                                    _pos,
                                                                    _CurrentSegmentSpeed,
                                                                    _Acceleration,
                                                                    ref _LengthDecelerationStep,
                                                                    ref _LengthAccelerationStep,
                                                                    ref _LengthConstantStep,
                                                                    ref _CurrentSegmentLengthRemaining) == false)
                        {
                            continue;
                        }
                        ComputerProcess cpDecel1 = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                            _pos,
                                                                            _CurrentSegmentLengthRemaining,
                                                                            _LengthDecelerationStep,
                                                                            Computer);
                        _EndCurvilinearSpeedThis = Computer.GetProcessLength(cpDecel1);
                        ComputerProcess cpConst2 = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                 _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                 Computer);
                        _EndCurvilinearSpeedThis += Computer.GetProcessLength(cpConst2);
                        double _AccDecel = _EndCurvilinearSpeedNext;
                        _pos = _CurrentSegmentLengthRemaining;
                        // This six-argument overload starts from the next segment's speed and the
                        // acceleration step count, and it writes the step count and the reached
                        // value into _LengthDecelerationStep and _AccDecel. Its return value is
                        // not checked, so the third process is always added.
                        Computer.CalculateSpeed(_CurrentSegmentLengthRemaining,
                                                _NextSegSpeed,
                                                _Acceleration,
                                                _LengthAccelerationStep,
                                                ref _LengthDecelerationStep,
                                                ref _AccDecel);
                        ComputerProcess _cpAcceleration = Computer.AddProcess(Computer.N_ACCELERATION_MOTION,
                                                                        _pos, _AccDecel, _LengthDecelerationStep,
                                                                        Computer);
                        _EndCurvilinearSpeedThis += Computer.GetProcessLength(_cpAcceleration);
                        ComputerProcesses.Add(cpDecel1);
                        ComputerProcesses.Add(cpConst2);
                        ComputerProcesses.Add(_cpAcceleration);
                        m_CurvilinearCurrentPosition += _EndCurvilinearSpeedThis;
                        // The next group starts from the value the transition process reached, not
                        // from the next segment's nominal speed.
                        _pos = _AccDecel;
                    }
                    else
                    {
                        // Since differences below 1 were skipped above, this branch is reached
                        // only when both comparisons fail, as with a NaN speed.
                        m_ComputerError = Computer.E_NULL_ACCELERATION;
                        _Movement = _seg.Movement;
                        return false;
                    }
                }
                else
                {
                    // The last segment, or the last group, is planned so that the chain ends at
                    // 0.0. A CalculateSpeed failure here cannot be absorbed by a later segment, so
                    // it returns E_BAD_SPEED.
                    double _EndCurvilinearSpeed1 = 0.0;
                    if (Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                                    _pos,
                                                                    _CurrentSegmentSpeed,
                                                                    _Acceleration,
                                                                    ref _LengthDecelerationStep,
                                                                    ref _LengthAccelerationStep,
                                                                    ref _LengthConstantStep,
                                                                    ref _CurrentSegmentLengthRemaining))
                    {
                        ComputerProcess cpConst1 = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                        _pos,
                                                                        _CurrentSegmentLengthRemaining,
                                                                        _LengthDecelerationStep,
                                                                        Computer);
                        _EndCurvilinearSpeed1 = Computer.GetProcessLength(cpConst1);
                        ComputerProcess cpConst2 = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                Computer);
                        _EndCurvilinearSpeed1 += Computer.GetProcessLength(cpConst2);
                        ComputerProcess cpConst3 = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                _CurrentSegmentLengthRemaining, 0.0, _LengthAccelerationStep,
                                                                 Computer);
                        _EndCurvilinearSpeed1 += Computer.GetProcessLength(cpConst3);

                        ComputerProcesses.Add(cpConst1);
                        ComputerProcesses.Add(cpConst2);
                        ComputerProcesses.Add(cpConst3);
                        m_CurvilinearCurrentPosition += _EndCurvilinearSpeed1;
                        _pos = 0.0;
                    }
                    else
                    {
                        m_ComputerError = Computer.E_BAD_SPEED;
                        _Movement = _seg.Movement;
                        return false;
                    }
                }
            } while (m_IndexCurrentSegment < Segments.Count());

            // The accepted processes must cover the trajectory to within N_EPSILON. Otherwise the
            // plan is rejected with E_GENERAL_ERROR, and the movement of the last segment visited
            // is reported.
            if (System.Math.Abs(_TotalLength - m_CurvilinearCurrentPosition) > Computer.N_EPSILON)
            {
                m_ComputerError = Computer.E_GENERAL_ERROR;
                _Movement = _Temp;
                return false;
            }
            // The total step count is the sum of each process's GetLong. GetProjPoint compares
            // m_CurrentStep against it to flag the last point.
            m_TotalStep = 0;
            foreach (ComputerProcess _CP in ComputerProcesses)
            {
                m_TotalStep += Computer.GetLong(_CP);
            }

            _StepNumber = m_TotalStep;
            _CurvilinearLength = GetCurvLength();
            bool _LastPoint = false;
            // A start call to GetProjPoint resets every stepping cursor and evaluates step zero,
            // so GetNextPoint can follow directly.
            if (!GetProjPoint(ref _LastPoint,
                                ref _CurvilinearPosition,
                                ref _ProjectionPositionMaster1, ref _ProjectionPositionMaster2, ref _ProjectionPositionSlave,
                                ref _CurvilinearSpeed, ref _CurvilinearAcceleration, ref _CurrentPhase, out _Movement, true))
                return false;
            return true;

        }

        /// <summary>
        /// Plans the profile so that each group of segments takes exactly the number of steps given
        /// by its AdjustTime values. The result is 0 on success and 1 on failure. The planning runs
        /// twice: pass 0 finds a workable speed for every segment and stores it in CorrectedSpeeds,
        /// and pass 1 replans from those speeds. _ProcessIdxInSegments is kept parallel to
        /// _ComputerProcessesList and gives, for each accepted process, the index of the segment
        /// whose boundary produced it. When no acceptable plan is found, the method backtracks and
        /// spreads the time over several segments.
        /// </summary>
        internal int GetFirstPointTry(ref double _CurvilinearLength,
                    ref Int64 _StepNumber,
                    ref double _CurvilinearPosition,
                    ref double _ProjectionPositionMaster1,
                    ref double _ProjectionPositionMaster2,
                    ref double _ProjectionPositionSlave,
                    ref double _CurvilinearSpeed,
                    ref double _CurvilinearAcceleration,
                    ref UInt64 _CurrentPhase,
                    out ISIS.ISOAnalyzer.Data.Movements.Movement _Movement,
                    out int FailedSegmentIdx,
                    out List<int> _ProcessIdxInSegments,
                    out List<ComputerProcess> _ComputerProcessesList)

        {
            // -1 means no particular segment is blamed; it is set only where a speed adjustment
            // fails or the phase comparison fails.
            FailedSegmentIdx = -1;
            _ComputerProcessesList = new List<ComputerProcess>();
            if (Segments.Any() == false)
            {
                m_ComputerError = Computer.E_GEN_NO_BPOINT;
                _Movement = null;
                _ProcessIdxInSegments = null;
                return 1;

            }
            if (ComputerProcesses.Any())
            {
                RemoveListProc();
            }

            m_IndexCurrentSegment = 0;
            m_CurvilinearCurrentPosition = 0.0;
            double _pos = 0.0;
            Int64 _LengthDecelerationStep = 0;
            Int64 _LengthAccelerationStep = 0;
            Int64 _LengthConstantStep = 0;
            double _CurrentSegmentLengthRemaining = 0.0;
            double _TotalLength = GetCurvLength();
            _ProcessIdxInSegments = new List<int>();

            // The required total step count is the sum of every segment's AdjustTime, checked
            // against the planned total at the end. Example: AdjustTime values of 100 and 150
            // require exactly 250 steps.
            Int64 _LimitStep = 0;
            foreach (var seg in Segments)
            {
                _LimitStep += seg.AdjustTime;
            }

            // Snapshots of the segment data, taken because the loop writes back into the segments.
            // SpeedCorrect starts as the original speeds and holds the corrected speeds after pass
            // 0; SpeedSeg keeps the original speed divided by 10 for both passes; CorrectedSpeeds
            // receives one value per segment as groups are accepted.
            List<double> SpeedCorrect =  new List <double>();
            List<double> AFactCorrect = new List <double>();
            List<long> AdjustT = new List <long> ();
            List<double> SpeedSeg = new List <double>();
            List<double> CorrectedSpeeds = new List<double>();
            foreach (var seg in Segments)
            {
                SpeedCorrect.Add(seg.Speed);
                AFactCorrect.Add(seg.AdjustFactor);
                AdjustT.Add(seg.AdjustTime);
                SpeedSeg.Add(seg.Speed / 10.0);
            }

            double _SegmentsLength = 0.0;
            long _TimeSpent = 0;
            bool _RecalculateNeeded = false;
            bool _BeginSeemless = false;
            bool _EndSeemless = false ;
            int _FailedSegIndex = -1;
            // Remembers the last segment handled, so its movement can be reported when the final
            // step check or the first-point evaluation fails.
            Obnotec.TISIS.Interpolator.Data.Segment _LastSegment = Segments[0];
            bool _SwallowPossible = false;
            // Two passes: the first discovers the corrected speeds and the second plans with them,
            // all factors set to 1.
            int _PassCount = 2;

            for (int _Pass = 0; _Pass < _PassCount; _Pass++)
            {
                // A plain while loop, so a backtrack that lowers m_IndexCurrentSegment simply
                // resumes the walk from that segment.
                while (m_IndexCurrentSegment < Segments.Count())
                {
                    // Get segment speed and calculate relevant phases
                    _LengthDecelerationStep = 0;
                    _LengthAccelerationStep = 0;
                    _LengthConstantStep = 0;
                    _CurrentSegmentLengthRemaining = 0.0;

                    Obnotec.TISIS.Interpolator.Data.Segment _seg = Segments.ElementAt(m_IndexCurrentSegment++);
                    _LastSegment = _seg;
                    m_ComputerError = Computer.GetSegmentSpeedOk(_seg);
                    if (m_ComputerError != Computer.E_NO_ERROR)
                    {
                        _Movement = _seg.Movement;
                        return 1;
                    }
                    // An AdjustFactor above 1 divides the planning speed. Example: a Speed of 1200
                    // with a factor of 1.5 is planned at 800, and a factor of 1 or less leaves the
                    // speed unchanged.
                    bool _Adjusted = (_seg.AdjustFactor > 1);
                    double _CurrentSegmentSpeed = _seg.Speed;
                    double _Acceleration = _seg.Acceleration;
                    if (_Adjusted)
                    {
                        _CurrentSegmentSpeed = _seg.Speed / _seg.AdjustFactor;
                    }
                    double _CurrentLength = Computer.GetLength(_seg);
                    _SegmentsLength += _CurrentLength;
                    // _TimeSpent accumulates the step budget of every segment in the current group
                    // and is reset to 0 each time a group is accepted.
                    _TimeSpent += _seg.AdjustTime;

                    // Runs on the segment after a rejected attempt. It replaces the speeds of the
                    // pending segments with one common speed, derived from the ratio of their
                    // total AdjustTime to their time weighted by AdjustFactor.
                    if (_RecalculateNeeded)
                    {
                        // Spread the requested time on the segments still to be computed
                        long _WeightedTime = 0;
                        int _LastProcessedSeg = -1;
                        if (_ProcessIdxInSegments.Count() > 0)
                        {
                            // The last segment index that owns an accepted process; the pending
                            // segments start right after it. It is -1 when nothing has been
                            // accepted yet.
                            _LastProcessedSeg = _ProcessIdxInSegments.ElementAt(_ProcessIdxInSegments.Count() - 1);
                        }
                        int _EndSeg = m_IndexCurrentSegment;
                        long _AdjustTime = 0;
                        // After a backtrack, the group spans every remaining segment.
                        // _SegmentsLength is rebuilt from segment 0 up to and including the first
                        // pending segment, because the backtrack reset the position but not this
                        // running sum.
                        if (_BeginSeemless)
                        {
                            _SegmentsLength = 0.0;
                            _EndSeg = Segments.Count();
                            for (int IdxSeg = 0; IdxSeg <= _LastProcessedSeg + 1; IdxSeg++)
                            {
                                _SegmentsLength += Computer.GetLength(Segments.ElementAt(IdxSeg));
                            }
                        }
                        for (int IdxSeg = _LastProcessedSeg + 1; IdxSeg < _EndSeg; IdxSeg++)
                        {
                            _AdjustTime += AdjustT[IdxSeg];
                            if (AFactCorrect.ElementAt(IdxSeg) == 0.0)
                            {
                                _WeightedTime += AdjustT[IdxSeg];
                            }
                            else
                            {
                                // A factor of 0 counts the time unweighted, which avoids dividing
                                // by zero. The cast to long truncates. Example: AdjustTime 201
                                // with factor 2 adds 100.
                                _WeightedTime += (long)(AdjustT[IdxSeg] / AFactCorrect.ElementAt(IdxSeg));
                            }
                        }
                        // Example: pending segments with AdjustTime 100 and 200 and factors 1 and
                        // 2 give 300 / (100 + 100) = 1.5, so the common speed is the current
                        // segment's Speed divided by 1.5.
                        double _Ratio = _AdjustTime / (double)_WeightedTime;
                        _CurrentSegmentSpeed = _seg.Speed / _Ratio;
                        // When the whole trajectory has to be replanned from segment 0, or there
                        // is only one segment, AdjustSegmentBeginSeemless searches for a speed
                        // that covers _SegmentsLength in _TimeSpent steps, starting from 0.0. If
                        // it finds none, the method fails.
                        if (_EndSeemless || Segments.Count() == 1)
                        {
                            long _AdjDecelStep = 0;
                            long _AdjAccelStep = 0;
                            long _AdjConstStep = 0;
                            double _AdjSpeed = 0.0;
                            _pos = 0.0;
                            _SwallowPossible = Computer.AdjustSegmentBeginSeemless(_SegmentsLength,
                                                                                _pos,
                                                                                _CurrentSegmentSpeed,
                                                                                _Acceleration,
                                                                                _TimeSpent,
                                                                                ref _AdjDecelStep,
                                                                                ref _AdjAccelStep,
                                                                                ref _AdjConstStep,
                                                                                ref _AdjSpeed,
                                                                                false);
                            if (_SwallowPossible)
                            {
                                // On success, the search result replaces the ratio-based speed.
                                // _SwallowPossible also enables the halved-speed retry in the
                                // decelerating branch that follows.
                                _CurrentSegmentSpeed = _AdjSpeed;
                                _EndSeemless = false;
                            }
                            else
                            {
                                _Movement = _seg.Movement;
                                // After the post-increment, m_IndexCurrentSegment is one more than
                                // the index of the segment being handled, and that value is what
                                // the caller receives.
                                FailedSegmentIdx = m_IndexCurrentSegment;
                                return 1;
                            }
                        }
                        // The common speed is written into the caller's Segment objects, and their
                        // factor is set to 1 so later reads do not divide it again.
                        for (int IdxSeg = _LastProcessedSeg + 1; IdxSeg < _EndSeg; IdxSeg++)
                        {
                            Segments[IdxSeg].Speed = _CurrentSegmentSpeed;
                            Segments[IdxSeg].AdjustFactor = 1.0;
                        }
                        _BeginSeemless = false;
                        _RecalculateNeeded = false;
                    }

                    // The speed of the next segment, with its own factor applied; after the last
                    // segment it is 0.0, so the final group always ends with a deceleration chain.
                    double _NextSegSpeed = 0.0;
                    if (m_IndexCurrentSegment != Segments.Count())
                    {
                        Obnotec.TISIS.Interpolator.Data.Segment _segNext = Segments.ElementAt(m_IndexCurrentSegment);
                        _NextSegSpeed = _segNext.Speed;
                        if (_segNext.AdjustFactor > 1)
                        {
                            _NextSegSpeed = _segNext.Speed / _segNext.AdjustFactor;
                        }
                    }
                    else
                    {
                        _NextSegSpeed = 0.0;
                    }

                    // Only a boundary where the speed changes by at least 1 produces processes.
                    // Otherwise the loop moves on, and the length and time of this segment carry
                    // into the next one.
                    if (System.Math.Abs(_CurrentSegmentSpeed - _NextSegSpeed) >= 1)
                    {
                        double _EndCurvilinearSpeedThis;
                        long _StepsThis;
                        if (_CurrentSegmentSpeed < _NextSegSpeed)
                        {
                            // This ten-argument CalculateSpeed overload also takes the step budget
                            // _TimeSpent, so the resulting phase step counts are matched to the
                            // requested time.
                            bool bDecelOk = Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                                   _pos,
                                                                   _CurrentSegmentSpeed,
                                                                   _Acceleration,
                                                                   _TimeSpent,
                                                                   ref _LengthDecelerationStep,
                                                                   ref _LengthAccelerationStep,
                                                                   ref _LengthConstantStep,
                                                                   ref _CurrentSegmentLengthRemaining,
                                                                   false);
                            // The value reached is capped twice: at the entry in SpeedCorrect
                            // divided by 10, and at the original speed divided by 10. Example: a
                            // segment whose original speed is 6000 cannot reach more than 600.
                            if (_CurrentSegmentLengthRemaining > SpeedCorrect.ElementAt(m_IndexCurrentSegment - 1) / 10.0)
                            {
                                _CurrentSegmentLengthRemaining = SpeedCorrect.ElementAt(m_IndexCurrentSegment - 1) / 10.0;
                            }
                            if (_CurrentSegmentLengthRemaining > SpeedSeg.ElementAt(m_IndexCurrentSegment - 1))
                            {
                                _CurrentSegmentLengthRemaining = SpeedSeg.ElementAt(m_IndexCurrentSegment - 1);
                            }
                            // A negative constant-phase step count means the group cannot be
                            // fitted, so the group goes to recalculation even when CalculateSpeed
                            // reported success.
                            if (bDecelOk && _LengthConstantStep >= 0)
                            {
                                ComputerProcess cpDecel = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                              _pos,
                                                                              _CurrentSegmentLengthRemaining,
                                                                              _LengthDecelerationStep,
                                                                              Computer);
                                _EndCurvilinearSpeedThis = Computer.GetProcessLength(cpDecel);
                                _StepsThis = Computer.GetLong(cpDecel);
                                ComputerProcess cpDecel2 = Computer.AddProcess(Computer.N_ACCELERATION_MOTION,
                                                                        _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                        Computer);
                                _EndCurvilinearSpeedThis += Computer.GetProcessLength(cpDecel2);
                                _StepsThis += Computer.GetLong(cpDecel2);
                                // Processes are kept only when their steps match the budget
                                // exactly. Example: a budget of 250 and phases of 120 and 130 are
                                // accepted, while 120 and 129 trigger a recalculation on the next
                                // segment.
                                if (_TimeSpent == _StepsThis)
                                {
                                    _ComputerProcessesList.Add(cpDecel);
                                    // A zero-step middle phase is dropped. Its index entry is
                                    // dropped at the same time below, so the two output lists stay
                                    // parallel.
                                    if (Computer.GetLong(cpDecel2) > 0)
                                    {
                                        _ComputerProcessesList.Add(cpDecel2);
                                    }
                                    // Every segment of the accepted group, from the first one
                                    // without a corrected speed up to the current one, receives
                                    // the value this group reached.
                                    for (int IdxSeg = CorrectedSpeeds.Count(); IdxSeg < m_IndexCurrentSegment; IdxSeg++)
                                    {
                                        CorrectedSpeeds.Add(_CurrentSegmentLengthRemaining);
                                    }
                                    _ProcessIdxInSegments.Add(m_IndexCurrentSegment - 1);
                                    if (Computer.GetLong(cpDecel2) > 0)
                                    {
                                        _ProcessIdxInSegments.Add(m_IndexCurrentSegment - 1);
                                    }
                                    m_CurvilinearCurrentPosition += _EndCurvilinearSpeedThis;
                                    _pos = _CurrentSegmentLengthRemaining;
                                    _TimeSpent = 0;
                                    _RecalculateNeeded = false;
                                }
                                else
                                {
                                    // Nothing is added and the position does not move. The next
                                    // segment therefore starts with the recalculation block and
                                    // then retries over a longer group.
                                    _RecalculateNeeded = true;
                                }
                            }
                            else
                            {
                                _RecalculateNeeded = true;
                            }
                        }
                        else if (_CurrentSegmentSpeed > _NextSegSpeed)
                        {  
                            // CurrentSegment speed is higher than Next Segment Speed
                            // ===============================================
                            double _EndCurvilinearSpeedNext = _NextSegSpeed;
                            bool bOk = Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                               _pos,
                                                               _CurrentSegmentSpeed,
                                                               _Acceleration,
                                                               _TimeSpent,
                                                               ref _LengthDecelerationStep,
                                                               ref _LengthAccelerationStep,
                                                               ref _LengthConstantStep,
                                                               ref _CurrentSegmentLengthRemaining,
                                                               false);
                            // The retry applies only to a single-segment trajectory, right after
                            // AdjustSegmentBeginSeemless succeeded. It halves the snapshotted
                            // speed and divides by the factor. Example: a speed of 1000 with
                            // factor 2 is retried at 250.
                            if (!bOk)
                            {
                                if (_SwallowPossible)
                                {
                                    if (Segments.Count() == 1)
                                    {
                                        _CurrentSegmentSpeed = SpeedCorrect.ElementAt(m_IndexCurrentSegment - 1) / 2.0 / _seg.AdjustFactor;
                                        bOk = Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                                      _pos,
                                                                      _CurrentSegmentSpeed,
                                                                      _Acceleration,
                                                                      _TimeSpent,
                                                                      ref _LengthDecelerationStep,
                                                                      ref _LengthAccelerationStep,
                                                                      ref _LengthConstantStep,
                                                                      ref _CurrentSegmentLengthRemaining,
                                                                      false);
                                        // For an unadjusted segment, the last attempt uses the
                                        // overload without a time budget. The strict step-count
                                        // match below still decides whether the result is kept.
                                        if (!bOk && !_Adjusted)
                                        {
                                            bOk = Computer.CalculateSpeed(_SegmentsLength - m_CurvilinearCurrentPosition,
                                                                          _pos,
                                                                          _CurrentSegmentSpeed,
                                                                          _Acceleration,
                                                                          ref _LengthDecelerationStep,
                                                                          ref _LengthAccelerationStep,
                                                                          ref _LengthConstantStep,
                                                                          ref _CurrentSegmentLengthRemaining);
                                        }
                                    }
                                }
                            }
                            if (_CurrentSegmentLengthRemaining > SpeedCorrect.ElementAt(m_IndexCurrentSegment - 1) / 10.0)
                            {
                                _CurrentSegmentLengthRemaining = SpeedCorrect.ElementAt(m_IndexCurrentSegment - 1) / 10.0;
                            }
                            if (_CurrentSegmentLengthRemaining > SpeedSeg.ElementAt(m_IndexCurrentSegment - 1))
                            {
                                _CurrentSegmentLengthRemaining = SpeedSeg.ElementAt(m_IndexCurrentSegment - 1);
                            }
                            if (bOk && _LengthConstantStep >= 0)
                            {
                                ComputerProcess cpDecel1 = Computer.AddProcess(_pos < _CurrentSegmentLengthRemaining ? Computer.N_CONSTANT_MOTION : Computer.N_DECELERATION_MOTION,
                                                                                _pos,
                                                                                _CurrentSegmentLengthRemaining,
                                                                                _LengthDecelerationStep,
                                                                                Computer);
                                _EndCurvilinearSpeedThis = Computer.GetProcessLength(cpDecel1);
                                _StepsThis = Computer.GetLong(cpDecel1);
                                ComputerProcess cpDecel2 = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                        _CurrentSegmentLengthRemaining, _CurrentSegmentLengthRemaining, _LengthConstantStep,
                                                                        Computer);
                                _EndCurvilinearSpeedThis += Computer.GetProcessLength(cpDecel2);
                                _StepsThis += Computer.GetLong(cpDecel2);
                                double _PosFinalSeg = _EndCurvilinearSpeedNext;
                                double _BeginSpeed = _CurrentSegmentLengthRemaining;
                                ComputerProcess cpDecel3;
                                // With a non-zero next speed, the third process ramps toward it;
                                // its step count and end value come from the six-argument
                                // CalculateSpeed. With a next speed of 0, the chain closes with a
                                // N_CONSTANT_MOTION phase that ends at 0.0 and uses the
                                // acceleration step count.
                                if (_EndCurvilinearSpeedNext != 0.0)
                                {
                                    Computer.CalculateSpeed(_CurrentSegmentLengthRemaining,
                                                            _NextSegSpeed,
                                                            _Acceleration,
                                                            _LengthAccelerationStep,
                                                            ref _LengthDecelerationStep,
                                                            ref _PosFinalSeg);
                                    cpDecel3 = Computer.AddProcess(Computer.N_ACCELERATION_MOTION,
                                                                   _BeginSpeed, _PosFinalSeg, _LengthDecelerationStep,
                                                                   Computer);
                                }
                                else
                                {
                                    cpDecel3 = Computer.AddProcess(Computer.N_CONSTANT_MOTION,
                                                                   _CurrentSegmentLengthRemaining, _PosFinalSeg, _LengthAccelerationStep,
                                                                   Computer);
                                }
                                _EndCurvilinearSpeedThis += Computer.GetProcessLength(cpDecel3);
                                _StepsThis += Computer.GetLong(cpDecel3);
                                // All three phases together must use exactly the group's budget.
                                // Unlike the middle phase, the third process is always kept.
                                if (_TimeSpent == _StepsThis)
                                {
                                    _ComputerProcessesList.Add(cpDecel1);
                                    if (Computer.GetLong(cpDecel2) > 0)
                                    {
                                        _ComputerProcessesList.Add(cpDecel2);
                                    }
                                    _ComputerProcessesList.Add(cpDecel3);
                                    for (int IdxSeg = CorrectedSpeeds.Count(); IdxSeg < m_IndexCurrentSegment; IdxSeg++)
                                    {
                                        CorrectedSpeeds.Add(_CurrentSegmentLengthRemaining);
                                    }
                                    _ProcessIdxInSegments.Add(m_IndexCurrentSegment - 1);
                                    if (Computer.GetLong(cpDecel2) > 0)
                                    {
                                        _ProcessIdxInSegments.Add(m_IndexCurrentSegment - 1);
                                    }
                                    _ProcessIdxInSegments.Add(m_IndexCurrentSegment - 1);
                                    m_CurvilinearCurrentPosition += _EndCurvilinearSpeedThis;
                                    // The next group starts from the value the third process ends
                                    // at.
                                    _pos = _PosFinalSeg;
                                    _TimeSpent = 0;
                                    _RecalculateNeeded = false;
                                }
                                else
                                {
                                    _RecalculateNeeded = true;
                                }
                            }
                            else
                            {
                                _RecalculateNeeded = true;
                            }

                            // The last segment ended in a rejection, so the method backtracks. It
                            // drops the trailing processes that belong to the most recently
                            // accepted segment, subtracting their lengths from the position, until
                            // it meets a process from an earlier segment. Planning then restarts
                            // after that earlier segment.
                            if (m_IndexCurrentSegment == Segments.Count())
                            {
                                if (_RecalculateNeeded)
                                {
                                    if (_ProcessIdxInSegments.Count() > 0)
                                    {
                                        int nIdxBeginProcSeg = _ProcessIdxInSegments.Count() - 1;
                                        _FailedSegIndex = _ProcessIdxInSegments.ElementAt(nIdxBeginProcSeg);
                                        while (_ProcessIdxInSegments.Count() > 0)
                                        {
                                            if (_ProcessIdxInSegments.ElementAt(nIdxBeginProcSeg) != _FailedSegIndex)
                                            {
                                                // Restart after the last segment that was computed correctly
                                                while (CorrectedSpeeds.Count() > _ProcessIdxInSegments.ElementAt(nIdxBeginProcSeg) + 1)
                                                {
                                                    CorrectedSpeeds.RemoveAt(CorrectedSpeeds.Count() - 1);
                                                }
                                                // Planning resumes at the segment after the earlier
                                                // one, starting from that process's end speed.
                                                // CorrectedSpeeds was trimmed so that it holds
                                                // entries only up to that segment.
                                                m_IndexCurrentSegment = _ProcessIdxInSegments.ElementAt(nIdxBeginProcSeg) + 1;
                                                _pos = _ComputerProcessesList.ElementAt(nIdxBeginProcSeg).m_dEndSpeed;
                                                _TimeSpent = 0;
                                                break;
                                            }
                                            _ProcessIdxInSegments.RemoveAt(nIdxBeginProcSeg);
                                            double colapse = Computer.GetProcessLength(_ComputerProcessesList.ElementAt(nIdxBeginProcSeg));
                                            m_CurvilinearCurrentPosition -= colapse;
                                            _ComputerProcessesList.RemoveAt(nIdxBeginProcSeg);
                                            nIdxBeginProcSeg -= 1;
                                        }
                                    }
                                    // When every process has been dropped, planning restarts from
                                    // segment 0 with _EndSeemless set, so the next recalculation
                                    // goes through AdjustSegmentBeginSeemless.
                                    if (_ProcessIdxInSegments.Count() == 0)
                                    {
                                        _FailedSegIndex = 0;
                                        CorrectedSpeeds.Clear();
                                        m_IndexCurrentSegment = 0;
                                        m_CurvilinearCurrentPosition = 0.0;
                                        _pos = 0.0;
                                        _TimeSpent = 0;
                                        _EndSeemless = true;
                                    }
                                    // In both cases the next recalculation spans all remaining
                                    // segments, not just the current group.
                                    _BeginSeemless = true;
                                }
                            }
                        }
                        else
                        {
                            // Reached only when the two speed comparisons both fail, for example
                            // with a NaN speed, so the segment is reported as failed.
                            _Movement = _seg.Movement;
                            FailedSegmentIdx = m_IndexCurrentSegment;
                            return 1;
                        }
                        // The halved-speed retry is allowed only for the boundary right after a
                        // successful AdjustSegmentBeginSeemless.
                        _SwallowPossible = false;
                    }
                }

                // After pass 0, the corrected speeds become the segments' real speeds with factor
                // 1, and all planning state is cleared for pass 1. CorrectedSpeeds needs an entry
                // for every segment; otherwise ElementAt throws ArgumentOutOfRangeException.
                if (_Pass == 0)
                {
                    // Keep the corrected speeds and compute again from the beginning
                    int IdxSeg = 0;
                    foreach (var seg in Segments)
                    {
                        SpeedCorrect[IdxSeg] = CorrectedSpeeds.ElementAt(IdxSeg);
                        AFactCorrect[IdxSeg] = 1.0;
                        seg.AdjustFactor = 1.0;
                        seg.Speed = CorrectedSpeeds.ElementAt(IdxSeg);
                        IdxSeg++;
                    }
                    _ComputerProcessesList.Clear();
                    _ProcessIdxInSegments.Clear();
                    m_IndexCurrentSegment = 0;
                    m_CurvilinearCurrentPosition = 0.0;
                    _SegmentsLength = 0.0;
                    _TimeSpent = 0;
                    _RecalculateNeeded = false;
                    _BeginSeemless = false;
                    _EndSeemless = false;
                    _SwallowPossible = false;
                    _FailedSegIndex = -1;
                    _pos = 0.0;
                    _LengthDecelerationStep = 0;
                    _LengthAccelerationStep = 0;
                    _LengthConstantStep = 0;
                    _CurrentSegmentLengthRemaining = 0.0;
                }
            }

            // Only the processes accepted in pass 1 go into ComputerProcesses, which
            // RemoveListProc emptied at the start.
            _Movement = null;
            foreach (ComputerProcess _CP in _ComputerProcessesList)
            {
                ComputerProcesses.Add(_CP);
            }

            m_TotalStep = 0;
            foreach (ComputerProcess _CP in ComputerProcesses)
            {
                m_TotalStep += Computer.GetLong(_CP);
            }
            _StepNumber = m_TotalStep;
            // The plan fails when the planned steps differ from the sum of the AdjustTime values;
            // the last segment's movement is reported.
            if (_LimitStep != _StepNumber)
            {
                _Movement = _LastSegment.Movement;
                return 1;
            }

            _CurvilinearLength = GetCurvLength();
            bool _LastPoint = false;
            // A start call evaluates step zero. If it fails, the movement of the last segment
            // planned is reported instead of the one GetProjPoint returned.
            if (!GetProjPoint(ref _LastPoint,
                              ref _CurvilinearPosition,
                              ref _ProjectionPositionMaster1, ref _ProjectionPositionMaster2, ref _ProjectionPositionSlave,
                              ref _CurvilinearSpeed, ref _CurvilinearAcceleration, ref _CurrentPhase, out _Movement, true))
            {
                _Movement = _LastSegment.Movement;
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Clears any previous processes and delegates to GetFirstPointTry, turning its 0 result
        /// into true. The failed-segment index and the two lists it returns are not passed to the
        /// caller; only m_ComputerError and _Movement describe a failure.
        /// </summary>
        public bool GetSynChronizedFirstPoint(ref double _CurvilinearLength,
                                ref Int64 _StepNumber,
                                ref double _CurvilinearPosition,
                                ref double _ProjectionPositionMaster1,
                                ref double _ProjectionPositionMaster2,
                                ref double _ProjectionPositionSlave,
                                ref double _CurvilinearSpeed,
                                ref double _CurvilinearAcceleration,
                                ref UInt64 _CurrentPhase,
                                 out ISIS.ISOAnalyzer.Data.Movements.Movement _Movement)
        {

            // This function added specifically because a call to GetFirstPoint with true as last parameter will confuse
            // calls to GetNexPointSynchronized
            if (Segments.Any() == false)
            {
                m_ComputerError = Computer.E_GEN_NO_BPOINT;
                _Movement = null;
                return false;
            }
            if (ComputerProcesses.Any())
            {
                RemoveListProc();
            }

            m_IndexCurrentSegment = 0;
            m_CurvilinearCurrentPosition = 0.0;

            double _TotalLength = GetCurvLength();
            int _FailedSegmentIdx = 0;
            List<int> _ComputerProcessesListIdx = null;

            List <ComputerProcess> _ComputerProcessesList = new List<ComputerProcess>();

            int IdxRet = GetFirstPointTry(ref _CurvilinearLength,
                    ref _StepNumber,
                    ref _CurvilinearPosition,
                    ref _ProjectionPositionMaster1,
                    ref _ProjectionPositionMaster2,
                    ref _ProjectionPositionSlave,
                    ref _CurvilinearSpeed,
                    ref _CurvilinearAcceleration,
                    ref _CurrentPhase,
                    out _Movement,
                    out _FailedSegmentIdx,
                    out _ComputerProcessesListIdx,
                    out _ComputerProcessesList);
            if (IdxRet != 0)
            {
                return false;
            }
            return IdxRet == 0;
        }

        /// <summary>
        /// Advances one step along the planned processes and returns its data. It relies on
        /// GetFirstPoint, GetSynChronizedFirstPoint or GetFirstStep having set up the cursors
        /// through a start call.
        /// </summary>
        public bool GetNextPoint(   ref bool _LastPoint,
                                    ref double _CurvilinearPosition,
                                    ref double _ProjectedPositionMaster1,
                                    ref double _ProjectedPositionMaster2,
                                    ref double _ProjectedPositionSlave,
                                    ref double _CurvilinearSpeed,
                                    ref double _CurvilinearAcceleration,
                                    ref UInt64 _CurrentPhase,
                                    out ISIS.ISOAnalyzer.Data.Movements.Movement _Movement)
        {
            return GetProjPoint(ref _LastPoint, ref _CurvilinearPosition,
                                        ref _ProjectedPositionMaster1, ref _ProjectedPositionMaster2, ref _ProjectedPositionSlave,
                                        ref _CurvilinearSpeed, ref _CurvilinearAcceleration, ref _CurrentPhase, out _Movement,false);
        }

        #endregion

        #region Exposed methods under the names the analyzer calls

        /// <summary>
        /// The analyzer-facing names in this region forward to the methods above without changing
        /// any argument.
        /// </summary>
        public void InitializeFreeInterpolation()
        {
            PrepareNewTrajectory();
        }

        public bool SetInterpolation(UInt64 _MovementTypeFct, double _Real, double _Imaginary, double _Slave, double _Feed, double _Acceleration, double _Radius,
                                     ISIS.ISOAnalyzer.Data.Movements.Movement _Movement, long AdjustTime, double AdjustFactor)
        {
            return AddSegment(_MovementTypeFct, _Real, _Imaginary, _Slave, _Feed, _Acceleration, _Radius, _Movement, AdjustTime, AdjustFactor);
        }

        public void SetConstantCuttingSpeed(double _SurfaceSpeed, double _FirstPositionAxis, double _MaxSpeed, Int16 _AxisType)
        {
            ConfigurationG96(_SurfaceSpeed, _FirstPositionAxis, _MaxSpeed, _AxisType);
        }

        public void SetFeedSpeedFactor(double _Feed, Boolean _G95Active, double _Shift)
        {
            SetSynchrFeed(_Feed, _G95Active, _Shift);
        }

        /// <summary>
        /// _Movement is taken by ref but passed on as out, so any value the caller put in it is
        /// overwritten.
        /// </summary>
        public bool GetFirstStep(ref double _CurvilinearLength, ref Int64 _StepNumber, ref double _CurvilinearPosition,
                                 ref double _ProjectionPositionMaster1, ref double _ProjectionPositionMaster2, ref double _ProjectionPositionSlave,
                                 ref double _CurvilinearSpeed, ref double _CurvilinearAcceleration, ref UInt64 _CurrentPhase,
                                 ref ISIS.ISOAnalyzer.Data.Movements.Movement _Movement)
        {
            return GetFirstPoint(ref _CurvilinearLength, ref _StepNumber, ref _CurvilinearPosition,
                                 ref _ProjectionPositionMaster1, ref _ProjectionPositionMaster2, ref _ProjectionPositionSlave,
                                 ref _CurvilinearSpeed, ref _CurvilinearAcceleration, ref _CurrentPhase, out _Movement);
        }

        public bool GetNextStep(ref bool _LastPoint, ref double _CurvilinearPosition,
                                ref double _ProjectedPositionMaster1, ref double _ProjectedPositionMaster2, ref double _ProjectedPositionSlave,
                                ref double _CurvilinearSpeed, ref double _CurvilinearAcceleration, ref UInt64 _CurrentPhase,
                                ref ISIS.ISOAnalyzer.Data.Movements.Movement _Movement)
        {
            return GetNextPoint(ref _LastPoint, ref _CurvilinearPosition,
                                ref _ProjectedPositionMaster1, ref _ProjectedPositionMaster2, ref _ProjectedPositionSlave,
                                ref _CurvilinearSpeed, ref _CurvilinearAcceleration, ref _CurrentPhase, out _Movement);
        }

        /// <summary>
        /// Same value as the ComputerError property.
        /// </summary>
        public UInt64 GetError()
        {
            return m_ComputerError;
        }

        #endregion

        #region Private and protected methods

        /// <summary>
        /// This function calculates the revolution speed according to G96 requests
        /// </summary>
        protected bool CalculateSpeedG96()
        {
            // Every path returns true; the method signals trouble only by throwing VIWException
            // for an unknown phase.
            bool _Status = true;
            double _PhasePosition = 0.0;
            double _CurvilinearSpeed = 0.0;
            double _CurvilinearAcceleration = 0.0;
            double _CurvilinearPosition = 0.0;
            ComputerProcess _CurrentProcess = this.ComputerProcess;
            Int64 _RefStepNumber = m_StartStepCurrentProcess;
            double _RefPosition = m_PositionBeginPhase;
            double _PositionRadius = 0.0;
            // The radius is the distance of the tracked axis from m_OriginShifting, and the
            // surface speed is divided by its circumference. Example: surface speed 100 at
            // distance 5 gives 100 / 31.416 ≈ 3.18; with m_MaxSpeed 3, the cap below lowers it to
            // 3. At distance 0, or with a negligible surface speed, m_MaxSpeed is used directly.
            if ((Math.Abs(m_CurrentPosition - m_OriginShifting) > 0) && (Math.Abs(m_SurfaceSpeed) > Computer.N_EPSILON))
            {
                _PositionRadius = m_SurfaceSpeed / (2 * System.Math.PI * System.Math.Abs (m_CurrentPosition - m_OriginShifting));
            }
            else
            {
                _PositionRadius = m_MaxSpeed;
            }
            if (System.Math.Abs(_PositionRadius) > System.Math.Abs(m_MaxSpeed))
            {
                _PositionRadius = m_MaxSpeed;
            }
            // The per-step feed is the feed rate scaled by the revolution value. Example: 0.2 × 3
            // = 0.6.
            double _Feed = m_FeedRate * System.Math.Abs(_PositionRadius); 
            Int32 _Index = m_ProcessIndex;
            // Looks one process ahead without moving the shared cursors. If the current step is
            // past the end of the current process, it evaluates the process at m_ProcessIndex
            // instead, starting from the current position. GetProjPoint advances the real cursors
            // afterwards in the same step.
            if (_RefStepNumber + Computer.GetLong (_CurrentProcess) < m_CurrentStep
                        && m_ProcessIndex < ComputerProcesses.Count())
            {
               _RefStepNumber += Computer.GetLong (_CurrentProcess);
               _RefPosition = m_CurvilinearCurrentPosition;
               _CurrentProcess = ComputerProcesses.ElementAt(_Index);
            } 
            switch (_CurrentProcess.m_ulPhase)
            {
                case Computer.N_DECELERATION_MOTION:
                case Computer.N_CONSTANT_MOTION:
                case Computer.N_ACCELERATION_MOTION:
                    // The phase is evaluated from its start speed toward _Feed rather than toward
                    // its stored end speed, giving the position this step would reach at the G96
                    // feed.
                    Computer.GetPoint(_CurrentProcess.m_dStartSpeed, _Feed, _CurrentProcess.m_lStepPhase, (m_CurrentStep - _RefStepNumber), ref _PhasePosition, ref _CurvilinearSpeed, ref _CurvilinearAcceleration);
                    _CurvilinearPosition = _RefPosition + _PhasePosition;
                    break;
                case Computer.N_CONSTANT_ACCELERATION1:
                    _CurvilinearPosition = m_CurvilinearCurrentPosition + _Feed;
                    break;
                case Computer.N_ERROR:
                    if (m_CurrentStep == m_TotalStep)
                    {
                        _CurvilinearPosition = GetCurvLength();
                    }
                    else
                    {
                        Computer.GetPoint(_Feed, _CurrentProcess.m_dEndSpeed, _CurrentProcess.m_lStepPhase, (m_CurrentStep - _RefStepNumber), ref _PhasePosition, ref _CurvilinearSpeed, ref _CurvilinearAcceleration);
                        _CurvilinearPosition = _RefPosition + _PhasePosition;
                    }
                    break;
                default:
                    throw new CustomExceptions.VIWException("Bad phase in process", "ComputerInterface.cs");
            }
            // The value from GetPointSpeed at the G96 feed is compared with the length left to the
            // trajectory end. When it is at least that length, the end of the move is replanned
            // from the current step.
            double _StopLength = Computer.GetPointSpeed(_Feed, CurrentSegment.Acceleration);
            double _RemainingLength = GetCurvLength() - _CurvilinearPosition;
            // The phase tests read the shared ComputerProcess. The edits below apply to
            // _CurrentProcess, which may be the look-ahead process chosen above.
            if (_StopLength >= _RemainingLength && this.ComputerProcess.m_ulPhase != Computer.N_ERROR)
            {
                if (this.ComputerProcess.m_ulPhase == Computer.N_DECELERATION_MOTION ||this.ComputerProcess.m_ulPhase == Computer.N_ACCELERATION_MOTION)
                {
                    // At step zero in an accelerating or decelerating phase, nothing is replanned
                    // and the G96 flag is set to true.
                    if (m_CurrentStep == 0)
                    {
                        m_RevolutionByRpmFeed = true;
                        return _Status;
                    }
                }
                Int64 _pLocalSpeed= 0;
                Int64 _lStepStarstopg96 = 0;
                Int64 _lDifferenceSpeedPosition = 0;
                double _dSpindleCorrect = 0.0;
                Computer.CalculateSpeed(GetCurvLength() - _CurvilinearPosition, 0.0, _Feed, CurrentSegment.Acceleration, ref _pLocalSpeed, ref _lStepStarstopg96, ref _lDifferenceSpeedPosition, ref _dSpindleCorrect);
                // The current process is cut to the steps already done, and halved in a ramp
                // phase, so that the new end phase takes over from here.
                _CurrentProcess.m_lStepPhase = m_CurrentStep - _RefStepNumber;
                if (this.ComputerProcess.m_ulPhase == Computer.N_DECELERATION_MOTION || this.ComputerProcess.m_ulPhase == Computer.N_ACCELERATION_MOTION)
                {
                    _CurrentProcess.m_lStepPhase /= 2;
                }
                ComputerProcess _NewProcess = new ComputerProcess();
                _Index = m_ProcessIndex;
                // The process after the current one is reused as the end phase; when none exists,
                // a fresh object is configured.
                if (_Index < ComputerProcesses.Count())
                {
                    _NewProcess = ComputerProcesses.ElementAt(_Index); 
                }
                // At least one step is required so that the length test in the growth loop can
                // make progress.
                if (_lStepStarstopg96 <= 0)
                {
                    _lStepStarstopg96 = 1;
                }
                _NewProcess.m_dStartSpeed = _Feed;
                _NewProcess.m_dEndSpeed = 0;
                _NewProcess.m_ulPhase = Computer.N_ACCELERATION_MOTION;
                _NewProcess.m_lStepPhase = _lStepStarstopg96;
                _RemainingLength = GetCurvLength() - _CurvilinearPosition;
                // The step count grows one at a time until the end phase's length reaches the
                // remaining length. The loop relies on GetProcessLength increasing with
                // m_lStepPhase.
                while (Computer.GetProcessLength(_NewProcess) < _RemainingLength)
                {
                    _lStepStarstopg96 = _lStepStarstopg96 + 1;
                    _NewProcess.m_lStepPhase = _lStepStarstopg96;
                }
                // Example: at step 40 with a 5-step end phase, the total becomes 40 + 10 − 2 = 48.
                m_TotalStep = m_CurrentStep + _lStepStarstopg96*2 - 2 ;
            }
            else if (this.ComputerProcess.m_ulPhase != Computer.N_ACCELERATION_MOTION)
            {
                // Outside the end zone, the phase is retargeted to end at the current feed. A
                // decelerating phase also gets two more steps, and the total grows by the same
                // two, so the two stay consistent.
                _CurrentProcess.m_dEndSpeed = _Feed;
                if (_CurrentProcess.m_ulPhase == Computer.N_DECELERATION_MOTION)
                {
                    m_TotalStep+=2;
                    _CurrentProcess.m_lStepPhase += 2;
                }
            }
            return _Status;
        }

        /// <summary>
        /// This function defines the point of the curve, relative to master or slave
        /// </summary>
        protected bool GetProjPoint(ref bool _LastPoint,
                                    ref double _CurvilinearPoint,
                                    ref double _PositionMaster1,
                                    ref double _PositionMaster2,
                                    ref double _PositionSlave,
                                    ref double _CurvilinearSpeed,
                                    ref double _CurvilinearAcceleration,
                                    ref UInt64 _Phase,
                                    out ISIS.ISOAnalyzer.Data.Movements.Movement _Movement,
                                    Boolean _Start = false)
        {
            // Locals collect this step's values. Whatever they hold is copied into the ref outputs
            // and returned together at the end.
            double _CurvilinearCurrentPosition = 0.0;
            double _CurvilinearSpeed1 = 0.0;
            double _CurvilinearAcceleration1 = 0.0;
            double _Master1 = 0.0;
            double _Master2 = 0.0;
            double _Slave = 0.0;

            if (_Start)
            {
                // A start call resets every stepping cursor and takes the first segment and the
                // first process. The post-increments leave both indices pointing at the next item,
                // which is the form the advance loops below expect.
                m_CurvilinearCurrentPosition = 0.0;
                m_CurrentStep = 0;
                m_PositionBeginPhase = 0.0;
                m_IndexCurrentSegment = 0;
                CurrentSegment = Segments.ElementAt(m_IndexCurrentSegment++);
                m_ProcessIndex = 0;
                ComputerProcess = ComputerProcesses.ElementAt(m_ProcessIndex++);
                m_StartPositionCurrentSegment = 0.0;
                m_StartStepCurrentProcess = 0;
                m_Master1Position = 0.0;
                m_Master2Position = 0.0;
                m_SlavePosition = 0.0;
            }
            else
            {
                m_CurrentStep++;
            }
            // The G96 adjustment runs before the last-point test and the process walk, because it
            // may change m_TotalStep and the step counts of processes.
            if (m_RevolutionByRpmFeed)
                CalculateSpeedG96();

            _LastPoint = false;
            // The last-point flag is fixed before any process is evaluated, so it reflects the
            // total after any G96 change.
            if (m_CurrentStep == m_TotalStep)
            {
                _LastPoint = true;
            }
            // The strict comparison keeps a step equal to a process's end inside that process.
            // Example: with a 10-step first process, step 10 is its end, and step 11 moves to the
            // next process with local step 1. The new phase starts from the position computed at
            // the previous step.
            while ((m_StartStepCurrentProcess + Computer.GetLong(ComputerProcess)) < m_CurrentStep && m_ProcessIndex < ComputerProcesses.Count())
            {
                m_StartStepCurrentProcess += Computer.GetLong(ComputerProcess);
                m_PositionBeginPhase = m_CurvilinearCurrentPosition;
                ComputerProcess = ComputerProcesses.ElementAt(m_ProcessIndex++);
            }
            switch (ComputerProcess.m_ulPhase)
            {
                case Computer.N_DECELERATION_MOTION:
                case Computer.N_CONSTANT_MOTION:
                case Computer.N_ACCELERATION_MOTION:
                    Computer.GetPoint(  ComputerProcess.m_dStartSpeed, 
                                        ComputerProcess.m_dEndSpeed, 
                                        ComputerProcess.m_lStepPhase,
                                        m_CurrentStep - m_StartStepCurrentProcess,
                                        ref _CurvilinearCurrentPosition,
                                        ref _CurvilinearSpeed1,
                                        ref _CurvilinearAcceleration1);

                    m_CurvilinearCurrentPosition = m_PositionBeginPhase + _CurvilinearCurrentPosition;
                    break;
                case Computer.N_CONSTANT_ACCELERATION1:
                    // This phase moves by a fixed amount per step, the stored end value, with zero
                    // acceleration.
                    m_CurvilinearCurrentPosition += ComputerProcess.m_dEndSpeed;
                    _CurvilinearSpeed1 = ComputerProcess.m_dEndSpeed;
                    _CurvilinearAcceleration1 = 0.0;
                    break;
                case Computer.N_ERROR:
                    // On the final step of this phase, the position snaps to the full trajectory
                    // length instead of relying on the phase formula.
                    if (m_CurrentStep == m_TotalStep)
                    {
                        m_CurvilinearCurrentPosition = GetCurvLength();
                    }
                    else
                    {
                        Computer.GetPoint(
                                            ComputerProcess.m_dStartSpeed,                                              
                                            ComputerProcess.m_dEndSpeed,
                                            ComputerProcess.m_lStepPhase,
                                            m_CurrentStep - m_StartStepCurrentProcess,
                                            ref _CurvilinearCurrentPosition, 
                                            ref _CurvilinearSpeed1,
                                            ref _CurvilinearAcceleration1);
 
                        m_CurvilinearCurrentPosition = m_PositionBeginPhase + _CurvilinearCurrentPosition;
                    }
                    break;
                default:
                    throw new CustomExceptions.VIWException("Bad phase in process", "ComputerInterface.cs");
            }
            // The position may cross several short segments in one step. Each segment passed adds
            // its end point to the base coordinates, and the start of the following segment is
            // moved past its length.
            while (m_StartPositionCurrentSegment + Computer.GetLength(CurrentSegment) < m_CurvilinearCurrentPosition && m_IndexCurrentSegment < Segments.Count())
            {
                m_StartPositionCurrentSegment += Computer.GetLength(CurrentSegment);
                m_Master1Position += CurrentSegment.FinalPoint.Real;
                m_Master2Position += CurrentSegment.FinalPoint.Imaginary;
                m_SlavePosition += CurrentSegment.FinalPointSlave;
                CurrentSegment = Segments.ElementAt(m_IndexCurrentSegment++);
            }

            #region By Value version
            // The projection is evaluated on the local offset within the current segment and then
            // shifted by the sum of the earlier segments' end points.
            if (!Computer.GetSegProjPoint(CurrentSegment,
                                    m_CurvilinearCurrentPosition - m_StartPositionCurrentSegment,
                                    ref _Master1,
                                    ref _Master2,
                                    ref _Slave))
            {
                // Two mixed-point codes are turned into exceptions. For any other code, execution
                // continues with whatever the projection call left in the locals.
                switch (Computer.GetSegmentSpeedOk(CurrentSegment))
                {
                    case Computer.N_MIXTE_POLAR_POINT:
                        throw new CustomExceptions.VIWException("Mixte point found", "ComputerInterface.cs");
                    case Computer.N_MIXTE_DEC_POINT:
                        throw new CustomExceptions.VIWException("Decart point not calculable", "ComputerInterface.cs");
                }
            }
            _PositionMaster1 = _Master1 + m_Master1Position;
            _PositionMaster2 = _Master2 + m_Master2Position;
            _PositionSlave = _Slave + m_SlavePosition;
            #endregion

            // The tracked axis position that feeds the next G96 radius follows master 1, master 2
            // or the slave, depending on the axis type; any other type leaves it unchanged.
            if (m_AxisType == Computer.N_CURVILIGNE)
            {
                m_CurrentPosition = _PositionMaster1 + m_StartPositionAxis;
            }
            else if (m_AxisType == Computer.N_NONLINEAIRE_X)
            {
                m_CurrentPosition = _PositionMaster2 + m_StartPositionAxis;
            }
            else if (m_AxisType == Computer.N_NONLINEAIRE_Z)
            {
                m_CurrentPosition = _PositionSlave + m_StartPositionAxis;
            }


            _CurvilinearPoint = m_CurvilinearCurrentPosition;
            _CurvilinearSpeed = _CurvilinearSpeed1;
            _CurvilinearAcceleration = _CurvilinearAcceleration1;
            _Phase = ComputerProcess.m_ulPhase;
            _Movement = CurrentSegment.Movement;
            return true;

        }


        /// <summary>
        /// This function gets the curvilinear length of the actual trajectory
        /// </summary>
        public double GetCurvLength()
        {
            // Lengths are added onto the stored value, so a caller that invalidates the cache must
            // also zero it. AddSegment and PrepareNewTrajectory both do this.
            if (m_CurvilinearLengthOk == true) return m_CurvilinearLength;
            if (Segments.Count() != 0)
            {
                foreach (Obnotec.TISIS.Interpolator.Data.Segment _Segment in Segments)
                {
                    m_CurvilinearLength += Computer.GetLength(_Segment);
                }
            }
            // The total is cached only while no error is pending. Otherwise it is zeroed, returned
            // as 0 and summed again on the next call. Example: segments of 10 and 5 give 15, but 0
            // while an error is set.
            if (m_ComputerError == Computer.E_NO_ERROR)
            {
                m_CurvilinearLengthOk = true;
            }
            else
            {
                m_CurvilinearLength = 0.0;
            }

            return m_CurvilinearLength;
        }

        /// <summary>
        /// This function returns the projected point according to the curvilinear point
        /// _MotionType is to define the type of motion
        /// _Length is the curvilinear length after the initial point
        /// </summary>
        public bool GetSegProjPoint(UInt64 _MotionType,
                                double _Length,
                                double _Radius,
                                double _EndPointRealAxis,
                                double _EndPointImaginaryAxis,
                                double _EndPointSlaveAxis,
                                ref double _ProjectedPointRealAxis,
                                ref double _ProjectedPointImaginaryAxis,
                                ref double _ProjectedPointSlaveAxis)
        {
            // Builds a temporary segment that is not added to Segments and asks Computer to
            // project it. Clearing m_ComputerError first means this call discards any error still
            // pending from planning.
            Obnotec.TISIS.Interpolator.Data.Segment _Segment = new Obnotec.TISIS.Interpolator.Data.Segment(Computer);
            m_ComputerError = Computer.E_NO_ERROR;
            _Segment.ModKind = _MotionType;
            _Segment.Radius = _Radius;
            _Segment.FinalPoint.Real = _EndPointRealAxis;
            _Segment.FinalPoint.Imaginary = _EndPointImaginaryAxis;
            _Segment.FinalPointSlave = _EndPointSlaveAxis;
            return Computer.GetSegProjPoint(_Segment,
                        _Length,
                        ref _ProjectedPointRealAxis,
                        ref _ProjectedPointImaginaryAxis,
                        ref _ProjectedPointSlaveAxis);
        }
        #endregion

    }
}
