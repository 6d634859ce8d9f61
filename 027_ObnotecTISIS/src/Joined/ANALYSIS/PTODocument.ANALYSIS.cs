using System.Collections.Generic;
using Obnotec.TISIS.ProgramingError;

namespace Obnotec.TISIS.Document
{
    /// <summary>Names under which the programming-error list reads the document's sequencing errors.</summary>
    public partial class PTODocument
    {
        /// <summary>The sequencing errors of the document (the declared SuccessionErrors).</summary>
        public List<ProgramingErrorBase> ProgramingErrorList => SuccessionErrors;
    }
}
