// Members G929_ShiftingOrientationSpindle calls that exist nowhere (it is written against the names of the CNC
// subprograms it mirrors: L6Z1MG_SB, XM29MG, L62XM, G29MG). Each is written from its call site, the comments beside
// it and G929's own MacroParameters attributes (C: angle, A: positioning or synchronization mode, its assistant's
// order "Position from", "Spindles synchronized"); the parameter reads forward to the macro base.
// Members no caller or sibling explains (throw NotSupportedException): CheckExecutionMode,
// XM29MG_AuxFunctions.GetTypeFunctionAuxiliary_D1, XM29MG_AuxFunctions.GetTypeFunctionAuxiliary_D2,
// G29MG_ZcAnalyse.CheckCoordSystemSpindle_Rotation.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G929_ShiftingOrientationSpindle
    {
        /// <summary>Program letters the cycle reads (A mode, C angle, T oriented spindle, R linked spindle, S).</summary>
        private enum EnumCode { A, C, R, S, T }

        /// <summary>Spindle numbers of the ISO machine (1 main, 2 counter spindle: <see cref="Macros.MacroFunctionBase.CurrentMaterialSpindleISOMachine"/>).</summary>
        private enum EnumSpindleRegister { Master = 1, Slave = 2 }

        /// <summary>Values of A, in the order its assistant lists them (0 when A is absent: positioning).</summary>
        private enum EnumTypePositionningOrShynchro { Positionning, Synchronization }

        /// <summary>Spindle mode sent with HD when neither A nor C is programmed (<see cref="EnumSpindleMode.Position"/>).</summary>
        private enum EnumModeSpindle { PositionningMode = EnumSpindleMode.Position }

        /// <summary>Value of EHD: orientation to the programmed angle or to the zero of the piece.</summary>
        private enum EnumFonctionOrineEHD { Orientation_Angle, Orientation_ZeroPiece }

        /// <summary>Coupling states of a spindle the synchronization mode warns about.</summary>
        internal static class Constants
        {
            internal enum I_ECoupling { I_None, I_Synchronized, I_Waste, I_Synchro_MultiRotation }
        }

        /// <summary>Tolerances that widen the accepted range of C on each side; nothing sets them.</summary>
        private double m_MinValueToler;
        private double m_MaxValueToler;

        /// <summary>Auxiliary functions of the orientation (value, D1 type, D2 type), by function (HD, EHD, HG, EHG).</summary>
        private readonly Dictionary<L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType, int[]> m_AuxFunctions = new Dictionary<L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType, int[]>();

        /// <summary>State of the calculation the cycle sets when it ends (2).</summary>
        private int m_FinishCalcul;

        /// <summary>Binds the new instance to its code element, as the other cycles' CreateInstance does.</summary>
        private static void Functions(G929_ShiftingOrientationSpindle _Instance, CodeElement _FunctionCodeElement) { _Instance.DefaultInitialization(_FunctionCodeElement); }

        /// <summary>Modal spindle of the channel: the current material spindle of the ISO machine (1 or 2).</summary>
        private int NumSpindleParameter { get { return CurrentMaterialSpindleISOMachine(); } }

        private bool GetExistParameter(EnumCode _Code) { return ParameterHasValue(_Code.ToString()); }

        private bool IsExistParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Programmed value of the letter, 0 when it is absent (<see cref="Macros.MacroFunctionBase.GetIntegerParameter"/>).</summary>
        private int GetValueParameter(EnumCode _Code) { return GetIntegerParameter(_Code.ToString(), 0); }

        /// <summary>Default of the letter: the DefaultText of its MacroParameters attribute, 0 when it declares none.</summary>
        private int GetDefaultValueParameter(EnumCode _Code) { return (int)(DefaultOf(_Code) ?? 0); }

        private static double? DefaultOf(EnumCode _Code)
        {
            MacroParametersAttribute l_Attribute = typeof(G929_ShiftingOrientationSpindle).GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>().FirstOrDefault(p => p.KeyName == _Code.ToString());
            return (l_Attribute == null || l_Attribute.DefaultText == null) ? null : double.Parse(l_Attribute.DefaultText, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads the integer letter within [min, max] (<see cref="Macros.MacroFunctionBase.IntArgumentInitialyzer"/>); optional as its
        /// attribute declares, with the attribute's default when <paramref name="_CheckDefaultValue"/>.
        /// </summary>
        private void CheckFunctionConditions(EnumCode _Code, ref int _Value, double _MinimumValue, double _MaximumValue, bool _CheckPrecision, bool _CheckDefaultValue)
        {
            IntArgumentInitialyzer(ref _Value, _Code.ToString(), IsOptional(_Code), false, _CheckDefaultValue ? DefaultOf(_Code) : null, _MinimumValue, _MaximumValue);
        }

        /// <summary>
        /// Reads the real letter within [min, max] (<see cref="Macros.MacroFunctionBase.DoubleArgumentInitialyzer"/>), an angle (no inch
        /// conversion), rounded when <paramref name="_CheckPrecision"/>; the name is the parameter's localization key.
        /// </summary>
        private void CheckFunctionConditions(EnumCode _Code, ref double _Value, string _ParameterName, bool _CheckPrecision, bool _CheckDefaultValue, double _MinimumValue, double _MaximumValue)
        {
            DoubleArgumentInitialyzer(ref _Value, _Code.ToString(), IsOptional(_Code), false, false, _CheckPrecision, _CheckDefaultValue ? DefaultOf(_Code) : null, _MinimumValue, _MaximumValue);
        }

        private static bool IsOptional(EnumCode _Code)
        {
            return typeof(G929_ShiftingOrientationSpindle).GetCustomAttributes(typeof(MacroParametersAttribute), true).Cast<MacroParametersAttribute>().Any(p => p.KeyName == _Code.ToString() && p.IsOptional);
        }

        /// <summary>Text of the string table entry (the analyzer's resources, hidden: the read throws).</summary>
        private static string GetStringTableValue(string _Key) { return Properties.Resources.ResourceManager.GetString(_Key); }

        /// <summary>Raises the message as a warning; interpretation continues (<see cref="Macros.MacroFunctionBase.SetWarning"/>).</summary>
        private void NotifyInterpreterMessage(string _Message) { SetWarning(_Message); }

        /// <summary>Raises the message with its values as a warning (<see cref="Macros.MacroFunctionBase.SetWarning"/>).</summary>
        private void ApplyMessageTableText(string _Message, List<object> _Values) { SetWarning(_Message, _Values); }

        private void CheckExecutionMode() { throw new NotSupportedException("CheckExecutionMode: target not determined"); }

        /// <summary>Spindle selection of the cycle (T, R).</summary>
        private static class L6Z1MG_SB_SynchName
        {
            /// <summary>
            /// The programmed spindle when its letter is present, else its default. The flag of S is passed on by both
            /// callers; nothing shows it changes the choice.
            /// </summary>
            internal static int GetSynchronizedModalSpindle(G929_ShiftingOrientationSpindle _Function, int _Value, int _DefaultValue, bool _ExistS, bool _Exist)
            {
                return _Exist ? _Value : _DefaultValue;
            }
        }

        /// <summary>Orientation functions the cycle edits.</summary>
        private static class L6Z1MG_SB_FunctionOrientedit
        {
            internal enum FunctionOrientedEditType { FonctionOrineHD, FonctionOrineEHD, FonctionOrineHG, FonctionOrineEHG }
        }

        /// <summary>Auxiliary functions of the spindle orientation.</summary>
        private static class XM29MG_AuxFunctions
        {
            /// <summary>Stores the value of the orientation function with its D1 and D2 types, replacing the previous one.</summary>
            internal static void SetSpindleModeAuxFunctions_D1_D2(G929_ShiftingOrientationSpindle _Function, int _Type, int _Value, int _D1, int _D2)
            {
                _Function.m_AuxFunctions[(L6Z1MG_SB_FunctionOrientedit.FunctionOrientedEditType)_Type] = new int[] { _Value, _D1, _D2 };
            }

            internal static int GetTypeFunctionAuxiliary_D1(G929_ShiftingOrientationSpindle _Function, int _Angle) { throw new NotSupportedException("GetTypeFunctionAuxiliary_D1: target not determined"); }

            internal static int GetTypeFunctionAuxiliary_D2(G929_ShiftingOrientationSpindle _Function, int _Angle) { throw new NotSupportedException("GetTypeFunctionAuxiliary_D2: target not determined"); }
        }

        private static class L62XM_Values
        {
            /// <summary>Sets the state of the calculation.</summary>
            internal static void SetFinishCalcul(G929_ShiftingOrientationSpindle _Function, int _State) { _Function.m_FinishCalcul = _State; }
        }

        private static class G29MG_ZcAnalyse
        {
            internal static void CheckCoordSystemSpindle_Rotation(G929_ShiftingOrientationSpindle _Function) { throw new NotSupportedException("CheckCoordSystemSpindle_Rotation: target not determined"); }
        }
    }
}
