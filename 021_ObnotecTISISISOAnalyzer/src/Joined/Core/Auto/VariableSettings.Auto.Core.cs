using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Values the function classes keep on the VariableSettings that it does not declare.</summary>
    public partial class VariableSettings
    {
        /// <summary>Value the function classes keep on the VariableSettings (the dialects set or read it; nothing else declares it).</summary>
        public IDictionary<int, VariableValue> ProgramVariables { get; set; }
    }
}
