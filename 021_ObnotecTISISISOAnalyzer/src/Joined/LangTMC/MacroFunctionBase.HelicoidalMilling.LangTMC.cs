using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase
    {
        /// <summary><see cref="Parameters"/> under the name the G975 decoder (TMCISOLanguageBase.DecodeG975Function.cs) stores the cycle's parameters by.</summary>
        public IDictionary<string, FunctionParameter> ExecutionParameters { get { return this.Parameters; } }
    }
}
