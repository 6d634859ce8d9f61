// The interpreter the PTO G953 decoder (PtoLanguageBase.AppendThreadMillingParameters.cs) hands the T function to run with the tool it reads (d). The
// program context of the syntax analysis holds no interpreter and nothing in the code shows one: target not determined,
// reading it throws.
using System;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Data
{
    public partial class ProgramContext
    {
        /// <summary>The interpreter that runs a function for the decoder: target not determined.</summary>
        public IProcessingInterpreter ProcessingInterpreter { get { throw new NotSupportedException("ProgramContext.ProcessingInterpreter: target not determined"); } }
    }

    /// <summary>Runs a function (by its code) with a value while a block is decoded.</summary>
    public interface IProcessingInterpreter
    {
        void RunAdditionalFunction(string _FunctionCode, CodeElement _Value);
    }
}
