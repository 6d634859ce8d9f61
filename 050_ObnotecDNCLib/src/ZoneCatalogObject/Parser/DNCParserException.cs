/*
 * Signals zone-parsing failures, such as a zone line without a comment, optionally wrapping the
 * underlying exception.
 */
using System;

namespace Obnotec.DNCLib.ZoneCatalogObject.Parser
{
    public class DNCParserException : Exception
    {
		public DNCParserException()
			: base()
		{
		}

		public DNCParserException(string message)
			: base(message)
		{
		}

		public DNCParserException(string message, Exception innerException)
			: base(message, innerException)
		{
		}
	}
}
