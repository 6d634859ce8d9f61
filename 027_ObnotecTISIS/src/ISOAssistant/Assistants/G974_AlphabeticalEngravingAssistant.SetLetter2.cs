/*
 * Fills in the selectable options of the assistant parameter named "detail_setLetters_2".
 * SetLetter2 looks that parameter up in the inherited Parameters collection. It then builds a
 * fresh list of 28 AssistantParameterValue entries in a fixed order and assigns that list as the
 * parameter's PossibleValues. The first entry is set with two empty strings, and the remaining 27
 * take their text from Translate.Evaluate on CriticalMessages codes. Each call allocates a new
 * list, so calling the method again rebuilds the options instead of adding to them.
 */
using System.Collections.Generic;
using System.Linq;

using Obnotec.TISIS.Internationalization;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    //---------------------------------------------------------------------------------------------------<summary>
    //  Asistente para graba alfabeticas
    //</summary>
    //-------------------------------------------------------------
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {

        //<summary>
        //  SetLetter2
        //</summary>
        //------------------------------------------------------------
        protected void SetLetter2()
        {
            // The lookup compares Name by exact, case-sensitive string equality and keeps only the
            // first match, so a second parameter with the same name would keep its options
            // untouched. FirstOrDefault throws ArgumentNullException if Parameters is null.
            AssistantParameter settingLetter2 = Parameters.FirstOrDefault(x => x.Name == "detail_setLetters_2");

            // When no parameter carries this name, the method builds nothing and returns. Every
            // parameter stays as it was, and no error is raised.
            if (settingLetter2 != null)
            {
                // assistantParameter refers to the parameter found above; the final assignment of
                // PossibleValues goes through this name.
                AssistantParameter assistantParameter = settingLetter2;
                // Every valuesListN variable below is assigned from valuesList, so all of them
                // refer to this one list and each Add appends to it. An entry's position in
                // PossibleValues is therefore the order of the Add calls, from index 0 for the
                // empty entry up to index 27.
                List<AssistantParameterValue> valuesList = new List<AssistantParameterValue>();
                List<AssistantParameterValue> list = valuesList;
                AssistantParameterValue item = new AssistantParameterValue();
                // Index 0 holds an entry whose two fields are both empty strings, placed ahead of
                // all translated options.
                item.Set("", "");
                list.Add(item);

                List<AssistantParameterValue> valuesList1 = valuesList;
                AssistantParameterValue item2 = new AssistantParameterValue();
                // From here on each entry passes the same translated text as both arguments of
                // Set, so its two fields always match. Translate.Evaluate receives the enum member
                // cast to int and is called again every time SetLetter2 runs, so the texts are
                // fetched anew with each rebuild.
                item2.Set(Translate.Evaluate((int)CriticalMessages.Manual_39_None), Translate.Evaluate((int)CriticalMessages.Manual_39_None));
                valuesList1.Add(item2);

                List<AssistantParameterValue> valuesList2 = valuesList;
                AssistantParameterValue item3 = new AssistantParameterValue();
                item3.Set(Translate.Evaluate((int)CriticalMessages.Manual_42_Distance), Translate.Evaluate((int)CriticalMessages.Manual_42_Distance));
                valuesList2.Add(item3);

                List<AssistantParameterValue> valuesList3 = valuesList;
                AssistantParameterValue item4 = new AssistantParameterValue();
                // Entries keep their place by position only. Inserting or removing an Add here
                // shifts the index of every later option, so any code that picks these options by
                // position would have to change with it.
                item4.Set(Translate.Evaluate((int)CriticalMessages.Manual_43_AlphabeticalType), Translate.Evaluate((int)CriticalMessages.Manual_43_AlphabeticalType));
                valuesList3.Add(item4);

                List<AssistantParameterValue> valuesList4 = valuesList;
                AssistantParameterValue item5 = new AssistantParameterValue();
                item5.Set(Translate.Evaluate((int)CriticalMessages.Manual_45_ChangeZeroChangeValue), Translate.Evaluate((int)CriticalMessages.Manual_45_ChangeZeroChangeValue));
                valuesList4.Add(item5);

                List<AssistantParameterValue> valuesList5 = valuesList;
                AssistantParameterValue item6 = new AssistantParameterValue();
                item6.Set(Translate.Evaluate((int)CriticalMessages.Manual_46_IncrementMode), Translate.Evaluate((int)CriticalMessages.Manual_46_IncrementMode));
                valuesList5.Add(item6);

                List<AssistantParameterValue> valuesList6 = valuesList;
                AssistantParameterValue item7 = new AssistantParameterValue();
                item7.Set(Translate.Evaluate((int)CriticalMessages.Manual_47_EvenValues), Translate.Evaluate((int)CriticalMessages.Manual_47_EvenValues));
                valuesList6.Add(item7);

                List<AssistantParameterValue> valuesList7 = valuesList;
                AssistantParameterValue item8 = new AssistantParameterValue();
                item8.Set(Translate.Evaluate((int)CriticalMessages.Manual_48_OddValues), Translate.Evaluate((int)CriticalMessages.Manual_48_OddValues));
                valuesList7.Add(item8);

                List<AssistantParameterValue> valuesList8 = valuesList;
                AssistantParameterValue item9 = new AssistantParameterValue();
                item9.Set(Translate.Evaluate((int)CriticalMessages.Manual_49_AddTranslationCode), Translate.Evaluate((int)CriticalMessages.Manual_49_AddTranslationCode));
                valuesList8.Add(item9);

                List<AssistantParameterValue> valuesList9 = valuesList;
                AssistantParameterValue item10 = new AssistantParameterValue();
                item10.Set(Translate.Evaluate((int)CriticalMessages.Manual_50_EvenCode), Translate.Evaluate((int)CriticalMessages.Manual_50_EvenCode));
                valuesList9.Add(item10);

                List<AssistantParameterValue> valuesList10 = valuesList;
                AssistantParameterValue item11 = new AssistantParameterValue();
                item11.Set(Translate.Evaluate((int)CriticalMessages.Manual_51_OddCode), Translate.Evaluate((int)CriticalMessages.Manual_51_OddCode));
                valuesList10.Add(item11);

                List<AssistantParameterValue> valuesList11 = valuesList;
                AssistantParameterValue item12 = new AssistantParameterValue();
                // As a worked index, with the empty entry counted as 0, each itemN sits at index N
                // − 1. Manual_52_Go, created as item12, therefore lands at index 11.
                item12.Set(Translate.Evaluate((int)CriticalMessages.Manual_52_Go), Translate.Evaluate((int)CriticalMessages.Manual_52_Go));
                valuesList11.Add(item12);

                List<AssistantParameterValue> valuesList12 = valuesList;
                AssistantParameterValue item13 = new AssistantParameterValue();
                item13.Set(Translate.Evaluate((int)CriticalMessages.Manual_53_G_Code), Translate.Evaluate((int)CriticalMessages.Manual_53_G_Code));
                valuesList12.Add(item13);

                List<AssistantParameterValue> valuesList13 = valuesList;
                AssistantParameterValue item14 = new AssistantParameterValue();
                item14.Set(Translate.Evaluate((int)CriticalMessages.Manual_54_M_Code), Translate.Evaluate((int)CriticalMessages.Manual_54_M_Code));
                valuesList13.Add(item14);

                List<AssistantParameterValue> valuesList14 = valuesList;
                AssistantParameterValue item15 = new AssistantParameterValue();
                item15.Set(Translate.Evaluate((int)CriticalMessages.Manual_55_C_Code), Translate.Evaluate((int)CriticalMessages.Manual_55_C_Code));
                valuesList14.Add(item15);

                List<AssistantParameterValue> valuesList15 = valuesList;
                AssistantParameterValue item16 = new AssistantParameterValue();
                item16.Set(Translate.Evaluate((int)CriticalMessages.Manual_56_D_Code), Translate.Evaluate((int)CriticalMessages.Manual_56_D_Code));
                valuesList15.Add(item16);

                List<AssistantParameterValue> valuesList16 = valuesList;
                AssistantParameterValue item17 = new AssistantParameterValue();
                item17.Set(Translate.Evaluate((int)CriticalMessages.Manual_57_I_Code), Translate.Evaluate((int)CriticalMessages.Manual_57_I_Code));
                valuesList16.Add(item17);

                List<AssistantParameterValue> valuesList17 = valuesList;
                AssistantParameterValue item18 = new AssistantParameterValue();
                item18.Set(Translate.Evaluate((int)CriticalMessages.Manual_58_E_Code), Translate.Evaluate((int)CriticalMessages.Manual_58_E_Code));
                valuesList17.Add(item18);

                List<AssistantParameterValue> valuesList18 = valuesList;
                AssistantParameterValue item19 = new AssistantParameterValue();
                item19.Set(Translate.Evaluate((int)CriticalMessages.Manual_59_U_Code), Translate.Evaluate((int)CriticalMessages.Manual_59_U_Code));
                valuesList18.Add(item19);

                List<AssistantParameterValue> valuesList19 = valuesList;
                AssistantParameterValue item20 = new AssistantParameterValue();
                item20.Set(Translate.Evaluate((int)CriticalMessages.Manual_60_Orientation), Translate.Evaluate((int)CriticalMessages.Manual_60_Orientation));
                valuesList19.Add(item20);

                List<AssistantParameterValue> valuesList20 = valuesList;
                AssistantParameterValue item21 = new AssistantParameterValue();
                item21.Set(Translate.Evaluate((int)CriticalMessages.Manual_61_FrontInvertedLetters), Translate.Evaluate((int)CriticalMessages.Manual_61_FrontInvertedLetters));
                valuesList20.Add(item21);

                List<AssistantParameterValue> valuesList21 = valuesList;
                AssistantParameterValue item22 = new AssistantParameterValue();
                item22.Set(Translate.Evaluate((int)CriticalMessages.Manual_62_ReferenceFrameChange), Translate.Evaluate((int)CriticalMessages.Manual_62_ReferenceFrameChange));
                valuesList21.Add(item22);

                List<AssistantParameterValue> valuesList22 = valuesList;
                AssistantParameterValue item23 = new AssistantParameterValue();
                // Manual_7_Type is added after Manual_62 and before Manual_63, so the list follows
                // this sequence of Add calls and not the numbers in the message names. This entry
                // ends up at index 22.
                item23.Set(Translate.Evaluate((int)CriticalMessages.Manual_7_Type), Translate.Evaluate((int)CriticalMessages.Manual_7_Type));
                valuesList22.Add(item23);

                List<AssistantParameterValue> valuesList23 = valuesList;
                AssistantParameterValue item24 = new AssistantParameterValue();
                // The five entries Manual_63 to Manual_67 take indices 23 to 27, which makes
                // item28 the last of the 28 entries.
                item24.Set(Translate.Evaluate((int)CriticalMessages.Manual_63_Type_A), Translate.Evaluate((int)CriticalMessages.Manual_63_Type_A));
                valuesList23.Add(item24);

                List<AssistantParameterValue> valuesList24 = valuesList;
                AssistantParameterValue item25 = new AssistantParameterValue();
                item25.Set(Translate.Evaluate((int)CriticalMessages.Manual_64_Type_B), Translate.Evaluate((int)CriticalMessages.Manual_64_Type_B));
                valuesList24.Add(item25);

                List<AssistantParameterValue> valuesList25 = valuesList;
                AssistantParameterValue item26 = new AssistantParameterValue();
                item26.Set(Translate.Evaluate((int)CriticalMessages.Manual_65_Type_C), Translate.Evaluate((int)CriticalMessages.Manual_65_Type_C));
                valuesList25.Add(item26);

                List<AssistantParameterValue> valuesList26 = valuesList;
                AssistantParameterValue item27 = new AssistantParameterValue();
                item27.Set(Translate.Evaluate((int)CriticalMessages.Manual_66_Type_D), Translate.Evaluate((int)CriticalMessages.Manual_66_Type_D));
                valuesList26.Add(item27);

                List<AssistantParameterValue> valuesList27 = valuesList;
                AssistantParameterValue item28 = new AssistantParameterValue();
                item28.Set(Translate.Evaluate((int)CriticalMessages.Manual_67_Type_E), Translate.Evaluate((int)CriticalMessages.Manual_67_Type_E));
                valuesList27.Add(item28);

                // The whole list is assigned at once and replaces whatever PossibleValues the
                // parameter held before, without merging. A list built by an earlier call is not
                // modified by this assignment.
                assistantParameter.PossibleValues = valuesList;
            }
        }
    }
}
