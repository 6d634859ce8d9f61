// Access for the cycles' runtime helpers (InterpreterRuntime, ServiceLocator and the Singletons holders the
// cycles call) to the protected members of MacroFunctionBase: each member forwards unchanged to the member of
// the same name.
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary>
        /// Protected members of the macro, reachable from the cycles' static helpers.
        /// </summary>
        internal static class CycleAccess
        {
            internal static void EmitRapidMove(MacroFunctionBase _Function, double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, int? T = null, int? D = null, Axis RotaryAxis = null) { _Function.EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxis); }
            internal static void CurrentToolExist(MacroFunctionBase _Function) { _Function.CurrentToolExist(); }
            internal static Axis SetUsableAxis(MacroFunctionBase _Function, string _UsualName, EnumAxisDirection _Direction) { return _Function.SetUsableAxis(_UsualName, _Direction); }
            internal static Tuple<int, Axis> SearchAxis(MacroFunctionBase _Function, string _UsualName) { return _Function.SearchAxis(_UsualName); }
            internal static string SpindleToolNameAccordingCurrentTool(MacroFunctionBase _Function) { return _Function.SpindleToolNameAccordingCurrentTool(); }
            internal static void CallAnAxis(MacroFunctionBase _Function, string _AxisName) { _Function.CallAnAxis(_AxisName); }
            internal static void RemoveAnAxis(MacroFunctionBase _Function, string _AxisName) { _Function.RemoveAnAxis(_AxisName); }
            internal static double CurrentSpindleSpeed(MacroFunctionBase _Function, string _SpindleName) { return _Function.CurrentSpindleSpeed(_SpindleName); }
            internal static double CurrentSpeedMaterialSpindle(MacroFunctionBase _Function) { return _Function.CurrentSpeedMaterialSpindle(); }
            internal static void IndexingCAxisForRepetitionCycle(MacroFunctionBase _Function, double _Angle) { _Function.IndexingCAxisForRepetitionCycle(_Angle); }
            internal static void DoubleArgumentInitialyzer(MacroFunctionBase _Function, ref double Value, string Letter = null, bool? Optional = false, bool? Abso = false, bool? Inch = true, bool? Round = false, double? DefaultValue = null, double? MinimalValue = -9999999, double? MaximalValue = 9999999) { _Function.DoubleArgumentInitialyzer(ref Value, Letter, Optional, Abso, Inch, Round, DefaultValue, MinimalValue, MaximalValue); }
            internal static void IntArgumentInitialyzer(MacroFunctionBase _Function, ref int Value, string Letter = null, bool? Optional = false, bool? Abso = false, double? DefaultValue = null, double? MinimalValue = -9999999, double? MaximalValue = 9999999) { _Function.IntArgumentInitialyzer(ref Value, Letter, Optional, Abso, DefaultValue, MinimalValue, MaximalValue); }
            internal static void IncompatibilityBetweenArguments(MacroFunctionBase _Function, string _Letter1, string _Letter2, string _Letter3 = "", string _Letter4 = "", string _Letter5 = "") { _Function.IncompatibilityBetweenArguments(_Letter1, _Letter2, _Letter3, _Letter4, _Letter5); }
            internal static int CurrentMaterialSpindleISOMachine(MacroFunctionBase _Function) { return _Function.CurrentMaterialSpindleISOMachine(); }
            internal static void CheckPresenceAxis(MacroFunctionBase _Function, bool CheckAxisX = false, bool CheckAxisY = false, bool CheckAxisZ = false, bool CheckAxisC = false) { _Function.CheckPresenceAxis(CheckAxisX, CheckAxisY, CheckAxisZ, CheckAxisC); }
            internal static void G40(MacroFunctionBase _Function) { _Function.G40(); }
            internal static void G41(MacroFunctionBase _Function) { _Function.G41(); }
            internal static void G42(MacroFunctionBase _Function) { _Function.G42(); }
            internal static void G90(MacroFunctionBase _Function) { _Function.G90(); }
            internal static void G91(MacroFunctionBase _Function) { _Function.G91(); }
            internal static void G94(MacroFunctionBase _Function) { _Function.G94(); }
            internal static void G95(MacroFunctionBase _Function) { _Function.G95(); }
            internal static void SetFeedMode(MacroFunctionBase _Function, int _FeedMode) { _Function.SetFeedMode(_FeedMode); }
            internal static void G17(MacroFunctionBase _Function, bool XCPlane = false, bool CYPlane = false) { _Function.G17(XCPlane, CYPlane); }
            internal static void G18(MacroFunctionBase _Function, bool ZCPlane = false) { _Function.G18(ZCPlane); }
            internal static void G19(MacroFunctionBase _Function, bool CZPlane = false) { _Function.G19(CZPlane); }
            internal static void BeginBlock(MacroFunctionBase _Function) { _Function.BeginBlock(); }
            internal static void EndBlock(MacroFunctionBase _Function) { _Function.EndBlock(); }
            internal static bool ParameterHasValue(MacroFunctionBase _Function, string _ParameterName) { return _Function.ParameterHasValue(_ParameterName); }
            internal static T ParameterValue<T>(MacroFunctionBase _Function, string _ParameterName) { return _Function.ParameterValue<T>(_ParameterName); }
            internal static void PopModalState(MacroFunctionBase _Function) { _Function.PopModalState(); }
            internal static void PopModalState_PP(MacroFunctionBase _Function) { _Function.PopModalState_PP(); }
            internal static void PushModalState(MacroFunctionBase _Function) { _Function.PushModalState(); }
            internal static void SetError(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values = null) { _Function.SetError(_LocalizationText, _Values); }
            internal static void SetWarning(MacroFunctionBase _Function, string _LocalizationText, List<object> _Values = null) { _Function.SetWarning(_LocalizationText, _Values); }
            internal static double AxisProgramPosition(MacroFunctionBase _Function, string _UsualName) { return _Function.AxisProgramPosition(_UsualName); }
            internal static int ChannelNumber(MacroFunctionBase _Function) { return _Function.ChannelNumber(); }
            internal static int ActiveChannel(MacroFunctionBase _Function) { return _Function.ActiveChannel(); }
            internal static void AddMachineAction(MacroFunctionBase _Function, MachineAction _MachineAction) { _Function.AddMachineAction(_MachineAction); }
            internal static void PolarCoordinateOn(MacroFunctionBase _Function) { _Function.PolarCoordinateOn(); }
            internal static void PolarCoordinateOff(MacroFunctionBase _Function) { _Function.PolarCoordinateOff(); }
            internal static void MCode(MacroFunctionBase _Function, int Code, double? Delay = null) { _Function.MCode(Code, Delay); }
            internal static void DoubleMCode(MacroFunctionBase _Function, int FirstCode, int SecondCode, double? Delay = null) { _Function.DoubleMCode(FirstCode, SecondCode, Delay); }
            internal static void ThreeMCode(MacroFunctionBase _Function, int FirstCode, int SecondCode, int ThirdCode, double? Delay = null) { _Function.ThreeMCode(FirstCode, SecondCode, ThirdCode, Delay); }
            internal static void EmitLinearMove(MacroFunctionBase _Function, double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, double? F = null, int? T = null, int? D = null, Axis RotaryAxis = null) { _Function.EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxis); }
            internal static void ApplyCircularMove(MacroFunctionBase _Function, double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, double? F = null, double? R = null, double? I = null, double? J = null, double? K = null, int? T = null, int? D = null, bool _Rapid = false) { _Function.ApplyCircularMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
            internal static void ArcCounterClockwise(MacroFunctionBase _Function, double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, double? F = null, double? R = null, double? I = null, double? J = null, double? K = null, int? T = null, int? D = null, bool _Rapid = false) { _Function.ArcCounterClockwise(X, Y, Z, A, B, C, U, V, W, H, Ht, F, R, I, J, K, T, D, _Rapid); }
            internal static void ApplyAxisWordsMove(MacroFunctionBase _Function, double? X = null, double? Y = null, double? Z = null, double? U = null, double? V = null, double? W = null, double? F = null) { _Function.ApplyAxisWordsMove(X, Y, Z, U, V, W, F); }
            internal static void ActivateExactStopMode(MacroFunctionBase _Function) { _Function.ActivateExactStopMode(); }
            internal static void ActivateContinuousMode(MacroFunctionBase _Function) { _Function.ActivateContinuousMode(); }
            internal static void ActivateEnergyOptimization(MacroFunctionBase _Function) { _Function.ActivateEnergyOptimization(); }
            internal static void DeactivateEnergyOptimization(MacroFunctionBase _Function) { _Function.DeactivateEnergyOptimization(); }
            internal static void G52(MacroFunctionBase _Function, double? X = null, double? Y = null, double? Z = null, double? C = null) { _Function.G52(X, Y, Z, C); }
            internal static void G51_2(MacroFunctionBase _Function, int P, int Q, double? R = null, int? S = null) { _Function.G51_2(P, Q, R, S); }
            internal static void SetConstantSurfaceSpeedOff(MacroFunctionBase _Function, int? M = null, double? S = null) { _Function.SetConstantSurfaceSpeedOff(M, S); }
            internal static void EnableThreadingMode(MacroFunctionBase _Function) { _Function.EnableThreadingMode(); }
            internal static void DisableThreadingMode(MacroFunctionBase _Function) { _Function.DisableThreadingMode(); }
            internal static void SetSpindleAxisPto(MacroFunctionBase _Function, int P, double? C = null) { _Function.SetSpindleAxisPto(P, C); }
            internal static void SetSpindleClockwisePtoSpeed(MacroFunctionBase _Function, int P, double S) { _Function.SetSpindleClockwisePtoSpeed(P, S); }
            internal static int SecondMCode(MacroFunctionBase _Function, double _Value) { return _Function.SecondMCode(_Value); }
            internal static int ThirdMCode(MacroFunctionBase _Function, double _Value) { return _Function.ThirdMCode(_Value); }
            internal static void ManagementThrustBarloader(MacroFunctionBase _Function, int _StartStopThrust = 0, double _DistanceThrust = 0, int _FeedThrust = 0, int _TorqueThrust = 0, double _DwellForStartStopThrust = 0, bool _MechanicalSynchronizationAuthorized = false) { _Function.ManagementThrustBarloader(_StartStopThrust, _DistanceThrust, _FeedThrust, _TorqueThrust, _DwellForStartStopThrust, _MechanicalSynchronizationAuthorized); }
            internal static void SetSpindleSpeedCcw(MacroFunctionBase _Function, int P, double S) { _Function.SetSpindleSpeedCcw(P, S); }
            internal static void ExecuteStopSpindle(MacroFunctionBase _Function, int P) { _Function.ExecuteStopSpindle(P); }
            internal static void Dwell(MacroFunctionBase _Function, double? X = null) { _Function.Dwell(X); }
            internal static void SelectTool(MacroFunctionBase _Function, int _ToolNumber, int _GeometryNumber = 0) { _Function.SelectTool(_ToolNumber, _GeometryNumber); }
            internal static ToolInformation ToolInfo(MacroFunctionBase _Function, int _ToolNumber, int _CorrectorNumber) { return _Function.ToolInfo(_ToolNumber, _CorrectorNumber); }
            internal static AxisRegister SearchAxisRegister(MacroFunctionBase _Function, string _AxisName) { return _Function.SearchAxisRegister(_AxisName); }
            internal static SpindleRegister SpindleInfo(MacroFunctionBase _Function, string _SpindleName) { return _Function.SpindleInfo(_SpindleName); }
            internal static void DeburringByStraightTurning(MacroFunctionBase _Function, double _DwellBeforeClosingCollet, double _DistanceDeburring) { _Function.DeburringByStraightTurning(_DwellBeforeClosingCollet, _DistanceDeburring); }
            internal static void DeburringByInFeed(MacroFunctionBase _Function, double _DwellBeforeClosingCollet, double _DistanceDeburring) { _Function.DeburringByInFeed(_DwellBeforeClosingCollet, _DistanceDeburring); }
            internal static void ConvertValueToFraction(MacroFunctionBase _Function, double _Value, double _ToleratedError = 1E-06) { _Function.ConvertValueToFraction(_Value, _ToleratedError); }
            internal static string GetUsualAxisName(MacroFunctionBase _Function, string _Name, int _Channel) { return _Function.GetUsualAxisName(_Name, _Channel); }
            internal static string GetUsualCurrentAxisName(MacroFunctionBase _Function, string _UsualName, int _Channel) { return _Function.GetUsualCurrentAxisName(_UsualName, _Channel); }
            internal static double ConvertToRad(MacroFunctionBase _Function, double _DegresValue) { return _Function.ConvertToRad(_DegresValue); }
            internal static double ConvertRadToDegres(MacroFunctionBase _Function, double _RadValue) { return _Function.ConvertRadToDegres(_RadValue); }
            internal static int CutterTool(MacroFunctionBase _Function) { return _Function.CutterTool(); }
            internal static int CorrectorCutterTool(MacroFunctionBase _Function) { return _Function.CorrectorCutterTool(); }
            internal static int BackspindleTool(MacroFunctionBase _Function) { return _Function.BackspindleTool(); }
            internal static int CorrectorBackspindleTool(MacroFunctionBase _Function) { return _Function.CorrectorBackspindleTool(); }
            internal static int BarloaderObnotecType(MacroFunctionBase _Function) { return _Function.BarloaderObnotecType(); }
            internal static int GuidebushType(MacroFunctionBase _Function) { return _Function.GuidebushType(); }
            internal static int ColletTypeOp(MacroFunctionBase _Function) { return _Function.ColletTypeOp(); }
            internal static double RatioCurrentTool(MacroFunctionBase _Function) { return _Function.RatioCurrentTool(); }
            internal static double RadiusCurrentTool(MacroFunctionBase _Function) { return _Function.RadiusCurrentTool(); }
            internal static int CurrentToolWithoutCorrector(MacroFunctionBase _Function) { return _Function.CurrentToolWithoutCorrector(); }
            internal static int CurrentToolCorrector(MacroFunctionBase _Function) { return _Function.CurrentToolCorrector(); }
            internal static int MemoInitialSpindleSense(MacroFunctionBase _Function) { return _Function.MemoInitialSpindleSense(); }
        }
    }
}
