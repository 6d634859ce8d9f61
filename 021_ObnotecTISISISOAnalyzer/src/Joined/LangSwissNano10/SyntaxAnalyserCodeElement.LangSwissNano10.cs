// Throwing (target not determined): SyntaxAnalyserCodeElement.ParameterCount (a count the element does not keep).
using System;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data
{
    public partial class SyntaxAnalyserCodeElement
    {
        /// <summary>Number of parameters of the element (SwissNano10ISO reads it): not determined.</summary>
        public int ParameterCount { get { throw new NotSupportedException("ParameterCount: target not determined"); } }
    }
}
