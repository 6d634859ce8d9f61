using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using GeneratorException = global::TISIS.Generator.Exception.GeneratorException;

namespace Obnotec.TISIS.ProgramingError
{
    /// <summary>
    /// ProgramingErrorBase fills the grouped analyser findings in as Exceptions.
    /// </summary>
    public partial class ProgramError
    {
        public List<ISOAnalyzerException> Exceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }
    }

    /// <summary>
    /// ProgramingErrorBase fills the grouped generator exceptions in as Exceptions, and the text of a
    /// remark that carries no exception as Message.
    /// </summary>
    public partial class GeneratorError
    {
        public List<GeneratorException> Exceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        public string Message
        {
            get { return this.ErrorDetailMessage; }
            set { this.ErrorDetailMessage = value; }
        }
    }
}
