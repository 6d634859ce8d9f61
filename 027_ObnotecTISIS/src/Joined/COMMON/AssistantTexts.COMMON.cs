// The assistants' packed text table as G955 reads it (Localization.Localization.Get(id)). A type cannot hold a
// member of its own name, so the inner Localization is inherited from this base; packed ids have no text here.
using System;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal abstract class AssistantTextTables
    {
        internal static class Localization
        {
            public static string Get(int _Id)
            {
                throw new NotSupportedException("Packed text " + _Id + " is not available.");
            }
        }
    }
}
