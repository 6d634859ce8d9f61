// Throwing (target not determined): ProgramContext.CustomFunction, ProgramContext.StopAnticipatedConfiguration,
// ProgramContext.ExtractionPartInitConfiguration.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    /// <summary>
    /// Names the TMC decoders (TMCISOLanguageBase.DwellAndIntegerVariableInitialization.cs, .StopAnticipatedAndExtractionPart.cs) give the program context: whether a decoded value holds a
    /// value, and the context variables and configurations the decoders take defaults from. The program context holds
    /// no variables or configurations, so these sources are not determined.
    /// </summary>
    public partial class ProgramContext
    {
        /// <summary>True when the decoded value holds a value (a constant, a variable or an expression).</summary>
        public bool ConditionalCheck<T>(DecodedValue<T> _Value)
        {
            if (_Value == null || _Value.Parameter == null)
                return false;
            return _Value.Parameter.HasValue || ((FunctionParameter)_Value.Parameter).Value != null;
        }

        /// <summary>Value of the context variable of the given name.</summary>
        public object CustomFunction(string _VariableName) { throw new NotSupportedException("ProgramContext.CustomFunction: target not determined"); }

        /// <summary>The configured defaults of the stop-approach function.</summary>
        public ProgramConfiguration StopAnticipatedConfiguration { get { throw new NotSupportedException("ProgramContext.StopAnticipatedConfiguration: target not determined"); } }

        /// <summary>The configured defaults of the extraction part initialisation.</summary>
        public ProgramConfiguration ExtractionPartInitConfiguration { get { throw new NotSupportedException("ProgramContext.ExtractionPartInitConfiguration: target not determined"); } }
    }
}
