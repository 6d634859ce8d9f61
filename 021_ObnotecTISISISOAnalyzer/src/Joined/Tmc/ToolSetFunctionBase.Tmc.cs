using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Tool
{
    /// <summary>The arguments the TMC functions give the tool selection they compose.</summary>
    public abstract partial class ToolSetFunctionBase
    {
        /// <summary>Arguments the tool selection comes with (spindle rotation, spindle toggle).</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.Arguments.FunctionArgument> Arguments { get; } = new List<Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.Arguments.FunctionArgument>();
    }
}
