using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the dialects (SyntaxAnalyzer/Language) fill the variable tables of VariableSettings.cs when they
    /// set up a program's variables (InitProgramVariables).
    /// </summary>
    public partial class VariableSettings
    {
        /// <summary><see cref="SettingProgramVariables"/> under the name the dialects use: the argument variables of every
        /// program, by their number in the program-wide numbering.</summary>
        public IDictionary<int, VariableValue> DoubleProgramArgumentVariables
        {
            get { return this.SettingProgramVariables; }
            set { this.SettingProgramVariables = value; }
        }

        /// <summary><see cref="SettingLocalVariables"/> under the name the dialects use: the local variables of each
        /// program, by program number.</summary>
        public IDictionary<int, IDictionary<int, VariableValue>> ProgramLocalVariables
        {
            get { return this.SettingLocalVariables; }
            set { this.SettingLocalVariables = value; }
        }

        /// <summary>
        /// Statements of the main programs (the SS, NB, EX, NO and EM words of the Fanuc A dialects) that are coded as
        /// argument variables, by program number.
        /// </summary>
        public IDictionary<int, IDictionary<int, VariableValue>> DoubleMainArgumentVariables { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();
    }
}
