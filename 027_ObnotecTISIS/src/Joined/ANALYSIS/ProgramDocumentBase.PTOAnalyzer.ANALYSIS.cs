// What the main program's document analyzer (PTODocumentAnalyzer) asks of the
// document: the part variables as the analyzer's program definition takes them (name and numeric
// value) and the recording of the tools each interpretation used in the part's tool usage.
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.Document
{
    public abstract partial class ProgramDocumentBase
    {
        /// <summary>
        /// The numeric value of each named variable: the given variables, then the variables of the
        /// document's part file that the given ones do not name. A value is resolved against all of
        /// them (<see cref="PartVariableValue.GetNumericValue"/>); a variable without value is left out.
        /// </summary>
        public Dictionary<string, double> GetVariables(IEnumerable<PartVariableValue> _Variables)
        {
            List<PartVariableValue> variables = new List<PartVariableValue>();
            if (_Variables != null)
            {
                variables.AddRange(_Variables.Where(_Variable => _Variable != null));
            }
            if (PartFile != null && PartFile.PartVariables != null)
            {
                variables.AddRange(PartFile.PartVariables.Where(_Variable => _Variable != null
                    && !variables.Any(_Given => _Given.Name == _Variable.Name)));
            }

            Dictionary<string, double> values = new Dictionary<string, double>();
            foreach (PartVariableValue variable in variables)
            {
                if (string.IsNullOrEmpty(variable.Name) || values.ContainsKey(variable.Name))
                {
                    continue;
                }
                double? value = variable.GetNumericValue(variables);
                if (value.HasValue)
                {
                    values.Add(variable.Name, value.Value);
                }
            }
            return values;
        }

        /// <summary>Records the tools (number and geometry) in the part's tool usage (<see cref="PartToolsUsage"/>).</summary>
        public void AddUsedTools(IEnumerable<ActiveToolValue> _UsedTools)
        {
            if (_UsedTools == null || PartFile == null)
            {
                return;
            }
            foreach (ActiveToolValue tool in _UsedTools)
            {
                if (tool != null)
                {
                    PartFile.ToolsUsage.Add(tool.ActiveToolNumber, tool.ActiveGeometry);
                }
            }
        }
    }
}
