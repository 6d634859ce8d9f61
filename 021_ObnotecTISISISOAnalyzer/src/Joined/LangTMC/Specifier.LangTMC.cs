using System;

namespace Obnotec.TISIS.ISOAnalyzer.Resources
{
    /// <summary>Whether a parameter's text form was given (TMCISOLanguageBase.PolygoningAndPickOffCommands.cs), and the separator of a list of addresses.</summary>
    internal static class Specifier
    {
        internal const string COMMA = ",";

        /// <summary>True when the text is not empty.</summary>
        internal static bool IsSpecified(string _Text)
        {
            return !String.IsNullOrWhiteSpace(_Text);
        }
    }
}
