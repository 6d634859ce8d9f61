/*
 * Fills the choice list of the "@8" parameter with a blank entry, the letters A to Z with
 * localized descriptions, and a closing blank entry. The parameter is looked up in the inherited
 * Parameters collection, so nothing changes when no parameter has that code.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAssistant.Assistants;
using Obnotec.TISIS.ISOAssistant;
using TISIS.Localization;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {

        /// <summary>
        /// Each call builds a new list and replaces the parameter's value source, so repeated calls
        /// leave the same 28 entries rather than adding more.
        /// </summary>
        protected void SetLetter8()
        {
            // The match is exact, ordinal and case-sensitive; if several parameters share the code
            // "@8", only the first one found gets the letter values.
            AssistantParameter ap = Parameters.FirstOrDefault(p => p.Parameter == "@8");
            // When no parameter matches, FirstOrDefault yields null and the method returns without
            // touching anything.
            if (ap != null)
            {
                AssistantParameter parameter8 = ap;
                // Stays null only until the block below, which always assigns it before it is
                // used.
                List<AssistantParameterValue> lstValues = null;
                {
                        // Order is fixed: index 0 is a blank value with a blank description,
                        // indexes 1 to 26 hold "A" through "Z" (index 3 is "C"), and index 27 is
                        // another blank entry. The description strings are read from
                        // AssistantsLocalization when the list is built.
                        lstValues = new List<AssistantParameterValue>()
{
                new AssistantParameterValue() {ParameterValue = "", ValueDescription = ""},
    new AssistantParameterValue() {ParameterValue = "A", ValueDescription = AssistantsLocalization.Letter_A},
    new AssistantParameterValue() {ParameterValue = "B", ValueDescription = AssistantsLocalization.Letter_B},
    new AssistantParameterValue() {ParameterValue = "C", ValueDescription = AssistantsLocalization.Letter_C},
    new AssistantParameterValue() {ParameterValue = "D", ValueDescription = AssistantsLocalization.Letter_D},
    new AssistantParameterValue() {ParameterValue = "E", ValueDescription = AssistantsLocalization.Letter_E},
    new AssistantParameterValue() {ParameterValue = "F", ValueDescription = AssistantsLocalization.Letter_F},
    new AssistantParameterValue() {ParameterValue = "G", ValueDescription = AssistantsLocalization.Letter_G},
    new AssistantParameterValue() {ParameterValue = "H", ValueDescription = AssistantsLocalization.Letter_H},
    new AssistantParameterValue() {ParameterValue = "I", ValueDescription = AssistantsLocalization.Letter_I},
    new AssistantParameterValue() {ParameterValue = "J", ValueDescription = AssistantsLocalization.Letter_J},
    new AssistantParameterValue() {ParameterValue = "K", ValueDescription = AssistantsLocalization.Letter_K},
    new AssistantParameterValue() {ParameterValue = "L", ValueDescription = AssistantsLocalization.Letter_L},
    new AssistantParameterValue() {ParameterValue = "M", ValueDescription = AssistantsLocalization.Letter_M},
    new AssistantParameterValue() {ParameterValue = "N", ValueDescription = AssistantsLocalization.Letter_N},
    new AssistantParameterValue() {ParameterValue = "O", ValueDescription = AssistantsLocalization.Letter_O},
    new AssistantParameterValue() {ParameterValue = "P", ValueDescription = AssistantsLocalization.Letter_P},
    new AssistantParameterValue() {ParameterValue = "Q", ValueDescription = AssistantsLocalization.Letter_Q},
    new AssistantParameterValue() {ParameterValue = "R", ValueDescription = AssistantsLocalization.Letter_R},
    new AssistantParameterValue() {ParameterValue = "S", ValueDescription = AssistantsLocalization.Letter_S},
    new AssistantParameterValue() {ParameterValue = "T", ValueDescription = AssistantsLocalization.Letter_T},
    new AssistantParameterValue() {ParameterValue = "U", ValueDescription = AssistantsLocalization.Letter_U},
    new AssistantParameterValue() {ParameterValue = "V", ValueDescription = AssistantsLocalization.Letter_V},
    new AssistantParameterValue() {ParameterValue = "W", ValueDescription = AssistantsLocalization.Letter_W},
    new AssistantParameterValue() {ParameterValue = "X", ValueDescription = AssistantsLocalization.Letter_X},
    new AssistantParameterValue() {ParameterValue = "Y", ValueDescription = AssistantsLocalization.Letter_Y},
    new AssistantParameterValue() {ParameterValue = "Z", ValueDescription = AssistantsLocalization.Letter_Z},
    new AssistantParameterValue() {ParameterValue = "", ValueDescription = ""}
};
                    }
                // parameter8 and ap are the same object, so the new list is visible through the
                // Parameters collection.
                parameter8.ValuesSource = lstValues;
            }
        }
    }
}
