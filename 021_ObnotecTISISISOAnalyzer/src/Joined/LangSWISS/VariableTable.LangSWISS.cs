namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableSettings
    {
        /// <summary>
        /// The numbered program variables SwissST26ISO sets at start (<c>_Variables.Variables.Add(336, new Variable(336, 0.0))</c>,
        /// <c>_Variables.Variables[368] = new Variable(368, 0.0, "...")</c>): stored in <see cref="SettingProgramVariables"/>.
        /// </summary>
        public sealed partial class VariableTable
        {
            /// <summary>Adds a program variable; a number added twice throws.</summary>
            public void Add(int _Number, VariableValue _Variable)
            {
                this.settings.SettingProgramVariables.Add(_Number, _Variable);
            }

            /// <summary>Sets a program variable; a later value replaces an earlier one.</summary>
            public VariableValue this[int _Number]
            {
                set { this.settings.SettingProgramVariables[_Number] = value; }
            }
        }
    }
}
