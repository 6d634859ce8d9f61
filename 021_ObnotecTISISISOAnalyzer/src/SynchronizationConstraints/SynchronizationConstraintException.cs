/*
 * Defines the exception for synchronization-constraint errors; it passes a message and optional
 * values unchanged to the ISOAnalyzerException base.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.SynchronizationConstraints
{
    /// <summary>
    /// Adds no members, so only its type tells these errors apart from other ISOAnalyzerException
    /// kinds.
    /// </summary>
    public class SynchronizationConstraintException : ISOAnalyzerException
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="_Message">Mensaje.</param>
        /// <param name="_Values">Valores.</param>
        public SynchronizationConstraintException(string _Message, object[] _Values = null) : base(_Message, _Values)
        {
        }
   }
}
