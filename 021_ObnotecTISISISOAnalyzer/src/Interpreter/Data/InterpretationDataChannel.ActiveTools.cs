using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    // The main program's critical path (027 DocumentAnalyzer.ComputeCriticalPath) asks whether a
    // channel has a tool in use.
    public partial class InterpretationDataChannel
    {
        /// <summary>The tools active on the channel: its active tool, none when it has none.</summary>
        public List<ActiveToolValue> ActiveTools
        {
            get
            {
                List<ActiveToolValue> tools = new List<ActiveToolValue>();
                if (this.ActiveToolNumber != null)
                {
                    tools.Add(this.ActiveToolNumber);
                }
                return tools;
            }
        }
    }
}
