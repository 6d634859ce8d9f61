using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Chamfer;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;

namespace Singletons
{
    // Forwarding holders the circular move (Functions/Moves/Circular/CircularMoveFunction.Interprete.cs) calls. The linear move
    // (LinearMoveFunction.Interprete.cs) runs the same algorithm in clear text; each holder forwards to the member the matching
    // clear-text line and the holder's types point to, with the meaning the other callers of the same holder give it.

    // --- result, exceptions and states ---

    /// <summary>Records the function a result comes from (<see cref="InterpreterResult.Function"/>).</summary>
    internal static partial class SelfInstanceHolder041
    {
        internal static void Invoke(InterpreterResult _Result, SimpleFunction _Function) { _Result.Function = _Function; }
    }

    /// <summary>Resolves the axis words of the block, adding the channel axes it leaves out (<see cref="MoveFunctionBase.CreateComputedAxisValues"/>).</summary>
    internal static partial class InstanceHolder363
    {
        internal static void Invoke(MoveFunctionBase _Function, InterpretationDataGeneral _Data, InterpreterResult _Result) { _Function.CreateComputedAxisValues(_Data, _Result); }
    }

    /// <summary>Number of exceptions in a list.</summary>
    internal static partial class SingletonHolder0655
    {
        internal static int Invoke(List<InterpreterException> _Exceptions) { return _Exceptions.Count; }
    }

    /// <summary>Errors of a result (<see cref="InterpreterResult.Errors"/>).</summary>
    internal static partial class SelfHolder0892
    {
        internal static List<InterpreterException> Invoke(InterpreterResult _Result) { return _Result.Errors; }
    }

    /// <summary>Warnings of a result (<see cref="InterpreterResult.Warnings"/>).</summary>
    internal static partial class InstanceHolder0286
    {
        internal static List<InterpreterException> Invoke(InterpreterResult _Result) { return _Result.Warnings; }
    }

    /// <summary>Snapshot of an interpretation state (<see cref="InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
    internal static partial class InstanceHolder0404
    {
        internal static InterpretationDataGeneral Invoke(InterpretationDataGeneral _State) { return _State.GenerateSnapshotState(); }
    }

    /// <summary>Records the state after the function (<see cref="InterpreterResult.EndState"/>).</summary>
    internal static partial class LabelHolder
    {
        internal static void Invoke(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.EndState = _State; }
    }

    /// <summary>Records the state before the function (<see cref="InterpreterResult.StartState"/>).</summary>
    internal static partial class SelfInstanceHolder086
    {
        internal static void Invoke(InterpreterResult _Result, InterpretationDataGeneral _State) { _Result.StartState = _State; }
    }

    /// <summary>Adds a result to a list of results.</summary>
    internal static partial class InstanceHolder0953
    {
        internal static void Invoke(List<InterpreterResult> _Results, InterpreterResult _Result) { _Results.Add(_Result); }
    }

    /// <summary>Ties an exception to the block of the function that raises it.</summary>
    internal static partial class InstanceHolder562
    {
        internal static void Invoke(InterpreterException _Exception, Block _Block) { _Exception.Block = _Block; }
    }

    /// <summary>Block of a function (<see cref="SimpleFunction.Block"/>).</summary>
    internal static partial class Sentinel52
    {
        internal static Block Invoke(SimpleFunction _Function) { return _Function.Block; }
    }

    /// <summary>Adds an exception to a list of exceptions.</summary>
    internal static partial class ExceptionListAdder
    {
        internal static void Invoke(List<InterpreterException> _Exceptions, InterpreterException _Exception) { _Exceptions.Add(_Exception); }
    }

    /// <summary>Arguments of a message as an array.</summary>
    internal static partial class Holder44
    {
        internal static object[] Invoke(List<object> _Values) { return _Values.ToArray(); }
    }

    /// <summary>Ties an exception to the code element it concerns (<see cref="InterpreterException.SetSource"/>).</summary>
    internal static partial class DefaultHolder94
    {
        internal static void Invoke(InterpreterException _Exception, CodeElement _CodeElement) { _Exception.SetSource(_CodeElement); }
    }

    /// <summary>Code element a parameter was read from (<see cref="FunctionParameter.CodeElement"/>).</summary>
    internal static partial class SingletonHolder0823
    {
        internal static CodeElement Invoke(FunctionParameter _Parameter) { return _Parameter.CodeElement; }
    }

    // --- steps of the move function (the members of MoveFunction the clear-text linear move calls) ---

    /// <summary>Rescales the C-axis words under cylindrical interpolation (<see cref="MoveFunctionBase.ComputeCAxisCylindricInterpolation"/>).</summary>
    internal static partial class InstanceHolder0415
    {
        internal static void Invoke(MoveFunctionBase _Function, InterpretationDataGeneral _Data, InterpreterResult _Result) { _Function.ComputeCAxisCylindricInterpolation(_Data, _Result); }
    }

    /// <summary>Rotary mode of the channel and part radius (<see cref="MoveFunction.GetRotaryModeAndPartRadius"/>).</summary>
    internal static partial class Holder24
    {
        internal static Tuple<bool, double> Invoke(MoveFunction _Function, InterpretationDataGeneral _Data) { return _Function.GetRotaryModeAndPartRadius(_Data); }
    }

    /// <summary>Keeps the active inclined plane on the movement (<see cref="MoveFunction.MemorizeInclinedPlaneParameter"/>).</summary>
    internal static partial class SingletonHolder0224
    {
        internal static void Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, Movement _Movement) { _Function.MemorizeInclinedPlaneParameter(_Data, _Movement); }
    }

    /// <summary>Corrector numbers of the axes of the movement (<see cref="MoveFunction.InitCorrectorNumberUsualAxis"/>).</summary>
    internal static partial class MovementPreparer
    {
        internal static void Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, Movement _Movement, InterpreterResult _Result) { _Function.InitCorrectorNumberUsualAxis(_Data, _Movement, _Result); }
    }

    /// <summary>Feed of the movement in G94 (<see cref="MoveFunction.CalculateG94Feed"/>).</summary>
    internal static partial class InstanceHolder0744
    {
        internal static void Invoke(MoveFunction _Function, Movement _Movement, InterpretationDataGeneral _Data, InterpreterResult _Result) { _Function.CalculateG94Feed(_Movement, _Data, _Result); }
    }

    /// <summary>Material spindle the feed refers to (<see cref="MoveFunction.SetSpeedReferenceMaterialSpindle"/>).</summary>
    internal static partial class Quill
    {
        internal static Spindle Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, MachineDefinition _Machine) { return _Function.SetSpeedReferenceMaterialSpindle(_Data, _Machine); }
    }

    /// <summary>Fills in the wheel-driven axes the move leaves out (<see cref="MoveFunction.AddMissingAxes"/>).</summary>
    internal static partial class Holder33
    {
        internal static void Invoke(MoveFunction _Function, InterpretationDataGeneral _Data) { _Function.AddMissingAxes(_Data); }
    }

    /// <summary>Angular axis in degrees and working radius (<see cref="MoveFunction.GetRotaryInDegreeAndWorkingRadius"/>).</summary>
    internal static partial class InstanceHolder495
    {
        internal static Tuple<bool, double> Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, Axis _Axis) { return _Function.GetRotaryInDegreeAndWorkingRadius(_Data, _Axis); }
    }

    /// <summary>Spindle axis moved by the segment (<see cref="MoveFunction.ActivateSpindleAxis"/>).</summary>
    internal static partial class StaticHolder0762
    {
        internal static void Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, InterpreterResult _Result, Movement _Movement, AxisSegment _Segment) { _Function.ActivateSpindleAxis(_Data, _Result, _Movement, _Segment); }
    }

    /// <summary>Register re-expressed in the new geometry (<see cref="MoveFunction.CalculateNewGeometry"/>).</summary>
    internal static partial class Holder14
    {
        internal static AxisRegister Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, AxisRegister _Register, InterpreterResult _Result) { return _Function.CalculateNewGeometry(_Data, _Register, _Result); }
    }

    /// <summary>Tool geometry correction along a direction (<see cref="MoveFunction.ToolGeometryCorrection"/>).</summary>
    internal static partial class SingletonHolder075
    {
        internal static double Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, EnumAxisDirection _Direction) { return _Function.ToolGeometryCorrection(_Data, _Direction); }
    }

    /// <summary>The feed of the movement can be reached (<see cref="MoveFunction.CheckFeed"/>).</summary>
    internal static partial class SelfInstanceHolder112
    {
        internal static bool Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, Movement _Movement) { return _Function.CheckFeed(_Data, _Movement); }
    }

    /// <summary>The movement is interpolated on five axes (<see cref="MoveFunction.Interpolator5Axes"/>).</summary>
    internal static partial class StaticHolder0382
    {
        internal static bool Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, InterpreterResult _Result, Movement _Movement) { return _Function.Interpolator5Axes(_Data, _Result, _Movement); }
    }

    /// <summary>Movements the RTCP mode splits the movement into (<see cref="MoveFunction.CalculateRtcpMovement"/>).</summary>
    internal static partial class InstanceHolder0422
    {
        internal static List<Movement> Invoke(MoveFunction _Function, InterpretationDataGeneral _Data, Movement _Movement) { return _Function.CalculateRtcpMovement(_Data, _Movement); }
    }

    /// <summary>Updates the system variables of the axis machine positions (<see cref="MoveFunction.SetAxesMachinePositionsVariable"/>).</summary>
    internal static partial class InstanceHolder0182
    {
        internal static void Invoke(MoveFunction _Function, InterpretationDataGeneral _Data) { _Function.SetAxesMachinePositionsVariable(_Data); }
    }

    /// <summary>The direction of the plane is inverted (<see cref="SimpleFunction.IsInvertedDirection"/>).</summary>
    internal static partial class TokenHolder6
    {
        internal static bool Invoke(SimpleFunction _Function, InterpretationDataGeneral _Data) { return _Function.IsInvertedDirection(_Data); }
    }

    // --- channel state ---

    /// <summary>Chamfer or rounding pending on the channel (<see cref="InterpretationDataChannel.ChamferData"/>).</summary>
    internal static partial class InstanceHolder806
    {
        internal static ComputeChamfer Invoke(InterpretationDataChannel _Channel) { return _Channel.ChamferData; }
    }

    /// <summary>Sets the chamfer or rounding pending on the channel (<see cref="InterpretationDataChannel.ChamferData"/>).</summary>
    internal static partial class SingletonHolder052
    {
        internal static void Invoke(InterpretationDataChannel _Channel, ComputeChamfer _Chamfer) { _Channel.ChamferData = _Chamfer; }
    }

    /// <summary>The NPOS watch mode is active on the channel.</summary>
    internal static partial class SingletonHolder068
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IsNpos_WatchModeActive; }
    }

    /// <summary>Sets the NPOS watch mode of the channel.</summary>
    internal static partial class InstanceHolder354
    {
        internal static void Invoke(InterpretationDataChannel _Channel, bool _Active) { _Channel.m_IsNpos_WatchModeActive = _Active; }
    }

    /// <summary>A probe is activated on the channel.</summary>
    internal static partial class InstanceHolder095
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IsProbeActivated; }
    }

    /// <summary>Sets the probe activation of the channel.</summary>
    internal static partial class InstanceHolder10612
    {
        internal static void Invoke(InterpretationDataChannel _Channel, bool _Activated) { _Channel.m_IsProbeActivated = _Activated; }
    }

    /// <summary>Sets whether the channel ignores the probe.</summary>
    internal static partial class GroupHolder
    {
        internal static void Invoke(InterpretationDataChannel _Channel, bool _Ignore) { _Channel.m_IgnoreProbe = _Ignore; }
    }

    /// <summary>The channel ignores the probe.</summary>
    internal static partial class StaticHolder0122
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IgnoreProbe; }
    }

    /// <summary>JOC is set on the channel.</summary>
    internal static partial class InstanceHolder1098
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IS_JOC; }
    }

    /// <summary>Sets whether the next block is the first one of the channel.</summary>
    internal static partial class InstanceHolder192
    {
        internal static void Invoke(InterpretationDataChannel _Channel, bool _First) { _Channel.m_IsFirstBlock = _First; }
    }

    /// <summary>Sets the interpolation tolerance (in cycles) of the channel.</summary>
    internal static partial class InstanceHolder535
    {
        internal static void Invoke(InterpretationDataChannel _Channel, int _Epsilon) { _Channel.m_Epsilon = _Epsilon; }
    }

    /// <summary>Tool compensation binding of the channel (<see cref="InterpretationDataChannel.ToolCompensationBinding"/>).</summary>
    internal static partial class InstanceHolder975
    {
        internal static EnumToolCompensationLinkType Invoke(InterpretationDataChannel _Channel) { return _Channel.ToolCompensationBinding; }
    }

    /// <summary>Exact stop of the channel (<see cref="InterpretationDataChannel.ExactStop"/>).</summary>
    internal static partial class InstanceHolder0055
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.ExactStop; }
    }

    /// <summary>Binding of the continuous mode of the channel (<see cref="InterpretationDataChannel.BindingTypeContinuousMode"/>).</summary>
    internal static partial class SingletonHolder1042
    {
        internal static int Invoke(InterpretationDataChannel _Channel) { return _Channel.BindingTypeContinuousMode; }
    }

    /// <summary>Stop at the end of each movement on the channel (<see cref="InterpretationDataChannel.StopAtEndMovement"/>).</summary>
    internal static partial class BothHolder65
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.StopAtEndMovement; }
    }

    /// <summary>Acceleration tuning factor of the channel (<see cref="InterpretationDataChannel.TuningAccelerationFactor"/>).</summary>
    internal static partial class InstanceHolder546
    {
        internal static int Invoke(InterpretationDataChannel _Channel) { return _Channel.TuningAccelerationFactor; }
    }

    /// <summary>Exact stop distance (DISC) of the channel.</summary>
    internal static partial class InstanceHolder1083
    {
        internal static double Invoke(InterpretationDataChannel _Channel) { return _Channel.m_DISC; }
    }

    /// <summary>Normalised path velocity interpolation of the channel.</summary>
    internal static partial class SingletonHolder0202
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IPO_NORM_PATH_VELO; }
    }

    /// <summary>Spline interpolation of the channel.</summary>
    internal static partial class SelfInstanceHolder020
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IPO_SPLINE; }
    }

    /// <summary>B-spline interpolation of the channel.</summary>
    internal static partial class SliderTrack
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IPO_BSPLINE; }
    }

    /// <summary>Smoothing interpolation of the channel.</summary>
    internal static partial class StaticHolder0282
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IPO_SMOOTH; }
    }

    /// <summary>Polynomial interpolation of the channel.</summary>
    internal static partial class Holder119
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.m_IPO_POLY; }
    }

    /// <summary>Registers a spline movement with the channel (<see cref="InterpretationDataChannel.AddSplineMovement"/>).</summary>
    internal static partial class InstanceHolder0462
    {
        internal static void Invoke(InterpretationDataChannel _Channel, Movement _Movement) { _Channel.AddSplineMovement(_Movement); }
    }

    /// <summary>Thread-cutting type of the channel.</summary>
    internal static partial class InstanceHolder110
    {
        internal static FunctionData Invoke(InterpretationDataChannel _Channel) { return _Channel.TrpType; }
    }

    /// <summary>Copy of a function data.</summary>
    internal static partial class ParameterCloner
    {
        internal static FunctionData Invoke(FunctionData _Data) { return (FunctionData)_Data.Clone(); }
    }

    /// <summary>Register of the axis the feed refers to.</summary>
    internal static partial class TokenHolder113
    {
        internal static AxisRegister Invoke(InterpretationDataChannel _Channel) { return _Channel.FeedReferenceAxis; }
    }

    /// <summary>Radius of the axis the feed refers to.</summary>
    internal static partial class InstanceHolder0903
    {
        internal static double Invoke(InterpretationDataChannel _Channel) { return _Channel.m_FeedReferenceRadius; }
    }

    /// <summary>Locked axes of the channel.</summary>
    internal static partial class InstanceHolder11512
    {
        internal static List<Axis> Invoke(InterpretationDataChannel _Channel) { return _Channel.LockedAxes; }
    }

    /// <summary>Active plane of the channel (<see cref="InterpretationDataChannel.ISOPlane"/>).</summary>
    internal static partial class InstanceHolder10111
    {
        internal static EnumISOPlane Invoke(InterpretationDataChannel _Channel) { return _Channel.ISOPlane; }
    }

    /// <summary>Modal parameters of the channel (<see cref="InterpretationDataChannel.FunctionData"/>).</summary>
    internal static partial class StaticHolder041
    {
        internal static Dictionary<Type, FunctionData> Invoke(InterpretationDataChannel _Channel) { return _Channel.FunctionData; }
    }

    /// <summary>Feed mode of the channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
    internal static partial class FeedModeGetter
    {
        internal static EnumFeedMode Invoke(InterpretationDataChannel _Channel) { return _Channel.FeedMode; }
    }

    /// <summary>Sets the feed mode of the channel (<see cref="InterpretationDataChannel.FeedMode"/>).</summary>
    internal static partial class Dispatcher
    {
        internal static void Invoke(InterpretationDataChannel _Channel, EnumFeedMode _FeedMode) { _Channel.FeedMode = _FeedMode; }
    }

    /// <summary>Spindle the feed of the channel refers to (<see cref="InterpretationDataChannel.FeedReferenceSpindle"/>).</summary>
    internal static partial class InstanceHolder185
    {
        internal static Spindle Invoke(InterpretationDataChannel _Channel) { return _Channel.FeedReferenceSpindle; }
    }

    /// <summary>Sets the spindle the feed of the channel refers to (<see cref="InterpretationDataChannel.FeedReferenceSpindle"/>).</summary>
    internal static partial class InstanceHolder647
    {
        internal static void Invoke(InterpretationDataChannel _Channel, Spindle _Spindle) { _Channel.FeedReferenceSpindle = _Spindle; }
    }

    /// <summary>Usable axis of the channel under a name (<see cref="InterpretationDataChannel.SearchChannelAxis(string)"/>).</summary>
    internal static partial class InstanceHolder0245
    {
        internal static Tuple<int, Axis> Invoke(InterpretationDataChannel _Channel, string _Name) { return _Channel.SearchChannelAxis(_Name); }
    }

    /// <summary>Usable axis of the channel in a direction (<see cref="InterpretationDataChannel.SearchChannelAxis(EnumAxisDirection)"/>).</summary>
    internal static partial class InstanceHolder275
    {
        internal static Tuple<int, Axis> Invoke(InterpretationDataChannel _Channel, EnumAxisDirection _Direction) { return _Channel.SearchChannelAxis(_Direction); }
    }

    /// <summary>Usable axes of the channel by direction (<see cref="InterpretationDataChannel.UsableAxes"/>).</summary>
    internal static partial class Holder67
    {
        internal static IEnumerable<KeyValuePair<EnumAxisDirection, Tuple<int, Axis>>> Invoke(InterpretationDataChannel _Channel) { return _Channel.UsableAxes; }
    }

    /// <summary>Corner retractor axes of the channel.</summary>
    internal static partial class InstanceHolder734
    {
        internal static List<Axis> Invoke(InterpretationDataChannel _Channel) { return _Channel.CornerRetractorAxes; }
    }

    /// <summary>AF1 retractor axes of the channel.</summary>
    internal static partial class SingletonHolder0102
    {
        internal static List<Axis> Invoke(InterpretationDataChannel _Channel) { return _Channel.Af1RetractorAxes; }
    }

    /// <summary>The channel records a spline.</summary>
    internal static partial class InstanceHolder1210
    {
        internal static bool Invoke(InterpretationDataChannel _Channel) { return _Channel.IsRecordingSpline; }
    }

    /// <summary>Spline recorder of the channel.</summary>
    internal static partial class InstanceHolder0293
    {
        internal static SplineRecorder Invoke(InterpretationDataChannel _Channel) { return _Channel.SplineRecorder; }
    }

    /// <summary>Blocks pending in a spline recorder.</summary>
    internal static partial class IntegerConverter
    {
        internal static List<Movement> Invoke(SplineRecorder _Recorder) { return _Recorder.PendingBlocks; }
    }

    /// <summary>Movements recorded by a spline recorder.</summary>
    internal static partial class SingletonHolder90
    {
        internal static List<Movement> Invoke(SplineRecorder _Recorder) { return _Recorder.Movements; }
    }

    /// <summary>Adds a movement to a list of movements.</summary>
    internal static partial class InstanceHolder54
    {
        internal static void Invoke(List<Movement> _Movements, Movement _Movement) { _Movements.Add(_Movement); }
    }

    /// <summary>Records the last function of the channel (<see cref="InterpretationDataChannel.LastModalFunction"/>).</summary>
    internal static partial class InstanceHolder945
    {
        internal static void Invoke(InterpretationDataChannel _Channel, IInterpretableFunction _Function) { _Channel.LastModalFunction = _Function; }
    }

    // --- general interpretation data ---

    /// <summary>Settings of the analysis (<see cref="InterpretationDataGeneral.Config"/>).</summary>
    internal static partial class Bridle
    {
        internal static IsoAnalyzerConfig Invoke(InterpretationDataGeneral _Data) { return _Data.Config; }
    }

    /// <summary>Length unit of the analysis (<see cref="IsoAnalyzerConfig.Unit"/>).</summary>
    internal static partial class InstanceHolder0035
    {
        internal static EnumUnit Invoke(IsoAnalyzerConfig _Config) { return _Config.Unit; }
    }

    /// <summary>Position of the next machine action (<see cref="InterpretationDataGeneral.PositionMachineAction"/>).</summary>
    internal static partial class SingletonHolder0725
    {
        internal static int Invoke(InterpretationDataGeneral _Data) { return _Data.PositionMachineAction; }
    }

    /// <summary>Sets the position of the next machine action (<see cref="InterpretationDataGeneral.PositionMachineAction"/>).</summary>
    internal static partial class Holder99
    {
        internal static void Invoke(InterpretationDataGeneral _Data, int _Position) { _Data.PositionMachineAction = _Position; }
    }

    /// <summary>Sampling time of the machine table (<see cref="MachineDefinition.TableSamplingTime"/>).</summary>
    internal static partial class SingletonHolder1123
    {
        internal static double Invoke(MachineDefinition _Machine) { return _Machine.TableSamplingTime; }
    }

    /// <summary>Smallest step of the machine axes (<see cref="MachineDefinition.MachineUnits.EffectiveMinStepAxis"/>).</summary>
    internal static partial class InstanceHolder0103
    {
        internal static double Invoke(MachineDefinition _Machine) { return _Machine.Units.EffectiveMinStepAxis; }
    }

    /// <summary>Spindle registers of the interpretation (<see cref="InterpretationDataGeneral.SpindleRegisters"/>).</summary>
    internal static partial class InstanceHolder184
    {
        internal static Dictionary<Spindle, SpindleRegister> Invoke(InterpretationDataGeneral _Data) { return _Data.SpindleRegisters; }
    }

    /// <summary>Spindle registers in use (<see cref="InterpretationDataGeneral.ActiveSpindleRegisters"/>).</summary>
    internal static partial class InstanceHolder526
    {
        internal static IEnumerable<SpindleRegister> Invoke(InterpretationDataGeneral _Data) { return _Data.ActiveSpindleRegisters; }
    }

    /// <summary>Axes used by the interpretation (<see cref="InterpretationDataGeneral.UsedAxes"/>).</summary>
    internal static partial class InstanceHolder217
    {
        internal static List<Axis> Invoke(InterpretationDataGeneral _Data) { return _Data.UsedAxes; }
    }

    /// <summary>Register of an axis of a channel by name (<see cref="InterpretationDataGeneral.SearchAxisRegister(int, string)"/>).</summary>
    internal static partial class LayoutHolder
    {
        internal static AxisRegister Invoke(InterpretationDataGeneral _Data, int _Channel, string _Name) { return _Data.SearchAxisRegister(_Channel, _Name); }
    }

    // --- movement ---

    /// <summary>Records the function a movement comes from.</summary>
    internal static partial class SingletonHolder73
    {
        internal static void Invoke(Movement _Movement, SimpleFunction _Function) { _Movement.Function = _Function; }
    }

    /// <summary>The values of the movement are in inches (<see cref="Movement.InchValue"/>).</summary>
    internal static partial class SelfHolder1142
    {
        internal static void Invoke(Movement _Movement, bool _Inch) { _Movement.InchValue = _Inch; }
    }

    /// <summary>Tool compensation of the movement (<see cref="Movement.ToolCompensation"/>).</summary>
    internal static partial class TokenHolder121
    {
        internal static void Invoke(Movement _Movement, EnumToolCompensation _Compensation) { _Movement.ToolCompensation = _Compensation; }
    }

    /// <summary>Tool compensation binding of the movement (<see cref="Movement.ToolCompensationBinding"/>).</summary>
    internal static partial class MovementSetter2
    {
        internal static void Invoke(Movement _Movement, EnumToolCompensationLinkType _Binding) { _Movement.ToolCompensationBinding = _Binding; }
    }

    /// <summary>Exact stop of the movement (<see cref="Movement.ExactStop"/>).</summary>
    internal static partial class StaticHolder0042
    {
        internal static void Invoke(Movement _Movement, bool _ExactStop) { _Movement.ExactStop = _ExactStop; }
    }

    /// <summary>Binding of the continuous mode of the movement (<see cref="Movement.BindingTypeContinuousMode"/>).</summary>
    internal static partial class InstanceHolder0703
    {
        internal static void Invoke(Movement _Movement, int _Binding) { _Movement.BindingTypeContinuousMode = _Binding; }
    }

    /// <summary>Stop at the end of the movement (<see cref="Movement.StopAtEnd"/>).</summary>
    internal static partial class Yarrow
    {
        internal static void Invoke(Movement _Movement, bool _Stop) { _Movement.StopAtEnd = _Stop; }
    }

    /// <summary>Acceleration tuning factor of the movement (<see cref="Movement.TuningAccelerationFactor"/>).</summary>
    internal static partial class InstanceHolder0756
    {
        internal static void Invoke(Movement _Movement, int _Factor) { _Movement.TuningAccelerationFactor = _Factor; }
    }

    /// <summary>Position of the movement among the machine actions (<see cref="MachineAction.Position"/>).</summary>
    internal static partial class InstanceHolder1146
    {
        internal static void Invoke(Movement _Movement, int _Position) { _Movement.Position = _Position; }
    }

    /// <summary>Sets whether the movement stops with a delay (exact stop distance).</summary>
    internal static partial class InstanceHolder565
    {
        internal static void Invoke(Movement _Movement, bool _Delayed) { _Movement.HasDelayedStop = _Delayed; }
    }

    /// <summary>The movement stops with a delay (exact stop distance).</summary>
    internal static partial class SingletonHolder0704
    {
        internal static bool Invoke(Movement _Movement) { return _Movement.HasDelayedStop; }
    }

    /// <summary>Exact stop distance of the movement.</summary>
    internal static partial class InstanceHolder0573
    {
        internal static void Invoke(Movement _Movement, double _Distance) { _Movement.ExactStopDistance = _Distance; }
    }

    /// <summary>Normalised path velocity interpolation of the movement.</summary>
    internal static partial class SelfInstanceHolder061
    {
        internal static void Invoke(Movement _Movement, bool _Active) { _Movement.IPO_NORM_PATH_VELO = _Active; }
    }

    /// <summary>Spline interpolation of the movement (<see cref="Movement.IPO_SPLINE"/>).</summary>
    internal static partial class InstanceHolder423
    {
        internal static void Invoke(Movement _Movement, bool _Active) { _Movement.IPO_SPLINE = _Active; }
    }

    /// <summary>B-spline interpolation of the movement (<see cref="Movement.IPO_BSPLINE"/>).</summary>
    internal static partial class Tarn
    {
        internal static void Invoke(Movement _Movement, bool _Active) { _Movement.IPO_BSPLINE = _Active; }
    }

    /// <summary>Smoothing interpolation of the movement.</summary>
    internal static partial class InstanceHolder596
    {
        internal static void Invoke(Movement _Movement, bool _Active) { _Movement.IPO_SMOOTH = _Active; }
    }

    /// <summary>Polynomial interpolation of the movement.</summary>
    internal static partial class MovementSetter9
    {
        internal static void Invoke(Movement _Movement, bool _Active) { _Movement.IPO_POLY = _Active; }
    }

    /// <summary>Thread-cutting type of the movement.</summary>
    internal static partial class InstanceHolder0755
    {
        internal static void Invoke(Movement _Movement, FunctionData _Type) { _Movement.ThreadCuttingType = _Type; }
    }

    /// <summary>Factor the feed of the movement is referred with (<see cref="Movement.ReferenceFeedFactor"/>).</summary>
    internal static partial class FeedValueSetter
    {
        internal static void Invoke(Movement _Movement, double _Factor) { _Movement.ReferenceFeedFactor = _Factor; }
    }

    /// <summary>Interpolation plane of the movement (<see cref="Movement.InterpolationPlane"/>).</summary>
    internal static partial class InstanceHolder61
    {
        internal static void Invoke(Movement _Movement, EnumISOPlane _Plane) { _Movement.InterpolationPlane = _Plane; }
    }

    /// <summary>Spindle reference of the feed of the movement (<see cref="Movement.ReferenceSpindleValue"/>).</summary>
    internal static partial class InstanceHolder0566
    {
        internal static ReferenceSpindleValue Invoke(Movement _Movement) { return _Movement.ReferenceSpindleValue; }
    }

    /// <summary>Feed mode of the movement (<see cref="Movement.FeedMode"/>).</summary>
    internal static partial class TokenHolder106
    {
        internal static EnumFeedMode Invoke(Movement _Movement) { return _Movement.FeedMode; }
    }

    /// <summary>Constant cutting speed of the movement (<see cref="Movement.ConstantCuttingSpeedValue"/>).</summary>
    internal static partial class InstanceHolder304
    {
        internal static void Invoke(Movement _Movement, ConstantCuttingSpeedConfiguration _Configuration) { _Movement.ConstantCuttingSpeedValue = _Configuration; }
    }

    /// <summary>Constant cutting speed of the movement (<see cref="Movement.ConstantCuttingSpeedValue"/>).</summary>
    internal static partial class SelfHolder113
    {
        internal static ConstantCuttingSpeedConfiguration Invoke(Movement _Movement) { return _Movement.ConstantCuttingSpeedValue; }
    }

    /// <summary>The movement is interpolated on five axes (<see cref="Movement.Interpolator5Axes"/>).</summary>
    internal static partial class InstanceHolder11410
    {
        internal static void Invoke(Movement _Movement, bool _FiveAxes) { _Movement.Interpolator5Axes = _FiveAxes; }
    }

    /// <summary>Radius the movement keeps in memory (<see cref="Movement.MemoRadius"/>).</summary>
    internal static partial class RegionNames
    {
        internal static void Invoke(Movement _Movement, double _Radius) { _Movement.MemoRadius = _Radius; }
    }

    /// <summary>Corrector numbers of the axes of the movement (<see cref="Movement.CorrectorNumbers"/>).</summary>
    internal static partial class Ginkgo
    {
        internal static Dictionary<Axis, CorrectorNumberInformation> Invoke(Movement _Movement) { return _Movement.CorrectorNumbers; }
    }

    /// <summary>Copy of the corrector numbers, walked while the original is written.</summary>
    internal static partial class InstanceHolder0406
    {
        internal static Dictionary<Axis, CorrectorNumberInformation> Invoke(Dictionary<Axis, CorrectorNumberInformation> _Correctors) { return new Dictionary<Axis, CorrectorNumberInformation>(_Correctors); }
    }

    /// <summary>Corrector of an axis.</summary>
    internal static partial class UpdateChannel
    {
        internal static CorrectorNumberInformation Invoke(Dictionary<Axis, CorrectorNumberInformation> _Correctors, Axis _Axis) { return _Correctors[_Axis]; }
    }

    /// <summary>Axis of a corrector entry.</summary>
    internal static partial class Cliff
    {
        internal static Axis Invoke(ref KeyValuePair<Axis, CorrectorNumberInformation> _Entry) { return _Entry.Key; }
    }

    /// <summary>Sets the number of a corrector (<see cref="CorrectorNumberInformation.CorrectorNumber"/>).</summary>
    internal static partial class InstanceHolder912
    {
        internal static void Invoke(CorrectorNumberInformation _Corrector, int _Number) { _Corrector.CorrectorNumber = _Number; }
    }

    /// <summary>New action block holding one movement.</summary>
    internal static partial class SingletonHolder120
    {
        internal static ActionBlock Invoke(Movement _Movement) { return new ActionBlock(_Movement); }
    }

    /// <summary>Action blocks of a result (<see cref="InterpreterResult.ActionBlocks"/>).</summary>
    internal static partial class InstanceHolder1183
    {
        internal static IList<ActionBlock> Invoke(InterpreterResult _Result) { return _Result.ActionBlocks; }
    }

    /// <summary>Adds an action block to a list of action blocks.</summary>
    internal static partial class InstanceHolder0974
    {
        internal static void Invoke(IList<ActionBlock> _ActionBlocks, ActionBlock _ActionBlock) { _ActionBlocks.Add(_ActionBlock); }
    }

    /// <summary>Sets the spindle of a spindle reference (<see cref="ReferenceSpindleValue.ReferenceSpindle"/>).</summary>
    internal static partial class SingletonHolder1132
    {
        internal static void Invoke(ReferenceSpindleValue _Reference, Spindle _Spindle) { _Reference.ReferenceSpindle = _Spindle; }
    }

    /// <summary>Sets the spindle speed of a spindle reference (<see cref="ReferenceSpindleValue.SpindleSpeed"/>).</summary>
    internal static partial class InstanceHolder0795
    {
        internal static void Invoke(ReferenceSpindleValue _Reference, double _Speed) { _Reference.SpindleSpeed = _Speed; }
    }

    // --- segments and coordinates ---

    /// <summary>New axis segment.</summary>
    internal static partial class SegmentFactory
    {
        internal static AxisSegment Invoke() { return new AxisSegment(); }
    }

    /// <summary>Movement a segment belongs to (<see cref="AxisSegment.Movement"/>).</summary>
    internal static partial class SingletonHolder115
    {
        internal static void Invoke(AxisSegment _Segment, Movement _Movement) { _Segment.Movement = _Movement; }
    }

    /// <summary>Parameter a segment is programmed with (<see cref="AxisSegment.FunctionParameter"/>).</summary>
    internal static partial class InstanceHolder714
    {
        internal static void Invoke(AxisSegment _Segment, FunctionParameter<double> _Parameter) { _Segment.FunctionParameter = _Parameter; }
    }

    /// <summary>Axis a segment moves (<see cref="AxisSegment.Axis"/>).</summary>
    internal static partial class MessageBus
    {
        internal static void Invoke(AxisSegment _Segment, Axis _Axis) { _Segment.Axis = _Axis; }
    }

    /// <summary>The segment's angular axis is in degrees (<see cref="AxisSegment.InDegree"/>).</summary>
    internal static partial class SelfHolder047
    {
        internal static void Invoke(AxisSegment _Segment, bool _InDegree) { _Segment.InDegree = _InDegree; }
    }

    /// <summary>The segment's angular axis is in degrees (<see cref="AxisSegment.InDegree"/>).</summary>
    internal static partial class InstanceHolder0818
    {
        internal static bool Invoke(AxisSegment _Segment) { return _Segment.InDegree; }
    }

    /// <summary>Working radius of the segment's angular axis (<see cref="AxisSegment.WorkingRadius"/>).</summary>
    internal static partial class SingletonHolder46
    {
        internal static void Invoke(AxisSegment _Segment, double _Radius) { _Segment.WorkingRadius = _Radius; }
    }

    /// <summary>Programmed length of a segment.</summary>
    internal static partial class SingletonHolder0633
    {
        internal static double Invoke(AxisSegment _Segment) { return Math.Abs(_Segment.EndValue - _Segment.StartValue); }
    }

    /// <summary>Start coordinates of a segment (<see cref="AxisSegment.StartCoordinateValue"/>).</summary>
    internal static partial class SingletonHolder1203
    {
        internal static void Invoke(AxisSegment _Segment, AxisCoordinateValue _Value) { _Segment.StartCoordinateValue = _Value; }
    }

    /// <summary>Start coordinates of a segment in the usual system (<see cref="AxisSegment.StartCoordinateValueUsualSystem"/>).</summary>
    internal static partial class SingletonHolder1213
    {
        internal static void Invoke(AxisSegment _Segment, AxisCoordinateValue _Value) { _Segment.StartCoordinateValueUsualSystem = _Value; }
    }

    /// <summary>End coordinates of a segment (<see cref="AxisSegment.EndCoordinateValue"/>).</summary>
    internal static partial class InstanceHolder1156
    {
        internal static void Invoke(AxisSegment _Segment, AxisCoordinateValue _Value) { _Segment.EndCoordinateValue = _Value; }
    }

    /// <summary>End coordinates of a segment in the usual system (<see cref="AxisSegment.EndCoordinateValueUsualSystem"/>).</summary>
    internal static partial class Coral
    {
        internal static void Invoke(AxisSegment _Segment, AxisCoordinateValue _Value) { _Segment.EndCoordinateValueUsualSystem = _Value; }
    }

    /// <summary>Start coordinates of a segment in the usual system (<see cref="AxisSegment.StartCoordinateValueUsualSystem"/>).</summary>
    internal static partial class StaticHolder058
    {
        internal static AxisCoordinateValue Invoke(AxisSegment _Segment) { return _Segment.StartCoordinateValueUsualSystem; }
    }

    /// <summary>End coordinates of a segment in the usual system (<see cref="AxisSegment.EndCoordinateValueUsualSystem"/>).</summary>
    internal static partial class SingletonHolder0154
    {
        internal static AxisCoordinateValue Invoke(AxisSegment _Segment) { return _Segment.EndCoordinateValueUsualSystem; }
    }

    /// <summary>Shifting of a segment (<see cref="AxisSegment.ShiftingValue"/>).</summary>
    internal static partial class SingletonHolder0975
    {
        internal static void Invoke(AxisSegment _Segment, double _Shift) { _Segment.ShiftingValue = _Shift; }
    }

    /// <summary>Copy of axis coordinates.</summary>
    internal static partial class CoordinateCloner
    {
        internal static object Invoke(AxisCoordinateValue _Value) { return _Value.Clone(); }
    }

    /// <summary>Program coordinate of axis coordinates (<see cref="AxisCoordinateValue.ProgramCoordinate"/>).</summary>
    internal static partial class TokenHolder71
    {
        internal static double Invoke(IAxisCoordinateValue _Value) { return _Value.ProgramCoordinate; }
    }

    /// <summary>Machine coordinate of axis coordinates (<see cref="AxisCoordinateValue.MachineCoordinate"/>).</summary>
    internal static partial class StaticHolder097
    {
        internal static double Invoke(IAxisCoordinateValue _Value) { return _Value.MachineCoordinate; }
    }

    /// <summary>Machine coordinate of axis coordinates (<see cref="AxisCoordinateValue.MachineCoordinate"/>).</summary>
    internal static partial class InstanceHolder0402
    {
        internal static double Invoke(AxisCoordinateValue _Value) { return _Value.MachineCoordinate; }
    }

    // --- axis registers ---

    /// <summary>Current coordinates of an axis register (<see cref="AxisRegister.Value"/>).</summary>
    internal static partial class InstanceHolder395
    {
        internal static IAxisCoordinateValue Invoke(AxisRegister _Register) { return _Register.Value; }
    }

    /// <summary>Origin shifting of an axis register (<see cref="AxisRegister.OriginShifting"/>).</summary>
    internal static partial class CoordinateOffsetGetter
    {
        internal static double Invoke(AxisRegister _Register) { return _Register.OriginShifting; }
    }

    /// <summary>Geometry value of an axis register (<see cref="AxisRegister.GeometryValue"/>).</summary>
    internal static partial class InstanceHolder76
    {
        internal static double Invoke(AxisRegister _Register) { return _Register.GeometryValue; }
    }

    /// <summary>Shift of an axis register (<see cref="AxisRegister.GetShiftValue"/>).</summary>
    internal static partial class SingletonHolder0864
    {
        internal static double Invoke(AxisRegister _Register) { return _Register.GetShiftValue(); }
    }

    /// <summary>Tool compensation value of an axis register (<see cref="AxisRegister.ToolCompensationValue"/>).</summary>
    internal static partial class SingletonHolder050
    {
        internal static void Invoke(AxisRegister _Register, double _Value) { _Register.ToolCompensationValue = _Value; }
    }

    /// <summary>Moves an axis register to an absolute coordinate (<see cref="AxisRegister.SetAbsoluteCoordinate"/>).</summary>
    internal static partial class InstanceHolder873
    {
        internal static void Invoke(AxisRegister _Register, double _Coordinate, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinate(_Coordinate, _Channel); }
    }

    /// <summary>Moves an axis register by a relative coordinate (<see cref="AxisRegister.SetRelativeCoordinate"/>).</summary>
    internal static partial class InstanceHolder0215
    {
        internal static void Invoke(AxisRegister _Register, double _Coordinate, InterpretationDataChannel _Channel) { _Register.SetRelativeCoordinate(_Coordinate, _Channel); }
    }

    /// <summary>Sets both coordinates of an axis register (<see cref="AxisRegister.SetAbsoluteCoordinateRTCP"/>).</summary>
    internal static partial class Beech
    {
        internal static void Invoke(AxisRegister _Register, double _ProgramCoordinate, double _MachineCoordinate, InterpretationDataChannel _Channel) { _Register.SetAbsoluteCoordinateRTCP(_MachineCoordinate, _ProgramCoordinate, _Channel); }
    }

    // --- axes ---

    /// <summary>Axis of a channel axis entry.</summary>
    internal static partial class SelfInstanceHolder119
    {
        internal static Axis Invoke(Tuple<int, Axis> _Entry) { return _Entry.Item2; }
    }

    /// <summary>Channel of a channel axis entry.</summary>
    internal static partial class InstanceHolder372
    {
        internal static int Invoke(Tuple<int, Axis> _Entry) { return _Entry.Item1; }
    }

    /// <summary>The axis is programmed in diameter (<see cref="Axis.IsDiameterAxis"/>).</summary>
    internal static partial class InstanceHolder044
    {
        internal static bool Invoke(Axis _Axis) { return _Axis.IsDiameterAxis; }
    }

    /// <summary>Type of an axis (<see cref="Axis.Type"/>).</summary>
    internal static partial class InstanceHolder0364
    {
        internal static EnumAxisType Invoke(Axis _Axis) { return _Axis.Type; }
    }

    /// <summary>Kind of values an axis takes (<see cref="Axis.ValueType"/>).</summary>
    internal static partial class SelfInstanceHolder042
    {
        internal static EnumAxisValueType Invoke(Axis _Axis) { return _Axis.ValueType; }
    }

    /// <summary>Period of the allowed positions of an axis (<see cref="Axis.AllowedPositionsPeriod"/>).</summary>
    internal static partial class InstanceHolder144
    {
        internal static double Invoke(Axis _Axis) { return _Axis.AllowedPositionsPeriod; }
    }

    /// <summary>Allowed positions of an axis (<see cref="Axis.AllowedPositions"/>).</summary>
    internal static partial class ForbiddenPositionsGetter
    {
        internal static Dictionary<double, string> Invoke(Axis _Axis) { return _Axis.AllowedPositions; }
    }

    /// <summary>Positions of a table of allowed positions.</summary>
    internal static partial class InstanceHolder012
    {
        internal static IEnumerable<double> Invoke(Dictionary<double, string> _Positions) { return _Positions.Keys; }
    }

    /// <summary>The list holds the axis.</summary>
    internal static partial class InstanceHolder0636
    {
        internal static bool Invoke(List<Axis> _Axes, Axis _Axis) { return _Axes.Contains(_Axis); }
    }

    /// <summary>Adds an axis to a list of axes.</summary>
    internal static partial class SingletonHolder0603
    {
        internal static void Invoke(List<Axis> _Axes, Axis _Axis) { _Axes.Add(_Axis); }
    }

    // --- parameters ---

    /// <summary>The computed axis values hold a word.</summary>
    internal static partial class Sentinel51
    {
        internal static bool Invoke(IDictionary<string, FunctionParameter<double>> _Values, string _Name) { return _Values.ContainsKey(_Name); }
    }

    /// <summary>Value of a parameter.</summary>
    internal static partial class SingletonHolder66
    {
        internal static double Invoke(FunctionParameter<double> _Parameter) { return _Parameter.Value; }
    }

    /// <summary>Sets the value of a parameter.</summary>
    internal static partial class InstanceHolder1052
    {
        internal static void Invoke(FunctionParameter<double> _Parameter, double _Value) { _Parameter.Value = _Value; }
    }

    /// <summary>First item of a pair of a flag and a value.</summary>
    internal static partial class DefaultHolder91
    {
        internal static bool Invoke(Tuple<bool, double> _Pair) { return _Pair.Item1; }
    }

    /// <summary>Second item of a pair of a flag and a value.</summary>
    internal static partial class Sentinel65
    {
        internal static double Invoke(Tuple<bool, double> _Pair) { return _Pair.Item2; }
    }

    /// <summary>Radius parameter (R) of a circular move (<see cref="Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction.Radius"/>).</summary>
    internal static partial class SingletonHolder0895
    {
        internal static FunctionParameter<double> Invoke(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Function) { return _Function.Radius; }
    }

    /// <summary>X centre parameter (I) of a circular move.</summary>
    internal static partial class Umbra
    {
        internal static FunctionParameter<double> Invoke(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Function) { return _Function.XCenterCircleCoordinate; }
    }

    /// <summary>Y centre parameter (J) of a circular move.</summary>
    internal static partial class SelfHolder067
    {
        internal static FunctionParameter<double> Invoke(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Function) { return _Function.YCenterCircleCoordinate; }
    }

    /// <summary>Z centre parameter (K) of a circular move.</summary>
    internal static partial class SingletonHolder087
    {
        internal static FunctionParameter<double> Invoke(Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular.CircularMoveFunction _Function) { return _Function.ZCenterCircleCoordinate; }
    }

    /// <summary>Direction of a circular movement (<see cref="CircularMovement.Direction"/>).</summary>
    internal static partial class StaticHolder0172
    {
        internal static void Invoke(CircularMovement _Movement, EnumCircularDirection _Direction) { _Movement.Direction = _Direction; }
    }

    /// <summary>Arc chosen by a circular movement (<see cref="CircularMovement.ArcGenerationType"/>).</summary>
    internal static partial class SelfHolder0182
    {
        internal static void Invoke(CircularMovement _Movement, EnumArcGenerationType _Type) { _Movement.ArcGenerationType = _Type; }
    }

    /// <summary>Radius of a circular movement (<see cref="CircularMovement.Radius"/>).</summary>
    internal static partial class Cove
    {
        internal static void Invoke(CircularMovement _Movement, double _Radius) { _Movement.Radius = _Radius; }
    }

    /// <summary>Radius of a circular movement (<see cref="CircularMovement.Radius"/>).</summary>
    internal static partial class SingletonHolder0362
    {
        internal static double Invoke(CircularMovement _Movement) { return _Movement.Radius; }
    }

    // --- modal parameters, constant surface speed ---

    /// <summary>The modal parameters hold a type.</summary>
    internal static partial class InstanceHolder068
    {
        internal static bool Invoke(Dictionary<Type, FunctionData> _Parameters, Type _Type) { return _Parameters.ContainsKey(_Type); }
    }

    /// <summary>Adds a modal parameter.</summary>
    internal static partial class PenHolder
    {
        internal static void Invoke(Dictionary<Type, FunctionData> _Parameters, Type _Type, FunctionData _Data) { _Parameters.Add(_Type, _Data); }
    }

    /// <summary>Modal parameter of a type.</summary>
    internal static partial class ParameterSetCaster
    {
        internal static FunctionData Invoke(Dictionary<Type, FunctionData> _Parameters, Type _Type) { return _Parameters[_Type]; }
    }

    /// <summary>Type of a type handle.</summary>
    internal static partial class InstanceHolder982
    {
        internal static Type GetTypeFromHandle2(RuntimeTypeHandle _Handle) { return Type.GetTypeFromHandle(_Handle); }
    }

    /// <summary>New constant surface speed parameter.</summary>
    internal static partial class InstanceHolder346
    {
        internal static ConstantSurfaceSpeedParameter Invoke() { return new ConstantSurfaceSpeedParameter(); }
    }

    /// <summary>Constant surface speed is on (G96) (<see cref="ConstantSurfaceSpeedParameter.ConstantSurfaceSpeedMode"/>).</summary>
    internal static partial class Yucca
    {
        internal static bool Invoke(ConstantSurfaceSpeedParameter _Parameter) { return _Parameter.ConstantSurfaceSpeedMode; }
    }

    /// <summary>The constant surface speed is cancelled.</summary>
    internal static partial class InstanceHolder0966
    {
        internal static bool Invoke(ConstantSurfaceSpeedParameter _Parameter) { return _Parameter.IsCancelled; }
    }

    /// <summary>Index of the constant surface speed activation.</summary>
    internal static partial class DefaultHolder54
    {
        internal static int Invoke(ConstantSurfaceSpeedParameter _Parameter) { return _Parameter.Index; }
    }

    /// <summary>Surface speed to keep (<see cref="ConstantSurfaceSpeedParameter.SurfaceSpeed"/>).</summary>
    internal static partial class Sedge
    {
        internal static double Invoke(ConstantSurfaceSpeedParameter _Parameter) { return _Parameter.SurfaceSpeed; }
    }

    /// <summary>Highest spindle speed of the constant surface speed (<see cref="ConstantSurfaceSpeedParameter.MaximumSpeed"/>).</summary>
    internal static partial class SpeedModeGetter
    {
        internal static double Invoke(ConstantSurfaceSpeedParameter _Parameter) { return _Parameter.MaximumSpeed; }
    }

    /// <summary>Spindle speed keeping the surface speed at a position (<see cref="ConstantSurfaceSpeedParameter.CalculateSpindleSpeed"/>).</summary>
    internal static partial class InstanceHolder0376
    {
        internal static double Invoke(ConstantSurfaceSpeedParameter _Parameter, double _Position) { return _Parameter.CalculateSpindleSpeed(_Position); }
    }

    /// <summary>New constant cutting speed configuration.</summary>
    internal static partial class CircuitBreaker
    {
        internal static ConstantCuttingSpeedConfiguration Invoke() { return new ConstantCuttingSpeedConfiguration(); }
    }

    /// <summary>Identifier of a constant cutting speed configuration (<see cref="ConstantCuttingSpeedConfiguration.Identifier"/>).</summary>
    internal static partial class SpindleIdSetter
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, int _Identifier) { _Configuration.Identifier = _Identifier; }
    }

    /// <summary>Spindle of a constant cutting speed configuration.</summary>
    internal static partial class SpindleDataSetter
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, Spindle _Spindle) { _Configuration.Spindle = _Spindle; }
    }

    /// <summary>Axis direction a constant cutting speed configuration refers to.</summary>
    internal static partial class StaticHolder1062
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, EnumAxisDirection _Direction) { _Configuration.ReferenceAxisDirection = _Direction; }
    }

    /// <summary>Axis direction a constant cutting speed configuration refers to.</summary>
    internal static partial class SingletonHolder0994
    {
        internal static EnumAxisDirection Invoke(ConstantCuttingSpeedConfiguration _Configuration) { return _Configuration.ReferenceAxisDirection; }
    }

    /// <summary>Shifting of the reference axis of a constant cutting speed configuration.</summary>
    internal static partial class StaticHolder1052
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, double _Shifting) { _Configuration.ShiftingPosition = _Shifting; }
    }

    /// <summary>Surface speed of a constant cutting speed configuration.</summary>
    internal static partial class SingletonHolder0962
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, double _Speed) { _Configuration.SurfaceSpeed = _Speed; }
    }

    /// <summary>Feed of a constant cutting speed configuration.</summary>
    internal static partial class SingletonHolder57
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, double _Feed) { _Configuration.Feed = _Feed; }
    }

    /// <summary>Feed mode of a constant cutting speed configuration.</summary>
    internal static partial class InstanceHolder0965
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, EnumFeedMode _FeedMode) { _Configuration.FeedMode = _FeedMode; }
    }

    /// <summary>Highest spindle speed of a constant cutting speed configuration.</summary>
    internal static partial class SingletonHolder026
    {
        internal static void Invoke(ConstantCuttingSpeedConfiguration _Configuration, double _Speed) { _Configuration.MaximumSpindleSpeed = (int)_Speed; }
    }

    // --- spindle registers ---

    /// <summary>The spindle registers hold a spindle.</summary>
    internal static partial class SingletonHolder089
    {
        internal static bool Invoke(Dictionary<Spindle, SpindleRegister> _Registers, Spindle _Spindle) { return _Registers.ContainsKey(_Spindle); }
    }

    /// <summary>Register of a spindle.</summary>
    internal static partial class InstanceHolder119
    {
        internal static SpindleRegister Invoke(Dictionary<Spindle, SpindleRegister> _Registers, Spindle _Spindle) { return _Registers[_Spindle]; }
    }

    /// <summary>Speed of a spindle register (<see cref="SpindleRegister.Value"/>).</summary>
    internal static partial class InstanceHolder96
    {
        internal static double Invoke(SpindleRegister _Register) { return _Register.Value; }
    }

    /// <summary>Sets the speed of a spindle register (<see cref="SpindleRegister.Value"/>).</summary>
    internal static partial class InstanceHolder752
    {
        internal static void Invoke(SpindleRegister _Register, double _Speed) { _Register.Value = _Speed; }
    }

    // --- strings ---

    /// <summary>The text starts with a prefix.</summary>
    internal static partial class SelfHolder051
    {
        internal static bool Invoke(string _Text, string _Prefix) { return _Text.StartsWith(_Prefix); }
    }

    /// <summary>Rest of a text from a position.</summary>
    internal static partial class InstanceHolder19
    {
        internal static string Invoke(string _Text, int _Start) { return _Text.Substring(_Start); }
    }
}

namespace Singletons
{
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

    // The value the circular and linear moves compare here is the one G920 (Cycles/G920_AxesUsingBase.cs) reads through
    // the same holders; what it stands for is not determined (Cycles/Runtime/Singletons.Cycles.cs), so these forward there.

    /// <summary>Tool of the current spindle of the channel (<see cref="InstanceHolder655.GetCurrentSpindleTool"/>).</summary>
    internal static partial class InstanceHolder655
    {
        internal static ToolInformation Invoke(InterpretationDataChannel _Channel) { return GetCurrentSpindleTool(_Channel); }
    }

    /// <summary>Type of a tool (<see cref="OrderQueue.GetToolType"/>).</summary>
    internal static partial class OrderQueue
    {
        internal static int Invoke(ToolInformation _Tool) { return GetToolType(_Tool); }
    }
}

namespace Singletons
{
    using System.Collections.Generic;
    using System.Windows;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
    using Obnotec.TISIS.ISOAnalyzer.Chamfer;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

    // Forwarding holders the move built for a pending chamfer (LinearMoveFunction.BuildMoveFunction.cs, BuildMoveFunction) calls.

    /// <summary>Functions kept for the chamfer of the channel (<see cref="InterpretationDataChannel.ChamferFunctions"/>).</summary>
    internal static partial class InstanceHolder1111
    {
        internal static IList<IInterpretableFunction> Invoke(InterpretationDataChannel _Channel) { return _Channel.ChamferFunctions; }
    }

    /// <summary>Function at a position of a list of functions.</summary>
    internal static partial class InstanceHolder0832
    {
        internal static IInterpretableFunction Invoke(IList<IInterpretableFunction> _Functions, int _Index) { return _Functions[_Index]; }
    }

    /// <summary>Type of a chamfer (<see cref="ComputeChamfer.ChamferType"/>).</summary>
    internal static partial class SingletonHolder1223
    {
        internal static EnumChamferType Invoke(ComputeChamfer _Chamfer) { return _Chamfer.ChamferType; }
    }

    /// <summary>Direction of a rounding (<see cref="ComputeChamfer.ChamferCircularDirection"/>).</summary>
    internal static partial class CircularDirectionReader
    {
        internal static EnumCircularDirection Invoke(ComputeChamfer _Chamfer) { return _Chamfer.ChamferCircularDirection; }
    }

    /// <summary>Dimension of a chamfer or radius of a rounding (<see cref="ComputeChamfer.ChamferDimension"/>).</summary>
    internal static partial class Holder56
    {
        internal static double Invoke(ComputeChamfer _Chamfer) { return _Chamfer.ChamferDimension; }
    }

    /// <summary>Feed of a chamfer (<see cref="ComputeChamfer.ChamferFeed"/>).</summary>
    internal static partial class InstanceHolder434
    {
        internal static double Invoke(ComputeChamfer _Chamfer) { return _Chamfer.ChamferFeed; }
    }

    /// <summary>Trajectory of a chamfer (<see cref="ComputeChamfer.ChamferTrajectory"/>).</summary>
    internal static partial class SingletonHolder0274
    {
        internal static Vector2D Invoke(ComputeChamfer _Chamfer) { return _Chamfer.ChamferTrajectory; }
    }

    /// <summary>Origin of a trajectory (<see cref="Vector2D.Origin"/>).</summary>
    internal static partial class SingletonHolder0613
    {
        internal static Point Invoke(Vector2D _Trajectory) { return _Trajectory.Origin; }
    }

    /// <summary>Vector of a trajectory (<see cref="Vector2D.Vector"/>).</summary>
    internal static partial class InstanceHolder118
    {
        internal static Vector Invoke(Vector2D _Trajectory) { return _Trajectory.Vector; }
    }

    /// <summary>First coordinate of a point.</summary>
    internal static partial class DoubleFromVectorReader
    {
        internal static double Call(ref Point _Point) { return _Point.X; }
    }

    /// <summary>Second coordinate of a point.</summary>
    internal static partial class Holder95
    {
        internal static double Call(ref Point _Point) { return _Point.Y; }
    }

    /// <summary>First component of a vector.</summary>
    internal static partial class Sentinel80
    {
        internal static double Call(ref Vector _Vector) { return _Vector.X; }
    }

    /// <summary>Second component of a vector.</summary>
    internal static partial class InstanceHolder045
    {
        internal static double Call(ref Vector _Vector) { return _Vector.Y; }
    }

    /// <summary>New linear move.</summary>
    internal static partial class SingletonHolder1005
    {
        internal static NormalLinearMove Call() { return new NormalLinearMove(); }
    }

    /// <summary>New clockwise circular move.</summary>
    internal static partial class SelfHolder0732
    {
        internal static CWCircularMoveFunction Call() { return new CWCircularMoveFunction(); }
    }

    /// <summary>New counter-clockwise circular move.</summary>
    internal static partial class SingletonHolder0533
    {
        internal static CCWCircularMoveFunction Call() { return new CCWCircularMoveFunction(); }
    }

    /// <summary>New parameter with a value.</summary>
    internal static partial class InstanceHolder0843
    {
        internal static FunctionParameter<double> Call(string _Name, double _Value, CodeElement _CodeElement) { return new FunctionParameter<double>(_Name, _Value, _CodeElement); }
    }

    /// <summary>Radius parameter of a circular move (<see cref="CircularMoveFunction.Radius"/>).</summary>
    internal static partial class BothHolder06
    {
        internal static void Invoke(CircularMoveFunction _Function, FunctionParameter<double> _Radius) { _Function.Radius = _Radius; }
    }

    /// <summary>Feed parameter of a move (<see cref="MoveFunction.Feed"/>).</summary>
    internal static partial class InstanceHolder887
    {
        internal static void Invoke(MoveFunction _Function, FunctionParameter<double> _Feed) { _Function.Feed = _Feed; }
    }

    /// <summary>Axis words of a move (<see cref="MoveFunctionBase.AxisValues"/>).</summary>
    internal static partial class StaticHolder052
    {
        internal static IDictionary<string, FunctionParameter<double>> Invoke(MoveFunctionBase _Function) { return _Function.AxisValues; }
    }

    /// <summary>Sets an axis word of a move.</summary>
    internal static partial class InstanceHolder0803
    {
        internal static void Invoke(IDictionary<string, FunctionParameter<double>> _Values, string _Name, FunctionParameter<double> _Parameter) { _Values[_Name] = _Parameter; }
    }
}
