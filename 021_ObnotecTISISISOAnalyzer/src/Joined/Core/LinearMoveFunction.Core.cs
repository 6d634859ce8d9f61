using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// The clear-text linear move (LinearMoveFunction.Interprete.cs) calls the steps of <see cref="MoveFunction"/> by other names than
    /// they are declared under; the circular move runs the same algorithm through holders that forward to the declared
    /// members (Joined/Core/Holders.Moves.Core.cs). These join each name to the same declared member.
    /// </summary>
    public abstract partial class LinearMoveFunction
    {
        /// <summary><see cref="MoveFunctionBase.CreateComputedAxisValues"/>: resolves the axis words, adding the channel axes left out.</summary>
        private void SetLinearDefaultAxisMoving(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.CreateComputedAxisValues(_InterpretationData, _Result);
        }

        /// <summary><see cref="MoveFunctionBase.ComputeCAxisCylindricInterpolation"/>.</summary>
        private void CheckAxesForSimultaneity(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.ComputeCAxisCylindricInterpolation(_InterpretationData, _Result);
        }

        /// <summary><see cref="CalculateCoordinateAngleFunction"/>: results of the angle programmed with the move.</summary>
        private IEnumerable<InterpreterResult> GetLinearEmptyResult(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            return this.CalculateCoordinateAngleFunction(_InterpretationData, _Result);
        }

        /// <summary><see cref="MoveFunction.GetRotaryModeAndPartRadius"/>.</summary>
        private Tuple<bool, double> GetExactStopDeceleration(InterpretationDataGeneral _InterpretationData)
        {
            return this.GetRotaryModeAndPartRadius(_InterpretationData);
        }

        /// <summary><see cref="MoveFunction.ChangeInclinedPlane"/>: the block programs the rotary axis of the inclined plane.</summary>
        private void CheckTransformationAxis(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.ChangeInclinedPlane(_InterpretationData, _Result);
        }

        /// <summary><see cref="MoveFunction.MemorizeInclinedPlaneParameter"/>: the movement keeps the inclined plane.</summary>
        private bool IsMainAxesInterpolation(InterpretationDataGeneral _InterpretationData, Movement _Movement)
        {
            return this.MemorizeInclinedPlaneParameter(_InterpretationData, _Movement);
        }

        /// <summary>Copy of the thread-cutting type of the channel for the movement.</summary>
        private FunctionData GetExtendedValue(FunctionData _Value)
        {
            return (FunctionData)_Value.Clone();
        }

        /// <summary><see cref="MoveFunction.InitCorrectorNumberUsualAxis"/>.</summary>
        private void ExecuteFunction(InterpretationDataGeneral _InterpretationData, Movement _Movement, InterpreterResult _Result)
        {
            this.InitCorrectorNumberUsualAxis(_InterpretationData, _Movement, _Result);
        }

        /// <summary><see cref="MoveFunction.CalculateG94Feed"/>.</summary>
        private void AxisSpecificConfigurationForLinearMovement(Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.CalculateG94Feed(_Movement, _InterpretationData, _Result);
        }

        /// <summary><see cref="MoveFunction.SetSpeedReferenceMaterialSpindle"/> on the machine of the state.</summary>
        private Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle FindFeedSpindle(InterpretationDataGeneral _InterpretationData, InterpretationDataGeneral _State)
        {
            return this.SetSpeedReferenceMaterialSpindle(_InterpretationData, _State.MachineDefinition);
        }

        /// <summary><see cref="MoveFunction.AddMissingAxes"/>.</summary>
        private void PrepareComputedAxisValues(InterpretationDataGeneral _InterpretationData)
        {
            this.AddMissingAxes(_InterpretationData);
        }

        /// <summary><see cref="MoveFunction.GetRotaryInDegreeAndWorkingRadius"/>.</summary>
        private Tuple<bool, double> GetLastAxisVelocity(InterpretationDataGeneral _InterpretationData, Axis _Axis)
        {
            return this.GetRotaryInDegreeAndWorkingRadius(_InterpretationData, _Axis);
        }

        /// <summary><see cref="MoveFunction.ActivateSpindleAxis"/>.</summary>
        private void ConfigureSpindleCounter(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, Movement _Movement, AxisSegment _Segment)
        {
            this.ActivateSpindleAxis(_InterpretationData, _Result, _Movement, _Segment);
        }

        /// <summary><see cref="MoveFunction.CalculateNewGeometry"/>.</summary>
        private AxisRegister InitializeReferenceRegister(InterpretationDataGeneral _InterpretationData, AxisRegister _Register, InterpreterResult _Result)
        {
            return this.CalculateNewGeometry(_InterpretationData, _Register, _Result);
        }

        /// <summary><see cref="MoveFunction.ToolGeometryCorrection"/>.</summary>
        private double ApplyToolCompensationToAxis(InterpretationDataGeneral _InterpretationData, EnumAxisDirection _Direction)
        {
            return this.ToolGeometryCorrection(_InterpretationData, _Direction);
        }

        /// <summary><see cref="MoveFunction.Interpolator5Axes"/>.</summary>
        private bool GetMachineKinematicOrientationResult(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result, Movement _Movement)
        {
            return this.Interpolator5Axes(_InterpretationData, _Result, _Movement);
        }

        /// <summary><see cref="MoveFunction.CheckFeed"/>.</summary>
        private bool UpdateAxisParametersForEditorSimulation(InterpretationDataGeneral _InterpretationData, Movement _Movement)
        {
            return this.CheckFeed(_InterpretationData, _Movement);
        }

        /// <summary><see cref="MoveFunction.CalculateRtcpMovement"/>.</summary>
        private List<Movement> transformationSpline(InterpretationDataGeneral _InterpretationData, Movement _Movement)
        {
            return this.CalculateRtcpMovement(_InterpretationData, _Movement);
        }

        /// <summary><see cref="MoveFunction.SetAxesMachinePositionsVariable"/>.</summary>
        private void configureNcMode(InterpretationDataGeneral _InterpretationData)
        {
            this.SetAxesMachinePositionsVariable(_InterpretationData);
        }

        /// <summary>Rotary axis the move names (<see cref="RotaryAxis"/>), programmed under its name or its incremental name.</summary>
        private Axis SynchronizedAxis
        {
            get { return this.RotaryAxis; }
        }

        /// <summary>Values the predicates of <see cref="Interprete"/> read: the interpretation data, the function and the constant surface speed.</summary>
        private sealed class ChamferScope
        {
            public InterpretationDataGeneral InterpretationData;
            public LinearMoveFunction Owner;
            public ConstantSurfaceSpeedParameter SpeedParameter;

            /// <summary>The channel is the one being interpreted.</summary>
            internal bool IsChannelMatch(KeyValuePair<int, InterpretationDataChannel> _Entry)
            {
                return _Entry.Key == InterpretationData.ActiveChannel;
            }

            /// <summary>The spindle is the one the constant surface speed applies to.</summary>
            internal bool IsSpindleSpeedMatch(KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _Entry)
            {
                return _Entry.Key != null && _Entry.Key.Name == SpeedParameter.SpindleId;
            }

            /// <summary>Same test as <see cref="IsSpindleSpeedMatch"/>, for the speed update after the axis loop.</summary>
            internal bool IsSpindleSpeedMatchSecond(KeyValuePair<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> _Entry)
            {
                return _Entry.Key != null && _Entry.Key.Name == SpeedParameter.SpindleId;
            }

            /// <summary>The register is the one of the rotary axis the move names.</summary>
            internal bool IsAxisMatch(KeyValuePair<Axis, AxisRegister> _Entry)
            {
                return ReferenceEquals(_Entry.Key, Owner.SynchronizedAxis);
            }
        }

        /// <summary>Axis word being resolved.</summary>
        private sealed class AxisValueContext
        {
            public KeyValuePair<string, FunctionParameter<double>> Parameter;

            /// <summary>The register is the one of the axis the word names.</summary>
            internal bool IsAxisParameterMatch(KeyValuePair<Axis, AxisRegister> _Entry)
            {
                return _Entry.Key.Name == Parameter.Key;
            }
        }

        /// <summary>Axis the word resolves to.</summary>
        private sealed class AxisCoordinateContext
        {
            public Axis Axis;

            /// <summary>The spindle turns the axis.</summary>
            internal bool IsSpindleOfAxis(SpindleRegister _Register)
            {
                return _Register.Spindle != null && _Register.Spindle.AssociateRotaryAxisName == Axis.Name;
            }
        }

        /// <summary>Channel axis the segments are compared with.</summary>
        private sealed class AxisSegmentContext
        {
            public KeyValuePair<EnumAxisDirection, Tuple<int, Axis>> DirectionAxis;

            /// <summary>The segment moves an axis in the direction of the entry.</summary>
            internal bool IsAxisSegmentDirection(AxisSegment _Segment)
            {
                return _Segment.Axis.Direction == DirectionAxis.Key;
            }
        }
    }

    /// <summary>Names the clear-text linear move uses on the data model; each joins the declared member.</summary>
    internal static class LinearMoveNames
    {
        extension(Movement _Movement)
        {
            /// <summary><see cref="Movement.ToolCompensationBinding"/>.</summary>
            internal EnumToolCompensationLinkType LastFeedMode { get { return _Movement.ToolCompensationBinding; } set { _Movement.ToolCompensationBinding = value; } }

            /// <summary><see cref="Movement.ExactStop"/>.</summary>
            internal bool LastFeedValue { get { return _Movement.ExactStop; } set { _Movement.ExactStop = value; } }

            /// <summary><see cref="Movement.BindingTypeContinuousMode"/>.</summary>
            internal int LastFeedModeValue { get { return _Movement.BindingTypeContinuousMode; } set { _Movement.BindingTypeContinuousMode = value; } }

            /// <summary><see cref="Movement.StopAtEnd"/>.</summary>
            internal bool ErrorClass { get { return _Movement.StopAtEnd; } set { _Movement.StopAtEnd = value; } }

            /// <summary><see cref="Movement.TuningAccelerationFactor"/>.</summary>
            internal double ErrorQuality { get { return _Movement.TuningAccelerationFactor; } set { _Movement.TuningAccelerationFactor = value; } }

            /// <summary><see cref="Movement.ReferenceSpindleValue"/>.</summary>
            internal ReferenceSpindleValue FeedReference { get { return _Movement.ReferenceSpindleValue; } }

            /// <summary><see cref="Movement.Interpolator5Axes"/>.</summary>
            internal bool KinematicOrientation { get { return _Movement.Interpolator5Axes; } set { _Movement.Interpolator5Axes = value; } }

            /// <summary><see cref="Movement.CorrectorNumbers"/>.</summary>
            internal Dictionary<Axis, CorrectorNumberInformation> Correctors { get { return _Movement.CorrectorNumbers; } }
        }

        extension(ReferenceSpindleValue _Reference)
        {
            /// <summary><see cref="ReferenceSpindleValue.ReferenceSpindle"/>.</summary>
            internal Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle Spindle { get { return _Reference.ReferenceSpindle; } set { _Reference.ReferenceSpindle = value; } }
        }

        extension(CorrectorNumberInformation _Corrector)
        {
            /// <summary><see cref="CorrectorNumberInformation.CorrectorNumber"/>.</summary>
            internal int Number { get { return _Corrector.CorrectorNumber; } set { _Corrector.CorrectorNumber = value; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary><see cref="InterpretationDataChannel.ToolCompensationBinding"/>.</summary>
            internal EnumToolCompensationLinkType m_FeedMode { get { return _Channel.ToolCompensationBinding; } }

            /// <summary><see cref="InterpretationDataChannel.ExactStop"/>.</summary>
            internal bool m_FeedValue { get { return _Channel.ExactStop; } }

            /// <summary><see cref="InterpretationDataChannel.BindingTypeContinuousMode"/>.</summary>
            internal int m_Feed { get { return _Channel.BindingTypeContinuousMode; } }

            /// <summary><see cref="InterpretationDataChannel.StopAtEndMovement"/>.</summary>
            internal bool ErrorClass { get { return _Channel.StopAtEndMovement; } }

            /// <summary><see cref="InterpretationDataChannel.TuningAccelerationFactor"/>.</summary>
            internal int ErrorQuality { get { return _Channel.TuningAccelerationFactor; } }

            /// <summary>Usable axis under its incremental name (<see cref="InterpretationDataChannel.SearchChannelAxisByIncremental"/>).</summary>
            internal Tuple<int, Axis> FindPLCAxis(string _Name) { return _Channel.SearchChannelAxisByIncremental(_Name); }

            /// <summary>Usable axis under its usual name (<see cref="InterpretationDataChannel.SearchChannelAxisByUsualName"/>).</summary>
            internal Tuple<int, Axis> FindSpindle(string _Name) { return _Channel.SearchChannelAxisByUsualName(_Name); }

            /// <summary>The value G920 and the circular move read through <see cref="Singletons.InstanceHolder655"/> (not determined).</summary>
            internal ToolInformation m_ExactStop { get { return Singletons.InstanceHolder655.GetCurrentSpindleTool(_Channel); } }
        }

        extension(ToolInformation _Tool)
        {
            /// <summary>The value G920 and the circular move read through <see cref="Singletons.OrderQueue"/> (not determined).</summary>
            internal int Mode { get { return Singletons.OrderQueue.GetToolType(_Tool); } }
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Inclined plane of the interpretation (<see cref="InterpretationDataGeneral.InclinedPlaneParameter"/>).</summary>
            internal InclinedPlaneParameter ActiveTransformation { get { return _Data.InclinedPlaneParameter; } }

            /// <summary>Sampling time of the machine table (<see cref="MachineDefinition.TableSamplingTime"/>).</summary>
            internal double CycleTime { get { return _Data.MachineDefinition.TableSamplingTime; } }

            /// <summary>Smallest step of the machine axes (<see cref="MachineDefinition.MachineUnits.EffectiveMinStepAxis"/>).</summary>
            internal double Resolution { get { return _Data.MachineDefinition.Units.EffectiveMinStepAxis; } }
        }

        extension(InclinedPlaneParameter _Plane)
        {
            /// <summary>Register of the rotary axis of the plane (<see cref="InclinedPlaneParameter.AxisRegisterRotary"/>).</summary>
            internal AxisRegister RotaryAxisRegister { get { return _Plane.AxisRegisterRotary; } }
        }

        extension(ConstantSurfaceSpeedParameter _Parameter)
        {
            /// <summary>Index of the constant surface speed activation (<see cref="ConstantSurfaceSpeedParameter.Index"/>).</summary>
            internal int Mode { get { return _Parameter.Index; } }

            /// <summary><see cref="ConstantSurfaceSpeedParameter.SurfaceSpeed"/>.</summary>
            internal double Value { get { return _Parameter.SurfaceSpeed; } }

            /// <summary><see cref="ConstantSurfaceSpeedParameter.MaximumSpeed"/>, as the whole number the configuration keeps.</summary>
            internal int MaxSpindleSpeed { get { return (int)_Parameter.MaximumSpeed; } }

            /// <summary><see cref="ConstantSurfaceSpeedParameter.CalculateSpindleSpeed"/>.</summary>
            internal double GetSpindleSpeed(double _Position) { return _Parameter.CalculateSpindleSpeed(_Position); }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Program line of the block the parameter was read from.</summary>
            internal int BlockNumber { get { return _Parameter.CodeElement != null && _Parameter.CodeElement.Block != null ? _Parameter.CodeElement.Block.Line : 0; } }
        }

        extension(Dictionary<double, string> _Positions)
        {
            /// <summary>Allowed positions of a table of positions.</summary>
            internal IEnumerable<double> Positions { get { return _Positions.Keys; } }
        }

        extension(Axis _Axis)
        {
            /// <summary>Kind of values the axis takes (<see cref="Axis.ValueType"/>).</summary>
            internal EnumAxisValueType Kind { get { return _Axis.ValueType; } }

            /// <summary>Period of the allowed positions of the axis (<see cref="Axis.AllowedPositionsPeriod"/>).</summary>
            internal double Modulo { get { return _Axis.AllowedPositionsPeriod; } }

            /// <summary>Allowed positions of the axis (<see cref="Axis.AllowedPositions"/>).</summary>
            internal Dictionary<double, string> Indexing { get { return _Axis.AllowedPositions; } }

            /// <summary>Name of the axis.</summary>
            internal string Id { get { return _Axis.Name; } }

            /// <summary>Incremental name of the axis (<see cref="Axis.IncrementalName"/>).</summary>
            internal string AlternateName { get { return _Axis.IncrementalName; } }
        }

        extension(AxisRegister _Register)
        {
            /// <summary><see cref="AxisRegister.SetAbsoluteCoordinate"/>.</summary>
            internal void MoveAbsolute(double _Coordinate, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinate(_Coordinate, _Channel); }

            /// <summary><see cref="AxisRegister.SetRelativeCoordinate"/>.</summary>
            internal void MoveIncremental(double _Coordinate, InterpretationDataChannel _Channel) { _Register.SetRelativeCoordinate(_Coordinate, _Channel); }

            /// <summary>Both coordinates of the register (<see cref="AxisRegister.SetAbsoluteCoordinateRTCP"/>).</summary>
            internal void SetPosition(double _ProgramCoordinate, double _MachineCoordinate, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinateRTCP(_MachineCoordinate, _ProgramCoordinate, _Channel); }
        }

        // The coordinates of a segment: start and end, each in the programmed system and in the usual system; the circular
        // move fills the same four (Singletons.SingletonHolder1203/1213, InstanceHolder1156, Coral).
        extension(AxisSegment _Segment)
        {
            /// <summary><see cref="AxisSegment.StartCoordinateValueUsualSystem"/>.</summary>
            internal AxisCoordinateValue OriginPosition { get { return _Segment.StartCoordinateValueUsualSystem; } set { _Segment.StartCoordinateValueUsualSystem = value; } }

            /// <summary><see cref="AxisSegment.StartCoordinateValueUsualSystem"/>.</summary>
            internal AxisCoordinateValue OriginCoordinate { get { return _Segment.StartCoordinateValueUsualSystem; } }

            /// <summary><see cref="AxisSegment.EndCoordinateValueUsualSystem"/>.</summary>
            internal AxisCoordinateValue SetPoint { get { return _Segment.EndCoordinateValueUsualSystem; } set { _Segment.EndCoordinateValueUsualSystem = value; } }

            /// <summary><see cref="AxisSegment.EndCoordinateValueUsualSystem"/>.</summary>
            internal AxisCoordinateValue EndCoordinate { get { return _Segment.EndCoordinateValueUsualSystem; } }

            /// <summary><see cref="AxisSegment.StartCoordinateValue"/>.</summary>
            internal AxisCoordinateValue StartPosition { get { return _Segment.StartCoordinateValue; } set { _Segment.StartCoordinateValue = value; } }

            /// <summary><see cref="AxisSegment.StartCoordinateValue"/>.</summary>
            internal AxisCoordinateValue StartCoordinate { get { return _Segment.StartCoordinateValue; } }

            /// <summary><see cref="AxisSegment.EndCoordinateValue"/>.</summary>
            internal AxisCoordinateValue EndPosition { get { return _Segment.EndCoordinateValue; } set { _Segment.EndCoordinateValue = value; } }

            /// <summary><see cref="AxisSegment.EndCoordinateValue"/>.</summary>
            internal AxisCoordinateValue TargetPosition { get { return _Segment.EndCoordinateValue; } }

            /// <summary>Programmed end value of a segment that does not move (<see cref="AxisSegment.EndValue"/>).</summary>
            internal double OriginValue { get { return _Segment.EndValue; } set { _Segment.EndValue = value; } }
        }

        extension(AxisCoordinateValue _Value)
        {
            /// <summary><see cref="AxisCoordinateValue.ProgramCoordinate"/>.</summary>
            internal double ProgrammedValue { get { return _Value.ProgramCoordinate; } set { _Value.ProgramCoordinate = value; } }

            /// <summary><see cref="AxisCoordinateValue.MachineCoordinate"/>.</summary>
            internal double MachineValue { get { return _Value.MachineCoordinate; } set { _Value.MachineCoordinate = value; } }
        }
    }
}
