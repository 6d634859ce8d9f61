using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    // The tools an interpretation ran with, as the main program's document
    // analyzer records them for the part (027 PTODocumentAnalyzer: Document.AddUsedTools(result.UsedTools)).
    public partial class InterpreterResult
    {
        /// <summary>
        /// The tools (tool number and geometry) active while the function ran: its tool states
        /// (<see cref="CurrentToolState"/>, <see cref="FinalToolState"/>) and the active tool of each
        /// channel at its start and at its end; each pair once.
        /// </summary>
        public List<ActiveToolValue> UsedTools
        {
            get
            {
                List<ActiveToolValue> tools = new List<ActiveToolValue>();
                AddUsedTool(tools, this.CurrentToolState);
                AddUsedTool(tools, this.FinalToolState);
                foreach (InterpretationDataGeneral state in new[] { this.StartState, this.EndState })
                {
                    if (state != null && state.DataChannels != null)
                    {
                        foreach (InterpretationDataChannel channel in state.DataChannels.Values)
                        {
                            AddUsedTool(tools, channel?.ActiveToolNumber);
                        }
                    }
                }
                return tools;
            }
        }

        private static void AddUsedTool(List<ActiveToolValue> _Tools, ActiveToolValue _Tool)
        {
            if (_Tool != null && !_Tools.Any(_Used => _Used.ActiveToolNumber == _Tool.ActiveToolNumber && _Used.ActiveGeometry == _Tool.ActiveGeometry))
            {
                _Tools.Add(_Tool);
            }
        }
    }
}
