using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Chamfer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// Names the linear moves (ThreadingLinearMovePto.cs, NormalLinearMove.cs, RapidMoveFunction.cs,
    /// LinearMoveFunction.ApplyLinearMove.cs/.DrawMoveSegments.cs/.ChamferAndSpindleAxis.cs) use on the data model; each joins the declared member, or is plain data.
    /// </summary>
    internal static class LinearMoveModelNames
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>Machine channel of the channel being interpreted (<see cref="MachineDefinition.Channels"/>).</summary>
            internal Channel ActualMachineChannel { get { return _Data.MachineDefinition.Channels[_Data.ActualChannelIndex]; } }

            /// <summary>Channel whose feed state the move reads (the channel being interpreted).</summary>
            internal InterpretationDataChannel MovementFeedState
            {
                get { return _Data.Channels.FirstOrDefault(c => c.Key == _Data.CurrentChannelIndex).Value; }
            }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>A feed function is pending on the channel (<see cref="InterpretationDataChannel.FeedFunctionStatesStack"/>).</summary>
            internal bool IsInFeedFunctionState() { return _Channel.FeedFunctionStatesStack.Count > 0; }

            /// <summary>Control state of the channel (the channel itself).</summary>
            internal InterpretationDataChannel CNC { get { return _Channel; } }

            /// <summary>The channel is the main one (<see cref="InterpretationDataChannel.IsMaster"/>).</summary>
            internal bool MainChannel { get { return _Channel.IsMaster; } }

            /// <summary>Function kept for the chamfer at a position (<see cref="InterpretationDataChannel.ChamferFunctions"/>, as
            /// LinearMoveFunction.BuildMoveFunction.cs reads it).</summary>
            internal IInterpretableFunction GetVariableListComponentById(int _Id) { return _Channel.ChamferFunctions[_Id]; }

            /// <summary>Control data of the channel (the channel itself).</summary>
            internal InterpretationDataChannel MachineControlData { get { return _Channel; } }

            /// <summary>Machine structure of the channel (the channel itself).</summary>
            internal InterpretationDataChannel MachineStructure { get { return _Channel; } }

            /// <summary>Machine axis of the channel with the name (<see cref="InterpretationDataChannel.GetMachineAxisByName"/>).</summary>
            internal Axis GetOnlyAxis(string _Name)
            {
                Tuple<int, Axis> axis = _Channel.GetMachineAxisByName(_Name);
                return axis != null ? axis.Item2 : null;
            }

            /// <summary>Numerical control state of the channel (the channel itself).</summary>
            internal InterpretationDataChannel NC { get { return _Channel; } }

            /// <summary>Selected plane of the channel (the channel itself).</summary>
            internal InterpretationDataChannel PlaneSelected { get { return _Channel; } }

            /// <summary>Axes of the working plane (<see cref="InterpretationDataChannel.PlaneAxes"/>).</summary>
            internal List<Axis> GeometricAxes
            {
                get
                {
                    List<Axis> axes = new List<Axis>();
                    if (_Channel.PlaneAxes != null)
                    {
                        axes.Add(_Channel.PlaneAxes.Item1);
                        axes.Add(_Channel.PlaneAxes.Item2);
                    }
                    return axes;
                }
            }
        }

        extension(Channel _Channel)
        {
            /// <summary>The machine channel is in use (<see cref="Channel.NotUsedChannel"/>).</summary>
            internal bool IsActive { get { return !_Channel.NotUsedChannel; } }
        }

        extension(AxisRegister _Register)
        {
            /// <summary>Current value of the register (<see cref="AxisRegister.Value"/>).</summary>
            internal AxisCoordinateValue MachineStatusValue { get { return _Register.Value as AxisCoordinateValue; } }

            /// <summary>Current value of the register (<see cref="AxisRegister.AxisCurrentPosition"/>).</summary>
            internal IAxisCoordinateValue Parameter { get { return _Register.AxisCurrentPosition; } }

            /// <summary>Moves the axis by the distance (<see cref="AxisRegister.SetRelativeCoordinate"/>).</summary>
            internal void SetDistanceToGo(double _Distance, InterpretationDataChannel _Channel) { _Register.SetRelativeCoordinate(_Distance, _Channel); }

            /// <summary>Moves the axis by a distance given in polar coordinates: not in the source.</summary>
            internal void SetPolarDistanceToGo(double _Distance, InterpretationDataChannel _Channel)
            {
                throw new NotSupportedException("AxisRegister.SetPolarDistanceToGo is not in the source.");
            }
        }

        extension(AxisCoordinateValue _Value)
        {
            /// <summary><see cref="AxisCoordinateValue.ProgramCoordinate"/>.</summary>
            internal double Value { get { return _Value.ProgramCoordinate; } set { _Value.ProgramCoordinate = value; } }
        }

        extension(SpindleRegister _Register)
        {
            /// <summary>Speed of the spindle (<see cref="SpindleRegister.Value"/>).</summary>
            internal double CurrentSpindleSpeed { get { return _Register.Value; } }
        }

        extension(Movement _Movement)
        {
            /// <summary><see cref="Movement.ReferenceSpindleValue"/>.</summary>
            internal ReferenceSpindleValue SpindleData { get { return _Movement.ReferenceSpindleValue; } }

            /// <summary><see cref="Movement.UnUsedAxisSegments"/>: segments of the axes the move leaves in place.</summary>
            internal IList<AxisSegment> UnmovedAxisSegments { get { return _Movement.UnUsedAxisSegments; } }

            /// <summary><see cref="Movement.AxisSegments"/>.</summary>
            internal IList<AxisSegment> Dislocation { get { return _Movement.AxisSegments; } }

            /// <summary>The movement takes the feed mode of the channel (<see cref="Movement.FeedMode"/>).</summary>
            internal void SetPlaneTransformationFeed(EnumFeedMode _FeedMode) { _Movement.FeedMode = _FeedMode; }

            /// <summary>Kind of the movement.</summary>
            internal EnumMovementType MovementType
            {
                get { return _Movement is CircularMovement ? EnumMovementType.Circular : EnumMovementType.Linear; }
            }

            /// <summary>Rapid feed of the axes other than the linear (turning) ones (<see cref="Movement.RapidFeedRotaryAxis"/>).</summary>
            internal void FeedOverride(double _Feed) { _Movement.RapidFeedRotaryAxis = _Feed; }
        }

        extension(ReferenceSpindleValue _Reference)
        {
            /// <summary><see cref="ReferenceSpindleValue.SpindleSpeed"/>.</summary>
            internal double Speed { get { return _Reference.SpindleSpeed; } set { _Reference.SpindleSpeed = value; } }
        }

        extension(AxisSegment _Segment)
        {
            /// <summary>Programmed start of the segment (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
            internal double Origin { get { return _Segment.StartCoordinateValue.ProgramCoordinate; } }

            /// <summary>Programmed end of the segment (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
            internal double Destination { get { return _Segment.EndCoordinateValue.ProgramCoordinate; } }

            /// <summary><see cref="AxisSegment.StartCoordinateValue"/>.</summary>
            internal AxisCoordinateValue InitialAxisPosition { get { return _Segment.StartCoordinateValue; } }

            /// <summary><see cref="AxisSegment.EndCoordinateValue"/>.</summary>
            internal AxisCoordinateValue FinalAxisPosition { get { return _Segment.EndCoordinateValue; } }
        }

        extension(ComputeChamfer _Chamfer)
        {
            /// <summary><see cref="ComputeChamfer.ChamferDimension"/>.</summary>
            internal void SetAngleSize(double _Size) { _Chamfer.ChamferDimension = _Size; }

            /// <summary><see cref="ComputeChamfer.ChamferType"/>.</summary>
            internal void SetChamferType(EnumChamferType _Type) { _Chamfer.ChamferType = _Type; }

            /// <summary><see cref="ComputeChamfer.ChamferFeed"/>.</summary>
            internal void SetChamferFeed(double _Feed) { _Chamfer.ChamferFeed = _Feed; }
        }

        extension(EnumChamferType)
        {
            /// <summary>Straight chamfer (<see cref="EnumChamferType.LINEAR"/>).</summary>
            internal static EnumChamferType AngleChamfer { get { return EnumChamferType.LINEAR; } }

            /// <summary>Rounding (<see cref="EnumChamferType.CIRCULAR"/>).</summary>
            internal static EnumChamferType RadiusChamfer { get { return EnumChamferType.CIRCULAR; } }
        }

        extension(EnumAxisType)
        {
            /// <summary>Linear (turning) axis (<see cref="EnumAxisType.Linear"/>), as against the rotary and spindle axes.</summary>
            internal static EnumAxisType TURNING { get { return EnumAxisType.Linear; } }

            /// <summary><see cref="EnumAxisType.SpindleAxis"/>.</summary>
            internal static EnumAxisType Spindle { get { return EnumAxisType.SpindleAxis; } }
        }

        extension(EnumAxisDirection)
        {
            /// <summary>No direction (<see cref="EnumAxisDirection.NoDirection"/>).</summary>
            internal static EnumAxisDirection Zero { get { return EnumAxisDirection.NoDirection; } }
        }

        extension(IsoAnalyzerConfig _Config)
        {
            /// <summary>Unit system of the program (<see cref="IsoAnalyzerConfig.Unit"/>).</summary>
            internal EnumUnit MetricSystem { get { return _Config.Unit; } }
        }

        extension(double _Value)
        {
            /// <summary>The value in basic units: not in the source.</summary>
            internal double ToBasic()
            {
                throw new NotSupportedException("ToBasic (conversion to basic units) is not in the source.");
            }
        }

        extension(Axis _Axis)
        {
            /// <summary>Unit system the axis moves in: not in the source.</summary>
            internal MachineMetricSystem Displacement()
            {
                throw new NotSupportedException("Axis.Displacement is not in the source.");
            }
        }

        extension(MoveFunction _Function)
        {
            /// <summary>Angle of a linear move (<see cref="LinearMoveFunction.Angle"/>); null for other moves.</summary>
            internal FunctionParameter<double> Angle
            {
                get { LinearMoveFunction linear = _Function as LinearMoveFunction; return linear != null ? linear.Angle : null; }
            }

            /// <summary>Sets the (compensation) angle of a linear move (<see cref="LinearMoveFunction.Angle"/>).</summary>
            internal void SetParameter(FunctionParameter<double> _Parameter) { ((LinearMoveFunction)_Function).Angle = _Parameter; }
        }
    }
}
