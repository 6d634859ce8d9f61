/*
 * Fills the option list of the assistant parameter designated "Letter21" with fixed value/text
 * pairs. SetLetter21 looks the parameter up by designation in the inherited Parameters collection
 * and replaces its Values list. Each pair after the first takes its Value and its Text from two
 * separate StringResources reads, so what is stored and what is shown can differ. The method
 * builds new entries on every call, so calling it again rebuilds the same list and changes nothing
 * else.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Replaces, rather than extends, the choices of the "Letter21" parameter, and does nothing
        /// when that parameter is not present.
        /// </summary>
        protected void SetLetter21()
        {
            // FirstOrDefault returns the first parameter whose Designation matches exactly,
            // compared case-sensitively. If two parameters share the designation "Letter21", only
            // the first one gets the list. If none matches, the result is null.
            AssistantParameter parameter = Parameters.FirstOrDefault(p => p.Designation == "Letter21");
            // A missing parameter is skipped silently, with no exception and no fallback, so the
            // assistant keeps running without this list.
            if (parameter != null)
            {
                // The assignment discards whatever Values the parameter held before. The new list
                // has 28 entries: a blank pair at index 0, whose Value and Text are both empty,
                // followed by 27 pairs read from StringResources. Each pair's Value key and Text
                // key are independent numbers. For example, index 1 uses key 45932 for Value and
                // 68746 for Text. Changing the order of these lines changes the order of the
                // choices in the list.
                parameter.Values = new List<AssistantParameterValue>(){
                    new AssistantParameterValue() { Value = "", Text = "" },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45932), Text = StringResources.ReadInternedString(68746) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45935), Text = StringResources.ReadInternedString(69000) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45938), Text = StringResources.ReadInternedString(69377) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71162), Text = StringResources.ReadInternedString(68951) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71165), Text = StringResources.ReadInternedString(70965) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71168), Text = StringResources.ReadInternedString(71171) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71174), Text = StringResources.ReadInternedString(71177) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45950), Text = StringResources.ReadInternedString(71180) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71183), Text = StringResources.ReadInternedString(71186) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71189), Text = StringResources.ReadInternedString(71192) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71197), Text = StringResources.ReadInternedString(71200) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71205), Text = StringResources.ReadInternedString(71208) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71213), Text = StringResources.ReadInternedString(71216) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71221), Text = StringResources.ReadInternedString(71224) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(23945), Text = StringResources.ReadInternedString(71229) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(47845), Text = StringResources.ReadInternedString(71234) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71239), Text = StringResources.ReadInternedString(71242) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(64392), Text = StringResources.ReadInternedString(71247) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(71252), Text = StringResources.ReadInternedString(71255) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(21254), Text = StringResources.ReadInternedString(71260) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45941), Text = StringResources.ReadInternedString(71265) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45944), Text = StringResources.ReadInternedString(71270) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(45947), Text = StringResources.ReadInternedString(71275) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(21842), Text = StringResources.ReadInternedString(71280) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(21845), Text = StringResources.ReadInternedString(71285) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(21848), Text = StringResources.ReadInternedString(71290) },
                    new AssistantParameterValue() { Value = StringResources.ReadInternedString(49153), Text = StringResources.ReadInternedString(71295) },
                };
            }
        }
    }
}
