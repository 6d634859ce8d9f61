// ServiceLocator: the helper set the machining cycles (src/Cycles/) call as ServiceLocator.X. Each helper
// forwards to the Singletons holder or InterpreterRuntime helper of the same name, or to the member its
// name, argument and result types point to. EmbeddedDataReader and StringResources forward to the
// throwing readers of the same name in Singletons.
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

namespace Obnotec.TISIS.ISOAnalyzer
{
    internal static partial class ServiceLocator
    {
        // interpretation data
        internal static partial class AxisRegisterReader
        {
            internal static double Read(MacroFunctionBase _Function, AxisRegister _AxisInfo) { return _Function.AbsoluePosition(_AxisInfo); }
        }

        // arithmetic
        internal static partial class Ferry
        {
            internal static decimal Invoke(decimal _Dividend, decimal _Divisor) { return decimal.Divide(_Dividend, _Divisor); }
        }

        // arithmetic
        internal static partial class Heath2
        {
            internal static bool Invoke(decimal _First, decimal _Second) { return _First == _Second; }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class Holder43
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Holder43.Run is not determined."); }
        }

        // arithmetic
        internal static partial class InstanceHolder0324
        {
            internal static double Evaluate(double _Value) { return Math.Acos(_Value); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class InstanceHolder0455
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder0455.Run is not determined."); }
        }

        // arithmetic
        internal static partial class InstanceHolder0586
        {
            internal static decimal Invoke(int _Value) { return new decimal(_Value); }
        }

        // interpretation data
        internal static partial class InstanceHolder1242
        {
            internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ColletTypeOp(_Function); }
        }

        // arithmetic
        internal static partial class InstanceHolder1252
        {
            internal static decimal Invoke(decimal _Value) { return decimal.Truncate(_Value); }
        }

        // function instances
        internal static partial class InstanceHolder24
        {
            internal static G981_PP_LateralMillingCycle Create() { return new G981_PP_LateralMillingCycle(); }
        }

        // function instances
        internal static partial class InstanceHolder347
        {
            internal static G975_ExternalHelicoidalMillingCycle Invoke() { return new G975_ExternalHelicoidalMillingCycle(); }
        }

        // arithmetic
        internal static partial class InstanceHolder556
        {
            internal static int Invoke(decimal _Value) { return decimal.ToInt32(_Value); }
        }

        // arithmetic
        internal static partial class JobHolder
        {
            internal static double Compute(double _Value) { return Math.Round(_Value); }
        }

        // function instances
        internal static partial class SelfHolder017
        {
            internal static G956_HelicoidalGearHobbing Create() { return new G956_HelicoidalGearHobbing(); }
        }

        // modal frame
        internal static partial class SelfHolder062
        {
            internal static void Configure(MacroFunctionBase _Function, bool _CheckAxisX, bool _CheckAxisY, bool _CheckAxisZ, bool _CheckAxisC) { MacroFunctionBase.CycleAccess.CheckPresenceAxis(_Function, _CheckAxisX, _CheckAxisY, _CheckAxisZ, _CheckAxisC); }
            internal static void Invoke(MacroFunctionBase _Function, bool _CheckAxisX, bool _CheckAxisY, bool _CheckAxisZ, bool _CheckAxisC) { MacroFunctionBase.CycleAccess.CheckPresenceAxis(_Function, _CheckAxisX, _CheckAxisY, _CheckAxisZ, _CheckAxisC); }
            internal static void SetAxisFlags(MacroFunctionBase _Function, bool _CheckAxisX, bool _CheckAxisY, bool _CheckAxisZ, bool _CheckAxisC) { MacroFunctionBase.CycleAccess.CheckPresenceAxis(_Function, _CheckAxisX, _CheckAxisY, _CheckAxisZ, _CheckAxisC); }
        }

        // helpers whose target is not determined: they throw
        internal static partial class SelfHolder110
        {
            internal static double GetDefaultAngle(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SelfHolder110.GetDefaultAngle is not determined."); }
        }

        // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
        internal static partial class SelfHolder120
        {
            internal static void Run(MacroFunctionBase _Function, int? M, double? S) { MacroFunctionBase.CycleAccess.SetConstantSurfaceSpeedOff(_Function, M, S); }
        }

        // texts
        internal static partial class SingletonHolder0212
        {
            internal static int GetLength(string _Text) { return _Text.Length; }
            internal static int Parse(string _Text) { return int.Parse(_Text); }
        }

        // interpretation data
        internal static partial class SingletonHolder027
        {
            internal static double GetToolOffset(ToolInformation _ToolInfo) { return _ToolInfo.Radius; }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class SingletonHolder0272
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder0272.Run is not determined."); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class SingletonHolder0383
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder0383.Run is not determined."); }
        }

        // function instances
        internal static partial class SingletonHolder072
        {
            internal static G972_KerfTurning Create() { return new G972_KerfTurning(); }
        }

        // interpretation data
        internal static partial class SingletonHolder119
        {
            internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        }

        // tuples
        internal static partial class StaticHolder006
        {
            internal static Tuple<double, double, double, double> Create(double _Item1, double _Item2, double _Item3, double _Item4) { return Tuple.Create(_Item1, _Item2, _Item3, _Item4); }
        }

        // tuples
        internal static partial class StaticHolder0062
        {
            internal static Tuple<double, double> Create(double _Item1, double _Item2) { return Tuple.Create(_Item1, _Item2); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class StaticHolder053
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder053.Run is not determined."); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class StaticHolder0552
        {
            internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0552.Run is not determined."); }
        }

        // arithmetic
        internal static partial class ThreadPoolHolder
        {
            internal static int Invoke(decimal _Value) { return decimal.ToInt32(_Value); }
        }

        // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
        internal static partial class TokenHolder102
        {
            internal static void Execute(MacroFunctionBase _Function) { throw new NotSupportedException("The target of TokenHolder102.Execute is not determined."); }
        }

        // tuples
        internal static partial class TupleItemReader1
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item1; }
        }

        // tuples
        internal static partial class TupleItemReader3
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item3; }
        }

        internal static partial class ActiveToolNumberReader
        {
            internal static int Wrap(ActiveToolValue _Tool) { return global::Singletons.ActiveToolNumberReader.Wrap(_Tool); }
        }

        internal static partial class Canyon
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.Canyon.Run(_Function); }
        }

        internal static partial class ColorPalette
        {
            internal static EnumToolCompensation GetCompensation(InterpretationDataChannel _Channel) { return global::Singletons.ColorPalette.GetCompensation(_Channel); }
        }

        internal static partial class Comparison
        {
            internal static bool Check(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return global::Singletons.Comparison.Check(_Data, _VariableNumber, _IsVariable1To33); }
        }

        internal static partial class EmbeddedDataReader
        {
            internal static int ReadInt32(int _Offset) { return global::Singletons.EmbeddedDataReader.ReadInt32(_Offset); }
            internal static double ReadDouble(int _Offset) { return global::Singletons.EmbeddedDataReader.ReadDouble(_Offset); }
            internal static int GetInt(int _Offset) { return global::Singletons.EmbeddedDataReader.GetInt(_Offset); }
            internal static double GetDouble(int _Offset) { return global::Singletons.EmbeddedDataReader.GetDouble(_Offset); }
        }

        internal static partial class ErrorReporter
        {
            internal static void ReportError(MacroFunctionBase _Function, string _Letter1, string _Letter2, string _Letter3, string _Letter4, string _Letter5) { global::Singletons.ErrorReporter.ReportError(_Function, _Letter1, _Letter2, _Letter3, _Letter4, _Letter5); }
        }

        internal static partial class FloorCalculator
        {
            internal static double Floor(double _Value) { return global::Singletons.FloorCalculator.Floor(_Value); }
            internal static double Calculate(double _Value) { return global::Singletons.FloorCalculator.Calculate(_Value); }
            internal static double Invoke(double _Value) { return global::Singletons.FloorCalculator.Invoke(_Value); }
        }

        internal static partial class FunctionEndHook
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.FunctionEndHook.Run(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.FunctionEndHook.Execute(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.FunctionEndHook.Invoke(_Function); }
        }

        internal static partial class Holder109
        {
            internal static double GetValue(InterpretationDataGeneral _Data) { return global::Singletons.Holder109.GetValue(_Data); }
        }

        internal static partial class Holder53
        {
            internal static void Report(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { global::Singletons.Holder53.Report(_Function, _LocalizationText, _Values); }
        }

        internal static partial class InstanceHolder0026
        {
            internal static double Evaluate(double _Value, double _Power) { return global::Singletons.InstanceHolder0026.Evaluate(_Value, _Power); }
        }

        internal static partial class InstanceHolder0083
        {
            internal static double Compute(double _Value) { return global::Singletons.InstanceHolder0083.Compute(_Value); }
            internal static double Calculate(double _Value) { return global::Singletons.InstanceHolder0083.Calculate(_Value); }
            internal static double Evaluate(double _Value) { return global::Singletons.InstanceHolder0083.Evaluate(_Value); }
        }

        internal static partial class InstanceHolder0095
        {
            internal static int GetStart(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder0095.GetStart(_Function); }
        }

        internal static partial class InstanceHolder0392
        {
            internal static InterpretationDataGeneral GetContext(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder0392.GetContext(_Function); }
        }

        internal static partial class InstanceHolder0495
        {
            internal static double Read(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder0495.Read(_Function); }
        }

        internal static partial class InstanceHolder0502
        {
            internal static void Handle(MacroFunctionBase _Function) { global::Singletons.InstanceHolder0502.Handle(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.InstanceHolder0502.Invoke(_Function); }
        }

        internal static partial class InstanceHolder0511
        {
            internal static VariableValue CreateValue(int _LocalNumber, double _Value) { return global::Singletons.InstanceHolder0511.CreateValue(_LocalNumber, _Value); }
        }

        internal static partial class InstanceHolder0574
        {
            internal static AxisRegister FindAxisRegister(MacroFunctionBase _Function, string _AxisName) { return global::Singletons.InstanceHolder0574.FindAxisRegister(_Function, _AxisName); }
        }

        internal static partial class InstanceHolder0603
        {
            internal static double Invert(double _Angle) { return global::Singletons.InstanceHolder0603.Invert(_Angle); }
        }

        internal static partial class InstanceHolder073
        {
            internal static void Apply(MacroFunctionBase _Function, bool _CZPlane) { global::Singletons.InstanceHolder073.Apply(_Function, _CZPlane); }
        }

        internal static partial class InstanceHolder0792
        {
            internal static void Apply(MacroFunctionBase _Function, int _Code, double? _Delay) { global::Singletons.InstanceHolder0792.Apply(_Function, _Code, _Delay); }
            internal static void Execute(MacroFunctionBase _Function, int _Code, double? _Delay) { global::Singletons.InstanceHolder0792.Execute(_Function, _Code, _Delay); }
        }

        internal static partial class InstanceHolder0994
        {
            internal static void SetValue(MacroFunctionBase _Function, int _FirstCode, int _SecondCode, int _ThirdCode, double? _Delay) { global::Singletons.InstanceHolder0994.SetValue(_Function, _FirstCode, _SecondCode, _ThirdCode, _Delay); }
        }

        internal static partial class InstanceHolder1
        {
            internal static double GetValue(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder1.GetValue(_Function); }
        }

        internal static partial class InstanceHolder10
        {
            internal static string Box(ref int _Value) { return global::Singletons.InstanceHolder10.Box(ref _Value); }
        }

        internal static partial class InstanceHolder1006
        {
            internal static List<object> CreateList() { return global::Singletons.InstanceHolder1006.CreateList(); }
        }

        internal static partial class InstanceHolder102
        {
            internal static double Cosine(double _Angle) { return global::Singletons.InstanceHolder102.Cosine(_Angle); }
        }

        internal static partial class InstanceHolder103
        {
            internal static void WriteThread(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { global::Singletons.InstanceHolder103.WriteThread(_Function, X, Y, Z, U, V, W, F); }
        }

        internal static partial class InstanceHolder1039
        {
            internal static void Reset(MacroFunctionBase _Function) { global::Singletons.InstanceHolder1039.Reset(_Function); }
        }

        internal static partial class InstanceHolder111
        {
            internal static double ReadSpindleValue(MacroFunctionBase _Function, SpindleRegister _SpindleInfo) { return global::Singletons.InstanceHolder111.ReadSpindleValue(_Function, _SpindleInfo); }
        }

        internal static partial class InstanceHolder11312
        {
            internal static ActiveToolValue GetActiveTool(InterpretationDataChannel _Channel) { return global::Singletons.InstanceHolder11312.GetActiveTool(_Channel); }
        }

        internal static partial class InstanceHolder1137
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return global::Singletons.InstanceHolder1137.Get(_Tuple); }
        }

        internal static partial class InstanceHolder1153
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid) { global::Singletons.InstanceHolder1153.Write(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
        }

        internal static partial class InstanceHolder1175
        {
            internal static void WriteMove(MacroFunctionBase _Function) { global::Singletons.InstanceHolder1175.WriteMove(_Function); }
        }

        internal static partial class InstanceHolder1198
        {
            internal static void Invoke(MacroFunctionBase _Function, ref double _Value, string _Letter, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { global::Singletons.InstanceHolder1198.Invoke(_Function, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue); }
        }

        internal static partial class InstanceHolder1213
        {
            internal static double ConvertToUnit(MacroFunctionBase _Function, double _Degrees) { return global::Singletons.InstanceHolder1213.ConvertToUnit(_Function, _Degrees); }
        }

        internal static partial class InstanceHolder243
        {
            internal static double GetCompensationAngle(InterpretationDataChannel _Channel) { return global::Singletons.InstanceHolder243.GetCompensationAngle(_Channel); }
        }

        internal static partial class InstanceHolder302
        {
            internal static void Check(MacroFunctionBase _Function, double _Value, double _ToleratedError) { global::Singletons.InstanceHolder302.Check(_Function, _Value, _ToleratedError); }
            internal static void Write(MacroFunctionBase _Function, double _Value, double _ToleratedError) { global::Singletons.InstanceHolder302.Write(_Function, _Value, _ToleratedError); }
        }

        internal static partial class InstanceHolder36
        {
            internal static double GetValue(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.GetValue(_Function, _UsualName); }
            internal static double Invoke(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.Invoke(_Function, _UsualName); }
            internal static double Read(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.Read(_Function, _UsualName); }
            internal static double ReadParameter(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.ReadParameter(_Function, _UsualName); }
            internal static double ReadPosition(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.ReadPosition(_Function, _UsualName); }
            internal static double GetParameterValue(MacroFunctionBase _Function, string _UsualName) { return global::Singletons.InstanceHolder36.GetParameterValue(_Function, _UsualName); }
        }

        internal static partial class InstanceHolder374
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.InstanceHolder374.Run(_Function); }
        }

        internal static partial class InstanceHolder416
        {
            internal static void Finish(MacroFunctionBase _Function) { global::Singletons.InstanceHolder416.Finish(_Function); }
        }

        internal static partial class InstanceHolder466
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, string RotaryAxisName) { global::Singletons.InstanceHolder466.Write(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxisName); }
        }

        internal static partial class InstanceHolder57
        {
            internal static bool HasOptions(MacroFunctionBase _Function) { return global::Singletons.InstanceHolder57.HasOptions(_Function); }
        }

        internal static partial class InstanceHolder575
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Run(_Function); }
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Apply(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Execute(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.InstanceHolder575.Invoke(_Function); }
        }

        internal static partial class InstanceHolder662
        {
            internal static SpindleRegister FindSpindleRegister(MacroFunctionBase _Function, string _SpindleName) { return global::Singletons.InstanceHolder662.FindSpindleRegister(_Function, _SpindleName); }
        }

        internal static partial class InstanceHolder726
        {
            internal static void Add(InterpretationDataGeneral _Data, VariableValue _Value) { global::Singletons.InstanceHolder726.Add(_Data, _Value); }
        }

        internal static partial class InstanceHolder764
        {
            internal static void SetFlag(MacroFunctionBase _Function, bool _ZCPlane) { global::Singletons.InstanceHolder764.SetFlag(_Function, _ZCPlane); }
        }

        internal static partial class InstanceHolder82
        {
            internal static double Round(double _Value, int _Digits) { return global::Singletons.InstanceHolder82.Round(_Value, _Digits); }
            internal static double Invoke(double _Value, int _Digits) { return global::Singletons.InstanceHolder82.Invoke(_Value, _Digits); }
            internal static double Calculate(double _Value, int _Digits) { return global::Singletons.InstanceHolder82.Calculate(_Value, _Digits); }
        }

        internal static partial class InstanceHolder843
        {
            internal static void StoreValue(InterpretationDataGeneral _Data, int _VariableId, double _Value) { global::Singletons.InstanceHolder843.StoreValue(_Data, _VariableId, _Value); }
        }

        internal static partial class InstanceHolder872
        {
            internal static double Get(Tuple<double, double, double, double> _Tuple) { return global::Singletons.InstanceHolder872.Get(_Tuple); }
        }

        internal static partial class InstanceHolder953
        {
            internal static void Apply(MacroFunctionBase _Function, int _Spindle, double _Speed) { global::Singletons.InstanceHolder953.Apply(_Function, _Spindle, _Speed); }
            internal static void Invoke(MacroFunctionBase _Function, int _Spindle, double _Speed) { global::Singletons.InstanceHolder953.Invoke(_Function, _Spindle, _Speed); }
        }

        internal static partial class Larch
        {
            internal static void Shift(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { global::Singletons.Larch.Shift(_Function, X, Y, Z, C); }
        }

        internal static partial class MachineStateChecker
        {
            internal static int GetState(MacroFunctionBase _Function) { return global::Singletons.MachineStateChecker.GetState(_Function); }
        }

        internal static partial class MapperHolder
        {
            internal static void Add(List<object> _List, object _Value) { global::Singletons.MapperHolder.Add(_List, _Value); }
        }

        internal static partial class MotionEnder
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.MotionEnder.Run(_Function); }
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.MotionEnder.Apply(_Function); }
            internal static void End(MacroFunctionBase _Function) { global::Singletons.MotionEnder.End(_Function); }
        }

        internal static partial class NullableComparer
        {
            internal static double GetValueOrDefault(ref double? _Value) { return global::Singletons.NullableComparer.GetValueOrDefault(ref _Value); }
        }

        internal static partial class ParameterReader
        {
            internal static void Apply(MacroFunctionBase _Function, ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { global::Singletons.ParameterReader.Apply(_Function, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue); }
        }

        internal static partial class PenRack
        {
            internal static double Abs(double _Value) { return global::Singletons.PenRack.Abs(_Value); }
        }

        internal static partial class PromiseHolder
        {
            internal static void Apply(MacroFunctionBase _Function, int _FeedMode) { global::Singletons.PromiseHolder.Apply(_Function, _FeedMode); }
            internal static void Invoke(MacroFunctionBase _Function, int _FeedMode) { global::Singletons.PromiseHolder.Invoke(_Function, _FeedMode); }
        }

        internal static partial class QueueHolder
        {
            internal static double Evaluate(InterpretationDataGeneral _Data, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33) { return global::Singletons.QueueHolder.Evaluate(_Data, _VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33); }
        }

        internal static partial class Registry
        {
            internal static void Complete(MacroFunctionBase _Function) { global::Singletons.Registry.Complete(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.Registry.Invoke(_Function); }
        }

        internal static partial class SelfHolder0082
        {
            internal static int Read(ActiveToolValue _Tool) { return global::Singletons.SelfHolder0082.Read(_Tool); }
            internal static int GetCorrectorNumber(ActiveToolValue _Tool) { return global::Singletons.SelfHolder0082.GetCorrectorNumber(_Tool); }
        }

        internal static partial class SelfHolder0242
        {
            internal static void Invoke(MacroFunctionBase _Function, double? _Time) { global::Singletons.SelfHolder0242.Invoke(_Function, _Time); }
        }

        internal static partial class SelfHolder0522
        {
            internal static double AdjustRadius(MacroFunctionBase _Function, double _RadValue) { return global::Singletons.SelfHolder0522.AdjustRadius(_Function, _RadValue); }
        }

        internal static partial class SelfHolder0612
        {
            internal static double Get(Tuple<double, double> _Point) { return global::Singletons.SelfHolder0612.Get(_Point); }
        }

        internal static partial class SelfHolder0632
        {
            internal static int GetCurrentToolNumber(MacroFunctionBase _Function) { return global::Singletons.SelfHolder0632.GetCurrentToolNumber(_Function); }
        }

        internal static partial class SelfHolder081
        {
            internal static void Run(MacroFunctionBase _Function, int _StartStopThrust, double _DistanceThrust, int _FeedThrust, int _TorqueThrust, double _DwellForStartStopThrust, bool _MechanicalSynchronizationAuthorized) { global::Singletons.SelfHolder081.Run(_Function, _StartStopThrust, _DistanceThrust, _FeedThrust, _TorqueThrust, _DwellForStartStopThrust, _MechanicalSynchronizationAuthorized); }
        }

        internal static partial class SelfHolder118
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.SelfHolder118.Run(_Function); }
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.SelfHolder118.Apply(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.SelfHolder118.Execute(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.SelfHolder118.Invoke(_Function); }
        }

        internal static partial class SelfInstanceHolder012
        {
            internal static string Concat(object _First, object _Second, object _Third) { return global::Singletons.SelfInstanceHolder012.Concat(_First, _Second, _Third); }
        }

        internal static partial class SelfInstanceHolder034
        {
            internal static double? ReadVariable(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return global::Singletons.SelfInstanceHolder034.ReadVariable(_Data, _VariableNumber, _IsVariable1To33); }
            internal static double? GetValue(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return global::Singletons.SelfInstanceHolder034.GetValue(_Data, _VariableNumber, _IsVariable1To33); }
        }

        internal static partial class SelfInstanceHolder093
        {
            internal static bool IsParameterPresent(MacroFunctionBase _Function, string _ParameterName) { return global::Singletons.SelfInstanceHolder093.IsParameterPresent(_Function, _ParameterName); }
        }

        internal static partial class Sentinel114
        {
            internal static void Assign(ref double? _Target, double _Value) { global::Singletons.Sentinel114.Assign(ref _Target, _Value); }
        }

        internal static partial class Sentinel5
        {
            internal static int SelectSpindle(InterpretationDataGeneral _Data) { return global::Singletons.Sentinel5.SelectSpindle(_Data); }
        }

        internal static partial class Sentinel54
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.Sentinel54.Run(_Function); }
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.Sentinel54.Apply(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.Sentinel54.Execute(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.Sentinel54.Invoke(_Function); }
        }

        internal static partial class SerializerHolder
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.SerializerHolder.Run(_Function); }
            internal static void Apply(MacroFunctionBase _Function) { global::Singletons.SerializerHolder.Apply(_Function); }
            internal static void Execute(MacroFunctionBase _Function) { global::Singletons.SerializerHolder.Execute(_Function); }
            internal static void Invoke(MacroFunctionBase _Function) { global::Singletons.SerializerHolder.Invoke(_Function); }
        }

        internal static partial class Session
        {
            internal static double GetValue(ref double? _Value) { return global::Singletons.Session.GetValue(ref _Value); }
        }

        internal static partial class SingletonHolder0012
        {
            internal static void Execute(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { global::Singletons.SingletonHolder0012.Execute(_Function, P, Q, R, S); }
            internal static void Synchronize(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { global::Singletons.SingletonHolder0012.Synchronize(_Function, P, Q, R, S); }
        }

        internal static partial class SingletonHolder0013
        {
            internal static double Get(Tuple<double, double> _Point) { return global::Singletons.SingletonHolder0013.Get(_Point); }
        }

        internal static partial class SingletonHolder007
        {
            internal static void Apply(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { global::Singletons.SingletonHolder007.Apply(_Function, _XCPlane, _CYPlane); }
            internal static void Invoke(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { global::Singletons.SingletonHolder007.Invoke(_Function, _XCPlane, _CYPlane); }
            internal static void Set(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { global::Singletons.SingletonHolder007.Set(_Function, _XCPlane, _CYPlane); }
        }

        internal static partial class SingletonHolder0163
        {
            internal static Dictionary<int, InterpretationDataChannel> SelectMachine(InterpretationDataGeneral _Data) { return global::Singletons.SingletonHolder0163.SelectMachine(_Data); }
        }

        internal static partial class SingletonHolder0444
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, string RotaryAxisName) { global::Singletons.SingletonHolder0444.Write(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxisName); }
        }

        internal static partial class SingletonHolder0645
        {
            internal static double GetDefault(MacroFunctionBase _Function) { return global::Singletons.SingletonHolder0645.GetDefault(_Function); }
        }

        internal static partial class SingletonHolder0703
        {
            internal static void HandleToolChange(MacroFunctionBase _Function) { global::Singletons.SingletonHolder0703.HandleToolChange(_Function); }
        }

        internal static partial class SingletonHolder0733
        {
            internal static InterpretationDataChannel CreateChannel(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return global::Singletons.SingletonHolder0733.CreateChannel(_Channels, _Channel); }
        }

        internal static partial class SingletonHolder0822
        {
            internal static string Format(object _First, object _Second, object _Third, object _Fourth) { return global::Singletons.SingletonHolder0822.Format(_First, _Second, _Third, _Fourth); }
        }

        internal static partial class SingletonHolder0873
        {
            internal static void Prepare(MacroFunctionBase _Function) { global::Singletons.SingletonHolder0873.Prepare(_Function); }
        }

        internal static partial class SingletonHolder093
        {
            internal static string ResolveAxisName(MacroFunctionBase _Function, string _Name, int _Channel) { return global::Singletons.SingletonHolder093.ResolveAxisName(_Function, _Name, _Channel); }
        }

        internal static partial class SingletonHolder0945
        {
            internal static Tuple<int, Axis> FindAxis(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return global::Singletons.SingletonHolder0945.FindAxis(_Data, _Channel, _Direction); }
            internal static Tuple<int, Axis> Invoke(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return global::Singletons.SingletonHolder0945.Invoke(_Data, _Channel, _Direction); }
            internal static Tuple<int, Axis> GetAxis(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return global::Singletons.SingletonHolder0945.GetAxis(_Data, _Channel, _Direction); }
            internal static Tuple<int, Axis> Resolve(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return global::Singletons.SingletonHolder0945.Resolve(_Data, _Channel, _Direction); }
        }

        internal static partial class SingletonHolder0985
        {
            internal static void Set(MacroFunctionBase _Function, int _Spindle) { global::Singletons.SingletonHolder0985.Set(_Function, _Spindle); }
            internal static void Invoke(MacroFunctionBase _Function, int _Spindle) { global::Singletons.SingletonHolder0985.Invoke(_Function, _Spindle); }
        }

        internal static partial class SingletonHolder1002
        {
            internal static string Box(ref double _Value) { return global::Singletons.SingletonHolder1002.Box(ref _Value); }
        }

        internal static partial class SingletonHolder1013
        {
            internal static void Assign(ref int? _Target, int _Value) { global::Singletons.SingletonHolder1013.Assign(ref _Target, _Value); }
        }

        internal static partial class SingletonHolder1074
        {
            internal static string Format(object _First, object _Second) { return global::Singletons.SingletonHolder1074.Format(_First, _Second); }
        }

        internal static partial class SingletonHolder1083
        {
            internal static int GetToolOffsetIndex(MacroFunctionBase _Function) { return global::Singletons.SingletonHolder1083.GetToolOffsetIndex(_Function); }
        }

        internal static partial class SingletonHolder121
        {
            internal static double ToDegrees(double _Ratio) { return global::Singletons.SingletonHolder121.ToDegrees(_Ratio); }
        }

        internal static partial class SingletonHolder122
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid) { global::Singletons.SingletonHolder122.Write(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
        }

        internal static partial class SingletonHolder1224
        {
            internal static double Round(double _Value) { return global::Singletons.SingletonHolder1224.Round(_Value); }
        }

        internal static partial class SingletonHolder15
        {
            internal static double CalculateToolLength(MacroFunctionBase _Function, ToolInformation _ToolInfo, string _AxisName) { return global::Singletons.SingletonHolder15.CalculateToolLength(_Function, _ToolInfo, _AxisName); }
        }

        internal static partial class SingletonHolder23
        {
            internal static double Sine(double _Angle) { return global::Singletons.SingletonHolder23.Sine(_Angle); }
            internal static double Calculate(double _Angle) { return global::Singletons.SingletonHolder23.Calculate(_Angle); }
            internal static double Evaluate(double _Angle) { return global::Singletons.SingletonHolder23.Evaluate(_Angle); }
        }

        internal static partial class SliderHolder
        {
            internal static void Apply(MacroFunctionBase _Function, int _Spindle, double? _C) { global::Singletons.SliderHolder.Apply(_Function, _Spindle, _C); }
            internal static void Invoke(MacroFunctionBase _Function, int _Spindle, double? _C) { global::Singletons.SliderHolder.Invoke(_Function, _Spindle, _C); }
        }

        internal static partial class StaticHolder004
        {
            internal static bool HasValue(ref double? _Value) { return global::Singletons.StaticHolder004.HasValue(ref _Value); }
        }

        internal static partial class StaticHolder0182
        {
            internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { global::Singletons.StaticHolder0182.Write(_Function, X, Y, Z, C); }
        }

        internal static partial class StaticHolder026
        {
            internal static int Read(MacroFunctionBase _Function) { return global::Singletons.StaticHolder026.Read(_Function); }
            internal static int GetSpindleNumber(MacroFunctionBase _Function) { return global::Singletons.StaticHolder026.GetSpindleNumber(_Function); }
            internal static int Get(MacroFunctionBase _Function) { return global::Singletons.StaticHolder026.Get(_Function); }
            internal static int ReadSpindleIndex(MacroFunctionBase _Function) { return global::Singletons.StaticHolder026.ReadSpindleIndex(_Function); }
            internal static int ReadCode(MacroFunctionBase _Function) { return global::Singletons.StaticHolder026.ReadCode(_Function); }
        }

        internal static partial class StaticHolder0542
        {
            internal static void WriteMove(MacroFunctionBase _Function) { global::Singletons.StaticHolder0542.WriteMove(_Function); }
        }

        internal static partial class StaticHolder056
        {
            internal static void SetSpindle(MacroFunctionBase _Function, int _Spindle, double _Speed) { global::Singletons.StaticHolder056.SetSpindle(_Function, _Spindle, _Speed); }
        }

        internal static partial class StaticHolder0592
        {
            internal static void Cancel(MacroFunctionBase _Function) { global::Singletons.StaticHolder0592.Cancel(_Function); }
            internal static void Release(MacroFunctionBase _Function) { global::Singletons.StaticHolder0592.Release(_Function); }
        }

        internal static partial class StaticHolder0662
        {
            internal static int GetEnd(MacroFunctionBase _Function) { return global::Singletons.StaticHolder0662.GetEnd(_Function); }
        }

        internal static partial class StaticHolder094
        {
            internal static void SetOffset(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { global::Singletons.StaticHolder094.SetOffset(_Function, _ToolNumber, _GeometryNumber); }
        }

        internal static partial class StringResources
        {
            internal static string ReadString(int _Id) { return global::Singletons.StringResources.ReadString(_Id); }
            internal static string GetMessage(int _Id) { return global::Singletons.StringResources.GetMessage(_Id); }
        }

        internal static partial class TableHolder
        {
            internal static void WriteParameter(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { global::Singletons.TableHolder.WriteParameter(_Function, _ToolNumber, _GeometryNumber); }
        }

        internal static partial class TokenHolder17
        {
            internal static void SetStatus(MacroFunctionBase _Function, int _FirstCode, int _SecondCode, double? _Delay) { global::Singletons.TokenHolder17.SetStatus(_Function, _FirstCode, _SecondCode, _Delay); }
        }

        internal static partial class TokenHolder50
        {
            internal static void Run(MacroFunctionBase _Function) { global::Singletons.TokenHolder50.Run(_Function); }
        }

        internal static partial class TokenHolder92
        {
            internal static int GetAxisIndex(MacroFunctionBase _Function) { return global::Singletons.TokenHolder92.GetAxisIndex(_Function); }
        }

        internal static partial class ToolHolder
        {
            internal static double ReadAxisPosition(MacroFunctionBase _Function, AxisRegister _AxisInfo) { return global::Singletons.ToolHolder.ReadAxisPosition(_Function, _AxisInfo); }
        }

        internal static partial class ToolInformationLookup
        {
            internal static ToolInformation FindToolInformation(MacroFunctionBase _Function, int _ToolNumber, int _CorrectorNumber) { return global::Singletons.ToolInformationLookup.FindToolInformation(_Function, _ToolNumber, _CorrectorNumber); }
        }

        internal static partial class WarehouseBins
        {
            internal static void Initialize(SimpleFunction _Function, CodeElement _CodeElement) { global::Singletons.WarehouseBins.Initialize(_Function, _CodeElement); }
        }
    }
}
