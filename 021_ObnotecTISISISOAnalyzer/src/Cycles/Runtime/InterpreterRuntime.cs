// InterpreterRuntime: the helper set the machining cycles (src/Cycles/) import with
// "using static Obnotec.TISIS.ISOAnalyzer.Cycles.InterpreterRuntime" or through the aliases NumericConstants,
// StringTable, Constants, Strings, Texts and Runtime. Each helper forwards to the member its name, argument
// and result types point to; where a cycle names the same helper under a Singletons or ServiceLocator name,
// this forwards to that one. NumericConstants and StringTable read the hidden constants and strings through
// the throwing readers EmbeddedDataReader and StringResources.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;
using EmbeddedDataReader = Singletons.EmbeddedDataReader;
using StringResources = Singletons.StringResources;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    internal static partial class InterpreterRuntime
    {
        // interpretation data
        internal static partial class ActiveToolReader
        {
            internal static ActiveToolValue GetActiveTool(InterpretationDataChannel _Channel) { return _Channel.ActiveToolNumber; }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class AfterMoveHandler
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of AfterMoveHandler.Run is not determined."); }
        }

        // interpretation data
        internal static partial class AngleConverter
        {
            internal static double ConvertToUnit(MacroFunctionBase _Function, double _Degrees) { return MacroFunctionBase.CycleAccess.ConvertToRad(_Function, _Degrees); }
        }

        // arithmetic
        internal static partial class AngleFunction
        {
            internal static double Invert(double _Angle) { return Math.Tan(_Angle); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class AngleOps
        {
            internal static double Invert(double _Angle) { return Math.Tan(_Angle); }
        }

        // arithmetic
        internal static partial class AngleRatio
        {
            internal static double Compute(double _Angle) { return Math.Tan(_Angle); }
        }

        // moves
        internal static partial class ArcMoveWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid) { MacroFunctionBase.CycleAccess.ArcCounterClockwise(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
        }

        // interpretation data
        internal static partial class AxisAvailability
        {
            internal static bool HasAxis(InterpretationDataChannel _Channel, EnumAxisDirection _Direction) { return _Channel.ContainsUsableAxisDirection(_Direction); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class AxisDirectionReader
        {
            internal static EnumAxisDirection GetKey(Axis _Axis) { return _Axis.Direction; }
        }

        // interpretation data
        internal static partial class AxisFinder
        {
            internal static Tuple<int, Axis> Find(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.InterpretionDataChannels[_Channel].SearchChannelAxis(_Direction); }
            internal static Tuple<int, Axis> FindAxis(InterpretationDataChannel _Channel, EnumAxisDirection _Direction) { return _Channel.SearchChannelAxis(_Direction); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class AxisIndexGetter
        {
            internal static int GetAxisIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ActiveChannel(_Function); }
        }

        // interpretation data
        internal static partial class AxisIndexProvider
        {
            internal static InterpretationDataGeneral GetContext(MacroFunctionBase _Function) { return _Function.InterpretationDataGeneral; }
            internal static InterpretationDataGeneral Get(MacroFunctionBase _Function) { return _Function.InterpretationDataGeneral; }
        }

        // interpretation data
        internal static partial class AxisIndexReader
        {
            internal static int GetAxisIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ActiveChannel(_Function); }
        }

        // moves
        internal static partial class AxisMoveInvoker
        {
            internal static void Invoke(MacroFunctionBase _Function, double _Angle) { MacroFunctionBase.CycleAccess.IndexingCAxisForRepetitionCycle(_Function, _Angle); }
        }

        // interpretation data
        internal static partial class AxisNameResolver
        {
            internal static string ResolveAxisName(MacroFunctionBase _Function, string _Name, int _Channel) { return MacroFunctionBase.CycleAccess.GetUsualAxisName(_Function, _Name, _Channel); }
        }

        // macro parameters
        // interpretation data
        internal static partial class AxisPositionReader
        {
            internal static double Read(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
            internal static double ReadAxisPosition(MacroFunctionBase _Function, AxisRegister _AxisInfo) { return _Function.AbsoluePosition(_AxisInfo); }
        }

        // interpretation data
        internal static partial class AxisRegisterFinder
        {
            internal static AxisRegister Find(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.SearchAxisRegister(_Channel, _Direction); }
        }

        // interpretation data
        internal static partial class AxisRegisterLookup
        {
            internal static AxisRegister FindAxisRegister(MacroFunctionBase _Function, string _AxisName) { return MacroFunctionBase.CycleAccess.SearchAxisRegister(_Function, _AxisName); }
        }

        // interpretation data
        internal static partial class AxisRegisterProvider
        {
            internal static AxisRegister GetAxisRegister(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.SearchAxisRegister(_Channel, _Direction); }
        }

        // tuples
        internal static partial class AxisTupleAxis
        {
            internal static Axis Get(Tuple<int, Axis> _Axis) { return _Axis.Item2; }
        }

        // tuples
        internal static partial class AxisTupleIndex
        {
            internal static int Get(Tuple<int, Axis> _Axis) { return _Axis.Item1; }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class BarChangeStarter
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of BarChangeStarter.Run is not determined."); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class BlockSeparator
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of BlockSeparator.Run is not determined."); }
        }

        // tuples
        internal static partial class CenterReaderA
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item1; }
        }

        // tuples
        internal static partial class CenterReaderB
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item2; }
        }

        // tuples
        internal static partial class CenterReaderC
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item3; }
        }

        // tuples
        internal static partial class CenterReaderD
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item4; }
        }

        // interpretation data
        internal static partial class ChannelFactory
        {
            internal static InterpretationDataChannel CreateChannel(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return _Channels[_Channel]; }
        }

        // interpretation data
        internal static partial class ChannelFeedModeReader
        {
            internal static EnumFeedMode Read(InterpretationDataChannel _Channel) { return _Channel.FeedMode; }
        }

        // interpretation data
        internal static partial class ChannelReader
        {
            internal static int Read(InterpretationDataGeneral _Data) { return _Data.ActiveChannel; }
        }

        // interpretation data
        internal static partial class ChannelResolver
        {
            internal static InterpretationDataChannel CreateChannel(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return _Channels[_Channel]; }
        }

        // moves
        internal static partial class CircularMoveWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid) { MacroFunctionBase.CycleAccess.ApplyCircularMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
        }

        // modal frame
        internal static partial class CodeLineWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        }

        // interpretation data
        internal static partial class CompensationAngleReader
        {
            internal static double GetCompensationAngle(InterpretationDataChannel _Channel) { return _Channel.Feed; }
        }

        // interpretation data and machine structure
        internal static partial class CompensationQuery
        {
            internal static InterpretationDataChannel Get(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return _Channels[_Channel]; }
        }

        // interpretation data
        internal static partial class CompensationReader
        {
            internal static EnumToolCompensation GetCompensation(InterpretationDataChannel _Channel) { return _Channel.ToolCompensation; }
        }

        // arithmetic
        internal static partial class CosineCalculator
        {
            internal static double Cosine(double _Angle) { return Math.Cos(_Angle); }
        }

        // arithmetic
        internal static partial class CosineFunction
        {
            internal static double Cosine(double _Angle) { return Math.Cos(_Angle); }
        }

        // interpretation data
        internal static partial class CurrentModeReader
        {
            internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.MemoInitialSpindleSense(_Function); }
        }

        // interpretation data
        internal static partial class CurrentSpindleReader
        {
            internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class CycleEnder
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of CycleEnder.Run is not determined."); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class CycleFinalizer
        {
            internal static void Complete(MacroFunctionBase _Function) { throw new NotSupportedException("The target of CycleFinalizer.Complete is not determined."); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class DefaultAxisNameResolver
        {
            internal static string Resolve(MacroFunctionBase _Function, string _UsualName, int _Channel) { return MacroFunctionBase.CycleAccess.GetUsualCurrentAxisName(_Function, _UsualName, _Channel); }
        }

        // texts
        internal static partial class DoubleToText
        {
            internal static string Box(ref double _Value) { return _Value.ToString(); }
            internal static string Convert(ref double _Value) { return _Value.ToString(); }
        }

        // function instances
        internal static partial class EccentricalTurningFactory
        {
            internal static G969_EccentricalTurning Create() { return new G969_EccentricalTurning(); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class EmptyStringChecker
        {
            internal static bool IsEmpty(string _Text) { return string.IsNullOrEmpty(_Text); }
        }

        // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
        internal static partial class EndModeHook
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOff(_Function); }
        }

        // arithmetic
        internal static partial class ExponentFunction
        {
            internal static double Compute(double _Value) { return Math.Exp(_Value); }
        }

        // modal frame
        internal static partial class FeedLimitApplier
        {
            internal static void Apply(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
        }

        // interpretation data
        internal static partial class FeedModeReader
        {
            internal static double GetToolRadius(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.RadiusCurrentTool(_Function); }
            internal static double Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.RatioCurrentTool(_Function); }
        }

        // modal frame
        internal static partial class FeedModeSetter
        {
            internal static void Set(MacroFunctionBase _Function, int _FeedMode) { MacroFunctionBase.CycleAccess.SetFeedMode(_Function, _FeedMode); }
        }

        // modal frame
        internal static partial class FeedModeWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _FeedMode) { MacroFunctionBase.CycleAccess.SetFeedMode(_Function, _FeedMode); }
        }

        // modal frame
        internal static partial class FinalValueSetter
        {
            internal static void Set(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
        }

        // modal frame
        internal static partial class FinishingCompleter
        {
            internal static void Finish(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G40(_Function); }
        }

        // interpretation data
        internal static partial class FirstAxisProvider
        {
            internal static int Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CutterTool(_Function); }
        }

        // modal frame
        internal static partial class FlagWriter
        {
            internal static void SetFlag(MacroFunctionBase _Function, bool _ZCPlane) { MacroFunctionBase.CycleAccess.G18(_Function, _ZCPlane); }
        }

        // modal frame
        internal static partial class FlagsWriter
        {
            internal static void Write(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { MacroFunctionBase.CycleAccess.G17(_Function, _XCPlane, _CYPlane); }
        }

        // interpretation data
        internal static partial class FourthAxisProvider
        {
            internal static int Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CorrectorBackspindleTool(_Function); }
        }

        // function instances
        internal static partial class FunctionBinder
        {
            internal static void Initialize(SimpleFunction _Function, CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
        }

        // modal frame
        internal static partial class FunctionFinisher
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PopModalState(_Function); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class FunctionPreparer
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of FunctionPreparer.Run is not determined."); }
        }

        // modal frame
        internal static partial class FunctionStarter
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PushModalState(_Function); }
        }

        // function instances
        internal static partial class InstanceCreator
        {
            internal static G977_PP_Pecking Create() { return new G977_PP_Pecking(); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class InstanceHolder0232
        {
            internal static void Execute(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder0232.Execute is not determined."); }
        }

        // arithmetic
        internal static partial class InstanceHolder0324
        {
            internal static double Calculate(double _Value) { return Math.Acos(_Value); }
        }

        // interpretation data
        internal static partial class InstanceHolder1242
        {
            internal static int GetControlType(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ColletTypeOp(_Function); }
        }

        // arithmetic
        internal static partial class Inverter
        {
            internal static double Invert(double _Angle) { return Math.Tan(_Angle); }
        }

        // interpretation data and machine structure
        internal static partial class KernelReader
        {
            internal static Dictionary<int, InterpretationDataChannel> Read(InterpretationDataGeneral _Data) { return _Data.InterpretionDataChannels; }
        }

        // moves
        // of ApplyAxisWordsMove, or with the rotary axis given by its usual name
        internal static partial class LinearMoveWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, string RotaryAxisName) { MacroFunctionBase.CycleAccess.EmitLinearMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxisName == null ? null : MacroFunctionBase.CycleAccess.SearchAxis(_Function, RotaryAxisName).Item2); }
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, F); }
        }

        // texts
        internal static partial class ListAdder
        {
            internal static void Add(List<object> _List, object _Value) { _List.Add(_Value); }
        }

        // arithmetic
        internal static partial class LogarithmFunction
        {
            internal static double Compute(double _Value) { return Math.Log(_Value); }
        }

        // modal frame
        internal static partial class MCodeWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        }

        // interpretation data
        internal static partial class MachineSelector
        {
            internal static Dictionary<int, InterpretationDataChannel> SelectMachine(InterpretationDataGeneral _Data) { return _Data.InterpretionDataChannels; }
        }

        // macro parameters
        internal static partial class MacroBlockWriter
        {
            internal static void Invoke(MacroFunctionBase _Function, ref double _Value, string _Letter, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { MacroFunctionBase.CycleAccess.DoubleArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue); }
            internal static void Write(MacroFunctionBase _Function, ref double _Value, string _Letter, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { MacroFunctionBase.CycleAccess.DoubleArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue); }
        }

        // arithmetic
        internal static partial class MathOps
        {
            internal static double Abs(double _Value) { return Math.Abs(_Value); }
        }

        // arithmetic
        internal static partial class MathRounder
        {
            internal static double Round(double _Value) { return Math.Round(_Value); }
        }

        // texts
        internal static partial class MessageFormatter
        {
            internal static string Format(object _First, object _Second, object _Third, object _Fourth) { return string.Concat(_First, _Second, _Third, _Fourth); }
        }

        // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
        internal static partial class MidStepHandler
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G91(_Function); }
        }

        // modal frame
        internal static partial class ModeStarter
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOn(_Function); }
        }

        // modal frame
        internal static partial class ModeStopper
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOff(_Function); }
        }

        // modal frame
        internal static partial class ModeSwitcher
        {
            internal static void Apply(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { MacroFunctionBase.CycleAccess.G17(_Function, _XCPlane, _CYPlane); }
        }

        // modal frame
        internal static partial class ModeWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        }

        // moves
        // of ApplyAxisWordsMove, or with the rotary axis given by its usual name
        internal static partial class MoveCommandWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, string RotaryAxisName) { MacroFunctionBase.CycleAccess.EmitRapidMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxisName == null ? null : MacroFunctionBase.CycleAccess.SearchAxis(_Function, RotaryAxisName).Item2); }
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, string RotaryAxisName) { MacroFunctionBase.CycleAccess.EmitLinearMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxisName == null ? null : MacroFunctionBase.CycleAccess.SearchAxis(_Function, RotaryAxisName).Item2); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class MoveModeSetter
        {
            internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G94(_Function); }
        }

        // reports
        internal static partial class NotificationReporter
        {
            internal static void Report(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { MacroFunctionBase.CycleAccess.SetWarning(_Function, _LocalizationText, _Values); }
        }

        // nullable values
        internal static partial class NullableAssigner
        {
            internal static void Assign(ref double? _Target, double _Value) { _Target = _Value; }
        }

        // nullable values
        internal static partial class NullableIntAssigner
        {
            internal static void Assign(ref int? _Target, int _Value) { _Target = _Value; }
        }

        // interpretation data
        internal static partial class NumberParser
        {
            internal static double Evaluate(InterpretationDataGeneral _Data, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33) { return _Data.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33); }
        }

        // hidden constants: forwarded to the throwing readers
        internal static partial class NumericConstants
        {
            internal static double ReadDouble(int _Offset) { return EmbeddedDataReader.ReadDouble(_Offset); }
            internal static double GetDouble(int _Offset) { return EmbeddedDataReader.GetDouble(_Offset); }
            internal static int ReadInt32(int _Offset) { return EmbeddedDataReader.ReadInt32(_Offset); }
            internal static int GetInt(int _Offset) { return EmbeddedDataReader.GetInt(_Offset); }
        }

        // texts
        internal static partial class ObjectListFactory
        {
            internal static List<object> CreateList() { return new List<object>(); }
        }

        // modal frame
        internal static partial class OffsetWriter
        {
            internal static void SetOffset(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { MacroFunctionBase.CycleAccess.SelectTool(_Function, _ToolNumber, _GeometryNumber); }
        }

        // tuples
        internal static partial class PairFactory
        {
            internal static Tuple<double, double> Create(double _Item1, double _Item2) { return Tuple.Create(_Item1, _Item2); }
        }

        // macro parameters
        internal static partial class ParameterLoader
        {
            internal static void Apply(MacroFunctionBase _Function, ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { MacroFunctionBase.CycleAccess.IntArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue); }
            internal static void Load(MacroFunctionBase _Function, ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { MacroFunctionBase.CycleAccess.IntArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue); }
        }

        // macro parameters
        internal static partial class ParameterPresence
        {
            internal static bool IsParameterPresent(MacroFunctionBase _Function, string _ParameterName) { return MacroFunctionBase.CycleAccess.ParameterHasValue(_Function, _ParameterName); }
        }

        // modal frame
        internal static partial class ParameterSetter
        {
            internal static void Set(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
            internal static void Apply(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
        }

        // modal frame
        internal static partial class ParameterizedStepWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _StartStopThrust, double _DistanceThrust, int _FeedThrust, int _TorqueThrust, double _DwellForStartStopThrust, bool _MechanicalSynchronizationAuthorized) { MacroFunctionBase.CycleAccess.ManagementThrustBarloader(_Function, _StartStopThrust, _DistanceThrust, _FeedThrust, _TorqueThrust, _DwellForStartStopThrust, _MechanicalSynchronizationAuthorized); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class PassScaler
        {
            internal static double Scale(double _Value) { return Math.Sqrt(_Value); }
        }

        // tuples
        internal static partial class PointReaderX
        {
            internal static double Get(Tuple<double, double> _Point) { return _Point.Item1; }
        }

        // tuples
        internal static partial class PointReaderY
        {
            internal static double Get(Tuple<double, double> _Point) { return _Point.Item2; }
        }

        // moves
        internal static partial class PositionWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { MacroFunctionBase.CycleAccess.G52(_Function, X, Y, Z, C); }
        }

        // modal frame
        internal static partial class PostStepHandler
        {
            internal static void Prepare(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G90(_Function); }
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G90(_Function); }
        }

        // arithmetic
        internal static partial class PowerCalculator
        {
            internal static double Compute(double _Value, double _Power) { return Math.Pow(_Value, _Power); }
        }

        // modal frame
        internal static partial class PreStepHandler
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
            internal static void Handle(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
            internal static void Begin(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
            internal static void Prepare(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
        }

        // modal frame
        internal static partial class PrimaryModeWriter
        {
            internal static void WriteMove(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G41(_Function); }
        }

        // tuples
        internal static partial class QuadrupleFactory
        {
            internal static Tuple<double, double, double, double> Create(double _Item1, double _Item2, double _Item3, double _Item4) { return Tuple.Create(_Item1, _Item2, _Item3, _Item4); }
        }

        // texts
        internal static partial class RegisterNameBuilder
        {
            internal static string Format(object _First, object _Second) { return string.Concat(_First, _Second); }
        }

        // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
        internal static partial class ResetHandler
        {
            internal static void Reset(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateContinuousMode(_Function); }
        }

        // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
        internal static partial class RetractStepHandler
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateExactStopMode(_Function); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class ReturnPreparer
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.DisableThreadingMode(_Function); }
        }

        // arithmetic
        internal static partial class RootCalculator
        {
            internal static double Compute(double _Value) { return Math.Sqrt(_Value); }
        }

        // arithmetic
        internal static partial class Rounder
        {
            internal static double Round(double _Value, int _Digits) { return Math.Round(_Value, _Digits); }
        }

        // interpretation data
        internal static partial class SecondAxisProvider
        {
            internal static int Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CorrectorCutterTool(_Function); }
        }

        // modal frame
        internal static partial class SecondaryModeWriter
        {
            internal static void WriteMove(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G42(_Function); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class SectionCloser
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SectionCloser.Run is not determined."); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class SectionStarter
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SectionStarter.Run is not determined."); }
        }

        // moves
        internal static partial class SegmentWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, F); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class SelectedSpindleGetter
        {
            internal static int Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        }

        // function instances
        internal static partial class SelfHolder031
        {
            internal static G955_TendrilPolygoningAndGearHobbing Create() { return new G955_TendrilPolygoningAndGearHobbing(); }
        }

        // modal frame
        internal static partial class SelfHolder062
        {
            internal static void SetToolFlags(MacroFunctionBase _Function, bool _CheckAxisX, bool _CheckAxisY, bool _CheckAxisZ, bool _CheckAxisC) { MacroFunctionBase.CycleAccess.CheckPresenceAxis(_Function, _CheckAxisX, _CheckAxisY, _CheckAxisZ, _CheckAxisC); }
        }

        // arithmetic
        internal static partial class SineCalculator
        {
            internal static double Sine(double _Angle) { return Math.Sin(_Angle); }
        }

        // arithmetic
        internal static partial class SineFunction
        {
            internal static double Compute(double _Angle) { return Math.Sin(_Angle); }
        }

        // interpretation data
        internal static partial class SingletonHolder119
        {
            internal static int GetSpindle(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        }

        // interpretation data
        internal static partial class SpeedValue
        {
            internal static double Wrap(int _Value) { return _Value; }
        }

        // modal frame
        internal static partial class SpindleAxisActivator
        {
            internal static void Activate(MacroFunctionBase _Function, string _AxisName) { MacroFunctionBase.CycleAccess.CallAnAxis(_Function, _AxisName); }
        }

        // modal frame
        internal static partial class SpindleAxisRestorer
        {
            internal static void Restore(MacroFunctionBase _Function, string _AxisName) { MacroFunctionBase.CycleAccess.RemoveAnAxis(_Function, _AxisName); }
        }

        // modal frame
        internal static partial class SpindleCommandWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _Spindle, double? _C) { MacroFunctionBase.CycleAccess.SetSpindleAxisPto(_Function, _Spindle, _C); }
        }

        // interpretation data
        internal static partial class SpindleIndexReader
        {
            internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        }

        // interpretation data
        internal static partial class SpindleModeReader
        {
            internal static string Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.SpindleToolNameAccordingCurrentTool(_Function); }
        }

        // moves
        internal static partial class SpindleMoveWriter
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, F); }
        }

        // interpretation data
        internal static partial class SpindleRegisterLookup
        {
            internal static SpindleRegister FindSpindleRegister(MacroFunctionBase _Function, string _SpindleName) { return MacroFunctionBase.CycleAccess.SpindleInfo(_Function, _SpindleName); }
        }

        // interpretation data
        internal static partial class SpindleSelector
        {
            internal static int SelectSpindle(InterpretationDataGeneral _Data) { return _Data.ActiveChannel; }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class SpindleSetter
        {
            internal static void SetSpindle(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleClockwisePtoSpeed(_Function, _Spindle, _Speed); }
        }

        // modal frame
        internal static partial class SpindleSpeedWriter
        {
            internal static void Write(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleClockwisePtoSpeed(_Function, _Spindle, _Speed); }
        }

        // interpretation data
        internal static partial class SpindleStateGetter
        {
            internal static double ReadSpindleValue(MacroFunctionBase _Function, SpindleRegister _SpindleInfo) { return _Function.SpindleSpeed(_SpindleInfo); }
        }

        // interpretation data
        internal static partial class SpindleStateReader
        {
            internal static EnumRotaryAxisState Read(MacroFunctionBase _Function, SpindleRegister _SpindleInfo) { return _Function.SpindleState(_SpindleInfo); }
        }

        // modal frame
        internal static partial class SpindleWriter
        {
            internal static void SetSpindle(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleClockwisePtoSpeed(_Function, _Spindle, _Speed); }
        }

        // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
        internal static partial class StartModeHook
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOn(_Function); }
        }

        // interpretation data
        internal static partial class StateApplier
        {
            internal static void Apply(MacroFunctionBase _Function, int _GuidebushState) { _Function.AdjustGuidebush(_GuidebushState); }
        }

        // interpretation data
        internal static partial class StateReader
        {
            internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.GuidebushType(_Function); }
        }

        // modal frame
        internal static partial class StateResetter
        {
            internal static void Reset(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateContinuousMode(_Function); }
        }

        // modal frame
        internal static partial class StateSerializer
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateExactStopMode(_Function); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class StaticHolder092
        {
            internal static void Execute(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder092.Execute is not determined."); }
        }

        // modal frame
        internal static partial class StepCompleter
        {
            internal static void Complete(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EndBlock(_Function); }
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EndBlock(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EndBlock(_Function); }
        }

        // modal frame
        internal static partial class StepFinisher
        {
            internal static void Finish(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G40(_Function); }
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G40(_Function); }
        }

        // modal frame
        internal static partial class StepMoveWriter
        {
            internal static void WriteMove(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G41(_Function); }
        }

        // texts
        internal static partial class StringArrayJoiner
        {
            internal static string Join(string[] _Parts) { return string.Concat(_Parts); }
        }

        // texts
        internal static partial class StringConcatenator
        {
            internal static string Concat(object _First, object _Second, object _Third, object _Fourth) { return string.Concat(_First, _Second, _Third, _Fourth); }
        }

        // hidden constants: forwarded to the throwing readers
        internal static partial class StringTable
        {
            internal static string ReadString(int _Id) { return StringResources.ReadString(_Id); }
            internal static string GetMessage(int _Id) { return StringResources.GetMessage(_Id); }
        }

        // modal frame
        internal static partial class TappingPreparer
        {
            internal static void Prepare(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EnableThreadingMode(_Function); }
        }

        // texts
        internal static partial class TextComparer
        {
            internal static bool AreEqual(string _First, string _Second) { return _First == _Second; }
        }

        // texts
        internal static partial class TextConcatenator
        {
            internal static string Format(object _First, object _Second, object _Third, object _Fourth) { return string.Concat(_First, _Second, _Third, _Fourth); }
            internal static string Concat(object _First, object _Second, object _Third, object _Fourth) { return string.Concat(_First, _Second, _Third, _Fourth); }
        }

        // interpretation data
        internal static partial class ThirdAxisProvider
        {
            internal static int Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.BackspindleTool(_Function); }
        }

        // G978_MultipleThreading names its helpers through the Runtime alias (read off G978_PP_MultipleThreading)
        internal static partial class ThreadModeStarter
        {
            internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EnableThreadingMode(_Function); }
        }

        // helpers whose target is not determined: they throw
        internal static partial class TokenHolder97
        {
            internal static EnumFeedMode Get(MacroFunctionBase _Function) { throw new NotSupportedException("The target of TokenHolder97.Get is not determined."); }
        }

        // modal frame
        internal static partial class ToolChangeHandler
        {
            internal static void HandleToolChange(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.CurrentToolExist(_Function); }
        }

        // interpretation data and machine structure
        internal static partial class ToolCompensationReader
        {
            internal static EnumToolCompensation Read(InterpretationDataChannel _Channel) { return _Channel.ToolCompensation; }
        }

        // interpretation data
        internal static partial class ToolLengthCalculator
        {
            internal static double CalculateToolLength(MacroFunctionBase _Function, ToolInformation _ToolInfo, string _AxisName) { return _Function.TotalToolGeometry(_ToolInfo, _AxisName); }
        }

        // interpretation data
        internal static partial class ToolNumberReader
        {
            internal static int GetCurrentToolNumber(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentToolWithoutCorrector(_Function); }
        }

        // interpretation data
        internal static partial class ToolOffsetReader
        {
            internal static int GetToolOffsetIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentToolCorrector(_Function); }
        }

        // modal frame
        internal static partial class ToolTableWriter
        {
            internal static void WriteParameter(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { MacroFunctionBase.CycleAccess.SelectTool(_Function, _ToolNumber, _GeometryNumber); }
        }

        // interpretation data
        internal static partial class UnitConverter
        {
            internal static double ConvertToUnit(MacroFunctionBase _Function, double _Degrees) { return MacroFunctionBase.CycleAccess.ConvertToRad(_Function, _Degrees); }
        }

        // interpretation data
        internal static partial class UnitFactorReader
        {
            internal static double Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.RatioCurrentTool(_Function); }
        }

        // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
        internal static partial class ValueBoxer
        {
            internal static string Box(ref int _Value) { return _Value.ToString(); }
        }

        // nullable values
        internal static partial class ValueChecker
        {
            internal static bool HasValue(ref double? _Value) { return _Value.HasValue; }
        }

        // arithmetic
        internal static partial class ValueRounder
        {
            internal static double Round(double _Value, int _Digits) { return Math.Round(_Value, _Digits); }
        }

        // interpretation data
        // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
        internal static partial class VariableReader
        {
            internal static double? Read(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.GetNullableVariableValue(_VariableNumber, _IsVariable1To33); }
            internal static double Read(MacroFunctionBase _Function, string _SpindleName) { return MacroFunctionBase.CycleAccess.CurrentSpindleSpeed(_Function, _SpindleName); }
        }

        // reports
        internal static partial class WarningReporter
        {
            internal static void Report(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { MacroFunctionBase.CycleAccess.SetWarning(_Function, _LocalizationText, _Values); }
        }

        internal static partial class ActiveToolNumberReader
        {
            internal static int Wrap(ActiveToolValue _Tool) { return global::Singletons.ActiveToolNumberReader.Wrap(_Tool); }
        }

        internal static partial class ColorPalette
        {
            internal static EnumToolCompensation GetCompensation(InterpretationDataChannel _Channel) { return global::Singletons.ColorPalette.GetCompensation(_Channel); }
        }

        internal static partial class ErrorReporter
        {
            internal static void ReportError(MacroFunctionBase _Function, string _Letter1, string _Letter2, string _Letter3, string _Letter4, string _Letter5) { global::Singletons.ErrorReporter.ReportError(_Function, _Letter1, _Letter2, _Letter3, _Letter4, _Letter5); }
        }

        internal static partial class FloorCalculator
        {
            internal static double Floor(double _Value) { return global::Singletons.FloorCalculator.Floor(_Value); }
            internal static double Calculate(double _Value) { return global::Singletons.FloorCalculator.Calculate(_Value); }
        }

        internal static partial class FunctionEndHook
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.FunctionEndHook.Run(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.FunctionEndHook.Execute(_Function); }
        }

        internal static partial class Holder21
        {
            internal static int Invoke(MacroFunctionBase _Function) { return global::Singletons.Holder21.Invoke(_Function); }
        }

        internal static partial class InstanceHolder0026
        {
            internal static double Pow(double _Value, double _Power) { return global::Singletons.InstanceHolder0026.Pow(_Value, _Power); }
        }

        internal static partial class InstanceHolder0083
        {
            internal static double Sqrt(double _Value) { return global::Singletons.InstanceHolder0083.Sqrt(_Value); }
        }

        internal static partial class InstanceHolder026
        {
            internal static void Invoke(MacroFunctionBase _Function, string _FirstAxisName, double _Value, string _SecondAxisName) { global::Singletons.InstanceHolder026.Invoke(_Function, _FirstAxisName, _Value, _SecondAxisName); }
        }

        internal static partial class InstanceHolder0495
        {
            internal static double Get(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder0495.Get(_Function); }
        }

        internal static partial class InstanceHolder0603
        {
            internal static double Invert(double _Angle) { return global::Singletons.InstanceHolder0603.Invert(_Angle); }
        }

        internal static partial class InstanceHolder073
        {
            internal static void Apply(MacroFunctionBase _Function, bool _CZPlane) { global::Singletons.InstanceHolder073.Apply(_Function, _CZPlane); }
            internal static void Invoke(MacroFunctionBase _Function, bool _CZPlane) { global::Singletons.InstanceHolder073.Invoke(_Function, _CZPlane); }
        }

        internal static partial class InstanceHolder1
        {
            internal static double Get(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder1.Get(_Function); }
        }

        internal static partial class InstanceHolder102
        {
            internal static double Cosine(double _Angle) { return global::Singletons.InstanceHolder102.Cosine(_Angle); }
        }

        internal static partial class InstanceHolder103
        {
            internal static void Move(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { global::Singletons.InstanceHolder103.Move(_Function, X, Y, Z, U, V, W, F); }
        }

        internal static partial class InstanceHolder1039
        {
            internal static void Reset(MacroFunctionBase _Function) { global::Singletons.InstanceHolder1039.Reset(_Function); }
        }

        internal static partial class InstanceHolder1105
        {
            internal static double Invoke(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder1105.Invoke(_Function); }
        }

        internal static partial class InstanceHolder11312
        {
            internal static ActiveToolValue GetActiveTool(InterpretationDataChannel _Channel) { return global::Singletons.InstanceHolder11312.GetActiveTool(_Channel); }
        }

        internal static partial class InstanceHolder1213
        {
            internal static double ConvertToUnit(MacroFunctionBase _Function, double _Degrees) { return global::Singletons.InstanceHolder1213.ConvertToUnit(_Function, _Degrees); }
        }

        internal static partial class InstanceHolder1236
        {
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.InstanceHolder1236.Execute(_Function); }
        }

        internal static partial class InstanceHolder243
        {
            internal static double GetCompensationAngle(InterpretationDataChannel _Channel) { return global::Singletons.InstanceHolder243.GetCompensationAngle(_Channel); }
        }

        internal static partial class InstanceHolder302
        {
            internal static void Apply(MacroFunctionBase _Function, double _Value, double _ToleratedError) { global::Singletons.InstanceHolder302.Apply(_Function, _Value, _ToleratedError); }
        }

        internal static partial class InstanceHolder36
        {
            internal static double GetValue(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.GetValue(_Function, _UsualName); }
        }

        internal static partial class InstanceHolder575
        {
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Apply(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Execute(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Invoke(_Function); }
        }

        internal static partial class InstanceHolder82
        {
            internal static double Round(double _Value, int _Digits) { return global::Singletons.InstanceHolder82.Round(_Value, _Digits); }
        }

        internal static partial class MotionEnder
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.MotionEnder.Run(_Function); }
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.MotionEnder.Apply(_Function); }
        }

        internal static partial class NullableComparer
        {
            internal static double GetValueOrDefault(ref double? _Value) { return global::Singletons.NullableComparer.GetValueOrDefault(ref _Value); }
        }

        internal static partial class SelfHolder0082
        {
            internal static int GetCorrector(ActiveToolValue _Tool) { return global::Singletons.SelfHolder0082.GetCorrector(_Tool); }
            internal static int Read(ActiveToolValue _Tool) { return global::Singletons.SelfHolder0082.Read(_Tool); }
        }

        internal static partial class SelfHolder0522
        {
            internal static double AdjustRadius(MacroFunctionBase _Function, double _RadValue) { return global::Singletons.SelfHolder0522.AdjustRadius(_Function, _RadValue); }
        }

        internal static partial class SelfHolder118
        {
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.SelfHolder118.Apply(_Function); }
        }

        internal static partial class Sentinel5
        {
            internal static int SelectSpindle(InterpretationDataGeneral _Data) { return global::Singletons.Sentinel5.SelectSpindle(_Data); }
        }

        internal static partial class Sentinel54
        {
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.Sentinel54.Apply(_Function); }
        }

        internal static partial class SerializerHolder
        {
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.SerializerHolder.Execute(_Function); }
        }

        internal static partial class SingletonHolder0012
        {
            internal static void Write(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { global::Singletons.SingletonHolder0012.Write(_Function, P, Q, R, S); }
        }

        internal static partial class SingletonHolder007
        {
            internal static void Apply(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { global::Singletons.SingletonHolder007.Apply(_Function, _XCPlane, _CYPlane); }
            internal static void Execute(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { global::Singletons.SingletonHolder007.Execute(_Function, _XCPlane, _CYPlane); }
            internal static void Invoke(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { global::Singletons.SingletonHolder007.Invoke(_Function, _XCPlane, _CYPlane); }
        }

        internal static partial class SingletonHolder0163
        {
            internal static Dictionary<int, InterpretationDataChannel> SelectMachine(InterpretationDataGeneral _Data) { return global::Singletons.SingletonHolder0163.SelectMachine(_Data); }
        }

        internal static partial class SingletonHolder0733
        {
            internal static InterpretationDataChannel CreateChannel(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return global::Singletons.SingletonHolder0733.CreateChannel(_Channels, _Channel); }
        }

        internal static partial class SingletonHolder0822
        {
            internal static string Format(object _First, object _Second, object _Third, object _Fourth) { return global::Singletons.SingletonHolder0822.Format(_First, _Second, _Third, _Fourth); }
        }

        internal static partial class SingletonHolder093
        {
            internal static string ResolveAxisName(MacroFunctionBase _Function, string _Name, int _Channel) { return global::Singletons.SingletonHolder093.ResolveAxisName(_Function, _Name, _Channel); }
        }

        internal static partial class SingletonHolder23
        {
            internal static double Sine(double _Angle) { return global::Singletons.SingletonHolder23.Sine(_Angle); }
            internal static double Compute(double _Angle) { return global::Singletons.SingletonHolder23.Compute(_Angle); }
        }

        internal static partial class SliderHolder
        {
            internal static void Apply(MacroFunctionBase _Function, int _Spindle, double? _C) { global::Singletons.SliderHolder.Apply(_Function, _Spindle, _C); }
        }

        internal static partial class StaticHolder0182
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { global::Singletons.StaticHolder0182.Write(_Function, X, Y, Z, C); }
        }

        internal static partial class StaticHolder056
        {
            internal static void SetSpindle(MacroFunctionBase _Function, int _Spindle, double _Speed) { global::Singletons.StaticHolder056.SetSpindle(_Function, _Spindle, _Speed); }
        }

        internal static partial class StaticHolder0592
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.StaticHolder0592.Run(_Function); }
        }

        internal static partial class StaticHolder094
        {
            internal static void SetOffset(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { global::Singletons.StaticHolder094.SetOffset(_Function, _ToolNumber, _GeometryNumber); }
        }

        internal static partial class TableHolder
        {
            internal static void WriteParameter(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { global::Singletons.TableHolder.WriteParameter(_Function, _ToolNumber, _GeometryNumber); }
        }

        internal static partial class TokenHolder92
        {
            internal static int GetAxisIndex(MacroFunctionBase _Function) { return global::Singletons.TokenHolder92.GetAxisIndex(_Function); }
        }

        internal static partial class ToolInformationLookup
        {
            internal static ToolInformation FindToolInformation(MacroFunctionBase _Function, int _ToolNumber, int _CorrectorNumber) { return global::Singletons.ToolInformationLookup.FindToolInformation(_Function, _ToolNumber, _CorrectorNumber); }
        }
    }
}
