using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;

using Singletons;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    /// <summary>
    /// The trajectory computer names parts of the data model (Obnotec.ISIS.ISOAnalyzer.Data) by
    /// other names than the model declares; these join each name to the declared member. What
    /// the model does not hold is kept in <see cref="TrajectoryState"/>.
    /// </summary>
    internal static class TrajectoryNames
    {
        extension(Movement _Movement)
        {
            /// <summary>Segments of the axes the movement moves (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> ControlSegments { get { return _Movement.AxisSegments; } }

            /// <summary>Segments of the axes the movement holds (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
            public IList<AxisSegment> HoldSegments { get { return _Movement.UnUsedAxisSegments; } }

            /// <summary>Segments of the movement (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> m_AxisSegments { get { return _Movement.AxisSegments; } }

            /// <summary>Segments of the movement (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> MachineSegments { get { return _Movement.AxisSegments; } }

            /// <summary>Segments of the axes the movement holds (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
            public IList<AxisSegment> m_ParallelAxisSegments { get { return _Movement.UnUsedAxisSegments; } }

            /// <summary>Segments of the axes the movement holds (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
            public IList<AxisSegment> MovementAxes { get { return _Movement.UnUsedAxisSegments; } }

            /// <summary>Interpolation plane (<see cref="Movement.InterpolationPlane"/>).</summary>
            public EnumISOPlane Plane { get { return _Movement.InterpolationPlane; } }

            /// <summary>Interpolation plane (<see cref="Movement.InterpolationPlane"/>).</summary>
            public EnumISOPlane EnumISOPlane { get { return _Movement.InterpolationPlane; } }

            /// <summary>Interpolation plane (<see cref="Movement.InterpolationPlane"/>).</summary>
            public EnumISOPlane m_iso_plane { get { return _Movement.InterpolationPlane; } }

            /// <summary>Rapid move (<see cref="Movement.IsRapidMove"/>).</summary>
            public bool m_IsRapid { get { return _Movement.IsRapidMove; } }

            /// <summary>Circular movement.</summary>
            public bool IsArcMovement { get { return _Movement is CircularMovement; } }

            /// <summary>Linear movement.</summary>
            public bool IsLinear { get { return _Movement is LinearMovement; } }

            /// <summary>X of the movement's end position (<see cref="AxisRotator.ComputeAxisVector"/>).</summary>
            public double XValue { get { return AxisRotator.ComputeAxisVector(_Movement).CoordinateX; } }

            /// <summary>Y of the movement's end position (<see cref="AxisRotator.ComputeAxisVector"/>).</summary>
            public double YValue { get { return AxisRotator.ComputeAxisVector(_Movement).CoordinateY; } }

            /// <summary>Z of the movement's end position (<see cref="AxisRotator.ComputeAxisVector"/>).</summary>
            public double ZValue { get { return AxisRotator.ComputeAxisVector(_Movement).CoordinateZ; } }

            /// <summary>Programmed feed (<see cref="Movement.Feed"/>).</summary>
            public double m_FeedRate { get { return _Movement.Feed; } }

            /// <summary>Programmed feed (<see cref="Movement.Feed"/>).</summary>
            public double Velocity { get { return _Movement.Feed; } }

            /// <summary>Length of the movement (<see cref="Movement.Length"/>).</summary>
            public double m_Length { get { return _Movement.Length; } }

            /// <summary>Execution time of the movement (<see cref="MachineAction.Duration"/>).</summary>
            public double m_ExecutionTime { get { return _Movement.Duration; } set { _Movement.Duration = value; } }

            /// <summary>Constant cutting speed of the movement (<see cref="Movement.ConstantCuttingSpeedValue"/>).</summary>
            public ConstantCuttingSpeedConfiguration m_ConstantCuttingSpeedConfiguration { get { return _Movement.ConstantCuttingSpeedValue; } }

            /// <summary>Function that produced the movement (<see cref="MachineAction.Function"/>).</summary>
            public IFunction m_Function { get { return _Movement.Function; } }

            /// <summary>Move function that produced the movement (<see cref="MachineAction.Function"/>).</summary>
            public IFunction MoveFunction { get { return _Movement.Function; } }

            /// <summary>Block of the function that produced the movement.</summary>
            public Block Block { get { return _Movement.Function?.Block; } }

            /// <summary>Start position of the movement's axes (<see cref="AxisRotator.ReadAxisVector"/>).</summary>
            public AxisVector m_InitialPosition { get { return AxisRotator.ReadAxisVector(_Movement); } }

            /// <summary>End position of the movement's axes (<see cref="AxisRotator.ComputeAxisVector"/>).</summary>
            public AxisVector m_FinalPosition { get { return AxisRotator.ComputeAxisVector(_Movement); } }

            /// <summary>Names of the axes the interpolator drives for the movement.</summary>
            public List<string> m_Parameters { get { return TrajectoryState.Of(_Movement).Parameters; } }

            /// <summary>Name of the movement's third axis (first set entry of <see cref="Movement.ThirdAxisName"/>).</summary>
            public string m_AxisName { get { return _Movement.ThirdAxisName?.FirstOrDefault(_Name => !string.IsNullOrEmpty(_Name)); } }

            public bool m_IsFreeround { get { return TrajectoryState.Of(_Movement).IsFreeround; } }

            public bool m_IsPositionRequired { get { return TrajectoryState.Of(_Movement).IsPositionRequired; } }

            public bool m_RapidTraverse { get { return TrajectoryState.Of(_Movement).RapidTraverse; } }

            public bool IncommingOutgoingBlockFlag { get { return TrajectoryState.Of(_Movement).IncommingOutgoingBlockFlag; } set { TrajectoryState.Of(_Movement).IncommingOutgoingBlockFlag = value; } }

            public bool IsModal { get { return TrajectoryState.Of(_Movement).IsModal; } }

            public bool IsHaltConstant { get { return TrajectoryState.Of(_Movement).IsHaltConstant; } }

            public bool Movimiento { get { return TrajectoryState.Of(_Movement).Movimiento; } }

            public bool Activo { get { return TrajectoryState.Of(_Movement).Activo; } }

            public string Name { get { return TrajectoryState.Of(_Movement).Name; } set { TrajectoryState.Of(_Movement).Name = value; } }

            /// <summary>Segments not yet moved by an inclined plane.</summary>
            public List<AxisSegment> UntransformedSegments { get { return _Movement.AxisSegments.Except(TrajectoryState.Of(_Movement).TransformedSegments).ToList(); } }

            /// <summary>Segments moved by an inclined plane.</summary>
            public List<AxisSegment> TransformedSegments { get { return TrajectoryState.Of(_Movement).TransformedSegments; } }

            /// <summary>Rotation of the movement's inclined plane (<see cref="Movement.InclinedPlane"/>).</summary>
            public InclinedPlaneActive RotationMatrix { get { return _Movement.InclinedPlane; } }

            /// <summary>The movement's path: its axis segments.</summary>
            public Movement Path { get { return _Movement; } }

            /// <summary>Segments of the movement (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> Axis { get { return _Movement.AxisSegments; } }

            /// <summary>Segments of the movement (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> Segments { get { return _Movement.AxisSegments; } }

            /// <summary>Names of the movement's third axes (<see cref="Movement.ThirdAxisName"/>).</summary>
            public List<string> AxisNames { get { return _Movement.ThirdAxisName; } }

            /// <summary>Feed reduction state of the movement (<see cref="TrajectoryState.ReversionedFeedrateInEffect"/>).</summary>
            public TrajectoryState MachineState { get { return TrajectoryState.Of(_Movement); } }

            /// <summary>Spindle the movement refers to (<see cref="Movement.ReferenceSpindleValue"/>).</summary>
            public ReferenceSpindleValue Spindle { get { return _Movement.ReferenceSpindleValue; } }

            /// <summary>The movement moves a spindle axis.</summary>
            public bool IsMotionSpindle() { return _Movement.AxisSegments.Any(_Segment => _Segment.Axis != null && _Segment.Axis.Type == EnumAxisType.SpindleAxis); }

            /// <summary>Tool number of the movement: the number in its tool name (<see cref="Movement.ToolName"/>), 0 when there is none.</summary>
            public int ToolNumber
            {
                get
                {
                    string l_Digits = new string((_Movement.ToolName ?? "").Where(char.IsDigit).ToArray());
                    int l_Number;
                    return int.TryParse(l_Digits, out l_Number) ? l_Number : 0;
                }
            }

            /// <summary>Turning direction of a circular movement; none for other movements.</summary>
            public EnumCircularDirection? Direction { get { return (_Movement as CircularMovement)?.Direction; } }

            /// <summary>How the movement's compensation binds to the next one (<see cref="Movement.ToolCompensationBinding"/>).</summary>
            public EnumToolCompensationLinkType OrigType { get { return _Movement.ToolCompensationBinding; } }

            /// <summary>The movement with its tool data (<see cref="Movement.ToolCompensation"/>).</summary>
            public Movement Tool { get { return _Movement; } }

            /// <summary>Tool compensation of the movement (<see cref="Movement.ToolCompensation"/>).</summary>
            public EnumToolCompensation GetToolCompensation() { return _Movement.ToolCompensation; }

            /// <summary>Interpolation plane index of the movement, which groups its compensation (<see cref="AxisRotator.GetPlaneIndex"/>).</summary>
            public int GetToolCounter() { return AxisRotator.GetPlaneIndex(_Movement); }

            /// <summary>The movement keeps the tool position of the full magazine.</summary>
            public bool HasSameFullMagazineToolPosition { get { return TrajectoryState.Of(_Movement).HasSameFullMagazineToolPosition; } }

            /// <summary>Names the axis the movement is attributed to (first entry of <see cref="Movement.ThirdAxisName"/>).</summary>
            public void SetSegment(string _AxisName) { _Movement.ThirdAxisName[0] = _AxisName; }

            /// <summary>The movement moves at least one axis.</summary>
            public bool IsValid { get { return _Movement.AxisSegments.Any(); } }

            /// <summary>Segments of the movement (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> Geometry { get { return _Movement.AxisSegments; } }

            /// <summary>Segments of the axes the movement holds, which the plane rotation turns as well (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
            public IList<AxisSegment> GeometryRotated { get { return _Movement.UnUsedAxisSegments; } }

            /// <summary>Name under which the movement's program is generated.</summary>
            public string Header { get { return TrajectoryState.Of(_Movement).Name; } set { TrajectoryState.Of(_Movement).Name = value; } }

            /// <summary>End position of the movement's axes (<see cref="AxisRotator.ComputeAxisVector"/>).</summary>
            public AxisVector AxisVector { get { return AxisRotator.ComputeAxisVector(_Movement); } }

            /// <summary>Shift of the polar coordinate's radial axis (<see cref="Movement.ShiftingValuePolarCoordinate"/>).</summary>
            public double CAMLengthNormalized { get { return _Movement.ShiftingValuePolarCoordinate; } }

            /// <summary>Start position of the polar coordinate's rotary axis (<see cref="Movement.StartRotaryAxisPositionPolarCoordinate"/>).</summary>
            public double FinalPosition { get { return _Movement.StartRotaryAxisPositionPolarCoordinate; } }

            /// <summary>Block of the movement, whose codes carry its options.</summary>
            public Block Options { get { return _Movement.Function?.Block; } }

            public bool HasADeviationMovement { get { return TrajectoryState.Of(_Movement).HasADeviationMovement; } }

            /// <summary>Name of the axis of the movement's segment at an index.</summary>
            public string GetAxisCode(int _Index) { return _Movement.AxisSegments[_Index].Axis.Name; }

            /// <summary>Position of the movement in its sequence (<see cref="MachineAction.Position"/>).</summary>
            public int MovementNr { get { return _Movement.Position; } }

            /// <summary>Copies the movement's common data onto another movement (<see cref="Movement.CloneBase"/>).</summary>
            public void CopyTo(Movement _Target) { _Movement.CloneBase(_Target); }

            /// <summary>Programmed feed (<see cref="Movement.Feed"/>).</summary>
            public double GetFeedrate() { return _Movement.Feed; }

            /// <summary>Interpolation plane (<see cref="Movement.InterpolationPlane"/>).</summary>
            public EnumISOPlane GetPlane() { return _Movement.InterpolationPlane; }

            /// <summary>Interpolation plane (<see cref="Movement.InterpolationPlane"/>).</summary>
            public EnumISOPlane ISOPlane() { return _Movement.InterpolationPlane; }

            /// <summary>Segments of the movement's axes (<see cref="Movement.AxisSegments"/>).</summary>
            public IList<AxisSegment> GetXAxisSegments() { return _Movement.AxisSegments; }

            /// <summary>Segments of the held axes linked to the movement (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
            public IList<AxisSegment> GetLinkedSegments() { return _Movement.UnUsedAxisSegments; }

            /// <summary>Segments of the held axes the movement starts from (<see cref="Movement.UnUsedAxisSegments"/>).</summary>
            public IList<AxisSegment> OriginSegment() { return _Movement.UnUsedAxisSegments; }
        }

        extension(AxisResult _Result)
        {
            /// <summary>Acceleration of the axis at the position (<see cref="AxisResult.Acceleration"/>).</summary>
            public double DistanceExpression { get { return _Result.Acceleration; } set { _Result.Acceleration = value; } }

            /// <summary>Acceleration of the axis at the position (<see cref="AxisResult.Acceleration"/>).</summary>
            public double AbsPosition { get { return _Result.Acceleration; } set { _Result.Acceleration = value; } }

            /// <summary>Speed of the axis at the position (<see cref="AxisResult.Speed"/>).</summary>
            public double DistanceByStep { get { return _Result.Speed; } set { _Result.Speed = value; } }

            /// <summary>Speed of the axis at the position (<see cref="AxisResult.Speed"/>).</summary>
            public double RelPosition { get { return _Result.Speed; } set { _Result.Speed = value; } }

            /// <summary>Value of the axis at the position (<see cref="AxisResult.Value"/>).</summary>
            public double FeedRate { get { return _Result.Value; } set { _Result.Value = value; } }

            /// <summary>Value of the axis at the position (<see cref="AxisResult.Value"/>).</summary>
            public double Position { get { return _Result.Value; } set { _Result.Value = value; } }

            /// <summary>Value of the axis at the position (<see cref="AxisResult.Value"/>).</summary>
            public double AbsDestination { get { return _Result.Value; } set { _Result.Value = value; } }

            /// <summary>Phase of the interpolator at the position (<see cref="AxisResult.Phase"/>).</summary>
            public EnumInterpolatorPhase InterpolatedPhase { get { return _Result.Phase; } set { _Result.Phase = value; } }

            /// <summary>Value of the axis at the position (<see cref="AxisResult.Value"/>).</summary>
            public double NormalizedPosition { get { return _Result.Value; } set { _Result.Value = value; } }

            /// <summary>Value of the axis at the position (<see cref="AxisResult.Value"/>).</summary>
            public double MachineAbsolutePositionValue { get { return _Result.Value; } set { _Result.Value = value; } }

            /// <summary>Sense the axis moves in: the sign of its speed.</summary>
            public int Sense { get { return System.Math.Sign(_Result.Speed); } }

            /// <summary>Sets the speed of the axis (<see cref="AxisResult.Speed"/>).</summary>
            public void SetAt(double _Speed) { _Result.Speed = _Speed; }

            /// <summary>Sets the value of the axis (<see cref="AxisResult.Value"/>).</summary>
            public void SetAy(double _Value) { _Result.Value = _Value; }
        }

        extension(InterpolatedPosition _Position)
        {
            /// <summary>Axis results by axis name (<see cref="InterpolatedPosition.Results"/>).</summary>
            public IDictionary<string, AxisResult> AxisResult { get { return _Position.Results; } }

            /// <summary>Axis results by axis name (<see cref="InterpolatedPosition.Results"/>).</summary>
            public IDictionary<string, AxisResult> Axes { get { return _Position.Results; } }

            /// <summary>Axis results by axis name (<see cref="InterpolatedPosition.Results"/>).</summary>
            public IDictionary<string, AxisResult> AxisResults { get { return _Position.Results; } }

            /// <summary>Movement being interpolated (<see cref="InterpolatedPosition.Movement"/>).</summary>
            public Movement CurrentMovement { get { return _Position.Movement; } set { _Position.Movement = value; } }

            /// <summary>First movement of the interpolated sequence (<see cref="InterpolatedPosition.StartMovement"/>).</summary>
            public Movement PreviousMovement { get { return _Position.StartMovement; } set { _Position.StartMovement = value; } }

            /// <summary>Speed along the path (<see cref="InterpolatedPosition.CurvilinearSpeed"/>).</summary>
            public double Inclination { get { return _Position.CurvilinearSpeed; } set { _Position.CurvilinearSpeed = value; } }

            /// <summary>Order of the position: the position of its movement in the sequence (<see cref="MachineAction.Position"/>).</summary>
            public int Index { get { return _Position.Movement.Position; } }

            /// <summary>Axis results by axis name (<see cref="InterpolatedPosition.Results"/>).</summary>
            public IDictionary<string, AxisResult> GetDictionaryAxisResults() { return _Position.Results; }

            /// <summary>Sets the time of the position (<see cref="InterpolatedPosition.Time"/>).</summary>
            public void SetDeltaTime(double _Time) { _Position.Time = _Time; }

            /// <summary>Sets the movement of the position (<see cref="InterpolatedPosition.Movement"/>).</summary>
            public void SetMovement(Movement _Movement) { _Position.Movement = _Movement; }
        }

        extension(Result.InterpolationResult _Result)
        {
            public double CurrentSplinePosition { get { return _Result.PreviousAcceleration; } }

            public double ParameterValue { get { return _Result.PreviousSpeed; } }

            public Vector PaperRelativeY { get { return _Result.PreviousPosition; } }

            public double BufferFactor { get { return _Result.CurvilinearAcceleration; } }

            public Movement CurrentMovement { get { return _Result.Movement; } }
        }

        extension(Result.TrajectoryComputerResult _Result)
        {
            public List<Êxception.InterpolatorException> m_TrajectoryComputerExceptions { get { return _Result.Errors; } }

            public List<Êxception.InterpolatorException> Exceptions { get { return _Result.Errors; } }

            public List<Êxception.InterpolatorException> m_TrajectoryComputerWarnings { get { return _Result.Warnings; } }

            public List<InterpolatedPosition> m_interpolatedPositions { get { return _Result.InterpolatedPositions; } set { _Result.InterpolatedPositions = value; } }
        }

        extension(Result.ITrajectoryComputerResult _Result)
        {
            /// <summary>Positions of the threading blocks (<see cref="Result.ITrajectoryComputerResult.ThreadingInterpolatedPositions"/>).</summary>
            public List<InterpolatedPosition> ThreadingPositions { get { return _Result.ThreadingInterpolatedPositions; } set { _Result.ThreadingInterpolatedPositions = value; } }
        }

        extension(ISOSynchroStep _Step)
        {
            /// <summary>Positions the trajectory computer produced for the step.</summary>
            public List<InterpolatedPosition> InterpolatedPositions { get { return _Step.TrajectoryComputerResult?.InterpolatedPositions; } }

            /// <summary>Actions of the step in the order the trajectory computer timed them (<see cref="ISOSynchroStep.MachineActions"/>).</summary>
            public List<MachineAction> TrajectorySteps
            {
                get { return _Step.MachineActions.ToList(); }
                set
                {
                    _Step.MachineActions.Clear();
                    foreach (MachineAction l_Action in value)
                    {
                        _Step.MachineActions.Add(l_Action);
                    }
                }
            }
        }

        extension(Êxception.InterpolatorException _Exception)
        {
            /// <summary>Block the error refers to (<see cref="ISOAnalyzerException.Block"/>).</summary>
            public Block m_Block { get { return _Exception.Block; } set { _Exception.Block = value; } }

            /// <summary>Program line the error refers to (the line of its <see cref="ISOAnalyzerException.Block"/>).</summary>
            public int LineNumber
            {
                get { return _Exception.Block != null ? _Exception.Block.Line : 0; }
                set { (_Exception.Block ??= new Block()).Line = value; }
            }

            /// <summary>Place in the program the error refers to (the line of its <see cref="ISOAnalyzerException.Block"/>).</summary>
            public Position Position
            {
                get { return new Position(_Exception.Block != null ? _Exception.Block.Line : 0); }
                set { (_Exception.Block ??= new Block()).Line = value.Line; }
            }

            /// <summary>Ties the error to the block of a movement's function.</summary>
            public void SetAssociatedMovement(Block _Block) { _Exception.Block = _Block; }

            /// <summary>Adds a text to the error's additional information (<see cref="System.Exception.Data"/>, key "Info").</summary>
            public void AddInfo(string _Info)
            {
                List<string> l_Infos = _Exception.Data["Info"] as List<string>;
                if (l_Infos == null)
                {
                    l_Infos = new List<string>();
                    _Exception.Data["Info"] = l_Infos;
                }
                l_Infos.Add(_Info);
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Start time of the action (<see cref="MachineAction.StartTime"/>).</summary>
            public double Start { get { return _Action.StartTime; } }

            /// <summary>Position of the action in its sequence (<see cref="MachineAction.Position"/>).</summary>
            public int GlobalBlockIndex { get { return _Action.Position; } }

            /// <summary>Program line of the block of the action's function.</summary>
            public int GlobalNumerationOfBlockStartingLine { get { return _Action.Function.Block.Line; } }
        }

        extension(ParallelMachineActions _Actions)
        {
            /// <summary>First of the parallel actions that matches (<see cref="ParallelMachineActions.MachineActions"/>).</summary>
            public MachineAction FirstOrDefault(System.Func<MachineAction, bool> _Predicate) { return _Actions.MachineActions.FirstOrDefault(_Predicate); }

            /// <summary>Actions run in parallel (<see cref="ParallelMachineActions.MachineActions"/>).</summary>
            public List<MachineAction> m_ListMachineActions { get { return _Actions.MachineActions; } }
        }

        extension(ThreadingBlockAction _Action)
        {
            /// <summary>Movements of the threading block (<see cref="ThreadingBlockAction.ThreadingMovements"/>).</summary>
            public List<Movement> Movements { get { return _Action.ThreadingMovements; } }
        }

        extension(MoveFunctionBase _Function)
        {
            /// <summary>Programmed axis values by axis name (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
            public IDictionary<string, FunctionParameter<double>> Parameters { get { return _Function.AxisValues; } }
        }

        extension(IFunction _Function)
        {
            /// <summary>Block of the function (<see cref="IFunction.Block"/>).</summary>
            public Block m_pBlock { get { return _Function.Block; } }

            /// <summary>Block of the function (<see cref="IFunction.Block"/>).</summary>
            public Block GetBlockId() { return _Function.Block; }
        }

        extension(Block _Block)
        {
            /// <summary>
            /// Number written after a letter in the block (for example 8 for "M8"), or -1 when the
            /// block has no such code.
            /// </summary>
            public int GetGcodeValue(GCodeLetter _Letter)
            {
                if (_Block?.CodeElements == null)
                {
                    return -1;
                }
                foreach (CodeElement l_Element in _Block.CodeElements)
                {
                    string l_Key = l_Element.Key?.Value;
                    double l_Value;
                    if (l_Key == _Letter.ToString() && double.TryParse(l_Element.Value?.Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out l_Value))
                    {
                        return (int)l_Value;
                    }
                }
                return -1;
            }

            /// <summary>Program line of the block (<see cref="Block.Line"/>).</summary>
            public int LineNumber { get { return _Block.Line; } }
        }

        extension(CircularMovement _Movement)
        {
            /// <summary>Radius of the arc the tool center runs on (<see cref="CircularMovement.Radius"/>).</summary>
            public double CutterRadius { get { return _Movement.Radius; } }

            /// <summary>Radius (<see cref="CircularMovement.Radius"/>).</summary>
            public double m_Radius { get { return _Movement.Radius; } }

            /// <summary>Turning direction (<see cref="CircularMovement.Direction"/>).</summary>
            public EnumCircularDirection m_CircularDirection { get { return _Movement.Direction; } }

            /// <summary>Turning direction (<see cref="CircularMovement.Direction"/>).</summary>
            public EnumCircularDirection CCW { get { return _Movement.Direction; } }

            /// <summary>Arc generation type (<see cref="CircularMovement.ArcGenerationType"/>).</summary>
            public EnumArcGenerationType m_ArcType { get { return _Movement.ArcGenerationType; } }

            /// <summary>Arc generation type (<see cref="CircularMovement.ArcGenerationType"/>).</summary>
            public EnumArcGenerationType ArcSize { get { return _Movement.ArcGenerationType; } }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>Start coordinate (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue Start { get { return _Segment.StartCoordinateValue; } }

            /// <summary>End coordinate (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue End { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Start coordinate (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue StartTarget { get { return _Segment.StartCoordinateValue; } }

            /// <summary>End coordinate (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue EndTarget { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Start coordinate (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue StartPoint { get { return _Segment.StartCoordinateValue; } }

            /// <summary>End coordinate (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue EndPoint { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Start coordinate (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue BeginPosition { get { return _Segment.StartCoordinateValue; } }

            /// <summary>End coordinate (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue FinalPosition { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Current coordinate of the axis (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue ActCoordinate { get { return _Segment.StartCoordinateValue; } set { _Segment.StartCoordinateValue = value; } }

            /// <summary>End coordinate (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue EndCoordinate { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Current coordinate in the usual system (<see cref="AxisSegment.StartCoordinateValueUsualSystem"/>).</summary>
            public AxisCoordinateValue PosCoordinate { get { return _Segment.StartCoordinateValueUsualSystem; } set { _Segment.StartCoordinateValueUsualSystem = value; } }

            /// <summary>End coordinate in the usual system (<see cref="AxisSegment.EndCoordinateValueUsualSystem"/>).</summary>
            public AxisCoordinateValue EndPosCoordinate { get { return _Segment.EndCoordinateValueUsualSystem; } }

            /// <summary>Start coordinate (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue m_Mathematic { get { return _Segment.StartCoordinateValue; } }

            /// <summary>Start value of the segment (<see cref="AxisSegment.StartValue"/>).</summary>
            public double InitialPosition { get { return _Segment.StartValue; } set { _Segment.StartValue = value; } }

            /// <summary>Start coordinate (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public AxisCoordinateValue StartPosition { get { return _Segment.StartCoordinateValue; } }

            /// <summary>End coordinate (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public AxisCoordinateValue EndPosition { get { return _Segment.EndCoordinateValue; } }

            /// <summary>The segment's value was programmed under its axis's incremental name (<see cref="Axis.IncrementalName"/>).</summary>
            public bool IsIncremental
            {
                get
                {
                    return _Segment.FunctionParameter != null && _Segment.Axis != null && !string.IsNullOrEmpty(_Segment.Axis.IncrementalName)
                           && _Segment.FunctionParameter.ParameterName == _Segment.Axis.IncrementalName;
                }
            }

            /// <summary>Value programmed for the segment (<see cref="AxisSegment.FunctionParameter"/>), 0 when none is.</summary>
            public double Command { get { return _Segment.FunctionParameter != null ? _Segment.FunctionParameter.Value : 0.0; } }

            /// <summary>Axis of the segment (<see cref="AxisSegment.Axis"/>).</summary>
            public Axis m_RepresentedAxis { get { return _Segment.Axis; } }

            /// <summary>Direction of the segment's axis (<see cref="Axis.Direction"/>).</summary>
            public EnumAxisDirection EnumAxisDirection { get { return _Segment.Axis.Direction; } }

            /// <summary>Kind of the segment's axis (<see cref="Axis.Type"/>).</summary>
            public EnumAxisType AxisType { get { return _Segment.Axis.Type; } }

            /// <summary>Name of the segment's axis.</summary>
            public string FunctionAxis { get { return _Segment.Axis.Name; } }

            /// <summary>Name of the segment's axis.</summary>
            public string AxisName { get { return _Segment.Axis?.Name; } }

            /// <summary>The segment belongs to a movement compensated on the left of the path.</summary>
            public bool IsLeftTool { get { return _Segment.Movement != null && _Segment.Movement.ToolCompensation == EnumToolCompensation.Left; } }

            /// <summary>Rapid feed of the segment's axis (<see cref="Axis.RapidFeedSpeed"/>).</summary>
            public double MaximumFeed { get { return _Segment.Axis.RapidFeedSpeed; } }

            /// <summary>The segment's own state: its programmed sense.</summary>
            public AxisSegment State { get { return _Segment; } }

            /// <summary>Programmed sense of the segment: -1 when inverted (<see cref="AxisSegment.InvertedPrograming"/>), else 1.</summary>
            public int Sense { get { return _Segment.InvertedPrograming ? -1 : 1; } set { _Segment.InvertedPrograming = value < 0; } }

            /// <summary>Sets the operands of the segment's start (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            public void SetStartOperands(List<double> _Operands) { TrajectoryOperands.Set(_Segment.StartCoordinateValue, _Operands); }

            /// <summary>Sets the operands of the segment's end (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            public void SetEndOperands(List<double> _Operands) { TrajectoryOperands.Set(_Segment.EndCoordinateValue, _Operands); }

            /// <summary>Sets the operands of the segment's start and end.</summary>
            public void SetOperands(List<double> _Operands)
            {
                TrajectoryOperands.Set(_Segment.StartCoordinateValue, _Operands);
                TrajectoryOperands.Set(_Segment.EndCoordinateValue, _Operands);
            }

            /// <summary>Appends an operand to the segment's start and end.</summary>
            public void AddOperand(double _Operand)
            {
                TrajectoryOperands.Of(_Segment.StartCoordinateValue).Add(_Operand);
                TrajectoryOperands.Of(_Segment.EndCoordinateValue).Add(_Operand);
            }

            /// <summary>The segment itself: it carries the moved axis (<see cref="AxisSegment.Axis"/>).</summary>
            public AxisSegment GetAxisMove() { return _Segment; }
        }

        extension(AxisCoordinateValue _Value)
        {
            /// <summary>Programmed coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
            public double Value { get { return _Value.ProgramCoordinate; } set { _Value.ProgramCoordinate = value; } }

            /// <summary>Machine coordinate (<see cref="AxisCoordinateValue.MachineCoordinate"/>).</summary>
            public double MachineValue { get { return _Value.MachineCoordinate; } set { _Value.MachineCoordinate = value; } }

            /// <summary>Programmed coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
            public double X { get { return _Value.ProgramCoordinate; } set { _Value.ProgramCoordinate = value; } }

            /// <summary>Machine coordinate (<see cref="AxisCoordinateValue.MachineCoordinate"/>).</summary>
            public double Y { get { return _Value.MachineCoordinate; } set { _Value.MachineCoordinate = value; } }

            /// <summary>Programmed coordinate (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
            public double m_StartValue { get { return _Value.ProgramCoordinate; } }

            /// <summary>Operands the coordinate is made of (<see cref="TrajectoryOperands"/>).</summary>
            public List<double> Operands { get { return TrajectoryOperands.Of(_Value); } }

            /// <summary>Operands the coordinate is made of (<see cref="TrajectoryOperands"/>).</summary>
            public List<double> Coordinates { get { return TrajectoryOperands.Of(_Value); } }

            /// <summary>Replaces the operands of the coordinate by a copy of the given ones.</summary>
            public void SetOperands(List<double> _Operands) { TrajectoryOperands.Set(_Value, _Operands); }

            /// <summary>Removes the zero operands at the end of a list of operands.</summary>
            public void RemoveTrailingZeroesFromOperands(List<double> _Operands)
            {
                while (_Operands.Count > 0 && _Operands[_Operands.Count - 1] == 0.0)
                {
                    _Operands.RemoveAt(_Operands.Count - 1);
                }
            }

            /// <summary>Origin of the programmed coordinate on the machine: programmed less machine coordinate.</summary>
            public double Origin
            {
                get { return _Value.ProgramCoordinate - _Value.MachineCoordinate; }
                set { _Value.MachineCoordinate = _Value.ProgramCoordinate - value; }
            }
        }

        extension(ReferenceSpindleValue _Value)
        {
            /// <summary>Speed of the reference spindle (<see cref="ReferenceSpindleValue.SpindleSpeed"/>).</summary>
            public double Speed { get { return _Value.SpindleSpeed; } }
        }

        extension(ActiveToolValue _Tool)
        {
            /// <summary>Number of the active tool (<see cref="ActiveToolValue.ActiveToolNumber"/>).</summary>
            public int F { get { return _Tool.ActiveToolNumber; } }

            /// <summary>Geometry (offset) of the active tool (<see cref="ActiveToolValue.ActiveGeometry"/>).</summary>
            public int D { get { return _Tool.ActiveGeometry; } }

            /// <summary>Number of the active tool (<see cref="ActiveToolValue.ActiveToolNumber"/>).</summary>
            public int Number { get { return _Tool.ActiveToolNumber; } }

            /// <summary>Geometry (offset) of the active tool (<see cref="ActiveToolValue.ActiveGeometry"/>).</summary>
            public int Index { get { return _Tool.ActiveGeometry; } }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Values programmed for the parameter: its value when it has one.</summary>
            public List<double> Operands { get { return _Parameter.HasValue ? new List<double> { _Parameter.Value } : new List<double>(); } }
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Channel being interpreted (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            public int CurrentInterpretationChannelIndex { get { return _Data.ActiveChannel; } }

            /// <summary>Channel of the machine structure being interpreted (<see cref="InterpretationDataGeneral.ActiveChannel"/>).</summary>
            public int CurrentInterpretationMachineStructureIndex { get { return _Data.ActiveChannel; } }

            /// <summary>Machine the program runs on (<see cref="InterpretationDataGeneral.MachineDefinition"/>).</summary>
            public MachineDefinition CurrentMachineStructure { get { return _Data.MachineDefinition; } }

            /// <summary>State of a channel (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
            public InterpretationDataChannel GetInterpretationChannel(int _Channel, int _MachineStructure) { return _Data.InterpretionDataChannels[_Channel]; }

            /// <summary>Register of the axis of a direction in a channel (<see cref="InterpretationDataGeneral.SearchAxisRegister(int, EnumAxisDirection)"/>).</summary>
            public AxisRegister GetAxisRegister(int _Channel, EnumAxisDirection _Direction) { return _Data.SearchAxisRegister(_Channel, _Direction); }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Usable axes of the channel by direction, with their owning channel (<see cref="InterpretationDataChannel.UsableAxes"/>).</summary>
            public IEnumerable<KeyValuePair<EnumAxisDirection, System.Tuple<int, Axis>>> MovingAxesWithDirection { get { return _Channel.UsableAxes; } }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Direction of the register's machine axis (<see cref="Axis.Direction"/>).</summary>
            public EnumAxisDirection DirectionMachineAxis { get { return _Register.Axis.Direction; } }

            /// <summary>Programmed (G-code) position of the axis (<see cref="IAxisCoordinateValue.ProgramCoordinate"/> of <see cref="AxisRegister.Value"/>).</summary>
            public double GCodePosition { get { return _Register.Value.ProgramCoordinate; } }

            /// <summary>Sets the machine coordinate system position (<see cref="AxisCoordinateValue.MachineCoordinate"/> of <see cref="AxisRegister.Value"/>).</summary>
            public void SetGCodeMcsPosition(double _Position) { ((AxisCoordinateValue)_Register.Value).MachineCoordinate = _Position; }

            /// <summary>Position of the axis for a programmed coordinate (<see cref="AxisRegister.Coordinate"/>).</summary>
            public double GetAxisPosition(double _Coordinate, InterpretationDataChannel _Channel, bool _MachinePosition) { return _Register.Coordinate(_Coordinate, _Channel, _MachinePosition); }
        }

        extension(Channel _Channel)
        {
            /// <summary>Position calculators of the channel (<see cref="Channel.Positions"/>).</summary>
            public List<PositionCalculator> PositionCalculators { get { return _Channel.Positions; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Kind of the axis, named in capitals (<see cref="Axis.Type"/>).</summary>
            public string AxisType { get { return _Axis.Type.ToString().ToUpperInvariant(); } }

            /// <summary>Name of the axis.</summary>
            public string m_DebugName { get { return _Axis.Name; } }

            /// <summary>Acceleration of the axis (<see cref="Axis.Acceleration"/>).</summary>
            public double GetMaximumAcceleration() { return _Axis.Acceleration; }

            /// <summary>Rapid feed of the axis (<see cref="Axis.RapidFeedSpeed"/>).</summary>
            public double GetMaximumFeedrate() { return _Axis.RapidFeedSpeed; }
        }

        extension(InclinedPlaneActive _Plane)
        {
            /// <summary>Rotation matrix of the plane (<see cref="InclinedPlaneActive.RotaryMatrix"/>).</summary>
            public double[,] Matrix { get { return _Plane.RotaryMatrix; } }

            /// <summary>Rotation matrix of the plane (<see cref="InclinedPlaneActive.RotaryMatrix"/>).</summary>
            public double[,] Values { get { return _Plane.RotaryMatrix; } }

            /// <summary>X register of the plane (<see cref="InclinedPlaneActive.ParameterX"/>).</summary>
            public RegisterData X { get { return _Plane.ParameterX; } }

            /// <summary>Y register of the plane (<see cref="InclinedPlaneActive.ParameterY"/>).</summary>
            public RegisterData Y { get { return _Plane.ParameterY; } }

            /// <summary>Z register of the plane (<see cref="InclinedPlaneActive.ParameterZ"/>).</summary>
            public RegisterData Z { get { return _Plane.ParameterZ; } }
        }

        extension(RegisterData _Register)
        {
            /// <summary>Origin shift of the register (<see cref="RegisterData.Shifting"/>).</summary>
            public double Origin { get { return _Register.Shifting; } }

            /// <summary>Geometry offset of the register (<see cref="RegisterData.Geometry"/>).</summary>
            public double Offset { get { return _Register.Geometry; } }
        }

        extension(ConstantCuttingSpeedConfiguration _Configuration)
        {
            /// <summary>Surface speed (<see cref="ConstantCuttingSpeedConfiguration.SurfaceSpeed"/>).</summary>
            public double m_CuttingSpeed { get { return _Configuration.SurfaceSpeed; } }

            /// <summary>Maximum spindle speed (<see cref="ConstantCuttingSpeedConfiguration.MaximumSpindleSpeed"/>).</summary>
            public double m_MaxRotationSpeed { get { return _Configuration.MaximumSpindleSpeed; } }

            /// <summary>Feed mode (<see cref="ConstantCuttingSpeedConfiguration.FeedMode"/>).</summary>
            public EnumFeedMode m_FeedMode { get { return _Configuration.FeedMode; } }

            /// <summary>Feed (<see cref="ConstantCuttingSpeedConfiguration.Feed"/>).</summary>
            public double m_FeedValue { get { return _Configuration.Feed; } }

            /// <summary>Origin shift of the surface speed axis (<see cref="ConstantCuttingSpeedConfiguration.ShiftingPosition"/>).</summary>
            public double m_SpeedFactor { get { return _Configuration.ShiftingPosition; } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Sampling time of the trajectory (<see cref="MachineDefinition.TableSamplingTime"/>).</summary>
            public double GetUnitsMultiplicatorValue() { return _Machine.TableSamplingTime; }

            /// <summary>Path acceleration (<see cref="MachineDefinition.Acceleration"/>).</summary>
            public double GetMaximumDeltaAccepted() { return _Machine.Acceleration; }

            /// <summary>Angular acceleration limit (<see cref="MachineDefinition.MaxAngularAcceleration"/>).</summary>
            public double GetMaximumDeltaProportional() { return _Machine.MaxAngularAcceleration; }

            /// <summary>Angular speed limit (<see cref="MachineDefinition.MaxAngularSpeed"/>).</summary>
            public double GetMaximumDeltaToEvaluateOffset() { return _Machine.MaxAngularSpeed; }

            /// <summary>Name of the machine tree file (<see cref="MachineDefinition.MachineTreeFileName"/>).</summary>
            public string GetValueToAddIfLineNeedIsArc() { return _Machine.MachineTreeFileName; }

            /// <summary>Limits are errors, not warnings, unless the machine allows a partial calculation (<see cref="MachineDefinition.PartiallyCalculate"/>).</summary>
            public bool RenderConeActive { get { return !_Machine.PartiallyCalculate; } }

            /// <summary>Chord tolerance of the continuous mode (<see cref="MachineDefinition.ChordToleranceContinuousMode"/>).</summary>
            public double GetUnitsValue() { return _Machine.ChordToleranceContinuousMode; }

            /// <summary>Tolerance of the continuous mode (<see cref="MachineDefinition.ToleranceContinuousMode"/>).</summary>
            public double GetDecimalsValue() { return _Machine.ToleranceContinuousMode; }

            /// <summary>The machine's continuous mode settings.</summary>
            public MachineDefinition GetMachineActionProperties() { return _Machine; }

            /// <summary>The machine itself, as the machine structure names it.</summary>
            public MachineDefinition Machine { get { return _Machine; } }

            /// <summary>Tools of the machine by tool code (<see cref="MachineDefinition.ToolInformations"/>).</summary>
            public IDictionary<int, ToolInformation> Tools { get { return _Machine.ToolInformations; } }

            /// <summary>Name of the machine: its machine tree file (<see cref="MachineDefinition.MachineTreeFileName"/>).</summary>
            public string Name { get { return _Machine.MachineTreeFileName; } }

            /// <summary>Channel of the machine (<see cref="MachineDefinition.Channels"/>).</summary>
            public Channel GetChannel(int _Channel) { return _Machine.Channels[_Channel]; }

            /// <summary>Largest corner angle blended in continuous mode (<see cref="MachineDefinition.MaxiAngleContinuousMode"/>).</summary>
            public double DecimalPrecision { get { return _Machine.MaxiAngleContinuousMode; } }
        }
    }
}
