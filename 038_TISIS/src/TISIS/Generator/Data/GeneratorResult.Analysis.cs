using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace TISIS.Generator.Data
{
    /// <summary>
    /// Names under which the main program's document analyzer reads the generator's findings.
    /// </summary>
    public partial class GeneratorResult
    {
        /// <summary>The declared Errors.</summary>
        public List<ISOAnalyzerException> ListErrors => Errors;

        /// <summary>The declared Warnings.</summary>
        public List<ISOAnalyzerException> ListWarnings => Warnings;
    }
}
