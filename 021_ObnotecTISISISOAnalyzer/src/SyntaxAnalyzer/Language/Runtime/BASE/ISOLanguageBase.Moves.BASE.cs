using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Circular;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language
{
    /// <summary>
    /// Members the move, shifting, threading and tapping decoders (ISOLanguageBase.DecodeMultipleThreadingCycle-.30.cs) call that no part of the class
    /// declares.
    /// </summary>
    public abstract partial class ISOLanguageBase
    {
        #region Address letters (named as they are spelled)

        private const string X_SPEED_LETTER = "X";
        private const string R_ROTATION_LETTER = "R";
        private const string I_ZOOM_LETTER = "I";
        private const string J_ZOOM_LETTER = "J";
        private const string K_ZOOM_LETTER = "K";
        private const string R_RADIUS_LETTER = "R";
        private const string I_CENTER_LETTER = "I";
        private const string J_CENTER_LETTER = "J";
        private const string K_CENTER_LETTER = "K";

        #endregion

        #region Move decoders (ISOLanguageBase.MoveFunctions.cs)

        /// <summary>The axis words of a move (<see cref="DecodeMoveValues"/>).</summary>
        private static void SetAxesValues(ISOLanguageBase _Language, MoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element, ProgramContext _Context)
        {
            _Language.DecodeMoveValues(_Function, _Element, _Context);
        }

        /// <summary>The axis words of a reference move (<see cref="DecodeG28MoveValues"/>).</summary>
        private static void SetAxesValues(ISOLanguageBase _Language, MoveFunctionBase _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element, ProgramContext _Context)
        {
            _Language.DecodeG28MoveValues(_Function, _Element, _Context);
        }

        /// <summary>The feed and chamfer words of a linear move (<see cref="DecodeLinearMoveFunctionParameter"/>).</summary>
        private static void SetAxesModes(ISOLanguageBase _Language, LinearMoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element)
        {
            _Language.DecodeLinearMoveFunctionParameter(_Function, _Element);
        }

        /// <summary>The radius and centre words of a circular move (<see cref="DecodeCircularParameters"/>).</summary>
        private static void SetCircleAxesValues(ISOLanguageBase _Language, CircularMoveFunction _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element)
        {
            _Language.DecodeCircularParameters(_Function, _Element);
        }

        /// <summary>Whether a parameter was not given.</summary>
        private static class OperandsNotUsed
        {
            internal static bool isNull(FunctionParameter _Parameter) { return _Parameter == null || !_Parameter.HasValue; }
        }

        /// <summary>The warning of a G1 without feed (its message key and argument copy are not in the source).</summary>
        private static class TisisException
        {
            internal static string G93_NOT_USED { get { throw new NotSupportedException("Message G93_NOT_USED is not available."); } }

            internal static class Arguments
            {
                internal static object[] Clone(FunctionParameter _Parameter) { return new object[] { _Parameter }; }
            }
        }

        /// <summary>The warnings of the language, kept with its syntax errors (<see cref="SyntaxErrors"/>).</summary>
        private WarningList ExceptionsManager { get { return new WarningList(this); } }

        private sealed class WarningList
        {
            private readonly ISOLanguageBase language;

            internal WarningList(ISOLanguageBase _Language) { this.language = _Language; }

            internal void AddWarning(string _Source, SyntaxException _Exception) { this.language.SyntaxErrors.Add(_Exception); }
        }

        #endregion

        #region Threading and tapping decoders (ISOLanguageBase.DecodeMultipleThreadingCycle/.DecodeSideTappingCycle.cs)

        /// <summary>Parameter words of the multiple threading cycle (G76), as their names spell them.</summary>
        private static class Iso469FunctionImpl
        {
            internal const string XC = "XC";
            internal const string XA = "XA";
            internal const string ZB = "ZB";
        }

        /// <summary>The parameters of the multiple threading cycle a block did not give.</summary>
        private static class FunctionParameterReference
        {
            internal static FunctionParameter<T> GetDefaultValue<T>(string _Name) { return new FunctionParameter<T>(_Name); }
        }

        /// <summary>The decode of a word of the multiple threading cycle outside its own parameters: not determined.</summary>
        private void DecodeCode(MultipleThreadingCycle _Function, KeyValuePair<string, List<SyntaxAnalyserCodeElement>> _Element, ProgramContext _Context)
        {
            throw new NotSupportedException("DecodeCode: target not determined");
        }

        /// <summary>The "programmed" marker of the side tapping parameters (not in the source).</summary>
        private static class ConstPM
        {
            internal static object TRUE { get { throw new NotSupportedException("Constant ConstPM.TRUE is not available."); } }
        }

        /// <summary>The parameter codes of the side tapping cycle (not in the source).</summary>
        private static class NodeAssembler
        {
            internal static string FANUC_E_SIDETAPPING_TAP_COUNT_PARAMETER_CODE { get { throw NotAvailable(); } }
            internal static string FANUC_I_SIDETAPPING_ACCELERATION_DISTANCE_ANGULAR_PARAMETER_CODE { get { throw NotAvailable(); } }
            internal static string FANUC_J_SIDETAPPING_ACCELERATION_DISTANCE_LINEAR_PARAMETER_CODE { get { throw NotAvailable(); } }
            internal static string FANUC_K_SIDETAPPING_RETRACT_DISTANCE_PARAMETER_CODE { get { throw NotAvailable(); } }
            internal static string FANUC_M_SIDETAPPING_DEACCELERATION_DISTANCE_ANGULAR_PARAMETER_CODE { get { throw NotAvailable(); } }
            internal static string FANUC_W_SIDETAPPING_RETRACT_DEACTIVATION_PARAMETER_CODE { get { throw NotAvailable(); } }

            /// <summary>Whether the cycle holds a value for the parameter of that code.</summary>
            internal static bool IsCycleParameterProgrammed(string _Code, IInterpretableFunction _Function) { throw NotAvailable(); }

            private static NotSupportedException NotAvailable() { return new NotSupportedException("The side tapping parameter codes are not available."); }
        }

        #endregion

        #region Other decoders (ISOLanguageBase.DecodeG53Function/.PauseAndSpindleFunctions/.DecodeConstantSurfaceSpeedFunctionOFF.cs)

        /// <summary>A coordinate of the cancel of the origin shifting that the block did not give.</summary>
        private static FunctionParameter<double> GetFCancelOriginShiftingDefaultValue(string _Name) { return new FunctionParameter<double>(_Name); }

        /// <summary>Marks an element as read, so the line position moves past it.</summary>
        private static void LineAdvance(SyntaxAnalyserCodeElement _Element) { _Element.Processed = true; }

        /// <summary>Whether a material value of the context was changed (its meaning is not in the source).</summary>
        private static bool ElementModified(object _Value) { throw new NotSupportedException("ElementModified: target not determined"); }

        #endregion
    }

    /// <summary>Names the base move decoders use on the move functions and the token model.</summary>
    internal static class BaseLanguageMoveNames
    {
        extension(CircularMoveFunction _Function)
        {
            /// <summary>X of the centre (<see cref="CircularMoveFunction.XCenterCircleCoordinate"/>).</summary>
            internal FunctionParameter<double> I { get { return _Function.XCenterCircleCoordinate; } }

            /// <summary>Y of the centre (<see cref="CircularMoveFunction.YCenterCircleCoordinate"/>).</summary>
            internal FunctionParameter<double> J { get { return _Function.YCenterCircleCoordinate; } }

            /// <summary>Z of the centre (<see cref="CircularMoveFunction.ZCenterCircleCoordinate"/>).</summary>
            internal FunctionParameter<double> K { get { return _Function.ZCenterCircleCoordinate; } }
        }

        extension(CodeElement _Element)
        {
            /// <summary>The element as written (address and value), without surrounding blanks.</summary>
            internal string Trim() { return (_Element.Key.Value + _Element.Value.Value).Trim(); }

            /// <summary>The value of the element in capitals.</summary>
            internal string ToUpper() { return _Element.Value.Value == null ? null : _Element.Value.Value.ToUpperInvariant(); }
        }
    }
}

namespace Obnotec.ISIS.Settings
{
    /// <summary>The language settings of the application (default values by key); they are not in the source.</summary>
    internal static class Language
    {
        internal static SettingValue<T> GetValue<T>(string _Key) { throw new NotSupportedException("The language setting " + _Key + " is not available."); }
    }

    /// <summary>A language setting, read as a parameter holding it.</summary>
    internal sealed class SettingValue<T>
    {
        private readonly string key;
        private readonly T value;

        internal SettingValue(string _Key, T _Value) { this.key = _Key; this.value = _Value; }

        public static implicit operator Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T>(SettingValue<T> _Setting) { return new Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T>(_Setting.key, _Setting.value, null); }
    }
}
