/*
 * Fills the option list of the assistant parameter named "Letter 14". Each option is an
 * AssistantParameterValue that pairs a cancel message with an execute message. Apart from the
 * first option, which carries empty strings, every message is read from StringResources by a
 * numeric id. The method looks the parameter up in the inherited Parameters collection and, if it
 * is found, overwrites that parameter's Values with a freshly built list of 28 entries. Nothing
 * here depends on the state of any other member, but the call has an effect only once Parameters
 * already holds the named parameter.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Protected and returns nothing, so it works only through its side effect on the matching
        /// parameter object. Any caller that reads the parameter's Values afterwards sees the list
        /// built here. Calling it again builds a new list with the same content, and every resource
        /// string is read again on each call.
        /// </summary>
        protected void SetLetter14()
        {
            // The match is an exact, case-sensitive string comparison on Name. If several
            // parameters share the name, FirstOrDefault picks only the earliest one in the
            // collection, and the rest keep their values. If none match, the result is null.
            AssistantParameter param = this.Parameters.FirstOrDefault(p => p.Name == "Letter 14");

            // When no parameter has this name, the method returns without doing anything and
            // without raising an error. A renamed or missing parameter therefore goes unnoticed
            // here, and its Values stay as they were.
            if (param != null)
            {
                // Values is assigned a new list rather than extended, so any entries set earlier
                // on this parameter are discarded, not merged. The order of the initializer fixes
                // each option's index. The first entry sits at index 0, and the 27 resource-backed
                // entries follow at indexes 1 through 27. Inserting, removing or reordering an
                // entry shifts every later index, which changes which message pair any stored or
                // compared index points to. Each entry reads its two strings with separate lookups
                // at construction time, so a missing or changed resource id affects only that one
                // entry's text. Some cancel-message ids appear in other entries' neighbourhoods
                // with gaps of three, while the execute ids run in a separate range, so the two
                // columns cannot be derived from each other and must be edited together.
                param.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue
                    {
                        // This entry's two messages are empty literals rather than resource
                        // lookups. It is the only option that does not touch StringResources, and
                        // it holds index 0, so the first entry with resource text is at index 1.
                        CancelMessage = "",
                        ExecuteMessage = "",
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45932),
                        ExecuteMessage = StringResources.ReadInternedString(68746)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45935),
                        ExecuteMessage = StringResources.ReadInternedString(69000)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45938),
                        ExecuteMessage = StringResources.ReadInternedString(69377)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71162),
                        ExecuteMessage = StringResources.ReadInternedString(68951)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71165),
                        ExecuteMessage = StringResources.ReadInternedString(70965)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71168),
                        ExecuteMessage = StringResources.ReadInternedString(71171)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71174),
                        ExecuteMessage = StringResources.ReadInternedString(71177)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45950),
                        ExecuteMessage = StringResources.ReadInternedString(71180)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71183),
                        ExecuteMessage = StringResources.ReadInternedString(71186)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71189),
                        ExecuteMessage = StringResources.ReadInternedString(71192)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71197),
                        ExecuteMessage = StringResources.ReadInternedString(71200)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71205),
                        ExecuteMessage = StringResources.ReadInternedString(71208)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71213),
                        ExecuteMessage = StringResources.ReadInternedString(71216)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71221),
                        ExecuteMessage = StringResources.ReadInternedString(71224)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(23945),
                        ExecuteMessage = StringResources.ReadInternedString(71229)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(47845),
                        ExecuteMessage = StringResources.ReadInternedString(71234)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71239),
                        ExecuteMessage = StringResources.ReadInternedString(71242)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(64392),
                        ExecuteMessage = StringResources.ReadInternedString(71247)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(71252),
                        ExecuteMessage = StringResources.ReadInternedString(71255)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(21254),
                        ExecuteMessage = StringResources.ReadInternedString(71260)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45941),
                        ExecuteMessage = StringResources.ReadInternedString(71265)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45944),
                        ExecuteMessage = StringResources.ReadInternedString(71270)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(45947),
                        ExecuteMessage = StringResources.ReadInternedString(71275)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(21842),
                        ExecuteMessage = StringResources.ReadInternedString(71280)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(21845),
                        ExecuteMessage = StringResources.ReadInternedString(71285)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(21848),
                        ExecuteMessage = StringResources.ReadInternedString(71290)
                    },

                    new AssistantParameterValue
                    {
                        CancelMessage = StringResources.ReadInternedString(49153),
                        ExecuteMessage = StringResources.ReadInternedString(71295)
                    },
                };
            }
        }
    }
}
