// Forwarding holders that the machining cycles (src/Cycles/) call in namespace Singletons, written from
// their call sites: each forwards to the member its name, argument and result types point to (the
// macro's own members through MacroFunctionBase.CycleAccess, the interpretation data, System.Math). Where
// a holder's target was read off a parallel cycle (the plain and the _PP variant of one cycle, or the
// clear-text HexaLobeMillingCycle next to G962), the comment above the holder says so. The hidden constants and
// strings stay behind the throwing readers EmbeddedDataReader and StringResources.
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

namespace Singletons
{
    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class ActionAxisListSetter
    {
        internal static void SetAxisList(AxisSwitchAction _Action, List<Axis> _Axes) { _Action.Axes = _Axes; }
    }

    // interpretation data
    internal static partial class ActiveToolNumberReader
    {
        internal static int Wrap(ActiveToolValue _Tool) { return _Tool.ActiveToolNumber; }
    }

    // helpers whose target is not determined: they throw
    internal static partial class AxisFromValueGetter
    {
        internal static Axis GetFirstFeedrateAxis(ToolInformation _ToolInfo) { throw new NotSupportedException("The target of AxisFromValueGetter.GetFirstFeedrateAxis is not determined."); }
    }

    // interpretation data
    internal static partial class AxisLookup
    {
        internal static Tuple<int, Axis> FindAxis(InterpretationDataChannel _Channel, string _UsualName) { return _Channel.SearchChannelAxis(_UsualName); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class AxisRegisterValidator
    {
        internal static bool TestInterpolationTypeMustReturnVector(MacroFunctionBase _Function, Axis _Axis) { throw new NotSupportedException("The target of AxisRegisterValidator.TestInterpolationTypeMustReturnVector is not determined."); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class Beacon
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Beacon.Invoke is not determined."); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class Bridle
    {
        internal static MachineDefinition Execute(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of Bridle.Execute is not determined."); }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class Canyon
    {
        internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Canyon.Run is not determined."); }
        internal static void Execute(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Canyon.Execute is not determined."); }
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Canyon.Invoke is not determined."); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class ChannelCurrent
    {
        internal static KeyValuePair<int, Channel> GetCurrentChannel(IEnumerator<KeyValuePair<int, Channel>> _Channels) { return _Channels.Current; }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class Cinder2
    {
        internal static Channel GetValueRef(ref KeyValuePair<int, Channel> _Channel) { return _Channel.Value; }
    }

    // interpretation data
    internal static partial class ColorPalette
    {
        internal static EnumToolCompensation GetCompensation(InterpretationDataChannel _Channel) { return _Channel.ToolCompensation; }
    }

    // interpretation data
    internal static partial class Comparison
    {
        internal static bool Check(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.VariableExists(_VariableNumber, _IsVariable1To33); }
        internal static bool Compare(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.VariableExists(_VariableNumber, _IsVariable1To33); }
        internal static bool Execute(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.VariableExists(_VariableNumber, _IsVariable1To33); }
        internal static bool IsActive(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.VariableExists(_VariableNumber, _IsVariable1To33); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class ConfirmationWaiter
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of ConfirmationWaiter.Invoke is not determined."); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class ContextKeeper
    {
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PushModalState(_Function); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class CurrentUnitProvider
    {
        internal static double GetUnitFactor(MacroFunctionBase _Function) { throw new NotSupportedException("The target of CurrentUnitProvider.GetUnitFactor is not determined."); }
        internal static double GetValue(MacroFunctionBase _Function) { throw new NotSupportedException("The target of CurrentUnitProvider.GetValue is not determined."); }
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of CurrentUnitProvider.Invoke is not determined."); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class DoubleSource
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of DoubleSource.Invoke is not determined."); }
    }

    // reports
    internal static partial class ErrorReporter
    {
        internal static void ReportError(MacroFunctionBase _Function, string _Letter1, string _Letter2, string _Letter3, string _Letter4, string _Letter5) { MacroFunctionBase.CycleAccess.IncompatibilityBetweenArguments(_Function, _Letter1, _Letter2, _Letter3, _Letter4, _Letter5); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class FieldHolder
    {
        internal static double GetValue(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of FieldHolder.GetValue is not determined."); }
        internal static double Invoke(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of FieldHolder.Invoke is not determined."); }
    }

    // arithmetic
    internal static partial class FloorCalculator
    {
        internal static double Floor(double _Value) { return Math.Floor(_Value); }
        internal static double Calculate(double _Value) { return Math.Floor(_Value); }
        internal static double Invoke(double _Value) { return Math.Floor(_Value); }
    }

    // modal frame
    internal static partial class FunctionEndHook
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PopModalState_PP(_Function); }
        internal static void Execute(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PopModalState_PP(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PopModalState_PP(_Function); }
        internal static void Complete(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PopModalState_PP(_Function); }
    }

    // macro members
    internal static partial class Gorge
    {
        internal static void Invoke(MacroFunctionBase _Function, int _GuidebushState) { _Function.AdjustGuidebush(_GuidebushState); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class Holder109
    {
        internal static double GetValue(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of Holder109.GetValue is not determined."); }
        internal static double Invoke(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of Holder109.Invoke is not determined."); }
    }

    // interpretation data
    internal static partial class Holder21
    {
        internal static int Invoke(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ChannelNumber(_Function); }
        internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ChannelNumber(_Function); }
        internal static int GetChannelNumber(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ChannelNumber(_Function); }
    }

    // interpretation data
    internal static partial class Holder31
    {
        internal static int Wrap(int _Value) { return Math.Abs(_Value); }
    }

    // reports
    internal static partial class Holder53
    {
        internal static void Report(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { MacroFunctionBase.CycleAccess.SetWarning(_Function, _LocalizationText, _Values); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class Holder59
    {
        internal static double Invoke(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of Holder59.Invoke is not determined."); }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class Holder66
    {
        internal static void Complete(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Holder66.Complete is not determined."); }
    }

    // interpretation data
    internal static partial class Holder78
    {
        internal static int WrapSpindle(MacroFunctionBase _Function, double _Value) { return MacroFunctionBase.CycleAccess.SecondMCode(_Function, _Value); }
    }

    // arithmetic
    internal static partial class InstanceHolder0026
    {
        internal static double Pow(double _Value, double _Power) { return Math.Pow(_Value, _Power); }
        internal static double Evaluate(double _Value, double _Power) { return Math.Pow(_Value, _Power); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder0034
    {
        internal static Axis GetAxisKey(ref KeyValuePair<string, Axis> _Axis) { return _Axis.Value; }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder0035
    {
        internal static int Execute(MachineDefinition _Machine) { throw new NotSupportedException("The target of InstanceHolder0035.Execute is not determined."); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class InstanceHolder0066
    {
        internal static Action<List<double>, List<object>> Execute(IDictionary<string, Action<List<double>, List<object>>> _Rules, string _Key) { return _Rules[_Key]; }
    }

    // arithmetic
    internal static partial class InstanceHolder0083
    {
        internal static double Compute(double _Value) { return Math.Sqrt(_Value); }
        internal static double Calculate(double _Value) { return Math.Sqrt(_Value); }
    }

    // helpers whose target is not determined: they throw
    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder0095
    {
        internal static int GetStart(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder0095.GetStart is not determined."); }
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder0095.Invoke is not determined."); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder019
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder019.Invoke is not determined."); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class InstanceHolder0213
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateEnergyOptimization(_Function); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class InstanceHolder0233
    {
        internal static void Execute(List<double> _List, double _Value) { _List.Add(_Value); }
    }

    // helpers whose target is not determined: they throw
    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder026
    {
        internal static void Invoke(MacroFunctionBase _Function, string _FirstAxisName, double _Value, string _SecondAxisName) { throw new NotSupportedException("The target of InstanceHolder026.Invoke is not determined."); }
        internal static void Notify(MacroFunctionBase _Function, string _FirstAxisName, double _Value, string _SecondAxisName) { throw new NotSupportedException("The target of InstanceHolder026.Notify is not determined."); }
    }

    // interpretation data
    internal static partial class InstanceHolder0392
    {
        internal static InterpretationDataGeneral GetContext(MacroFunctionBase _Function) { return _Function.InterpretationDataGeneral; }
    }

    // interpretation data
    internal static partial class InstanceHolder0464
    {
        internal static int BindValue(MacroFunctionBase _Function, double _Value) { return MacroFunctionBase.CycleAccess.ThirdMCode(_Function, _Value); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder0493
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder0493.Invoke is not determined."); }
    }

    // macro members
    internal static partial class InstanceHolder0495
    {
        internal static double Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.RatioCurrentTool(_Function); }
        internal static double GetDefault(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.RatioCurrentTool(_Function); }
        internal static double Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.RatioCurrentTool(_Function); }
    }

    // modal frame
    internal static partial class InstanceHolder0502
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
        internal static void Handle(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
        internal static void HandlePreStep(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.BeginBlock(_Function); }
    }

    // interpretation data
    internal static partial class InstanceHolder0511
    {
        internal static VariableValue CreateValue(int _LocalNumber, double _Value) { return new VariableValue(_LocalNumber, _Value); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder0515
    {
        internal static MachineDefinition GetChannelMap(InterpretationDataGeneral _Data) { return _Data.MachineDefinition; }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder053
    {
        internal static void Invoke(MacroFunctionBase _Function, bool _ConicalCollet) { throw new NotSupportedException("The target of InstanceHolder053.Invoke is not determined."); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class InstanceHolder0533
    {
        internal static double Convert(int _Value) { return _Value; }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder054
    {
        internal static int GetSpindleIdentifier(Spindle _Spindle) { return _Spindle.Number; }
    }

    // interpretation data
    internal static partial class InstanceHolder0574
    {
        internal static AxisRegister FindAxisRegister(MacroFunctionBase _Function, string _AxisName) { return MacroFunctionBase.CycleAccess.SearchAxisRegister(_Function, _AxisName); }
    }

    // chip breaking (argument lists of ChipsBreakMoveX / ChipsBreakMoveXZ)
    internal static partial class InstanceHolder0610
    {
        internal static void Invoke(MacroFunctionBase _Function, double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionX, double _FinalPositionX, double _PercentFastReapproach) { _Function.ChipsBreakMoveX(_Feed, _Increment, _Dwell, _Retract, _StartPositionX, _FinalPositionX, _PercentFastReapproach); }
        internal static void WriteChipBreaking(MacroFunctionBase _Function, double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionX, double _FinalPositionX, double _PercentFastReapproach) { _Function.ChipsBreakMoveX(_Feed, _Increment, _Dwell, _Retract, _StartPositionX, _FinalPositionX, _PercentFastReapproach); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder0682
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder0682.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class InstanceHolder073
    {
        internal static void Apply(MacroFunctionBase _Function, bool _CZPlane) { MacroFunctionBase.CycleAccess.G19(_Function, _CZPlane); }
        internal static void Invoke(MacroFunctionBase _Function, bool _CZPlane) { MacroFunctionBase.CycleAccess.G19(_Function, _CZPlane); }
    }

    // modal frame
    internal static partial class InstanceHolder0792
    {
        internal static void Apply(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        internal static void Execute(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        internal static void Invoke(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        internal static void Run(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
        internal static void WriteMCode(MacroFunctionBase _Function, int _Code, double? _Delay) { MacroFunctionBase.CycleAccess.MCode(_Function, _Code, _Delay); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder0918
    {
        internal static KeyValuePair<string, Axis> GetCurrentAxis(IEnumerator<KeyValuePair<string, Axis>> _Axes) { return _Axes.Current; }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder099
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder099.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class InstanceHolder0994
    {
        internal static void SetValue(MacroFunctionBase _Function, int _FirstCode, int _SecondCode, int _ThirdCode, double? _Delay) { MacroFunctionBase.CycleAccess.ThreeMCode(_Function, _FirstCode, _SecondCode, _ThirdCode, _Delay); }
    }

    // macro members
    internal static partial class InstanceHolder1
    {
        internal static double Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentSpeedMaterialSpindle(_Function); }
        internal static double GetValue(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentSpeedMaterialSpindle(_Function); }
        internal static double Invoke(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentSpeedMaterialSpindle(_Function); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class InstanceHolder10
    {
        internal static string Box(ref int _Value) { return _Value.ToString(); }
    }

    // texts
    internal static partial class InstanceHolder1006
    {
        internal static List<object> CreateList() { return new List<object>(); }
    }

    // function instances
    internal static partial class InstanceHolder10110
    {
        internal static G982_ExternalSpiralPolygonMillingCycle Invoke() { return new G982_ExternalSpiralPolygonMillingCycle(); }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class InstanceHolder1012
    {
        internal static void Update(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1012.Update is not determined."); }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class InstanceHolder1016
    {
        internal static void TransformCuttingDiameterInRadiusFactoringMachineApparenteOption(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1016.TransformCuttingDiameterInRadiusFactoringMachineApparenteOption is not determined."); }
    }

    // macro members
    internal static partial class InstanceHolder1019
    {
        internal static void Invoke(MacroFunctionBase _Function, double _DwellBeforeClosingCollet, double _DistanceDeburring) { MacroFunctionBase.CycleAccess.DeburringByStraightTurning(_Function, _DwellBeforeClosingCollet, _DistanceDeburring); }
    }

    // moves
    internal static partial class InstanceHolder103
    {
        internal static void Move(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, F); }
        internal static void WriteThread(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, F); }
        internal static void WriteThreadCut(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? U, double? V, double? W, double? F) { MacroFunctionBase.CycleAccess.ApplyAxisWordsMove(_Function, X, Y, Z, U, V, W, F); }
    }

    // modal frame
    internal static partial class InstanceHolder1039
    {
        internal static void Reset(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateContinuousMode(_Function); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class InstanceHolder1105
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1105.Invoke is not determined."); }
    }

    // interpretation data
    internal static partial class InstanceHolder111
    {
        internal static double ReadSpindleValue(MacroFunctionBase _Function, SpindleRegister _SpindleInfo) { return _Function.SpindleSpeed(_SpindleInfo); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder1124
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1124.Invoke is not determined."); }
    }

    // interpretation data
    internal static partial class InstanceHolder11312
    {
        internal static ActiveToolValue GetActiveTool(InterpretationDataChannel _Channel) { return _Channel.ActiveToolNumber; }
    }

    // tuples
    internal static partial class InstanceHolder1137
    {
        internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item4; }
    }

    // moves
    internal static partial class InstanceHolder1153
    {
        internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid) { MacroFunctionBase.CycleAccess.ArcCounterClockwise(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
    }

    // modal frame
    internal static partial class InstanceHolder1175
    {
        internal static void WriteMove(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G41(_Function); }
    }

    // macro parameters
    internal static partial class InstanceHolder1198
    {
        internal static void Invoke(MacroFunctionBase _Function, ref double _Value, string _Letter, bool? _Optional, bool? _Abso, bool? _Inch, bool? _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { MacroFunctionBase.CycleAccess.DoubleArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue); }
    }

    // interpretation data
    internal static partial class InstanceHolder1213
    {
        internal static double ConvertToUnit(MacroFunctionBase _Function, double _Degrees) { return MacroFunctionBase.CycleAccess.ConvertToRad(_Function, _Degrees); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class InstanceHolder1233
    {
        internal static bool IsEnabled(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1233.IsEnabled is not determined."); }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class InstanceHolder1236
    {
        internal static void Execute(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1236.Execute is not determined."); }
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder1236.Invoke is not determined."); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder173
    {
        internal static KeyValuePair<string, Spindle> GetCurrentSpindle(IEnumerator<KeyValuePair<string, Spindle>> _Spindles) { return _Spindles.Current; }
    }

    // interpretation data and machine structure
    internal static partial class InstanceHolder185
    {
        internal static Spindle GetSpindleOfChannel(InterpretationDataChannel _Channel) { return _Channel.FeedReferenceSpindle; }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder224
    {
        internal static IDictionary<string, Spindle> GetChannelSpindles(Channel _Channel) { return _Channel.Spindles; }
    }

    // interpretation data
    internal static partial class InstanceHolder243
    {
        internal static double GetCompensationAngle(InterpretationDataChannel _Channel) { return _Channel.Feed; }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class InstanceHolder274
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder274.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class InstanceHolder302
    {
        internal static void Apply(MacroFunctionBase _Function, double _Value, double _ToleratedError) { MacroFunctionBase.CycleAccess.ConvertValueToFraction(_Function, _Value, _ToleratedError); }
        internal static void Check(MacroFunctionBase _Function, double _Value, double _ToleratedError) { MacroFunctionBase.CycleAccess.ConvertValueToFraction(_Function, _Value, _ToleratedError); }
        internal static void Write(MacroFunctionBase _Function, double _Value, double _ToleratedError) { MacroFunctionBase.CycleAccess.ConvertValueToFraction(_Function, _Value, _ToleratedError); }
        internal static void SetSpeed(MacroFunctionBase _Function, double _Value, double _ToleratedError) { MacroFunctionBase.CycleAccess.ConvertValueToFraction(_Function, _Value, _ToleratedError); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class InstanceHolder313
    {
        internal static IEnumerator<KeyValuePair<string, Axis>> GetAxes(IDictionary<string, Axis> _Axes) { return _Axes.GetEnumerator(); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class InstanceHolder323
    {
        internal static List<double> Invoke() { return new List<double>(); }
    }

    // interpretation data
    internal static partial class InstanceHolder353
    {
        internal static int Invoke(ref KeyValuePair<int, InterpretationDataChannel> _Channel) { return _Channel.Key; }
    }

    // macro parameters
    internal static partial class InstanceHolder36
    {
        internal static double GetValue(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
        internal static double Invoke(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
        internal static double Read(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
        internal static double ReadParameter(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
        internal static double ReadPosition(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
        internal static double GetParameterValue(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
        internal static double GetPosition(MacroFunctionBase _Function, string _UsualName) { return MacroFunctionBase.CycleAccess.AxisProgramPosition(_Function, _UsualName); }
    }

    // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
    internal static partial class InstanceHolder374
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PopModalState(_Function); }
    }

    // function instances
    internal static partial class InstanceHolder385
    {
        internal static G973_NumericalEngraving Run() { return new G973_NumericalEngraving(); }
    }

    // modal frame
    internal static partial class InstanceHolder416
    {
        internal static void Finish(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G40(_Function); }
    }

    // moves
    internal static partial class InstanceHolder466
    {
        internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, int? T, int? D, string RotaryAxisName) { MacroFunctionBase.CycleAccess.EmitRapidMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxisName == null ? null : MacroFunctionBase.CycleAccess.SearchAxis(_Function, RotaryAxisName).Item2); }
    }

    // interpretation data and machine structure
    internal static partial class InstanceHolder525
    {
        internal static double ReadRegisterValue(Axis _Axis) { return _Axis.AxisPositiveDirection; }
    }

    // helpers whose target is not determined: they throw
    internal static partial class InstanceHolder57
    {
        internal static bool HasOptions(MacroFunctionBase _Function) { throw new NotSupportedException("The target of InstanceHolder57.HasOptions is not determined."); }
    }

    // interpretation data and machine structure
    internal static partial class InstanceHolder574
    {
        internal static bool ReadSpindleKey(Spindle _Spindle) { return _Spindle.IsPresent; }
    }

    // modal frame
    internal static partial class InstanceHolder575
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G94(_Function); }
        internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G94(_Function); }
        internal static void Execute(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G94(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G94(_Function); }
    }

    // interpretation data and machine structure
    internal static partial class InstanceHolder647
    {
        internal static void SetCurrentMaterialSpindle(InterpretationDataChannel _Channel, Spindle _Spindle) { _Channel.FeedReferenceSpindle = _Spindle; }
    }

    // helpers whose target is not determined: they throw
    internal static partial class InstanceHolder655
    {
        internal static ToolInformation GetCurrentSpindleTool(InterpretationDataChannel _Channel) { throw new NotSupportedException("The target of InstanceHolder655.GetCurrentSpindleTool is not determined."); }
    }

    // interpretation data
    internal static partial class InstanceHolder662
    {
        internal static SpindleRegister FindSpindleRegister(MacroFunctionBase _Function, string _SpindleName) { return MacroFunctionBase.CycleAccess.SpindleInfo(_Function, _SpindleName); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class InstanceHolder692
    {
        internal static void Execute(Action<List<double>, List<object>> _Rule, List<double> _Values, List<object> _Registers) { _Rule(_Values, _Registers); }
    }

    // reports
    internal static partial class InstanceHolder696
    {
        internal static void Notify(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { MacroFunctionBase.CycleAccess.SetWarning(_Function, _LocalizationText, _Values); }
        internal static void SendErrorMessage(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values) { MacroFunctionBase.CycleAccess.SetError(_Function, _LocalizationText, _Values); }
    }

    // interpretation data
    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class InstanceHolder726
    {
        internal static void Add(InterpretationDataGeneral _Data, VariableValue _Value) { _Data.SetVariableValue(_Value); }
        internal static void Execute(InterpretationDataGeneral _Data, VariableValue _Value) { _Data.SetVariableValue(_Value); }
    }

    // modal frame
    internal static partial class InstanceHolder764
    {
        internal static void SetFlag(MacroFunctionBase _Function, bool _ZCPlane) { MacroFunctionBase.CycleAccess.G18(_Function, _ZCPlane); }
    }

    // arithmetic
    internal static partial class InstanceHolder82
    {
        internal static double Round(double _Value, int _Digits) { return Math.Round(_Value, _Digits); }
        internal static double Invoke(double _Value, int _Digits) { return Math.Round(_Value, _Digits); }
        internal static double Calculate(double _Value, int _Digits) { return Math.Round(_Value, _Digits); }
        internal static double Adjust(double _Value, int _Digits) { return Math.Round(_Value, _Digits); }
    }

    // interpretation data
    internal static partial class InstanceHolder843
    {
        internal static void StoreValue(InterpretationDataGeneral _Data, int _VariableId, double _Value) { _Data.SetGlobalVariableValue(_VariableId, _Value); }
    }

    // tuples
    internal static partial class InstanceHolder872
    {
        internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item2; }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class InstanceHolder873
    {
        internal static void Execute(AxisRegister _AxisInfo, double _Value, InterpretationDataChannel _Channel) { _AxisInfo.SetValue(_Value, _Channel); }
    }

    // modal frame
    internal static partial class InstanceHolder953
    {
        internal static void Apply(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleSpeedCcw(_Function, _Spindle, _Speed); }
        internal static void Invoke(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleSpeedCcw(_Function, _Spindle, _Speed); }
        internal static void SetSpindleReverse(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleSpeedCcw(_Function, _Spindle, _Speed); }
    }

    // macro members
    internal static partial class InstanceHolder974
    {
        internal static void Invoke(MacroFunctionBase _Function, double _DwellBeforeClosingCollet, double _DistanceDeburring) { MacroFunctionBase.CycleAccess.DeburringByInFeed(_Function, _DwellBeforeClosingCollet, _DistanceDeburring); }
    }

    // moves
    internal static partial class Larch
    {
        internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { MacroFunctionBase.CycleAccess.G52(_Function, X, Y, Z, C); }
        internal static void Invoke(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { MacroFunctionBase.CycleAccess.G52(_Function, X, Y, Z, C); }
        internal static void Move(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { MacroFunctionBase.CycleAccess.G52(_Function, X, Y, Z, C); }
        internal static void Shift(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { MacroFunctionBase.CycleAccess.G52(_Function, X, Y, Z, C); }
    }

    // function instances
    internal static partial class Ledger
    {
        internal static G976_InternalHelicoidalMillingCycle Create() { return new G976_InternalHelicoidalMillingCycle(); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class LogArchive
    {
        internal static bool Execute(IDictionary<string, Action<List<double>, List<object>>> _Rules, string _Key) { return _Rules.ContainsKey(_Key); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class LoggerHolder
    {
        internal static bool Call(string _Text, string _Value) { return _Text.Contains(_Value); }
        internal static bool Evaluate(string _Text, string _Value) { return _Text.Contains(_Value); }
    }

    // macro members
    internal static partial class MachineStateChecker
    {
        internal static int GetState(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.BarloaderObnotecType(_Function); }
        internal static int Invoke(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.BarloaderObnotecType(_Function); }
    }

    // texts
    internal static partial class MapperHolder
    {
        internal static void Add(List<object> _List, object _Value) { _List.Add(_Value); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class ModuleHolder
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of ModuleHolder.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class MotionEnder
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G95(_Function); }
        internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G95(_Function); }
        internal static void End(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G95(_Function); }
        internal static void EndMotion(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G95(_Function); }
    }

    // nullable values
    internal static partial class NullableComparer
    {
        internal static double GetValueOrDefault(ref double? _Value) { return _Value.GetValueOrDefault(); }
        internal static double GetValue(ref double? _Value) { return _Value.GetValueOrDefault(); }
        internal static double Invoke(ref double? _Value) { return _Value.GetValueOrDefault(); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class OrderQueue
    {
        internal static int GetToolType(ToolInformation _ToolInfo) { throw new NotSupportedException("The target of OrderQueue.GetToolType is not determined."); }
    }

    // macro parameters
    internal static partial class ParameterReader
    {
        internal static void Apply(MacroFunctionBase _Function, ref int _Value, string _Letter, bool? _Optional, bool? _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue) { MacroFunctionBase.CycleAccess.IntArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue); }
    }

    // modal frame
    internal static partial class PromiseHolder
    {
        internal static void Apply(MacroFunctionBase _Function, int _FeedMode) { MacroFunctionBase.CycleAccess.SetFeedMode(_Function, _FeedMode); }
        internal static void Invoke(MacroFunctionBase _Function, int _FeedMode) { MacroFunctionBase.CycleAccess.SetFeedMode(_Function, _FeedMode); }
    }

    // interpretation data
    internal static partial class QueueHolder
    {
        internal static double Evaluate(InterpretationDataGeneral _Data, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33) { return _Data.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33); }
    }

    // modal frame
    internal static partial class Registry
    {
        internal static void Complete(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EndBlock(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EndBlock(_Function); }
        internal static void CompleteStep(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.EndBlock(_Function); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class RegistryHolder
    {
        internal static IEnumerator<KeyValuePair<string, Spindle>> GetSpindles(IDictionary<string, Spindle> _Spindles) { return _Spindles.GetEnumerator(); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class ResultCalculator
    {
        internal static int Calculate(MacroFunctionBase _Function, double _Value, int _Divisor) { throw new NotSupportedException("The target of ResultCalculator.Calculate is not determined."); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class Rue
    {
        internal static IDictionary<int, Channel> GetChannelTable(MachineDefinition _Machine) { return _Machine.Channels; }
        internal static IDictionary<int, Channel> GetChannels(MachineDefinition _Machine) { return _Machine.Channels; }
    }

    // interpretation data
    internal static partial class SelfHolder0082
    {
        internal static int GetCorrector(ActiveToolValue _Tool) { return _Tool.ActiveGeometry; }
        internal static int Read(ActiveToolValue _Tool) { return _Tool.ActiveGeometry; }
        internal static int GetCorrectorNumber(ActiveToolValue _Tool) { return _Tool.ActiveGeometry; }
        internal static int ReadCorrector(ActiveToolValue _Tool) { return _Tool.ActiveGeometry; }
        internal static int ReadToolValue(ActiveToolValue _Tool) { return _Tool.ActiveGeometry; }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class SelfHolder0202
    {
        internal static AxisSwitchAction CreateAxisSwitchAction() { return new AxisSwitchAction(); }
    }

    // interpretation data and machine structure
    internal static partial class SelfHolder023
    {
        internal static Axis GetRegisterValue(AxisRegister _AxisInfo) { return _AxisInfo.Axis; }
    }

    // modal frame
    internal static partial class SelfHolder0242
    {
        internal static void Apply(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
        internal static void Invoke(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
    }

    // interpretation data
    internal static partial class SelfHolder0322
    {
        internal static AxisRegister FindAxisRegister(InterpretationDataGeneral _Data, string _AxisName) { return _Data.SearchAxisRegister(_Data.ActiveChannel, _AxisName); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class SelfHolder034
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SelfHolder034.Invoke is not determined."); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class SelfHolder0462
    {
        internal static double Invoke(InterpretationDataGeneral _Data) { throw new NotSupportedException("The target of SelfHolder0462.Invoke is not determined."); }
    }

    // interpretation data
    internal static partial class SelfHolder0522
    {
        internal static double AdjustRadius(MacroFunctionBase _Function, double _RadValue) { return MacroFunctionBase.CycleAccess.ConvertRadToDegres(_Function, _RadValue); }
    }

    // tuples
    internal static partial class SelfHolder0612
    {
        internal static double Get(Tuple<double, double> _Point) { return _Point.Item1; }
    }

    // interpretation data
    internal static partial class SelfHolder0632
    {
        internal static int GetCurrentToolNumber(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentToolWithoutCorrector(_Function); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class SelfHolder0682
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SelfHolder0682.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class SelfHolder081
    {
        internal static void Run(MacroFunctionBase _Function, int _StartStopThrust, double _DistanceThrust, int _FeedThrust, int _TorqueThrust, double _DwellForStartStopThrust, bool _MechanicalSynchronizationAuthorized) { MacroFunctionBase.CycleAccess.ManagementThrustBarloader(_Function, _StartStopThrust, _DistanceThrust, _FeedThrust, _TorqueThrust, _DwellForStartStopThrust, _MechanicalSynchronizationAuthorized); }
        internal static void Invoke(MacroFunctionBase _Function, int _StartStopThrust, double _DistanceThrust, int _FeedThrust, int _TorqueThrust, double _DwellForStartStopThrust, bool _MechanicalSynchronizationAuthorized) { MacroFunctionBase.CycleAccess.ManagementThrustBarloader(_Function, _StartStopThrust, _DistanceThrust, _FeedThrust, _TorqueThrust, _DwellForStartStopThrust, _MechanicalSynchronizationAuthorized); }
    }

    // macro members
    internal static partial class SelfHolder0852
    {
        internal static Axis GetAxis(MacroFunctionBase _Function, string _UsualName, EnumAxisDirection _Direction) { return MacroFunctionBase.CycleAccess.SetUsableAxis(_Function, _UsualName, _Direction); }
    }

    // modal frame
    internal static partial class SelfHolder086
    {
        internal static void Invoke(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
        internal static void Dwell(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
        internal static void Write(MacroFunctionBase _Function, double? _Time) { MacroFunctionBase.CycleAccess.Dwell(_Function, _Time); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class SelfHolder1092
    {
        internal static IEnumerator<KeyValuePair<int, Channel>> GetChannels(IDictionary<int, Channel> _Channels) { return _Channels.GetEnumerator(); }
    }

    // modal frame
    internal static partial class SelfHolder118
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOn(_Function); }
        internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOn(_Function); }
        internal static void Execute(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOn(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOn(_Function); }
    }

    // interpretation data and machine structure
    internal static partial class SelfHolder1222
    {
        internal static bool ReadAxisKey(Axis _Axis) { return _Axis.IsPresent; }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class SelfInstanceHolder010
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SelfInstanceHolder010.Invoke is not determined."); }
    }

    // texts
    internal static partial class SelfInstanceHolder012
    {
        internal static string Concat(object _First, object _Second, object _Third) { return string.Concat(_First, _Second, _Third); }
        internal static string Invoke(object _First, object _Second, object _Third) { return string.Concat(_First, _Second, _Third); }
        internal static string Format(object _First, object _Second, object _Third) { return string.Concat(_First, _Second, _Third); }
    }

    // macro parameters
    internal static partial class SelfInstanceHolder018
    {
        internal static double Read(MacroFunctionBase _Function, string _ParameterName) { return MacroFunctionBase.CycleAccess.ParameterValue<double>(_Function, _ParameterName); }
    }

    // interpretation data
    internal static partial class SelfInstanceHolder034
    {
        internal static double? ReadVariable(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.GetNullableVariableValue(_VariableNumber, _IsVariable1To33); }
        internal static double? GetValue(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.GetNullableVariableValue(_VariableNumber, _IsVariable1To33); }
        internal static double? GetNumber(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.GetNullableVariableValue(_VariableNumber, _IsVariable1To33); }
        internal static double? Execute(InterpretationDataGeneral _Data, int _VariableNumber, bool _IsVariable1To33) { return _Data.GetNullableVariableValue(_VariableNumber, _IsVariable1To33); }
    }

    // macro parameters
    internal static partial class SelfInstanceHolder093
    {
        internal static bool IsParameterPresent(MacroFunctionBase _Function, string _ParameterName) { return MacroFunctionBase.CycleAccess.ParameterHasValue(_Function, _ParameterName); }
    }

    // nullable values
    internal static partial class Sentinel114
    {
        internal static void Assign(ref double? _Target, double _Value) { _Target = _Value; }
    }

    // interpretation data and machine structure
    internal static partial class Sentinel32
    {
        internal static void SetActionType(AxisSwitchAction _Action, double _SwitchAction) { _Action.SwitchAction = (AxisSwitchAction.EnumSwitchAction)(int)_SwitchAction; }
    }

    // interpretation data
    internal static partial class Sentinel5
    {
        internal static int SelectSpindle(InterpretationDataGeneral _Data) { return _Data.ActiveChannel; }
    }

    // modal frame
    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class Sentinel54
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOff(_Function); }
        internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOff(_Function); }
        internal static void Execute(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOff(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PolarCoordinateOff(_Function); }
        internal static void WorkplaceControlZSecondNeg(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Sentinel54.WorkplaceControlZSecondNeg is not determined."); }
    }

    // interpretation data
    internal static partial class Sentinel7
    {
        internal static int ReadState(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.GuidebushType(_Function); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class Sentinel81
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of Sentinel81.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class SerializerHolder
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateExactStopMode(_Function); }
        internal static void Apply(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateExactStopMode(_Function); }
        internal static void Execute(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateExactStopMode(_Function); }
        internal static void Invoke(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.ActivateExactStopMode(_Function); }
    }

    // nullable values
    internal static partial class Session
    {
        internal static double GetValue(ref double? _Value) { return _Value.Value; }
    }

    // modal frame
    internal static partial class SingletonHolder0012
    {
        internal static void Write(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { MacroFunctionBase.CycleAccess.G51_2(_Function, P, Q, R, S); }
        internal static void Execute(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { MacroFunctionBase.CycleAccess.G51_2(_Function, P, Q, R, S); }
        internal static void Synchronize(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { MacroFunctionBase.CycleAccess.G51_2(_Function, P, Q, R, S); }
        internal static void WriteBlock(MacroFunctionBase _Function, int P, int Q, double? R, int? S) { MacroFunctionBase.CycleAccess.G51_2(_Function, P, Q, R, S); }
    }

    // tuples
    internal static partial class SingletonHolder0013
    {
        internal static double Get(Tuple<double, double> _Point) { return _Point.Item2; }
    }

    // modal frame
    internal static partial class SingletonHolder007
    {
        internal static void Apply(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { MacroFunctionBase.CycleAccess.G17(_Function, _XCPlane, _CYPlane); }
        internal static void Execute(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { MacroFunctionBase.CycleAccess.G17(_Function, _XCPlane, _CYPlane); }
        internal static void Invoke(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { MacroFunctionBase.CycleAccess.G17(_Function, _XCPlane, _CYPlane); }
        internal static void Set(MacroFunctionBase _Function, bool _XCPlane, bool _CYPlane) { MacroFunctionBase.CycleAccess.G17(_Function, _XCPlane, _CYPlane); }
    }

    // interpretation data and machine structure
    internal static partial class SingletonHolder0084
    {
        internal static string GetKey(Axis _Axis) { return _Axis.Name; }
        internal static string GetKey(Spindle _Spindle) { return _Spindle.Name; }
    }

    // helpers whose target is not determined: they throw
    internal static partial class SingletonHolder0144
    {
        internal static void Invoke(MacroFunctionBase _Function, double _BarExtent, int _LeftJustify, int _RightJustify, int _EndMode) { throw new NotSupportedException("The target of SingletonHolder0144.Invoke is not determined."); }
    }

    // interpretation data
    internal static partial class SingletonHolder0163
    {
        internal static Dictionary<int, InterpretationDataChannel> SelectMachine(InterpretationDataGeneral _Data) { return _Data.InterpretionDataChannels; }
    }

    // chip breaking (argument lists of ChipsBreakMoveX / ChipsBreakMoveXZ)
    internal static partial class SingletonHolder0172
    {
        internal static void Invoke(MacroFunctionBase _Function, double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionX, double _FinalPositionX, double _StartPositionZ, double _FinalPositionZ, double _PercentFastReapproach) { _Function.ChipsBreakMoveXZ(_Feed, _Increment, _Dwell, _Retract, _StartPositionX, _FinalPositionX, _StartPositionZ, _FinalPositionZ, _PercentFastReapproach); }
        internal static void WriteChipBreaking(MacroFunctionBase _Function, double _Feed, double _Increment, double _Dwell, double _Retract, double _StartPositionX, double _FinalPositionX, double _StartPositionZ, double _FinalPositionZ, double _PercentFastReapproach) { _Function.ChipsBreakMoveXZ(_Feed, _Increment, _Dwell, _Retract, _StartPositionX, _FinalPositionX, _StartPositionZ, _FinalPositionZ, _PercentFastReapproach); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class SingletonHolder0254
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder0254.Invoke is not determined."); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class SingletonHolder0333
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder0333.Invoke is not determined."); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class SingletonHolder038
    {
        internal static double GetValue(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder038.GetValue is not determined."); }
    }

    // moves
    internal static partial class SingletonHolder0444
    {
        internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, string RotaryAxisName) { MacroFunctionBase.CycleAccess.EmitLinearMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxisName == null ? null : MacroFunctionBase.CycleAccess.SearchAxis(_Function, RotaryAxisName).Item2); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class SingletonHolder058
    {
        internal static double SpeedUD(MacroFunctionBase _Function, double _Center, double _Value) { throw new NotSupportedException("The target of SingletonHolder058.SpeedUD is not determined."); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class SingletonHolder0603
    {
        internal static void Add(List<Axis> _List, Axis _Axis) { _List.Add(_Axis); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class SingletonHolder0645
    {
        internal static double GetDefault(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder0645.GetDefault is not determined."); }
        internal static double GetValue(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder0645.GetValue is not determined."); }
    }

    // interpretation data
    internal static partial class SingletonHolder0652
    {
        internal static void MemorizeVariable(InterpretationDataGeneral _Data, VariableValue _Value, bool _IsVariable1To33) { _Data.SetVariableValue(_Value, _IsVariable1To33); }
        internal static void Execute(InterpretationDataGeneral _Data, VariableValue _Value, bool _IsVariable1To33) { _Data.SetVariableValue(_Value, _IsVariable1To33); }
    }

    // modal frame
    internal static partial class SingletonHolder0703
    {
        internal static void HandleToolChange(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.CurrentToolExist(_Function); }
    }

    // interpretation data
    internal static partial class SingletonHolder0733
    {
        internal static InterpretationDataChannel CreateChannel(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return _Channels[_Channel]; }
    }

    // texts
    internal static partial class SingletonHolder077
    {
        internal static string Call(string _Text, int _StartIndex, int _Length) { return _Text.Substring(_StartIndex, _Length); }
        internal static string Evaluate(string _Text, int _StartIndex, int _Length) { return _Text.Substring(_StartIndex, _Length); }
        internal static string Substring(string _Text, int _StartIndex, int _Length) { return _Text.Substring(_StartIndex, _Length); }
    }

    // texts
    internal static partial class SingletonHolder0822
    {
        internal static string Format(object _First, object _Second, object _Third, object _Fourth) { return string.Concat(_First, _Second, _Third, _Fourth); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class SingletonHolder0843
    {
        internal static IDictionary<string, Action<List<double>, List<object>>> Execute(MachineDefinition _Machine) { return _Machine.MachineConfigurationRules; }
    }

    // modal frame
    internal static partial class SingletonHolder0873
    {
        internal static void Prepare(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.DeactivateEnergyOptimization(_Function); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class SingletonHolder088
    {
        internal static InterpretationDataChannel Invoke(ref KeyValuePair<int, InterpretationDataChannel> _Channel) { return _Channel.Value; }
    }

    // interpretation data
    internal static partial class SingletonHolder093
    {
        internal static string ResolveAxisName(MacroFunctionBase _Function, string _Name, int _Channel) { return MacroFunctionBase.CycleAccess.GetUsualAxisName(_Function, _Name, _Channel); }
    }

    // interpretation data
    internal static partial class SingletonHolder0945
    {
        internal static AxisRegister Find(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.SearchAxisRegister(_Channel, _Direction); }
        internal static Tuple<int, Axis> FindAxis(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.InterpretionDataChannels[_Channel].SearchChannelAxis(_Direction); }
        internal static Tuple<int, Axis> Invoke(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.InterpretionDataChannels[_Channel].SearchChannelAxis(_Direction); }
        internal static AxisRegister Execute(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.SearchAxisRegister(_Channel, _Direction); }
        internal static Tuple<int, Axis> GetAxis(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.InterpretionDataChannels[_Channel].SearchChannelAxis(_Direction); }
        internal static Tuple<int, Axis> Resolve(InterpretationDataGeneral _Data, int _Channel, EnumAxisDirection _Direction) { return _Data.InterpretionDataChannels[_Channel].SearchChannelAxis(_Direction); }
    }

    // modal frame
    internal static partial class SingletonHolder0985
    {
        internal static void Set(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
        internal static void Apply(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
        internal static void Invoke(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
        internal static void Restore(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
        internal static void Run(MacroFunctionBase _Function, int _Spindle) { MacroFunctionBase.CycleAccess.ExecuteStopSpindle(_Function, _Spindle); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class SingletonHolder1002
    {
        internal static string Box(ref double _Value) { return _Value.ToString(); }
    }

    // nullable values
    internal static partial class SingletonHolder1013
    {
        internal static void Assign(ref int? _Target, int _Value) { _Target = _Value; }
    }

    // texts
    internal static partial class SingletonHolder1074
    {
        internal static string Format(object _First, object _Second) { return string.Concat(_First, _Second); }
    }

    // interpretation data
    internal static partial class SingletonHolder1083
    {
        internal static int GetToolOffsetIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentToolCorrector(_Function); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class SingletonHolder1134
    {
        internal static List<Axis> CreateAxisList() { return new List<Axis>(); }
    }

    // G900_C1_InitializationProgram: the machine configuration rules it runs for the assisted axes
    internal static partial class SingletonHolder1164
    {
        internal static G900_C1_InitializationProgram Create() { return new G900_C1_InitializationProgram(); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class SingletonHolder121
    {
        internal static double ToDegrees(double _Ratio) { return Math.Atan(_Ratio); }
    }

    // moves
    internal static partial class SingletonHolder122
    {
        internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, double? R, double? I, double? J, double? K, int? T, int? D, bool _Rapid) { MacroFunctionBase.CycleAccess.ApplyCircularMove(_Function, X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
    }

    // arithmetic
    internal static partial class SingletonHolder1224
    {
        internal static double Round(double _Value) { return Math.Round(_Value); }
        internal static double Invoke(double _Value) { return Math.Round(_Value); }
    }

    // interpretation data
    internal static partial class SingletonHolder15
    {
        internal static double CalculateToolLength(MacroFunctionBase _Function, ToolInformation _ToolInfo, string _AxisName) { return _Function.TotalToolGeometry(_ToolInfo, _AxisName); }
    }

    // arithmetic
    internal static partial class SingletonHolder23
    {
        internal static double Sine(double _Angle) { return Math.Sin(_Angle); }
        internal static double Compute(double _Angle) { return Math.Sin(_Angle); }
        internal static double Calculate(double _Angle) { return Math.Sin(_Angle); }
        internal static double Invoke(double _Angle) { return Math.Sin(_Angle); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class SingletonHolder54
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SingletonHolder54.Invoke is not determined."); }
    }

    // interpretation data and machine structure
    internal static partial class SingletonHolder73
    {
        internal static void SetConfigurationOperationFunction(AxisSwitchAction _Action, G920_AxesUsingBase _Function) { _Action.Function = _Function; }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class SingletonHolder83
    {
        internal static IDictionary<string, Axis> GetChannelAxes(Channel _Channel) { return _Channel.Axes; }
    }

    // macro members
    internal static partial class SingletonHolder92
    {
        internal static void SendMachineActionToChannels(MacroFunctionBase _Function, MachineAction _MachineAction) { MacroFunctionBase.CycleAccess.AddMachineAction(_Function, _MachineAction); }
    }

    // modal frame
    internal static partial class SliderHolder
    {
        internal static void Apply(MacroFunctionBase _Function, int _Spindle, double? _C) { MacroFunctionBase.CycleAccess.SetSpindleAxisPto(_Function, _Spindle, _C); }
        internal static void Invoke(MacroFunctionBase _Function, int _Spindle, double? _C) { MacroFunctionBase.CycleAccess.SetSpindleAxisPto(_Function, _Spindle, _C); }
        internal static void Set(MacroFunctionBase _Function, int _Spindle, double? _C) { MacroFunctionBase.CycleAccess.SetSpindleAxisPto(_Function, _Spindle, _C); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class SourceProvider
    {
        internal static double GetValue(MacroFunctionBase _Function) { throw new NotSupportedException("The target of SourceProvider.GetValue is not determined."); }
    }

    // interpretation data
    internal static partial class SpindleBinder
    {
        internal static int BindSpindle(MacroFunctionBase _Function, double _Value) { return MacroFunctionBase.CycleAccess.ThirdMCode(_Function, _Value); }
    }

    // nullable values
    internal static partial class StaticHolder004
    {
        internal static bool HasValue(ref double? _Value) { return _Value.HasValue; }
        internal static bool Invoke(ref double? _Value) { return _Value.HasValue; }
    }

    // interpretation data
    internal static partial class StaticHolder011
    {
        internal static int WrapParameter(MacroFunctionBase _Function, double _Value) { return MacroFunctionBase.CycleAccess.SecondMCode(_Function, _Value); }
    }

    // moves
    internal static partial class StaticHolder0182
    {
        internal static void Write(MacroFunctionBase _Function, double? X, double? Y, double? Z, double? C) { MacroFunctionBase.CycleAccess.G52(_Function, X, Y, Z, C); }
    }

    // interpretation data
    internal static partial class StaticHolder026
    {
        internal static int Read(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        internal static int GetSpindleIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        internal static int GetSpindleNumber(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        internal static int Get(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        internal static int ReadSpindleIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
        internal static int ReadCode(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.CurrentMaterialSpindleISOMachine(_Function); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class StaticHolder0502
    {
        internal static Axis GetSecondFeedrateAxis(ToolInformation _ToolInfo) { throw new NotSupportedException("The target of StaticHolder0502.GetSecondFeedrateAxis is not determined."); }
    }

    // modal frame (read off the parallel plain and _PP cycles: G975/G975_PP, G963/G963_PP, G962)
    internal static partial class StaticHolder0542
    {
        internal static void WriteMove(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.G41(_Function); }
    }

    // modal frame
    internal static partial class StaticHolder056
    {
        internal static void SetSpindle(MacroFunctionBase _Function, int _Spindle, double _Speed) { MacroFunctionBase.CycleAccess.SetSpindleClockwisePtoSpeed(_Function, _Spindle, _Speed); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class StaticHolder057
    {
        internal static void Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder057.Invoke is not determined."); }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class StaticHolder0592
    {
        internal static void Run(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0592.Run is not determined."); }
        internal static void Cancel(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0592.Cancel is not determined."); }
        internal static void CheckAbsence(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0592.CheckAbsence is not determined."); }
        internal static void Release(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0592.Release is not determined."); }
    }

    // helpers whose target is not determined: they throw
    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class StaticHolder0662
    {
        internal static int GetEnd(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0662.GetEnd is not determined."); }
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0662.Invoke is not determined."); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class StaticHolder0832
    {
        internal static EnumFeedMode Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of StaticHolder0832.Invoke is not determined."); }
    }

    // modal frame
    internal static partial class StaticHolder094
    {
        internal static void SetOffset(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { MacroFunctionBase.CycleAccess.SelectTool(_Function, _ToolNumber, _GeometryNumber); }
    }

    // modal frame
    internal static partial class TableHolder
    {
        internal static void WriteParameter(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber) { MacroFunctionBase.CycleAccess.SelectTool(_Function, _ToolNumber, _GeometryNumber); }
    }

    // modal frame
    internal static partial class TokenHolder17
    {
        internal static void SetStatus(MacroFunctionBase _Function, int _FirstCode, int _SecondCode, double? _Delay) { MacroFunctionBase.CycleAccess.DoubleMCode(_Function, _FirstCode, _SecondCode, _Delay); }
    }

    // modal frame
    internal static partial class TokenHolder50
    {
        internal static void Run(MacroFunctionBase _Function) { MacroFunctionBase.CycleAccess.PushModalState(_Function); }
    }

    // machine structure (KeyValuePair and enumerator accessors)
    internal static partial class TokenHolder7
    {
        internal static Spindle GetSpindleKey(ref KeyValuePair<string, Spindle> _Spindle) { return _Spindle.Value; }
    }

    // helpers whose target neither their name, their types nor a parallel cycle shows: they throw
    internal static partial class TokenHolder82
    {
        internal static void Initialize(MacroFunctionBase _Function) { throw new NotSupportedException("The target of TokenHolder82.Initialize is not determined."); }
    }

    // helpers whose target is not determined: they throw
    internal static partial class TokenHolder85
    {
        internal static double GetCurrentPosition(MacroFunctionBase _Function) { throw new NotSupportedException("The target of TokenHolder85.GetCurrentPosition is not determined."); }
    }

    // interpretation data
    internal static partial class TokenHolder92
    {
        internal static int GetAxisIndex(MacroFunctionBase _Function) { return MacroFunctionBase.CycleAccess.ActiveChannel(_Function); }
    }

    // interpretation data
    internal static partial class ToolHolder
    {
        internal static double ReadAxisPosition(MacroFunctionBase _Function, AxisRegister _AxisInfo) { return _Function.AbsoluePosition(_AxisInfo); }
    }

    // interpretation data
    internal static partial class ToolInformationLookup
    {
        internal static ToolInformation FindToolInformation(MacroFunctionBase _Function, int _ToolNumber, int _CorrectorNumber) { return MacroFunctionBase.CycleAccess.ToolInfo(_Function, _ToolNumber, _CorrectorNumber); }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class TupleItemReaderA
    {
        internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item1; }
    }

    // tuples and conversions (read off the parallel G963_HexagonalMillingCycle / G963_PP_HexagonalMillingCycle)
    internal static partial class TupleItemReaderB
    {
        internal static double Get(Tuple<double, double, double, double> _Tuple) { return _Tuple.Item3; }
    }

    // interpretation data
    internal static partial class ValueConverter
    {
        internal static int ToValue(MacroFunctionBase _Function, double _Value) { return MacroFunctionBase.CycleAccess.SecondMCode(_Function, _Value); }
    }

    // reads machine values through these holders; which procedure or value each one stands for is not determined
    internal static partial class ValueKeeper
    {
        internal static double Invoke(MacroFunctionBase _Function) { throw new NotSupportedException("The target of ValueKeeper.Invoke is not determined."); }
    }

    // interpretation data
    internal static partial class VariableValueFactory
    {
        internal static VariableValue CreateCall(int _LocalNumber, double _Value, string _VariableName) { return new VariableValue(_LocalNumber, _Value, _VariableName); }
    }

    // function instances
    internal static partial class WarehouseBins
    {
        internal static void Initialize(SimpleFunction _Function, CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
    }

    // interpretation data
    internal static partial class Zinnia
    {
        internal static int BindAxis(MacroFunctionBase _Function, double _Value) { return MacroFunctionBase.CycleAccess.ThirdMCode(_Function, _Value); }
    }
}
