// Names SwissGt13V3_6ISO uses that exist nowhere else: the address letters it reads under
// ISOAnalyzer.SyntaxAnalyzer.Resources.Letters (each the letter it names) and the case-insensitive table of its M functions.
using System;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissGT13V3_6
{
    internal static class ISOAnalyzer
    {
        internal static class SyntaxAnalyzer
        {
            internal static class Resources
            {
                /// <summary>Address letters of the ISO words.</summary>
                internal static class Letters
                {
                    internal const string D = "D";
                    internal const string G = "G";
                    internal const string K = "K";
                    internal const string M = "M";
                }
            }
        }
    }

    /// <summary>A table of functions whose codes are compared without regard to case.</summary>
    internal class CaseInsensitiveDictionary<T> : Dictionary<string, T>
    {
        public CaseInsensitiveDictionary(IDictionary<string, T> _Items)
            : base(_Items, StringComparer.OrdinalIgnoreCase)
        {
        }
    }
}
