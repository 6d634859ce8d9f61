/*
 * Fills the option list of the assistant parameter named "Letter7" with the choices a user can
 * pick for that position: a blank entry, the capital letters A to Z, and an asterisk. The method
 * looks the parameter up in the shared assistantParametersCollection and builds a fresh list of
 * AssistantParameterValue objects in display order. It then assigns that list to the parameter's
 * Values property. Each description is fetched through Localization.Translate when the list is
 * built, so the text follows the language in effect at that call. When no parameter with that name
 * exists, nothing changes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Takes no input and returns nothing; its only effect is on the matching parameter object.
        /// It must run after the collection holds the parameter, or the lookup finds nothing and
        /// the method silently does nothing. Calling it again builds a list with the same content
        /// and assigns it in place of the earlier one.
        /// </summary>
        protected void SetLetter7()
        {
            // The match uses ordinal, case-sensitive string equality on Name, so "letter7" would
            // not be found. If several parameters share the name, only the first in collection
            // order receives the values.
            AssistantParameter parameterLetter7 = assistantParametersCollection.FirstOrDefault(p => p.Name == "Letter7");
            // A missing parameter is not treated as an error; the method simply skips building
            // anything.
            if (parameterLetter7 != null)
            {
                // A new list is built rather than editing the existing Values. It ends with 28
                // entries: 1 blank, 26 letters and 1 asterisk.
                List<AssistantParameterValue> valuesLetter7 = new List<AssistantParameterValue>();

                // The blank entry has an empty Value and an empty Description with no translation
                // lookup. It sits at index 0, ahead of the letters, and offers a choice that
                // carries no character.
                AssistantParameterValue newG41valueLetter7 = new AssistantParameterValue(); newG41valueLetter7.Value = String.Empty; newG41valueLetter7.Description = String.Empty; valuesLetter7.Add(newG41valueLetter7);
                // Each letter entry pairs the literal character with a translated description. The
                // resource key follows the variable's G-number rather than the letter: "A" uses
                // the key ending Letter7_G43_Description, and "B" on the next line uses G44.
                AssistantParameterValue newG43valueLetter7 = new AssistantParameterValue(); newG43valueLetter7.Value = "A"; newG43valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G43_Description"); valuesLetter7.Add(newG43valueLetter7);
                AssistantParameterValue newG44valueLetter7 = new AssistantParameterValue(); newG44valueLetter7.Value = "B"; newG44valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G44_Description"); valuesLetter7.Add(newG44valueLetter7);
                AssistantParameterValue newG45valueLetter7 = new AssistantParameterValue(); newG45valueLetter7.Value = "C"; newG45valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G45_Description"); valuesLetter7.Add(newG45valueLetter7);
                AssistantParameterValue newG46valueLetter7 = new AssistantParameterValue(); newG46valueLetter7.Value = "D"; newG46valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G46_Description"); valuesLetter7.Add(newG46valueLetter7);
                AssistantParameterValue newG47valueLetter7 = new AssistantParameterValue(); newG47valueLetter7.Value = "E"; newG47valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G47_Description"); valuesLetter7.Add(newG47valueLetter7);
                AssistantParameterValue newG48valueLetter7 = new AssistantParameterValue(); newG48valueLetter7.Value = "F"; newG48valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G48_Description"); valuesLetter7.Add(newG48valueLetter7);
                // The key numbering jumps from G48 to G55 at the letter G. A letter's key
                // therefore cannot be computed from its position in the alphabet and has to be
                // read from its own line.
                AssistantParameterValue newG55valueLetter7 = new AssistantParameterValue(); newG55valueLetter7.Value = "G"; newG55valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G55_Description"); valuesLetter7.Add(newG55valueLetter7);
                AssistantParameterValue newG56valueLetter7 = new AssistantParameterValue(); newG56valueLetter7.Value = "H"; newG56valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G56_Description"); valuesLetter7.Add(newG56valueLetter7);
                AssistantParameterValue newG57valueLetter7 = new AssistantParameterValue(); newG57valueLetter7.Value = "I"; newG57valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G57_Description"); valuesLetter7.Add(newG57valueLetter7);
                AssistantParameterValue newG58valueLetter7 = new AssistantParameterValue(); newG58valueLetter7.Value = "J"; newG58valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G58_Description"); valuesLetter7.Add(newG58valueLetter7);
                AssistantParameterValue newG59valueLetter7 = new AssistantParameterValue(); newG59valueLetter7.Value = "K"; newG59valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G59_Description"); valuesLetter7.Add(newG59valueLetter7);
                AssistantParameterValue newG60valueLetter7 = new AssistantParameterValue(); newG60valueLetter7.Value = "L"; newG60valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G60_Description"); valuesLetter7.Add(newG60valueLetter7);
                AssistantParameterValue newG61valueLetter7 = new AssistantParameterValue(); newG61valueLetter7.Value = "M"; newG61valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G61_Description"); valuesLetter7.Add(newG61valueLetter7);
                AssistantParameterValue newG62valueLetter7 = new AssistantParameterValue(); newG62valueLetter7.Value = "N"; newG62valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G62_Description"); valuesLetter7.Add(newG62valueLetter7);
                AssistantParameterValue newG63valueLetter7 = new AssistantParameterValue(); newG63valueLetter7.Value = "O"; newG63valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G63_Description"); valuesLetter7.Add(newG63valueLetter7);
                AssistantParameterValue newG64valueLetter7 = new AssistantParameterValue(); newG64valueLetter7.Value = "P"; newG64valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G64_Description"); valuesLetter7.Add(newG64valueLetter7);
                AssistantParameterValue newG65valueLetter7 = new AssistantParameterValue(); newG65valueLetter7.Value = "Q"; newG65valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G65_Description"); valuesLetter7.Add(newG65valueLetter7);
                AssistantParameterValue newG66valueLetter7 = new AssistantParameterValue(); newG66valueLetter7.Value = "R"; newG66valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G66_Description"); valuesLetter7.Add(newG66valueLetter7);
                AssistantParameterValue newG67valueLetter7 = new AssistantParameterValue(); newG67valueLetter7.Value = "S"; newG67valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G67_Description"); valuesLetter7.Add(newG67valueLetter7);
                AssistantParameterValue newG68valueLetter7 = new AssistantParameterValue(); newG68valueLetter7.Value = "T"; newG68valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G68_Description"); valuesLetter7.Add(newG68valueLetter7);
                AssistantParameterValue newG69valueLetter7 = new AssistantParameterValue(); newG69valueLetter7.Value = "U"; newG69valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G69_Description"); valuesLetter7.Add(newG69valueLetter7);
                AssistantParameterValue newG70valueLetter7 = new AssistantParameterValue(); newG70valueLetter7.Value = "V"; newG70valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G70_Description"); valuesLetter7.Add(newG70valueLetter7);
                AssistantParameterValue newG71valueLetter7 = new AssistantParameterValue(); newG71valueLetter7.Value = "W"; newG71valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G71_Description"); valuesLetter7.Add(newG71valueLetter7);
                AssistantParameterValue newG72valueLetter7 = new AssistantParameterValue(); newG72valueLetter7.Value = "X"; newG72valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G72_Description"); valuesLetter7.Add(newG72valueLetter7);
                AssistantParameterValue newG73valueLetter7 = new AssistantParameterValue(); newG73valueLetter7.Value = "Y"; newG73valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G73_Description"); valuesLetter7.Add(newG73valueLetter7);
                AssistantParameterValue newG74valueLetter7 = new AssistantParameterValue(); newG74valueLetter7.Value = "Z"; newG74valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G74_Description"); valuesLetter7.Add(newG74valueLetter7);
                // The asterisk comes last, after Z, at index 27, and uses the key ending G78. Its
                // Value is the literal "*" character, in the same way each letter entry stores its
                // own character.
                AssistantParameterValue newG78valueLetter7 = new AssistantParameterValue(); newG78valueLetter7.Value = "*"; newG78valueLetter7.Description = Localization.Translate("Selector.G974.Letter7_G78_Description"); valuesLetter7.Add(newG78valueLetter7);

                // The assignment happens only after all 28 entries are added, so this method never
                // hands the parameter a partly filled list.
                parameterLetter7.Values = valuesLetter7;
            }
        }
    }
}
