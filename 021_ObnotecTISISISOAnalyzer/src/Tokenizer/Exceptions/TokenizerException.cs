/*
 * Defines the tokenizer's exception type, with a parameterless constructor or one that forwards a
 * message and optional values to the ISOAnalyzerException base.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Tokenizer.Exceptions
{
    /// <summary>
    /// Adds no state, so catching this type separates tokenizer failures from other analyzer
    /// errors.
    /// </summary>
    public class TokenizerException : ISOAnalyzerException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public TokenizerException()
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_Message">Mensaje.</param>
        /// <param name="_Values">Valores.</param>
        public TokenizerException(string _Message, object[] _Values = null) : base(_Message, _Values)
        {
        }
   }
}
