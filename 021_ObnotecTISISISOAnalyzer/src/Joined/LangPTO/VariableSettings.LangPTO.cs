// Program variables the PTO dialects set up (PtoLanguageBase.ProgramVariablesAndToolParameters.cs InitProgramVariables): plain program variables
// (SettingProgramVariables), the variables of each subprogram (SettingLocalVariables) and the clock variables.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableSettings
    {
        /// <summary>Clock variables, by subprogram number.</summary>
        public IDictionary<int, IDictionary<int, VariableValue>> ClockSettingsVariables { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();

        /// <summary>Adds a program variable under that number (<see cref="SettingProgramVariables"/>).</summary>
        public void AddSimpleVariableValue(int _Number, VariableValue _Value)
        {
            this.SettingProgramVariables.Add(_Number, _Value);
        }

        /// <summary>Adds a program variable of that number holding the value (<see cref="SettingProgramVariables"/>).</summary>
        public void AddVariableValue(int _Number, double _Value)
        {
            this.SettingProgramVariables.Add(_Number, new VariableValue(_Number, _Value));
        }

        /// <summary>Adds the variables of a subprogram (<see cref="SettingLocalVariables"/>).</summary>
        public void AddSubprogramSettingsValue(int _Subprogram, IDictionary<int, VariableValue> _Variables)
        {
            this.SettingLocalVariables.Add(_Subprogram, _Variables);
        }

        /// <summary>Whether variables of that subprogram are set up (<see cref="SettingLocalVariables"/>).</summary>
        public bool ContainsSubprogramSettingsValue(int _Subprogram)
        {
            return this.SettingLocalVariables.ContainsKey(_Subprogram);
        }

        /// <summary>Variables of that subprogram (<see cref="SettingLocalVariables"/>).</summary>
        public IDictionary<int, VariableValue> GetSubprogramSettingsValue(int _Subprogram)
        {
            return this.SettingLocalVariables[_Subprogram];
        }

        /// <summary>Adds the clock variables of a subprogram (<see cref="ClockSettingsVariables"/>).</summary>
        public void AddClockSettingsValue(int _Subprogram, IDictionary<int, VariableValue> _Variables)
        {
            this.ClockSettingsVariables.Add(_Subprogram, _Variables);
        }

        /// <summary>Whether clock variables of that subprogram are set up (<see cref="ClockSettingsVariables"/>).</summary>
        public bool ContainsClockSettingsValue(int _Subprogram)
        {
            return this.ClockSettingsVariables.ContainsKey(_Subprogram);
        }

        /// <summary>Clock variables of that subprogram (<see cref="ClockSettingsVariables"/>).</summary>
        public IDictionary<int, VariableValue> GetClockSettingsValue(int _Subprogram)
        {
            return this.ClockSettingsVariables[_Subprogram];
        }
    }

    /// <summary>A numbered variable holding a number (local number, optional global number, value).</summary>
    public class SimpleVariableValue : VariableValue
    {
        public SimpleVariableValue(int _LocalNumber, double _Value)
            : base(_LocalNumber, _Value)
        {
        }

        public SimpleVariableValue(int _LocalNumber, int _GlobalNumber, double _Value)
            : base(_LocalNumber, _GlobalNumber, _Value)
        {
        }
    }

    public static class VariableSettingsNames
    {
        extension(IDictionary<int, VariableValue> _Variables)
        {
            /// <summary>Adds the variable under that number.</summary>
            public void AddSimpleVariableValue(int _Number, VariableValue _Value)
            {
                _Variables.Add(_Number, _Value);
            }
        }
    }
}
