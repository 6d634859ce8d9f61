/*
 * Exception for parser errors, offering the three usual Exception constructors, which pass the
 * message and inner exception on to the base class unchanged.
 */
using System;

using Obnotec.DNCLib.Part.ISO.Parser;

namespace Obnotec.DNCLib.ThpArticleModel.Parser
{
    public class DNCParserException : Exception
    {
        #region Constructor

        public DNCParserException() : base() { }

        public DNCParserException(String message) : base(message) { }

        public DNCParserException(String message, Exception innerException) : base(message, innerException) { }

        #endregion
    }
}
