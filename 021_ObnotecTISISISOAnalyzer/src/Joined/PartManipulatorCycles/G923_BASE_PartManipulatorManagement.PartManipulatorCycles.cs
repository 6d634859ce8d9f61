// Members the G923 part-manipulator cycle (G923_BASE_PartManipulatorManagement) and its machine variants
// (G923_EvoDECO10/16/2032, G923_SwissDECO) call on their base under names MacroFunctionBase does not declare.
// Each forwards to the member its name and types point to; what the analyzer does not model (machine outputs,
// manipulator axes, controller inputs, macro calls) and the hidden codes, times and texts throw.
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public abstract partial class G923_BASE_PartManipulatorManagement
    {
        #region Binding and parameters

        /// <summary>Binds a new instance to the code element it was created from (<see cref="Functions.SimpleFunction.InitializeFunction"/>).</summary>
        protected void Assign(CodeElement _FunctionCodeElement) { InitializeFunction(_FunctionCodeElement); }

        /// <summary>Binds a new instance to the code element it was created from (<see cref="Functions.SimpleFunction.InitializeFunction"/>).</summary>
        protected void GenericInitialization(CodeElement _FunctionCodeElement) { InitializeFunction(_FunctionCodeElement); }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        protected bool HasParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        protected bool IsParameter(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>Value of the letter when it was programmed, else <paramref name="_Default"/>.</summary>
        protected T ParameterValue<T>(string _Letter, T _Default)
        {
            return ParameterHasValue(_Letter) ? ParameterValue<T>(_Letter) : _Default;
        }

        /// <summary>The macro's parameters by letter (<see cref="Macros.MacroFunctionBase.Parameters"/>).</summary>
        protected IDictionary<string, FunctionParameter> MacroParameters
        {
            get { return Parameters; }
        }

        /// <summary>
        /// Reads the integer letter into <paramref name="_Value"/>: optional or not, absolute or not, with default and
        /// range (<see cref="Macros.MacroFunctionBase.IntArgumentInitialyzer"/>, whose arguments these are). Without the
        /// flags the letter is read as optional, as the G923 variants declare every letter (IsOptional = true).
        /// </summary>
        protected void ManageMacroParameter(ref int _Value, string _Letter, bool? _Optional = true, bool? _Absolute = false,
            double? _DefaultValue = null, double? _MinimalValue = -9999999, double? _MaximalValue = 9999999)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, _Optional, _Absolute, _DefaultValue, _MinimalValue, _MaximalValue);
        }

        /// <summary>
        /// Reads the digital (0 or 1) letter into <paramref name="_Value"/> (<see cref="Macros.MacroFunctionBase.IntArgumentInitialyzer"/>
        /// with the range 0..1), as an optional letter, as the cycle declares it (IsOptional = true) and acts on it only when
        /// it is given. The two flags (false, true for M and L; true, false for I) and the trailing default and number (704,
        /// only for I) name no argument of the reader, so they are not applied.
        /// </summary>
        protected void CheckDigitalVariableZero(ref int _Value, string _Letter, bool _Flag1, bool _Flag2, double? _DefaultValue = null, int? _Number = null)
        {
            IntArgumentInitialyzer(ref _Value, _Letter, true, false, null, 0, 1);
        }

        /// <summary>Values of the macro variables by name (<see cref="Interpreter.Data.InterpretationDataGeneral.GetVariableValue"/>).</summary>
        protected MacroVariables Variables
        {
            get { return new MacroVariables(this); }
        }

        /// <summary>Macro variables of the interpretation the cycle runs in, read by name.</summary>
        protected sealed class MacroVariables
        {
            private readonly G923_BASE_PartManipulatorManagement m_Function;

            internal MacroVariables(G923_BASE_PartManipulatorManagement _Function) { m_Function = _Function; }

            public double this[string _Name]
            {
                get { return m_Function.InterpretationDataGeneral.GetVariableValue(_Name); }
            }
        }

        #endregion

        #region Messages

        /// <summary>Adds the warning of the given text with its values (<see cref="Macros.MacroFunctionBase.SetWarning"/>).</summary>
        protected void AddWarning(string _LocalizationText, List<object> _Values) { SetWarning(_LocalizationText, _Values); }

        /// <summary>Adds the warning of this function (the name of its <see cref="FunctionAttribute"/>) with the given values.</summary>
        protected void ShowWarningForThisFunction(List<object> _Values)
        {
            FunctionAttribute function = GetType().GetCustomAttributes(typeof(FunctionAttribute), true).Cast<FunctionAttribute>().First();
            SetWarning(function.Name, _Values);
        }

        /// <summary>Writes a line of the given type; a comment line is written as the macro's comments are (<see cref="Macros.MacroFunctionBase.SetComment"/>).</summary>
        protected void WriteLine(DataTypes.enumLineType _Type, string _Text)
        {
            if (_Type == DataTypes.enumLineType.Comment)
                SetComment(_Text);
        }

        #endregion

        #region Manipulator actions

        // Each action writes the M-code of its step, as G923_PP_BASE_PartManipulatorManagement does for the same steps
        // with WriteIntParameter; the codes are hidden constants.
        protected void ChuckManipulatorInHome() { MCode(HiddenCode(nameof(ChuckManipulatorInHome))); }
        protected void EjectorMoveOut() { MCode(HiddenCode(nameof(EjectorMoveOut))); }
        protected void EjectorMoveIn() { MCode(HiddenCode(nameof(EjectorMoveIn))); }
        protected void ExitMoveOut() { MCode(HiddenCode(nameof(ExitMoveOut))); }
        protected void ExitMoveIn() { MCode(HiddenCode(nameof(ExitMoveIn))); }
        protected void OpenExitDoor() { MCode(HiddenCode(nameof(OpenExitDoor))); }
        protected void CloseExitDoor() { MCode(HiddenCode(nameof(CloseExitDoor))); }
        protected void TiltToTop() { MCode(HiddenCode(nameof(TiltToTop))); }
        protected void TiltToBottom() { MCode(HiddenCode(nameof(TiltToBottom))); }

        private static int HiddenCode(string _Action)
        {
            throw new NotSupportedException("The M-code of " + _Action + " is a hidden constant.");
        }

        /// <summary>Pause that lets a pneumatic actuator settle (<see cref="Macros.MacroFunctionBase.Dwell"/>).</summary>
        protected void PauseForPneumatic(double _Time) { Dwell(_Time); }

        /// <summary>Fixed pause after a check move; a hidden constant.</summary>
        protected double PauseAfterBasicPneumaticPositionning
        {
            get { throw new NotSupportedException("The pause after a pneumatic positioning is a hidden constant."); }
        }

        /// <summary>Whether the machine is of the generation that checks the tilt; no data of the code base tells it.</summary>
        protected bool generation_IsGenesis
        {
            get { throw new NotSupportedException("The machine generation is not determined."); }
        }

        #endregion

        #region Machine outputs, axes and controller (not modelled by the analyzer)

        /// <summary>Enables the axis with the given manipulator flags (0 disables it); the analyzer models no manipulator axis.</summary>
        protected void ActivateAxis(int _Axis, int _Flags)
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>Sets a digital output of the machine; the analyzer models no machine output.</summary>
        protected void ActivateDigitalExit(int _Exit)
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>Calls the macro of the given number; the analyzer runs no called macro from a cycle.</summary>
        protected void MacroCall(double _MacroNumber)
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>Calls the macro of the given number with the given arguments; the analyzer runs no called macro from a cycle.</summary>
        protected void MacroCall(double _MacroNumber, List<object> _Arguments)
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>Stops the cycle; no stop of the analyzer stands for its argument.</summary>
        protected void CycleStop(int _Mode)
        {
            throw new NotSupportedException("target not determined");
        }

        /// <summary>Controller settings file and section the machine inputs are read from; not part of the source.</summary>
        protected string IniName
        {
            get { throw new NotSupportedException("The controller settings file is not determined."); }
        }

        protected string Section
        {
            get { throw new NotSupportedException("The controller settings section is not determined."); }
        }

        /// <summary>Comment that disables the automatic start; a hidden text.</summary>
        protected string SpareChuck
        {
            get { throw new NotSupportedException("The spare-chuck comment is a hidden text."); }
        }

        #endregion
    }
}
