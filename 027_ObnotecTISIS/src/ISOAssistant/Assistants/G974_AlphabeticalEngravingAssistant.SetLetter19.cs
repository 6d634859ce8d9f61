/*
 * Fills in the choice list for one parameter of the G974 assistant when the SetLetter19 action
 * runs. The method searches the assistant's shared m_Parameters collection for the matching
 * parameter entry and, if one is found, replaces that entry's PossibleValues with a fixed list of
 * 28 value/description pairs. The first pair is the literal "0". The other 27 are looked up from
 * StringResources by numeric key. Nothing is returned, so the effect is only the change to the
 * shared parameter object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.Common;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Asistente para el codigo G974 (Alphabetical Engraving).
    /// </summary>
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Action for the SetLetter19 ISO value
        /// </summary>
        protected void SetLetter19()
        {
            // m_Parameters must be non-null here, because the LINQ FirstOrDefault call below
            // throws ArgumentNullException on a null source.
            IEnumerable<AssistantParameter> parameters = m_Parameters;
            // Takes the first entry for parameter 1, skipping any whose base parameter has
            // HasParameterAsOption set. If several entries match, only the earliest in collection
            // order is changed.
            AssistantParameter letterPosition = parameters.FirstOrDefault(parameter => parameter.IsParameter(1) && !parameter.BaseParameter.HasParameterAsOption);
            // When no entry matches, the method returns without touching anything, so every
            // parameter keeps whatever PossibleValues it already had.
            if (letterPosition != null)
            {
                // This is the same object reference held in m_Parameters, not a copy, so assigning
                // through it updates the entry the rest of the assistant sees.
                AssistantParameter currentAssistantParameter = letterPosition;
                // The list is fully built before it is assigned, so PossibleValues is swapped in
                // one step and is never observed half filled. A new list is created on each call,
                // so repeated calls replace the values rather than append to them.
                List<AssistantParameterValue> parameterValues = new List<AssistantParameterValue>();
                // The only entry with a literal value, using "0" for both the stored value and the
                // text shown.
                parameterValues.Add(new AssistantParameterValue { Value = "0", Description = "0" });
                // From here on, each entry's Value and Description come from separate resource
                // keys, and the order of these Add calls is the order of the offered choices. No
                // check is made for duplicate values between entries.
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45932), Description = StringResources.ReadInternedString(68746) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45935), Description = StringResources.ReadInternedString(69000) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45938), Description = StringResources.ReadInternedString(69377) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71162), Description = StringResources.ReadInternedString(68951) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71165), Description = StringResources.ReadInternedString(70965) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71168), Description = StringResources.ReadInternedString(71171) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71174), Description = StringResources.ReadInternedString(71177) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45950), Description = StringResources.ReadInternedString(71180) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71183), Description = StringResources.ReadInternedString(71186) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71189), Description = StringResources.ReadInternedString(71192) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71197), Description = StringResources.ReadInternedString(71200) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71205), Description = StringResources.ReadInternedString(71208) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71213), Description = StringResources.ReadInternedString(71216) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71221), Description = StringResources.ReadInternedString(71224) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(23945), Description = StringResources.ReadInternedString(71229) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(47845), Description = StringResources.ReadInternedString(71234) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71239), Description = StringResources.ReadInternedString(71242) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(64392), Description = StringResources.ReadInternedString(71247) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(71252), Description = StringResources.ReadInternedString(71255) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(21254), Description = StringResources.ReadInternedString(71260) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45941), Description = StringResources.ReadInternedString(71265) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45944), Description = StringResources.ReadInternedString(71270) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(45947), Description = StringResources.ReadInternedString(71275) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(21842), Description = StringResources.ReadInternedString(71280) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(21845), Description = StringResources.ReadInternedString(71285) });
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(21848), Description = StringResources.ReadInternedString(71290) });
                // Last of the 28 entries: one literal entry plus 27 entries read from resources.
                parameterValues.Add(new AssistantParameterValue { Value = StringResources.ReadInternedString(49153), Description = StringResources.ReadInternedString(71295) });
                // Assigning replaces any previous list outright instead of merging with it.
                currentAssistantParameter.PossibleValues = parameterValues;
            }
        }
    }
}
