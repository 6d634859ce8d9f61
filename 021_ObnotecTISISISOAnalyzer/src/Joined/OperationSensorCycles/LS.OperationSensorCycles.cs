// Localized strings the G902 machine variants read by key (Obnotec.ISIS.ISOAnalyzer.Support.LS): the texts are not
// part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Support
{
    /// <summary>Localized string of a key; the texts are not part of the source.</summary>
    internal static class LS
    {
        internal static string GetString(string _Key)
        {
            throw new NotSupportedException("Resource " + _Key + " is not available.");
        }
    }
}
