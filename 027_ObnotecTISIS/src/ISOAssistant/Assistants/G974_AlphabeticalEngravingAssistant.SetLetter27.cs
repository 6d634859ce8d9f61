/*
 * Fills the choice list of the assistant parameter whose code is JM1 with a fixed, ordered set of
 * selectable values. The one method finds that parameter in the shared AssistantParameters
 * collection and builds a single list of AssistantParameterValue items. Each item's code and
 * description are read from StringResources by numeric id, and the finished list goes to the
 * parameter through SetValues. The list ends up with 28 items: a blank entry first, then 18
 * entries each held in its own local, then 9 more added through one reused local. If no parameter
 * has code JM1, the method builds nothing and returns.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using Obnotec.TISIS.ISOAssistant.AssistantsItems;
using Obnotec.TISIS.MachineBackend.Access;
using TISIS.Localization;
using Singletons;
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        #region Methodhs
        #region Private

        /// <summary>
        /// Only has an effect once AssistantParameters contains a parameter coded JM1; called
        /// earlier, it leaves everything unchanged and reports nothing.
        /// </summary>
        protected void SetLetter27()
        {
            // The C# string == here is ordinal and case-sensitive, so only an exact JM1 matches.
            // FirstOrDefault returns the earliest match, so with duplicates only that one is
            // filled. It returns null when nothing matches.
            AssistantParameter param = AssistantParameters.FirstOrDefault(p => { return p.CodeParameter == "JM1"; });
            // The null check is the only guard; without it SetValues would be called on a missing
            // parameter.
            if (param != null)
            {
                // Every values-prefixed local below is assigned this same list reference, so each
                // Add appends to one list. The final order is simply the order of the Add calls,
                // and the local names carry no grouping.
                var valueList = new List<AssistantParameterValue>();
                var valuesOthers = valueList;
                // This entry has an empty code and an empty description and is added first, so it
                // sits at index 0 ahead of every named choice.
                var valueOthers = new AssistantParameterValue();
                valueOthers.CodeParameterValue = "";
                valueOthers.Description = "";
                valuesOthers.Add(valueOthers);
                var valuesMinusculeFrancesi = valueList;
                var valueMinusculeFrancesi = new AssistantParameterValue();
                // Each entry takes its code and its description from two distinct resource ids.
                // Editing one id changes only that half of the entry, and this one lands at index
                // 1.
                valueMinusculeFrancesi.CodeParameterValue = StringResources.ReadInternedString(45932);
                valueMinusculeFrancesi.Description = StringResources.ReadInternedString(68746);
                valuesMinusculeFrancesi.Add(valueMinusculeFrancesi);
                // Index 2; each later block adds one more, so the blocks map to indices 3, 4, 5
                // and onward in source order.
                var valuesMinUmlaut = valueList;
                var valueMinUmlaut = new AssistantParameterValue();
                valueMinUmlaut.CodeParameterValue = StringResources.ReadInternedString(45935);
                valueMinUmlaut.Description = StringResources.ReadInternedString(69000);
                valuesMinUmlaut.Add(valueMinUmlaut);
                var valuesMaishUmlaut = valueList;
                var valueMaishUmlaut = new AssistantParameterValue();
                valueMaishUmlaut.CodeParameterValue = StringResources.ReadInternedString(45938);
                valueMaishUmlaut.Description = StringResources.ReadInternedString(69377);
                valuesMaishUmlaut.Add(valueMaishUmlaut);
                // Index 4 in the final list. Moving a block changes the index of every entry after
                // it, because position is fixed only by the order of the Add calls.
                var valuesMinusI = valueList;
                var valueMinusI = new AssistantParameterValue();
                valueMinusI.CodeParameterValue = StringResources.ReadInternedString(71162);
                valueMinusI.Description = StringResources.ReadInternedString(68951);
                valuesMinusI.Add(valueMinusI);
                var valuesMinCirc = valueList;
                var valueMinCirc = new AssistantParameterValue();
                valueMinCirc.CodeParameterValue = StringResources.ReadInternedString(71165);
                valueMinCirc.Description = StringResources.ReadInternedString(70965);
                valuesMinCirc.Add(valueMinCirc);
                var valuesGrave = valueList;
                var valueGrave = new AssistantParameterValue();
                valueGrave.CodeParameterValue = StringResources.ReadInternedString(71168);
                valueGrave.Description = StringResources.ReadInternedString(71171);
                valuesGrave.Add(valueGrave);
                var valuesAcute = valueList;
                var valueAcute = new AssistantParameterValue();
                valueAcute.CodeParameterValue = StringResources.ReadInternedString(71174);
                valueAcute.Description = StringResources.ReadInternedString(71177);
                valuesAcute.Add(valueAcute);
                var valuesCircumflex = valueList;
                var valueCircumflex = new AssistantParameterValue();
                valueCircumflex.CodeParameterValue = StringResources.ReadInternedString(45950);
                valueCircumflex.Description = StringResources.ReadInternedString(71180);
                valuesCircumflex.Add(valueCircumflex);
                var valuesTilde = valueList;
                var valueTilde = new AssistantParameterValue();
                valueTilde.CodeParameterValue = StringResources.ReadInternedString(71183);
                valueTilde.Description = StringResources.ReadInternedString(71186);
                valuesTilde.Add(valueTilde);
                var valuesDoubleAcute = valueList;
                var valueDoubleAcute = new AssistantParameterValue();
                valueDoubleAcute.CodeParameterValue = StringResources.ReadInternedString(71189);
                valueDoubleAcute.Description = StringResources.ReadInternedString(71192);
                valuesDoubleAcute.Add(valueDoubleAcute);
                var valuesDot = valueList;
                var valueDot = new AssistantParameterValue();
                valueDot.CodeParameterValue = StringResources.ReadInternedString(71197);
                valueDot.Description = StringResources.ReadInternedString(71200);
                valuesDot.Add(valueDot);
                var valuesRing = valueList;
                var valueRing = new AssistantParameterValue();
                valueRing.CodeParameterValue = StringResources.ReadInternedString(71205);
                valueRing.Description = StringResources.ReadInternedString(71208);
                valuesRing.Add(valueRing);
                // valuesOther is the same list as the earlier valuesOthers despite the similar
                // names; this entry is index 13.
                var valuesOther = valueList;
                var valueOther = new AssistantParameterValue();
                valueOther.CodeParameterValue = StringResources.ReadInternedString(71213);
                valueOther.Description = StringResources.ReadInternedString(71216);
                valuesOther.Add(valueOther);
                var valuesBreve = valueList;
                var valueBreve = new AssistantParameterValue();
                valueBreve.CodeParameterValue = StringResources.ReadInternedString(71221);
                valueBreve.Description = StringResources.ReadInternedString(71224);
                valuesBreve.Add(valueBreve);
                // valuesHalfRingRight is the shared list and valueHalfRight is the item, both used
                // as written; this entry is index 15.
                var valuesHalfRingRight = valueList;
                var valueHalfRight = new AssistantParameterValue();
                valueHalfRight.CodeParameterValue = StringResources.ReadInternedString(23945);
                valueHalfRight.Description = StringResources.ReadInternedString(71229);
                valuesHalfRingRight.Add(valueHalfRight);
                var valuesOgonek = valueList;
                var valueOgonek = new AssistantParameterValue();
                valueOgonek.CodeParameterValue = StringResources.ReadInternedString(47845);
                valueOgonek.Description = StringResources.ReadInternedString(71234);
                valuesOgonek.Add(valueOgonek);
                var valuesMacron = valueList;
                var valueMacron = new AssistantParameterValue();
                valueMacron.CodeParameterValue = StringResources.ReadInternedString(71239);
                valueMacron.Description = StringResources.ReadInternedString(71242);
                valuesMacron.Add(valueMacron);
                // Index 18, the last entry held in a dedicated local; everything after this goes
                // through the reused local below.
                var valuesCaron = valueList;
                var valueCaron = new AssistantParameterValue();
                valueCaron.CodeParameterValue = StringResources.ReadInternedString(64392);
                valueCaron.Description = StringResources.ReadInternedString(71247);
                valuesCaron.Add(valueCaron);

                // From here one local is reused. Reassigning it to a new object does not alter
                // items already added, because the list keeps its own reference to each. These
                // nine entries take indices 19 to 27.
                AssistantParameterValue value;
                // A fresh object is created before each Add. Reusing the same object instead would
                // put one item into the list several times, all showing the last code and
                // description written.
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(71252);
                value.Description = StringResources.ReadInternedString(71255);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(21254);
                value.Description = StringResources.ReadInternedString(71260);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(45941);
                value.Description = StringResources.ReadInternedString(71265);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(45944);
                value.Description = StringResources.ReadInternedString(71270);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(45947);
                value.Description = StringResources.ReadInternedString(71275);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(21842);
                value.Description = StringResources.ReadInternedString(71280);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(21845);
                value.Description = StringResources.ReadInternedString(71285);
                valueList.Add(value);
                value = new AssistantParameterValue();
                value.CodeParameterValue = StringResources.ReadInternedString(21848);
                value.Description = StringResources.ReadInternedString(71290);
                valueList.Add(value);
                value = new AssistantParameterValue();
                // Index 27, the final entry. For example, 1 blank plus 18 dedicated entries plus
                // these 9 gives the 28 items handed over below.
                value.CodeParameterValue = StringResources.ReadInternedString(49153);
                value.Description = StringResources.ReadInternedString(71295);
                valueList.Add(value);
                // Passes the complete list in insertion order, with the blank item first at index
                // 0 and the first named choice at index 1.
                param.SetValues(valueList);
            }
        }
        #endregion
        #endregion
    }
}
