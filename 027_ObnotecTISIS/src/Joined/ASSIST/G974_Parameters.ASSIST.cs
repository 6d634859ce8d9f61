// The value list helpers the G974 alphabetical engraving assistant builds its mode list with.
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    internal static partial class G974_Parameters
    {
        /// <summary>A new, empty list of values.</summary>
        internal static List<AssistantParameterValue> GetValues_ModeListe()
        {
            return new List<AssistantParameterValue>();
        }

        /// <summary>A new value shown with the given label.</summary>
        internal static AssistantParameterValue GetNewValue(string _Label)
        {
            return new AssistantParameterValue { Label = _Label };
        }
    }
}
