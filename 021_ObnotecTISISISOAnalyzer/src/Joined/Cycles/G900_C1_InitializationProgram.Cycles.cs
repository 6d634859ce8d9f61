// Names G900_C1_InitializationProgram.VariableInitializationCutAndDwell (the variable checks of the cut program mode) uses: the program
// variables by their "#NNN" name, the machine-parameter limits and message texts (M.A, M.RMC), and the raise of a
// localized error.
using System;
using System.Collections.Generic;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Cycles
{
    public partial class G900_C1_InitializationProgram
    {
        /// <summary>Program variables by their "#NNN" name; an unset variable reads null.</summary>
        private ProgramVariableReader G
        {
            get { return new ProgramVariableReader(this.InterpretationDataGeneral); }
        }

        /// <summary>Raises the localized error with its values (<see cref="MacroFunctionBase.SetError"/>, which always throws).</summary>
        private void ThrowException(string _LocalizationText, List<object> _Values)
        {
            SetError(_LocalizationText, _Values);
        }

        private sealed class ProgramVariableReader
        {
            private readonly InterpretationDataGeneral m_Data;

            internal ProgramVariableReader(InterpretationDataGeneral _Data)
            {
                this.m_Data = _Data;
            }

            /// <summary>Value of variable "#NNN" (<see cref="InterpretationDataGeneral.GetNullableVariableValue(int, bool)"/>), null when it does not exist.</summary>
            internal double? this[string _Name]
            {
                get
                {
                    int number = int.Parse(_Name.TrimStart('#'));
                    return this.m_Data.VariableExists(number) ? this.m_Data.GetNullableVariableValue(number) : null;
                }
            }
        }

        /// <summary>
        /// Machine parameters and message texts by key ("1010_PAR1", "VARIABLE_NOT_INITIALIZED_NAME"): their values
        /// and texts are not part of the source, so both readers throw.
        /// </summary>
        private static class M
        {
            internal static double A(string _ParameterKey)
            {
                throw new NotSupportedException("Machine parameter " + _ParameterKey + " is not available.");
            }

            internal static string RMC(string _MessageKey, string _Argument)
            {
                throw new NotSupportedException("Message " + _MessageKey + " is not available.");
            }
        }
    }
}
