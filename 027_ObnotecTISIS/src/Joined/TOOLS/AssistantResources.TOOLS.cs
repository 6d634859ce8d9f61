// Stand-in for the reader of the assistants' packed texts (Resources.GetT, called by the element assistants).
// The packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal static partial class Resources
    {
        internal static string GetT(int _Id)
        {
            throw new NotSupportedException("Packed text " + _Id + " is not available.");
        }
    }
}
