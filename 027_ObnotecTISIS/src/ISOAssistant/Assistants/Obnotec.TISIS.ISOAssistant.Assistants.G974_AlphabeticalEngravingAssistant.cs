/*
 * Fills the option list of the assistant parameter named "Letter18" with a fixed set of choices,
 * each pairing display text with a stored value. All texts except the first entry come from the
 * interned string resources by numeric index. The first entry has empty display text and a single
 * space as its value. If no parameter with that name exists in Parameters, the method changes
 * nothing.
 */
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Ink;
    using Obnotec.TISIS.ISOAssistant.Controls;
    using Obnotec.TISIS.Localization;
    using Obnotec.TISIS.Packaging;
    using CommandManager = TISIS.CommandManager.CommandManager;
    using DraggableListBox.View;
    using Newtonsoft.Json;
    using Singletons;
    using Obnotec.TISIS.ISOAnalyzer.Constants;
    using Obnotec.TISIS.ISOAnalyzer.Enums;
    using Obnotec.TISIS.MachineBackend;
    using Obnotec.TISIS.MachineBackend.Core.Machining.Tools;
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Replaces the whole _Values list of the matching parameter rather than adding to it.
        /// Repeated calls therefore leave the same 28 options in place instead of piling up
        /// duplicates, and any list assigned to _Values before the call is dropped.
        /// </summary>
        protected void SetLetter18()
        {
            // Matches names with the current culture's case rules, so "letter18" or "LETTER18"
            // also match. If several parameters share the name, only the first in Parameters'
            // order is updated. The result is null when none match.
            var parameterLetter = this.Parameters.FirstOrDefault(p => p._Parameter.Equals("Letter18", StringComparison.CurrentCultureIgnoreCase));
            // A missing parameter is not an error here: the method returns quietly and raises no
            // exception.
            if (parameterLetter != null)
            {
                // A fresh list of 28 entries is built and every resource string is read again on
                // each call. Display and value use different resource indices, so the shown text
                // and the stored value are looked up separately and can differ. The first entry
                // gives a blank choice whose stored value is a single space rather than no value.
                parameterLetter._Values = new List<AssistantParameterValue>
{
new AssistantParameterValue { Display = "", Value = " " },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45932), Value = StringResources.ReadInternedString(68746) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45935), Value = StringResources.ReadInternedString(69000) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45938), Value = StringResources.ReadInternedString(69377) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71162), Value = StringResources.ReadInternedString(68951) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71165), Value = StringResources.ReadInternedString(70965) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71168), Value = StringResources.ReadInternedString(71171) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71174), Value = StringResources.ReadInternedString(71177) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45950), Value = StringResources.ReadInternedString(71180) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71183), Value = StringResources.ReadInternedString(71186) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71189), Value = StringResources.ReadInternedString(71192) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71197), Value = StringResources.ReadInternedString(71200) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71205), Value = StringResources.ReadInternedString(71208) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71213), Value = StringResources.ReadInternedString(71216) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71221), Value = StringResources.ReadInternedString(71224) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(23945), Value = StringResources.ReadInternedString(71229) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(47845), Value = StringResources.ReadInternedString(71234) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71239), Value = StringResources.ReadInternedString(71242) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(64392), Value = StringResources.ReadInternedString(71247) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(71252), Value = StringResources.ReadInternedString(71255) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(21254), Value = StringResources.ReadInternedString(71260) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45941), Value = StringResources.ReadInternedString(71265) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45944), Value = StringResources.ReadInternedString(71270) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(45947), Value = StringResources.ReadInternedString(71275) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(21842), Value = StringResources.ReadInternedString(71280) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(21845), Value = StringResources.ReadInternedString(71285) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(21848), Value = StringResources.ReadInternedString(71290) },
new AssistantParameterValue { Display = StringResources.ReadInternedString(49153), Value = StringResources.ReadInternedString(71295) },
                };
            }
        }
    }
}
