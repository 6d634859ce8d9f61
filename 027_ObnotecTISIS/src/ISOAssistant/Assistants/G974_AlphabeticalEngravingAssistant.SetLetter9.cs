/*
 * Fills the choice list of the assistant parameter whose Letter is "Q" with a fixed set of 28
 * value/display pairs. SetLetter9 looks the parameter up in the inherited Parameters collection
 * and builds a fresh list. The first entry of that list is blank, and the other 27 take both their
 * stored Value and their shown DisplayValue from LocalizationHelper keys. The list is then
 * assigned to the parameter in one step. Nothing is read back from the parameter, so calling the
 * method again rebuilds and replaces the same list. The parameter must already be in Parameters
 * before the call, or nothing changes.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Obnotec.TISIS.ISOAssistant.Assistants.Flows;
using Obnotec.TISIS.ISOAssistant.Assistants.Flows.DataLogics;
using Obnotec.TISIS.Package.SDK.ISO;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Takes no arguments and returns nothing. Its only effect is on the ParameterValues
        /// property of the found parameter, and any list that property held before is discarded
        /// rather than merged.
        /// </summary>
        protected void SetLetter9()
        {
            // The match uses C# string equality, which is ordinal and case-sensitive, so a
            // parameter lettered "q" is not picked up. If several parameters carry "Q", only the
            // first in collection order receives the list.
            var p = Parameters.FirstOrDefault(x => x.Letter == "Q");
            
            // When no parameter matches, FirstOrDefault yields null and the method returns without
            // building anything, so the caller sees neither an error nor a change.
            if (p != null)
            {
                var parameter = p;
                // The list stays local until the final assignment, so the parameter never holds a
                // partly filled list while entries are being added.
                var parameterValues = new List<AssistantParameterValue>();
                // The leading entry has an empty Value and DisplayValue, giving a blank choice at
                // index 0. The 27 localized entries therefore sit at indexes 1 to 27.
                var value = new AssistantParameterValue();
                value.Value = "";
                value.DisplayValue = "";
                parameterValues.Add(value);
                var value2 = new AssistantParameterValue();
                // Value and DisplayValue are looked up under two different keys, so the text
                // stored for an entry can differ from the text shown for it. Both strings are
                // fetched once, when this method runs.
                value2.Value = LocalizationHelper.GetString("417");
                value2.DisplayValue = LocalizationHelper.GetString("419");
                parameterValues.Add(value2);
                var value3 = new AssistantParameterValue();
                value3.Value = LocalizationHelper.GetString("420");
                value3.DisplayValue = LocalizationHelper.GetString("421");
                parameterValues.Add(value3);
                var value4 = new AssistantParameterValue();
                value4.Value = LocalizationHelper.GetString("425");
                value4.DisplayValue = LocalizationHelper.GetString("426");
                parameterValues.Add(value4);
                var value5 = new AssistantParameterValue();
                value5.Value = LocalizationHelper.GetString("429");
                value5.DisplayValue = LocalizationHelper.GetString("432");
                parameterValues.Add(value5);
                var value6 = new AssistantParameterValue();
                value6.Value = LocalizationHelper.GetString("435");
                value6.DisplayValue = LocalizationHelper.GetString("436");
                parameterValues.Add(value6);
                var value7 = new AssistantParameterValue();
                value7.Value = LocalizationHelper.GetString("437");
                value7.DisplayValue = LocalizationHelper.GetString("439");
                parameterValues.Add(value7);
                var value8 = new AssistantParameterValue();
                value8.Value = LocalizationHelper.GetString("440");
                value8.DisplayValue = LocalizationHelper.GetString("443");
                parameterValues.Add(value8);
                var value9 = new AssistantParameterValue();
                value9.Value = LocalizationHelper.GetString("444");
                value9.DisplayValue = LocalizationHelper.GetString("447");
                parameterValues.Add(value9);
                var value10 = new AssistantParameterValue();
                value10.Value = LocalizationHelper.GetString("448");
                value10.DisplayValue = LocalizationHelper.GetString("451");
                // Entries are appended in source order, and that is the order of the final list.
                // Inserting or moving a block here shifts the index of every entry after it.
                parameterValues.Add(value10);
                var value11 = new AssistantParameterValue();
                value11.Value = LocalizationHelper.GetString("453");
                value11.DisplayValue = LocalizationHelper.GetString("456");
                parameterValues.Add(value11);
                var value12 = new AssistantParameterValue();
                value12.Value = LocalizationHelper.GetString("457");
                value12.DisplayValue = LocalizationHelper.GetString("459");
                parameterValues.Add(value12);
                var value13 = new AssistantParameterValue();
                value13.Value = LocalizationHelper.GetString("460");
                value13.DisplayValue = LocalizationHelper.GetString("463");
                parameterValues.Add(value13);
                var value14 = new AssistantParameterValue();
                value14.Value = LocalizationHelper.GetString("465");
                value14.DisplayValue = LocalizationHelper.GetString("468");
                parameterValues.Add(value14);
                var value15 = new AssistantParameterValue();
                value15.Value = LocalizationHelper.GetString("470");
                value15.DisplayValue = LocalizationHelper.GetString("471");
                parameterValues.Add(value15);
                var value16 = new AssistantParameterValue();
                value16.Value = LocalizationHelper.GetString("472");
                value16.DisplayValue = LocalizationHelper.GetString("473");
                parameterValues.Add(value16);
                var value17 = new AssistantParameterValue();
                value17.Value = LocalizationHelper.GetString("474");
                value17.DisplayValue = LocalizationHelper.GetString("475");
                parameterValues.Add(value17);
                var value18 = new AssistantParameterValue();
                value18.Value = LocalizationHelper.GetString("476");
                value18.DisplayValue = LocalizationHelper.GetString("477");
                parameterValues.Add(value18);
                var value19 = new AssistantParameterValue();
                value19.Value = LocalizationHelper.GetString("478");
                value19.DisplayValue = LocalizationHelper.GetString("479");
                parameterValues.Add(value19);
                var value20 = new AssistantParameterValue();
                value20.Value = LocalizationHelper.GetString("480");
                value20.DisplayValue = LocalizationHelper.GetString("481");
                // Each block repeats the same three steps: create an entry, set its two localized
                // strings, then append it. An entry that is created but never added does not reach
                // the parameter.
                parameterValues.Add(value20);
                var value21 = new AssistantParameterValue();
                value21.Value = LocalizationHelper.GetString("482");
                value21.DisplayValue = LocalizationHelper.GetString("483");
                parameterValues.Add(value21);
                var value22 = new AssistantParameterValue();
                value22.Value = LocalizationHelper.GetString("484");
                value22.DisplayValue = LocalizationHelper.GetString("485");
                parameterValues.Add(value22);
                var value23 = new AssistantParameterValue();
                value23.Value = LocalizationHelper.GetString("486");
                value23.DisplayValue = LocalizationHelper.GetString("487");
                parameterValues.Add(value23);
                var value24 = new AssistantParameterValue();
                value24.Value = LocalizationHelper.GetString("488");
                value24.DisplayValue = LocalizationHelper.GetString("489");
                parameterValues.Add(value24);
                var value25 = new AssistantParameterValue();
                value25.Value = LocalizationHelper.GetString("490");
                value25.DisplayValue = LocalizationHelper.GetString("491");
                parameterValues.Add(value25);
                var value26 = new AssistantParameterValue();
                value26.Value = LocalizationHelper.GetString("492");
                value26.DisplayValue = LocalizationHelper.GetString("493");
                parameterValues.Add(value26);
                var value27 = new AssistantParameterValue();
                value27.Value = LocalizationHelper.GetString("494");
                value27.DisplayValue = LocalizationHelper.GetString("495");
                parameterValues.Add(value27);
                var value28 = new AssistantParameterValue();
                value28.Value = LocalizationHelper.GetString("496");
                value28.DisplayValue = LocalizationHelper.GetString("498");
                parameterValues.Add(value28);
                // Assigning the whole list replaces the property in one step. With the 28 entries
                // built above, ParameterValues ends up with a Count of 28, with the blank entry
                // first and value28's pair last.
                parameter.ParameterValues = parameterValues;
            }
        }
    }
}
