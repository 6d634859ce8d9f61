// Helpers G965_ChipsBreaker calls under names that exist nowhere. The letters are the KeyName of the cycle's own
// MacroParameters attributes; the messages are the hidden texts its SimpleFunction copy (ChipsBreakerFunction) raises
// in the same cases; what neither the names nor that copy determine throws.
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Macros;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G965_ChipsBreaker
    {
        /// <summary>Withdrawal given while the tool compensation is active (ChipsBreakerFunction's message).</summary>
        private static string RetractWithToolCompensationMessage { get { return Singletons.StringResources.ReadString(21447); } }

        /// <summary>End positions given on X, Y and Z at once (ChipsBreakerFunction's message).</summary>
        private static string AllAxesDefinedMessage { get { return Singletons.StringResources.ReadString(21660); } }

        private static string T7_Error_Message_10_6 { get { throw new NotSupportedException("Resource T7_Error_Message_10_6 is not available."); } }

        private static bool IncludeTurretOffset { get { throw new NotSupportedException("Setting IncludeTurretOffset is not available."); } }

        private static bool IncludeBarExtremityOffset { get { throw new NotSupportedException("Setting IncludeBarExtremityOffset is not available."); } }

        private static object G0_G1_Not_Allowed { get { throw new NotSupportedException("Setting G0_G1_Not_Allowed is not available."); } }

        /// <summary>Saves the modal state before the cycle's moves (<see cref="InterpreterRuntime.FunctionStarter"/>).</summary>
        private void InitDataForInterpretation() { InterpreterRuntime.FunctionStarter.Run(this); }

        /// <summary>Restores the modal state after the cycle's moves (<see cref="InterpreterRuntime.FunctionFinisher"/>).</summary>
        private void ResetAfterFunctionFinished() { InterpreterRuntime.FunctionFinisher.Run(this); }

        /// <summary>
        /// Reads the real letter (<see cref="MacroFunctionBase.CycleAccess.DoubleArgumentInitialyzer"/>: optional, absolute, inch and
        /// rounding flags, default, lower bound).
        /// </summary>
        private static void GetTrueMoveValue(MacroFunctionBase _Function, ref double _Value, string _Letter, bool _Optional = false, bool _Abso = false, bool _Inch = true, bool _Round = false, double? _DefaultValue = null, double? _MinimalValue = null, object _MoveRestriction = null)
        {
            if (_MoveRestriction != null)
                throw new NotSupportedException("The move restriction of GetTrueMoveValue is not determined.");
            MacroFunctionBase.CycleAccess.DoubleArgumentInitialyzer(_Function, ref _Value, _Letter, _Optional, _Abso, _Inch, _Round, _DefaultValue, _MinimalValue ?? -9999999, 9999999);
        }

        private static void SendErrorMessage(MacroFunctionBase _Function, string _LocalizationText, System.Collections.Generic.List<object> _Values) { Singletons.InstanceHolder696.SendErrorMessage(_Function, _LocalizationText, _Values); }

        private void SinglePlaneChipsBreakX(double _Feed, double _Increment, double _Dwell, double _Retract, double _Start, double _Final, double _PercentFastReapproach) { ChipsBreakMoveX(_Feed, _Increment, _Dwell, _Retract, _Start, _Final, _PercentFastReapproach); }

        private void SinglePlaneChipsBreakY(double _Feed, double _Increment, double _Dwell, double _Retract, double _Start, double _Final, double _PercentFastReapproach) { ChipsBreakMoveY(_Feed, _Increment, _Dwell, _Retract, _Start, _Final, _PercentFastReapproach); }

        private void SinglePlaneChipsBreakZ(double _Feed, double _Increment, double _Dwell, double _Retract, double _Start, double _Final, double _PercentFastReapproach) { ChipsBreakMoveZ(_Feed, _Increment, _Dwell, _Retract, _Start, _Final, _PercentFastReapproach); }

        private void MultipleGroupChipsBreakXY(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartX, double _FinalX, double _StartY, double _FinalY, double _PercentFastReapproach) { ChipsBreakMoveXY(_Feed, _Increment, _Dwell, _Retract, _StartX, _FinalX, _StartY, _FinalY, _PercentFastReapproach); }

        private void MultipleGroupChipsBreakXZ(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartX, double _FinalX, double _StartZ, double _FinalZ, double _PercentFastReapproach) { ChipsBreakMoveXZ(_Feed, _Increment, _Dwell, _Retract, _StartX, _FinalX, _StartZ, _FinalZ, _PercentFastReapproach); }

        private void MultipleGroupChipsBreakYZ(double _Feed, double _Increment, double _Dwell, double _Retract, double _StartY, double _FinalY, double _StartZ, double _FinalZ, double _PercentFastReapproach) { ChipsBreakMoveYZ(_Feed, _Increment, _Dwell, _Retract, _StartY, _FinalY, _StartZ, _FinalZ, _PercentFastReapproach); }

        /// <summary>Letters of G965's parameters: the KeyName of its MacroParameters attribute of each ParameterName.</summary>
        private static class XIdentifierFunctions
        {
            internal static string EndPositionXKeyName { get { return KeyOf("NewPositionX"); } }
            internal static string EndPositionYKeyName { get { return KeyOf("NewPositionY"); } }
            internal static string EndPositionZKeyName { get { return KeyOf("NewPositionZ"); } }
            internal static string FeedKeyName { get { return KeyOf("TurningFeed"); } }
            internal static string IncrementKeyName { get { return KeyOf("Increment"); } }
            internal static string DwellKeyName { get { return KeyOf("BreackingDwell"); } }
            internal static string PullingOutDistanceKeyName { get { return KeyOf("RetractDistance"); } }
            internal static string PositionXKeyName { get { throw new NotSupportedException("The target of XIdentifierFunctions.PositionXKeyName is not determined."); } }
            internal static string PositionYKeyName { get { throw new NotSupportedException("The target of XIdentifierFunctions.PositionYKeyName is not determined."); } }
            internal static string PositionZKeyName { get { throw new NotSupportedException("The target of XIdentifierFunctions.PositionZKeyName is not determined."); } }

            private static string KeyOf(string _ParameterName)
            {
                return typeof(G965_ChipsBreaker).GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>().First(_Attribute => _Attribute.ParameterName == _ParameterName).KeyName;
            }
        }

        /// <summary>Axis state of the channel being interpreted, as G965 reads it.</summary>
        private static class AxisMovement
        {
            /// <summary>State of the channel being interpreted.</summary>
            internal static InterpretationDataChannel GetCurrentTurningDataChannel(MacroFunctionBase _Function) { return _Function.InterpretationDataGeneral.CurrentChannelData; }

            /// <summary>Tool compensation (G40/G41/G42) active on the channel.</summary>
            internal static EnumToolCompensation GetToolCompensationCorrection(InterpretationDataChannel _Channel) { return _Channel.ToolCompensation; }

            /// <summary>True when the letter was programmed (<see cref="MacroFunctionBase.CycleAccess.ParameterHasValue"/>).</summary>
            internal static bool CheckParameter(MacroFunctionBase _Function, string _Letter) { return MacroFunctionBase.CycleAccess.ParameterHasValue(_Function, _Letter); }

            /// <summary>Register of the axis of the given name (<see cref="MacroFunctionBase.CycleAccess.SearchAxisRegister"/>).</summary>
            internal static AxisRegister GetXAxisRegister(MacroFunctionBase _Function, string _AxisName) { return MacroFunctionBase.CycleAccess.SearchAxisRegister(_Function, _AxisName); }

            internal static AxisRegister GetYAxisRegister(MacroFunctionBase _Function, string _AxisName) { return MacroFunctionBase.CycleAccess.SearchAxisRegister(_Function, _AxisName); }

            internal static AxisRegister GetZAxisRegister(MacroFunctionBase _Function, string _AxisName) { return MacroFunctionBase.CycleAccess.SearchAxisRegister(_Function, _AxisName); }

            /// <summary>Current (program) position of the axis register.</summary>
            internal static double GetTargetAxisValue(MacroFunctionBase _Function, AxisRegister _Register) { return _Register.ProgrammedPosition; }

            internal static double GetCurrentBetweenCenteredYAxisPositiveValue(MacroFunctionBase _Function, int _ToolCompensation) { throw new NotSupportedException("The target of AxisMovement.GetCurrentBetweenCenteredYAxisPositiveValue is not determined."); }

            internal static double GetCurrentBetweenCenteredZAxisPositiveValue(MacroFunctionBase _Function, int _ToolCompensation) { throw new NotSupportedException("The target of AxisMovement.GetCurrentBetweenCenteredZAxisPositiveValue is not determined."); }

            internal static double GetRegisterValueFromArguments(InterpretationDataChannel _Channel, string _Letter, int _ToolCompensation, bool _IncludeTurretOffset, bool _IncludeBarExtremityOffset) { throw new NotSupportedException("The target of AxisMovement.GetRegisterValueFromArguments is not determined."); }

            internal static double GetCalculatedTrueValue(MacroFunctionBase _Function, double _CurrentValue, double _ProgrammedValue) { throw new NotSupportedException("The target of AxisMovement.GetCalculatedTrueValue is not determined."); }
        }

        /// <summary>String helpers of G965.</summary>
        private static class StringTools
        {
            /// <summary>Axis letter followed by its number, e.g. X and 2 give X2.</summary>
            internal static string Concat(string _Letter, int _Number) { return string.Concat(_Letter, _Number); }
        }
    }
}
