using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace TISIS.Generator.Data
{
    /// <summary>
    /// Names under which the main program's error list reads the generator's findings: the
    /// remarks are the warnings, the error list the errors.
    /// </summary>
    public partial class GeneratorResult
    {
        public List<ISOAnalyzerException> RemarkList
        {
            get { return Warnings; }
        }

        public List<ISOAnalyzerException> ErrorList
        {
            get { return Errors; }
        }

        /// <summary>The document analyzer adds the exceptions it raises on the result to Errors.</summary>
        public List<ISOAnalyzerException> Exceptions
        {
            get { return Errors; }
        }
    }
}
