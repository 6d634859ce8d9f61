/*
 * Exception type for parser errors, with the three standard constructors passing message and inner
 * exception to Exception.
 */
using System;

namespace Obnotec.DNCLib.ArticleCatalog.Parser
{
    public class DNCParserException : Exception
    {
        public DNCParserException() : base() { }

        public DNCParserException(string message) : base(message) { }

        public DNCParserException(string message, Exception innerException) : base(message, innerException) { }
    }
}
