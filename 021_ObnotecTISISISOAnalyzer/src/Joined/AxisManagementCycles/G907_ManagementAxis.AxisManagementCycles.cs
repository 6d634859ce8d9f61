// Members G907_ManagementAxis calls on itself: the interpretation state under its name, the letter test, the error
// log that lets the block go on, the write of a per-axis controller variable, the closing of the cycle, the letter
// keys of its parameters, its message keys and the write of an ISO variable.
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G907_ManagementAxis
    {
        /// <summary>Interpretation state of the macro (<see cref="Functions.SimpleFunction.InterpretationDataGeneral"/>).</summary>
        private InterpretationDataGeneral InterpreterData
        {
            get { return this.InterpretationDataGeneral; }
        }

        /// <summary>True when the letter was programmed in the block (<see cref="Macros.MacroFunctionBase.ParameterHasValue"/>).</summary>
        private bool ParameterSetted(string _Letter) { return ParameterHasValue(_Letter); }

        /// <summary>
        /// Records the message in the function's result without stopping the interpretation ("a mismatch is logged but
        /// does not stop interpretation"), as <see cref="Macros.MacroFunctionBase.SetWarning"/> does.
        /// </summary>
        private void LogError(string _LocalizationText, List<object> _Values) { SetWarning(_LocalizationText, _Values); }

        /// <summary>
        /// Writes the controller variable of the axis: local number, global number and value
        /// (<see cref="VariableValue(int, int, double)"/>, <see cref="InterpretationDataGeneral.SetVariableValue"/>).
        /// </summary>
        private void SetVariableValue(int _LocalNumber, int _GlobalNumber, int _Value)
        {
            this.InterpretationDataGeneral.SetVariableValue(new VariableValue(_LocalNumber, _GlobalNumber, _Value));
        }

        /// <summary>Closes the cycle opened by InitInterpreteFunction (<see cref="Macros.MacroFunctionBase.PopModalState"/>).</summary>
        private void End() { EndInterpreteFunction(); }

        /// <summary>Letters of the G907 parameters, as the MacroParameters attributes of the class bind each Name to its KeyName.</summary>
        private static class ResourceMacroParameter
        {
            internal const string ISOAnalyzerManagementAxisXName = "X";
            internal const string ISOAnalyzerManagementAxisYName = "Y";
            internal const string ISOAnalyzerManagementAxisZName = "Z";
            internal const string ISOAnalyzerManagementAxisAName = "A";
            internal const string ISOAnalyzerManagementAxisBName = "B";
            internal const string ISOAnalyzerManagementAxisCName = "C";
            internal const string ISOAnalyzerBrakeLockStateName = "F";
            internal const string ISOAnalyzerLockStateName = "L";
            internal const string ISOAnalyzerLimitationTorqueStateName = "I";
            internal const string ISOAnalyzerTorqueValueName = "H";
            internal const string ISOAnalyzerCheckDistanceErrorStateName = "K";
            internal const string ISOAnalyzerDistanceErrorValueName = "J";
        }

        /// <summary>Messages of G907; each name is the localization key of its text.</summary>
        private static class Errors
        {
            internal const string ISOAnalyzerCharAxisDontCorrespond = nameof(ISOAnalyzerCharAxisDontCorrespond);
            internal const string ISOAnalyzerAxisNotEvolvesFunction = nameof(ISOAnalyzerAxisNotEvolvesFunction);
        }

        /// <summary>ISO variables of the interpretation.</summary>
        private static class Asm
        {
            /// <summary>Stores the variable (<see cref="InterpretationDataGeneral.SetVariableValue"/>).</summary>
            internal static void SetISOVariableValue(InterpretationDataGeneral _Data, VariableValue _Value, bool _IsVariable1To33)
            {
                _Data.SetVariableValue(_Value, _IsVariable1To33);
            }
        }
    }
}
