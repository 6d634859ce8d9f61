/*
 * Fills the choice list of the assistant parameter named "Letter" with a fixed set of label and
 * value pairs. The method looks the parameter up by name in AssistantParameters, builds a fresh
 * list of 28 entries in a set order, and assigns that list to the parameter, replacing whatever it
 * held before. Every entry but the first reads its label and value from StringResources by integer
 * key, while the first uses the literal "ul" for both. No other state of the class is read or
 * changed here.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.GEF.Model.Shapes;
using Obnotec.TISIS.ISOAssistant.ISOAssistantEditor;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineBackend;
using Obnotec.TISIS.Send;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// A new list is built on every call, so calling this repeatedly leaves the parameter with
        /// the same 28 entries rather than piling up duplicates. When no parameter named "Letter"
        /// exists, the method returns with no effect at all.
        /// </summary>
        protected void SetLetter1()
        {
            // The match is an exact, case-sensitive comparison on Name; if several parameters
            // share that name, only the first in enumeration order receives the values.
            var parameter = AssistantParameters.FirstOrDefault(param => param.Name == "Letter");
            if (parameter != null)
            {
                // This second local refers to the same parameter object, so setting Values through
                // it changes the entry held in AssistantParameters.
                var paramater = parameter;
                // The order of the Add calls below is the order of the list. The numeric suffixes
                // in the local names do not follow that order, so to move an entry, move its whole
                // block of four lines instead of relying on the names.
                var values = new List<AssistantParameterValue>();
                var value1 = new AssistantParameterValue();
                // This is the only entry whose label and value are written as literals, so it does
                // not depend on the resource table.
                value1.Label = "ul";
                value1.Value = "ul";
                values.Add(value1);
                var value26 = new AssistantParameterValue();
                // Label and value are read with different keys, so an entry's Label and Value are
                // looked up independently and need not be equal; changing one key leaves the other
                // untouched.
                value26.Label = StringResources.ReadInternedString(45932);
                value26.Value = StringResources.ReadInternedString(68746);
                values.Add(value26);
                var value24 = new AssistantParameterValue();
                value24.Label = StringResources.ReadInternedString(45935);
                value24.Value = StringResources.ReadInternedString(69000);
                values.Add(value24);
                var value28 = new AssistantParameterValue();
                value28.Label = StringResources.ReadInternedString(45938);
                value28.Value = StringResources.ReadInternedString(69377);
                values.Add(value28);
                // From this fifth entry onward the value keys rise strictly from one entry to the
                // next, from 68951 up to 71295, which helps spot a key typed out of place; the
                // first four value keys do not follow that rule.
                var value7 = new AssistantParameterValue();
                value7.Label = StringResources.ReadInternedString(71162);
                value7.Value = StringResources.ReadInternedString(68951);
                values.Add(value7);
                var value29 = new AssistantParameterValue();
                value29.Label = StringResources.ReadInternedString(71165);
                value29.Value = StringResources.ReadInternedString(70965);
                values.Add(value29);
                var value21 = new AssistantParameterValue();
                value21.Label = StringResources.ReadInternedString(71168);
                value21.Value = StringResources.ReadInternedString(71171);
                values.Add(value21);
                var value23 = new AssistantParameterValue();
                value23.Label = StringResources.ReadInternedString(71174);
                value23.Value = StringResources.ReadInternedString(71177);
                values.Add(value23);
                var value30 = new AssistantParameterValue();
                value30.Label = StringResources.ReadInternedString(45950);
                value30.Value = StringResources.ReadInternedString(71180);
                values.Add(value30);
                // Each block follows the same pattern: create an entry, set Label, set Value, then
                // append it. An entry appended without setting both properties keeps whatever its
                // constructor gives them.
                var value3 = new AssistantParameterValue();
                value3.Label = StringResources.ReadInternedString(71183);
                value3.Value = StringResources.ReadInternedString(71186);
                values.Add(value3);
                var value34 = new AssistantParameterValue();
                value34.Label = StringResources.ReadInternedString(71189);
                value34.Value = StringResources.ReadInternedString(71192);
                values.Add(value34);
                var value6 = new AssistantParameterValue();
                value6.Label = StringResources.ReadInternedString(71197);
                value6.Value = StringResources.ReadInternedString(71200);
                values.Add(value6);
                var value0 = new AssistantParameterValue();
                value0.Label = StringResources.ReadInternedString(71205);
                value0.Value = StringResources.ReadInternedString(71208);
                values.Add(value0);
                var value2 = new AssistantParameterValue();
                value2.Label = StringResources.ReadInternedString(71213);
                value2.Value = StringResources.ReadInternedString(71216);
                values.Add(value2);
                var value8 = new AssistantParameterValue();
                value8.Label = StringResources.ReadInternedString(71221);
                value8.Value = StringResources.ReadInternedString(71224);
                values.Add(value8);
                var value27 = new AssistantParameterValue();
                // This label key, like several later ones, lies outside the run of keys used by
                // the neighbouring entries, so label keys cannot be inferred from their position
                // in the list.
                value27.Label = StringResources.ReadInternedString(23945);
                value27.Value = StringResources.ReadInternedString(71229);
                values.Add(value27);
                var value32 = new AssistantParameterValue();
                value32.Label = StringResources.ReadInternedString(47845);
                value32.Value = StringResources.ReadInternedString(71234);
                values.Add(value32);
                var value17 = new AssistantParameterValue();
                value17.Label = StringResources.ReadInternedString(71239);
                value17.Value = StringResources.ReadInternedString(71242);
                values.Add(value17);
                var value18 = new AssistantParameterValue();
                value18.Label = StringResources.ReadInternedString(64392);
                value18.Value = StringResources.ReadInternedString(71247);
                values.Add(value18);
                var value9 = new AssistantParameterValue();
                value9.Label = StringResources.ReadInternedString(71252);
                value9.Value = StringResources.ReadInternedString(71255);
                values.Add(value9);
                var value5 = new AssistantParameterValue();
                value5.Label = StringResources.ReadInternedString(21254);
                value5.Value = StringResources.ReadInternedString(71260);
                values.Add(value5);
                var value20 = new AssistantParameterValue();
                value20.Label = StringResources.ReadInternedString(45941);
                value20.Value = StringResources.ReadInternedString(71265);
                values.Add(value20);
                var value36 = new AssistantParameterValue();
                value36.Label = StringResources.ReadInternedString(45944);
                value36.Value = StringResources.ReadInternedString(71270);
                values.Add(value36);
                var value31 = new AssistantParameterValue();
                value31.Label = StringResources.ReadInternedString(45947);
                value31.Value = StringResources.ReadInternedString(71275);
                values.Add(value31);
                var value16 = new AssistantParameterValue();
                value16.Label = StringResources.ReadInternedString(21842);
                value16.Value = StringResources.ReadInternedString(71280);
                values.Add(value16);
                var value19 = new AssistantParameterValue();
                value19.Label = StringResources.ReadInternedString(21845);
                value19.Value = StringResources.ReadInternedString(71285);
                values.Add(value19);
                var value4 = new AssistantParameterValue();
                value4.Label = StringResources.ReadInternedString(21848);
                value4.Value = StringResources.ReadInternedString(71290);
                values.Add(value4);
                // This is the 28th and last entry; the size of the list comes only from the Add
                // calls, with no check against any expected count.
                var value12 = new AssistantParameterValue();
                value12.Label = StringResources.ReadInternedString(49153);
                value12.Value = StringResources.ReadInternedString(71295);
                values.Add(value12);
                // Assigning replaces the parameter's previous Values list instead of merging into
                // it, so any values placed there before this call are discarded.
                paramater.Values = values;
            }
        }
    }
}
