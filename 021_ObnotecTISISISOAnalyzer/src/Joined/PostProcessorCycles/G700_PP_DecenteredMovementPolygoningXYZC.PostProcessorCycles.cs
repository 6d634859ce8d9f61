// Members G700_PP_DecenteredMovementPolygoningXYZC calls under names its macro base does not declare; each
// forwards to the MacroFunctionBase member its name, argument types and call shape point to (the 14 and 15
// positional values of its moves are the X .. D, RotaryAxis and F slots of EmitRapidMove and EmitLinearMove).
using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;
using Axis = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Axis;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G700_PP_DecenteredMovementPolygoningXYZC
    {
        /// <summary>The interpretation state the cycle reads its channel and variables from.</summary>
        private CycleEnvironment Environment
        {
            get { return new CycleEnvironment(InterpretationDataGeneral); }
        }

        /// <summary>Channels (ActiveMachine), active channel (ActiveSpindle) and variables of the interpretation, as SingletonHolder0163.SelectMachine, Sentinel5.SelectSpindle and QueueHolder.Evaluate read them.</summary>
        private sealed class CycleEnvironment
        {
            private readonly InterpretationDataGeneral m_Data;

            internal CycleEnvironment(InterpretationDataGeneral _Data) { m_Data = _Data; }

            internal Dictionary<int, InterpretationDataChannel> ActiveMachine { get { return ServiceLocator.SingletonHolder0163.SelectMachine(m_Data); } }

            internal int ActiveSpindle { get { return ServiceLocator.Sentinel5.SelectSpindle(m_Data); } }

            internal InterpretationDataChannel GetChannel(Dictionary<int, InterpretationDataChannel> _Channels, int _Channel) { return _Channels[_Channel]; }

            internal double GetRegisterValue(int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33) { return m_Data.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33); }
        }

        /// <summary>Sine and cosine of the ISO code functions.</summary>
        private static class CodeFunctions
        {
            internal static double SIN(double _Radians) { return Math.Sin(_Radians); }

            internal static double COS(double _Radians) { return Math.Cos(_Radians); }
        }

        /// <summary>Radius of a tool.</summary>
        private static class UtilCNC
        {
            internal static double GetToolRadius(ToolInformation _ToolInformation) { return _ToolInformation.Radius; }
        }

        private void FillFromTokens(CodeElement _FunctionCodeElement) { CodeElement = _FunctionCodeElement; }

        private static int GetToolNumberFromValue(ActiveToolValue _Tool) { return _Tool.ActiveToolNumber; }

        private static int GetOffsetOfToolFromValue(ActiveToolValue _Tool) { return _Tool.ActiveGeometry; }

        private void CheckMacroParameterInteger(ref int _Value, string _Letter, bool _Optional, bool _Abso, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, _Optional, _Abso, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        private void CheckMacroParameterDouble(ref double _Value, string _Letter, bool _Optional, bool _Abso, bool _Inch, bool _Round, double? _DefaultValue, double? _MinimalValue, double? _MaximalValue)
        {
            DoubleArgumentInitialyzer(ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>True when the letter was written in the block (the comments: "giving F", "at least one of Z, C or X must be given").</summary>
        private bool CheckIfMacroParameterOtherThanEqualZero(string _Letter) { return ParameterHasValue(_Letter); }

        private void SelectToolAndOffset(int _ToolNumber, int _Offset) { SelectTool(_ToolNumber, _Offset); }

        private ToolInformation GetToolInformation(int _ToolNumber, int _Offset) { return ToolInfo(_ToolNumber, _Offset); }

        /// <summary>Stops the cycle with the message (<see cref="MacroFunctionBase.SetError"/>, which always throws).</summary>
        private void Abort(string _LocalizationText, List<object> _Values) { SetError(_LocalizationText, _Values); }

        private double GetRadians(double _Degrees) { return ConvertToRad(_Degrees); }

        private double ReGA(double _Radians) { return ConvertRadToDegres(_Radians); }

        /// <summary>Register of the axis of that name in the macro's channel, as the macro base finds it.</summary>
        private AxisRegister GetAxisRegister(string _AxisName)
        {
            return InterpretationDataGeneral.GetAxisRegister(InterpretationDataGeneral.ActiveChannel, _AxisName);
        }

        private double GetValueAsDouble(AxisRegister _AxisInfo) { return AbsoluePosition(_AxisInfo); }

        private void OutputLinearMovementRapidly(double? X = null, double? Y = null, double? Z = null, double? A = null, double? B = null, double? C = null, double? U = null, double? V = null, double? W = null, double? H = null, double? Ht = null, int? T = null, int? D = null, Axis RotaryAxis = null)
        {
            EmitRapidMove(X, Y, Z, A, B, C, U, V, W, H, Ht, T, D, RotaryAxis);
        }

        private void OutputLinearMovement(double? X, double? Y, double? Z, double? A, double? B, double? C, double? U, double? V, double? W, double? H, double? Ht, double? F, int? T, int? D, Axis RotaryAxis)
        {
            EmitLinearMove(X, Y, Z, A, B, C, U, V, W, H, Ht, F, T, D, RotaryAxis);
        }

        /// <summary>Writes the channel's current tool radius compensation (<see cref="MacroFunctionBase.CurrentToolCompensation"/>: 40, 41 or 42).</summary>
        private void OutputToolRadiusCompensation()
        {
            switch (CurrentToolCompensation())
            {
                case 40: G40(); break;
                case 41: G41(); break;
                case 42: G42(); break;
            }
        }
    }
}
