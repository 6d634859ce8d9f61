/*
 * Fills the selectable values of one creation parameter of this assistant, the one whose
 * OutputValue is exactly "exp36", with a fixed list of words. The method looks that parameter up
 * in CreateParams, builds a new list of value entries in a set order, and assigns the list to the
 * parameter's Values property. If no such parameter exists, nothing changes. CreateParams must
 * already hold its parameters before this runs, because the lookup only reads it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Safe to call more than once: each call builds a fresh list and replaces the previous
        /// one, so entries never pile up.
        /// </summary>
        protected void SetLetter15()
        {
            // The match is an ordinal, case-sensitive string comparison, so "Exp36" would not
            // match. Equals is called on each OutputValue, so every parameter checked before the
            // match needs a non-null OutputValue. If two parameters share the key, only the first
            // one found gets the list.
            AssistantParameter param = CreateParams.FirstOrDefault(x => x.OutputValue.Equals("exp36"));

            // A missing parameter leaves everything unchanged and raises no error.
            if (param != null)
            {
                AssistantParameter p = param;

                // The order in which entries are added here becomes their index in Values. For
                // example, "Alfa" sits at index 1 and "Zulu" at index 27.
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                // The first entry has an empty Value and an empty Description, so position 0 is
                // taken before any word.
                AssistantParameterValue pv0 = new AssistantParameterValue();
                pv0.Value = "";
                pv0.Description = "";
                values.Add(pv0);

                // From here on, each entry uses the same text for Value and Description, so the
                // shown label and the stored value are always identical.
                AssistantParameterValue pv1 = new AssistantParameterValue();
                pv1.Value = "Alfa";
                pv1.Description = "Alfa";
                values.Add(pv1);

                AssistantParameterValue pv2 = new AssistantParameterValue();
                pv2.Value = "Bravo";
                pv2.Description = "Bravo";
                values.Add(pv2);

                AssistantParameterValue pv3 = new AssistantParameterValue();
                pv3.Value = "Charlie";
                pv3.Description = "Charlie";
                values.Add(pv3);

                // "Cesca" sits between "Charlie" and "Delta". As a result, every word after it has
                // an index one higher than its letter's place in A to Z, so "Delta" is index 5,
                // not 4.
                AssistantParameterValue pv4 = new AssistantParameterValue();
                pv4.Value = "Cesca";
                pv4.Description = "Cesca";
                values.Add(pv4);

                AssistantParameterValue pv5 = new AssistantParameterValue();
                pv5.Value = "Delta";
                pv5.Description = "Delta";
                values.Add(pv5);

                AssistantParameterValue pv6 = new AssistantParameterValue();
                pv6.Value = "Echo";
                pv6.Description = "Echo";
                values.Add(pv6);

                AssistantParameterValue pv7 = new AssistantParameterValue();
                pv7.Value = "Foxtrot";
                pv7.Description = "Foxtrot";
                values.Add(pv7);

                AssistantParameterValue pv8 = new AssistantParameterValue();
                pv8.Value = "Golf";
                pv8.Description = "Golf";
                values.Add(pv8);

                AssistantParameterValue pv9 = new AssistantParameterValue();
                pv9.Value = "Hotel";
                pv9.Description = "Hotel";
                values.Add(pv9);

                AssistantParameterValue pv10 = new AssistantParameterValue();
                pv10.Value = "India";
                pv10.Description = "India";
                values.Add(pv10);

                AssistantParameterValue pv11 = new AssistantParameterValue();
                pv11.Value = "Juliett";
                pv11.Description = "Juliett";
                values.Add(pv11);

                AssistantParameterValue pv12 = new AssistantParameterValue();
                pv12.Value = "Kilo";
                pv12.Description = "Kilo";
                values.Add(pv12);

                AssistantParameterValue pv13 = new AssistantParameterValue();
                pv13.Value = "Lima";
                pv13.Description = "Lima";
                values.Add(pv13);

                AssistantParameterValue pv14 = new AssistantParameterValue();
                pv14.Value = "Mike";
                pv14.Description = "Mike";
                values.Add(pv14);

                AssistantParameterValue pv15 = new AssistantParameterValue();
                pv15.Value = "November";
                pv15.Description = "November";
                values.Add(pv15);

                AssistantParameterValue pv16 = new AssistantParameterValue();
                pv16.Value = "Oscar";
                pv16.Description = "Oscar";
                values.Add(pv16);

                AssistantParameterValue pv17 = new AssistantParameterValue();
                pv17.Value = "Papa";
                pv17.Description = "Papa";
                values.Add(pv17);

                AssistantParameterValue pv18 = new AssistantParameterValue();
                pv18.Value = "Quebec";
                pv18.Description = "Quebec";
                values.Add(pv18);

                AssistantParameterValue pv19 = new AssistantParameterValue();
                pv19.Value = "Romeo";
                pv19.Description = "Romeo";
                values.Add(pv19);

                AssistantParameterValue pv20 = new AssistantParameterValue();
                pv20.Value = "Sierra";
                pv20.Description = "Sierra";
                values.Add(pv20);

                AssistantParameterValue pv21 = new AssistantParameterValue();
                pv21.Value = "Tango";
                pv21.Description = "Tango";
                values.Add(pv21);

                AssistantParameterValue pv22 = new AssistantParameterValue();
                pv22.Value = "Uniform";
                pv22.Description = "Uniform";
                values.Add(pv22);

                AssistantParameterValue pv23 = new AssistantParameterValue();
                pv23.Value = "Victor";
                pv23.Description = "Victor";
                values.Add(pv23);

                AssistantParameterValue pv24 = new AssistantParameterValue();
                pv24.Value = "Whisky";
                pv24.Description = "Whisky";
                values.Add(pv24);

                AssistantParameterValue pv25 = new AssistantParameterValue();
                pv25.Value = "Xray";
                pv25.Description = "Xray";
                values.Add(pv25);

                AssistantParameterValue pv26 = new AssistantParameterValue();
                pv26.Value = "Yankee";
                pv26.Description = "Yankee";
                values.Add(pv26);

                // This is the last of 28 entries: the empty one plus 27 words.
                AssistantParameterValue pv27 = new AssistantParameterValue();
                pv27.Value = "Zulu";
                pv27.Description = "Zulu";
                values.Add(pv27);

                // This replaces the whole Values list rather than merging with it, so any values
                // set earlier on this parameter are dropped.
                p.Values = values;
            }
        }
    }
}
