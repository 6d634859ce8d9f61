using System;

namespace Obnotec.DNCLib.Part.ISO.Parser
{
    /// <summary>
    /// Parse error the SwissST26 ISO parser raises: a DNCParserException of the ISO parsers.
    /// </summary>
    public class ParseException : DNCParserException
    {
        public ParseException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Stands in for the ISO parser resources (the error messages the SwissST26 parser raises),
    /// which are not in the source. Every read throws.
    /// </summary>
    internal static class Resource
    {
        private static string Missing()
        {
            throw new NotSupportedException("The ISO parser resources are not available.");
        }

        internal static string Error3037 => Missing();
        internal static string Error3056 => Missing();
    }
}
