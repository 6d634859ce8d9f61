// Stand-in for the reader of the assistant controls' packed texts (ISOAssistantLanguage.ApplicationResources.X).
// The packed data is not part of the source, so every read throws NotSupportedException.
using System;

namespace Obnotec.TISIS.Controls.ISOAssistants
{
    internal static partial class ISOAssistantLanguage
    {
        internal static class ApplicationResources
        {
            internal static string AssistantValidatonMsg { get { throw new NotSupportedException("Packed text ApplicationResources.AssistantValidatonMsg is not available."); } }
        }
    }
}
