using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>The tool geometry variable tables the TMC language sets up (TMCISOLanguageBase.InitProgramVariables).</summary>
    public partial class VariableSettings
    {
        /// <summary>Main tool geometry variables, by variable number.</summary>
        public IDictionary<int, VariableValue> ToolGeometryMainVariables { get; set; } = new Dictionary<int, VariableValue>();

        /// <summary>Tool geometry variables, by number and variable number.</summary>
        public IDictionary<int, IDictionary<int, VariableValue>> ToolGeometryVariables { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();

        /// <summary>Tool geometry parameters, by number and variable number.</summary>
        public IDictionary<int, IDictionary<int, VariableValue>> ToolGeometryParameters { get; set; } = new Dictionary<int, IDictionary<int, VariableValue>>();
    }
}
