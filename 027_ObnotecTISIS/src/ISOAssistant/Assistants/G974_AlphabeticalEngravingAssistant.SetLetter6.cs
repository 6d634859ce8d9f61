/*
 * Fills the choice list of the "#char6" assistant parameter with an empty entry, a space entry and
 * one entry for each capital letter from A to Z, each entry carrying a localized value and a
 * localized description. The code is one part of the G974_AlphabeticalEngravingAssistant class and
 * works on that class's Parameters collection, so the parameter must already be in that collection
 * when SetLetter6 runs, or nothing changes. The entries are collected in a new list, which is then
 * assigned in one step, replacing whatever values the parameter held before.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAssistant.ISOText;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {        
        /// <summary>
        /// Builds a 28-entry list for the "#char6" parameter and assigns it. The strings come from
        /// Localization.Localize at the moment of the call, so they follow the language active
        /// then; a later language change is not reflected until this method runs again.
        /// </summary>
        protected void SetLetter6()
        {
            // The name match uses string equality, so it is exact and case-sensitive. If several
            // parameters share the name, only the first one found gets the new list.
            AssistantParameter assistantParameterChar6 = Parameters.FirstOrDefault(q => q.Variablename == "#char6");
            // When no parameter has this name, the method returns without changing anything and
            // without throwing.
            if (assistantParameterChar6 != null)
            {
                AssistantParameter parameter = assistantParameterChar6;
                // valuesBuffer and values refer to the same list object, so every Add made through
                // values ends up in the list assigned at the end.
                List<AssistantParameterValue> valuesBuffer = new List<AssistantParameterValue>();
                List<AssistantParameterValue> values = valuesBuffer;
                // Entry at index 0 has an empty Value and an empty Description set directly,
                // without localization. It is the only entry built that way.
                AssistantParameterValue apASCII32 = new AssistantParameterValue();
                apASCII32.Value = "";
                apASCII32.Description = "";
                values.Add(apASCII32);
                // Entry at index 1 is the space. Its Value and Description come from two different
                // localization keys, so the text stored and the text described can differ.
                AssistantParameterValue apASCII32ESP = new AssistantParameterValue();
                apASCII32ESP.Value = Localization.Localize(LocalizationKeys.Space_TISISRes_000_0032);
                apASCII32ESP.Description = Localization.Localize(LocalizationKeys.Space_TISISRes_000_0006);
                values.Add(apASCII32ESP);
                // The letter entries start here at index 2 and follow in alphabetical order. Each
                // letter's index is 1 plus its position in the alphabet: A is 2, B is 3, C is 4.
                // Any code that relies on positions in this list depends on this order of Add
                // calls.
                AssistantParameterValue apASCII65 = new AssistantParameterValue();
                // Every letter entry uses one key for its Value and another key for its
                // Description, and the Description keys differ from letter to letter.
                apASCII65.Value = Localization.Localize(LocalizationKeys.CapitalA_TISISRes_000_0034);
                apASCII65.Description = Localization.Localize(LocalizationKeys.CapitalA_TISISRes_000_0064);
                values.Add(apASCII65);
                AssistantParameterValue apASCII66 = new AssistantParameterValue();
                apASCII66.Value = Localization.Localize(LocalizationKeys.CapitalB_TISISRes_000_0034);
                apASCII66.Description = Localization.Localize(LocalizationKeys.CapitalB_TISISRes_000_0065);
                values.Add(apASCII66);
                AssistantParameterValue apASCII67 = new AssistantParameterValue();
                apASCII67.Value = Localization.Localize(LocalizationKeys.CapitalC_TISISRes_000_0034);
                apASCII67.Description = Localization.Localize(LocalizationKeys.CapitalC_TISISRes_000_0066);
                values.Add(apASCII67);
                AssistantParameterValue apASCII68 = new AssistantParameterValue();
                apASCII68.Value = Localization.Localize(LocalizationKeys.CapitalD_TISISRes_000_0034);
                apASCII68.Description = Localization.Localize(LocalizationKeys.CapitalD_TISISRes_000_0067);
                values.Add(apASCII68);
                AssistantParameterValue apASCII69 = new AssistantParameterValue();
                apASCII69.Value = Localization.Localize(LocalizationKeys.CapitalE_TISISRes_000_0034);
                apASCII69.Description = Localization.Localize(LocalizationKeys.CapitalE_TISISRes_000_0068);
                values.Add(apASCII69);
                AssistantParameterValue apASCII70 = new AssistantParameterValue();
                apASCII70.Value = Localization.Localize(LocalizationKeys.CapitalF_TISISRes_000_0034);
                apASCII70.Description = Localization.Localize(LocalizationKeys.CapitalF_TISISRes_000_0069);
                values.Add(apASCII70);
                AssistantParameterValue apASCII71 = new AssistantParameterValue();
                apASCII71.Value = Localization.Localize(LocalizationKeys.CapitalG_TISISRes_000_0034);
                apASCII71.Description = Localization.Localize(LocalizationKeys.CapitalG_TISISRes_000_0070);
                values.Add(apASCII71);
                AssistantParameterValue apASCII72 = new AssistantParameterValue();
                apASCII72.Value = Localization.Localize(LocalizationKeys.CapitalH_TISISRes_000_0034);
                apASCII72.Description = Localization.Localize(LocalizationKeys.CapitalH_TISISRes_000_0071);
                values.Add(apASCII72);
                // Entry at index 10 is I, the ninth letter (1 + 9). Inserting or removing an entry
                // above this point would shift every later index by one.
                AssistantParameterValue apASCII73 = new AssistantParameterValue();
                apASCII73.Value = Localization.Localize(LocalizationKeys.CapitalI_TISISRes_000_0034);
                apASCII73.Description = Localization.Localize(LocalizationKeys.CapitalI_TISISRes_000_0072);
                values.Add(apASCII73);
                AssistantParameterValue apASCII74 = new AssistantParameterValue();
                apASCII74.Value = Localization.Localize(LocalizationKeys.CapitalJ_TISISRes_000_0034);
                apASCII74.Description = Localization.Localize(LocalizationKeys.CapitalJ_TISISRes_000_0073);
                values.Add(apASCII74);
                AssistantParameterValue apASCII75 = new AssistantParameterValue();
                apASCII75.Value = Localization.Localize(LocalizationKeys.CapitalK_TISISRes_000_0034);
                apASCII75.Description = Localization.Localize(LocalizationKeys.CapitalK_TISISRes_000_0074);
                values.Add(apASCII75);
                AssistantParameterValue apASCII76 = new AssistantParameterValue();
                apASCII76.Value = Localization.Localize(LocalizationKeys.CapitalL_TISISRes_000_0034);
                apASCII76.Description = Localization.Localize(LocalizationKeys.CapitalL_TISISRes_000_0075);
                values.Add(apASCII76);
                AssistantParameterValue apASCII77 = new AssistantParameterValue();
                apASCII77.Value = Localization.Localize(LocalizationKeys.CapitalM_TISISRes_000_0034);
                apASCII77.Description = Localization.Localize(LocalizationKeys.CapitalM_TISISRes_000_0076);
                values.Add(apASCII77);
                AssistantParameterValue apASCII78 = new AssistantParameterValue();
                apASCII78.Value = Localization.Localize(LocalizationKeys.CapitalN_TISISRes_000_0034);
                apASCII78.Description = Localization.Localize(LocalizationKeys.CapitalN_TISISRes_000_0077);
                values.Add(apASCII78);
                AssistantParameterValue apASCII79 = new AssistantParameterValue();
                apASCII79.Value = Localization.Localize(LocalizationKeys.CapitalO_TISISRes_000_0034);
                apASCII79.Description = Localization.Localize(LocalizationKeys.CapitalO_TISISRes_000_0078);
                values.Add(apASCII79);
                AssistantParameterValue apASCII80 = new AssistantParameterValue();
                apASCII80.Value = Localization.Localize(LocalizationKeys.CapitalP_TISISRes_000_0034);
                apASCII80.Description = Localization.Localize(LocalizationKeys.CapitalP_TISISRes_000_0079);
                values.Add(apASCII80);
                // Entry at index 18 is Q, the seventeenth letter (1 + 17), which shows how the
                // position rule carries through the middle of the list.
                AssistantParameterValue apASCII81 = new AssistantParameterValue();
                apASCII81.Value = Localization.Localize(LocalizationKeys.CapitalQ_TISISRes_000_0034);
                apASCII81.Description = Localization.Localize(LocalizationKeys.CapitalQ_TISISRes_000_0080);
                values.Add(apASCII81);
                AssistantParameterValue apASCII82 = new AssistantParameterValue();
                apASCII82.Value = Localization.Localize(LocalizationKeys.CapitalR_TISISRes_000_0034);
                apASCII82.Description = Localization.Localize(LocalizationKeys.CapitalR_TISISRes_000_0081);
                values.Add(apASCII82);
                AssistantParameterValue apASCII83 = new AssistantParameterValue();
                apASCII83.Value = Localization.Localize(LocalizationKeys.CapitalS_TISISRes_000_0034);
                apASCII83.Description = Localization.Localize(LocalizationKeys.CapitalS_TISISRes_000_0082);
                values.Add(apASCII83);
                AssistantParameterValue apASCII84 = new AssistantParameterValue();
                apASCII84.Value = Localization.Localize(LocalizationKeys.CapitalT_TISISRes_000_0034);
                apASCII84.Description = Localization.Localize(LocalizationKeys.CapitalT_TISISRes_000_0083);
                values.Add(apASCII84);
                AssistantParameterValue apASCII85 = new AssistantParameterValue();
                apASCII85.Value = Localization.Localize(LocalizationKeys.CapitalU_TISISRes_000_0034);
                apASCII85.Description = Localization.Localize(LocalizationKeys.CapitalU_TISISRes_000_0084);
                values.Add(apASCII85);
                AssistantParameterValue apASCII86 = new AssistantParameterValue();
                apASCII86.Value = Localization.Localize(LocalizationKeys.CapitalV_TISISRes_000_0034);
                apASCII86.Description = Localization.Localize(LocalizationKeys.CapitalV_TISISRes_000_0085);
                values.Add(apASCII86);
                AssistantParameterValue apASCII87 = new AssistantParameterValue();
                apASCII87.Value = Localization.Localize(LocalizationKeys.CapitalW_TISISRes_000_0034);
                apASCII87.Description = Localization.Localize(LocalizationKeys.CapitalW_TISISRes_000_0086);
                values.Add(apASCII87);
                AssistantParameterValue apASCII88 = new AssistantParameterValue();
                apASCII88.Value = Localization.Localize(LocalizationKeys.CapitalX_TISISRes_000_0034);
                apASCII88.Description = Localization.Localize(LocalizationKeys.CapitalX_TISISRes_000_0087);
                values.Add(apASCII88);
                AssistantParameterValue apASCII89 = new AssistantParameterValue();
                apASCII89.Value = Localization.Localize(LocalizationKeys.CapitalY_TISISRes_000_0034);
                apASCII89.Description = Localization.Localize(LocalizationKeys.CapitalY_TISISRes_000_0088);
                values.Add(apASCII89);
                // Z is the last entry, at index 27, so the finished list holds 28 entries: the
                // empty one, the space and 26 letters.
                AssistantParameterValue apASCII90 = new AssistantParameterValue();
                apASCII90.Value = Localization.Localize(LocalizationKeys.CapitalZ_TISISRes_000_0034);
                apASCII90.Description = Localization.Localize(LocalizationKeys.CapitalZ_TISISRes_000_0089);
                values.Add(apASCII90);
                // The whole Values list is replaced rather than added to, so calling SetLetter6
                // again yields a fresh 28-entry list instead of duplicate entries.
                assistantParameterChar6.Values = valuesBuffer;
            }
        }
    }
}
