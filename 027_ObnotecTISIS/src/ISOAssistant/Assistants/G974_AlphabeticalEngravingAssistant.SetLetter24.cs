/*
 * Fills in the selectable values of one assistant parameter for this engraving assistant. It looks
 * the parameter up by name in the inherited Parameters collection and, when it is found, swaps its
 * whole value list for a fixed set of 28 name and description pairs. The first pair is blank and
 * every other text comes from the localized string resources, so what the user sees follows the
 * current language. Nothing else in the assistant's state is touched.
 */
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

using Obnotec.TISIS.Common;
using Obnotec.TISIS.ISOAnalyzer.ISO;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.MachineBackend.Common;
using Obnotec.TISIS.Synchronizer.Entities;
using Obnotec.TISIS.Database.Entities;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.CAM.Drawing;
using Singletons;


namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {

        #region Letter 24

        /// <summary>
        /// Protected and returns nothing; its only effect is the change it makes to the matched
        /// parameter. Calling it more than once is harmless, because each call builds a fresh list
        /// and replaces the previous one instead of adding to it.
        /// </summary>
        protected void SetLetter24()
        {
            // String equality here is exact and case-sensitive. If several parameters share this
            // name, only the first one in collection order gets the new values, and the rest keep
            // whatever they held before.
            AssistantParameter letterParameter = Parameters.FirstOrDefault(c => c.Name == "D\u0001<#\x0002N\"!$\f+\u001d\x000e!\u0019\u0007$$\u001c\u0015+&");
            // When no parameter has the name, FirstOrDefault yields null and the method returns
            // without changing anything and without throwing.
            if (letterParameter != null)
            {
                // This is a second reference to the same object, not a copy, so setting Values
                // below changes the parameter held inside Parameters itself.
                AssistantParameter parameter = letterParameter;
                // The new list fully replaces any earlier values. The order of entries is the
                // order the values are offered in. Index 0 is the blank pair, and indexes 1 to 27
                // are the resource-backed pairs, for 28 entries in all. A Name and its Description
                // come from different resource ids, so changing one text needs the matching id on
                // the correct side.
                parameter.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Description = "" },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45932), Description = StringResources.ReadInternedString(68746) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45935), Description = StringResources.ReadInternedString(69000) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45938), Description = StringResources.ReadInternedString(69377) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71162), Description = StringResources.ReadInternedString(68951) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71165), Description = StringResources.ReadInternedString(70965) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71168), Description = StringResources.ReadInternedString(71171) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71174), Description = StringResources.ReadInternedString(71177) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45950), Description = StringResources.ReadInternedString(71180) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71183), Description = StringResources.ReadInternedString(71186) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71189), Description = StringResources.ReadInternedString(71192) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71197), Description = StringResources.ReadInternedString(71200) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71205), Description = StringResources.ReadInternedString(71208) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71213), Description = StringResources.ReadInternedString(71216) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71221), Description = StringResources.ReadInternedString(71224) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(23945), Description = StringResources.ReadInternedString(71229) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(47845), Description = StringResources.ReadInternedString(71234) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71239), Description = StringResources.ReadInternedString(71242) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(64392), Description = StringResources.ReadInternedString(71247) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(71252), Description = StringResources.ReadInternedString(71255) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(21254), Description = StringResources.ReadInternedString(71260) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45941), Description = StringResources.ReadInternedString(71265) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45944), Description = StringResources.ReadInternedString(71270) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(45947), Description = StringResources.ReadInternedString(71275) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(21842), Description = StringResources.ReadInternedString(71280) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(21845), Description = StringResources.ReadInternedString(71285) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(21848), Description = StringResources.ReadInternedString(71290) },
                    new AssistantParameterValue { Name = StringResources.ReadInternedString(49153), Description = StringResources.ReadInternedString(71295) }
                };
            }
        }

        #endregion
    }
}
