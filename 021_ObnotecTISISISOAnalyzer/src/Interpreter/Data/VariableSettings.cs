/*
 * Groups the variable tables by kind, each keyed by an integer. Global and machine variables map
 * to plain doubles, part variables to PartVariableValue, and program settings to VariableValue.
 * User, channel and local settings add an outer integer key above a table of VariableValue
 * entries.
 */
using System.Collections.Generic;
using Obnotec.DNCLib.Part.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class VariableSettings
    {
        #region Public Properties

        public IDictionary<int, double> GlobalVariables { get; set; }

        public IDictionary<int, double> MachineVariables { get; set; }

        public IDictionary<int, PartVariableValue> PartVariables { get; set; }

        public IDictionary<int, VariableValue> SettingProgramVariables { get; set; }

        public IDictionary<int, IDictionary<int, VariableValue>> UserVariables { get; set; }

        public IDictionary<int, IDictionary<int, VariableValue>> SettingChannelVariables { get; set; }

        public IDictionary<int, IDictionary<int, VariableValue>> SettingLocalVariables { get; set; }

        #endregion Public Properties

        #region Constructor

        /// <summary>
        /// Every table starts empty rather than null, so callers can add to or look up in any of
        /// them at once. The nested tables hold no inner dictionaries yet, so one must be created
        /// for each outer key before use.
        /// </summary>
        public VariableSettings()
        {
            this.GlobalVariables = new Dictionary<int, double>();
            this.MachineVariables = new Dictionary<int, double>();
            this.PartVariables = new Dictionary<int, PartVariableValue>();
            this.SettingProgramVariables = new Dictionary<int, VariableValue>();
            this.UserVariables = new Dictionary<int, IDictionary<int, VariableValue>>();
            this.SettingChannelVariables = new Dictionary<int, IDictionary<int, VariableValue>>();
            this.SettingLocalVariables = new Dictionary<int, IDictionary<int, VariableValue>>();
        }

        #endregion Constructor
    }
}
