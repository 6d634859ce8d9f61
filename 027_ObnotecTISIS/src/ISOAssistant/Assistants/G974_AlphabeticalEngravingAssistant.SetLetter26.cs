/*
 * Fills the option list of the assistant parameter keyed "G974_Letter26" with a fixed set of
 * choices. SetLetter26 looks the parameter up in the inherited Parameters collection and builds a
 * list of 28 AssistantParameterValue entries. Each entry pairs a SubstitutionString with an
 * InterfaceString, and the finished list is assigned to the parameter in one step. The first entry
 * uses empty strings, and the other 27 read both strings from StringResources.ReadInternedString
 * by numeric id. Nothing changes when no parameter carries that key.
 */
using System.Linq;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Obnotec.TISIS.CommandManager.Helpers;
using Obnotec.TISIS.MachineBackend.Builders.Advanced;
using Obnotec.TISIS.MachineBackend.Common;
using Obnotec.TISIS.Localization;
using Obnotec.TISIS.MachineBackend.Commands.CNC;
using Obnotec.TISIS.MachineBackend.Commands.FT;
using Obnotec.TISIS.MachineBackend.Commands.PLC;
using Obnotec.TISIS.MachineBackend.PLCReplies;
using Obnotec.TISIS.MachineBackend.Wrapper;
using Obnotec.TISIS.FeaturesLogger;
using Obnotec.TISIS.ISOAssistant.Enums;
using Obnotec.TISIS.ISOAssistant.Definition;
using System.Linq.Expressions;
using Obnotec.TISIS.MachineBackend.Commands.Variables;
using Obnotec.TISIS.MachineBackend.Commands.DataBlocs;
using Obnotec.TISIS.ISOAnalyzer.Operations;
using Obnotec.TISIS.Common;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
/// <summary>
/// Sets the Values of the matching parameter instead of adding to them, so whatever Values held
/// before is dropped on every call. The method returns nothing and reports neither a missing key
/// nor any other outcome to its caller.
/// </summary>
protected void SetLetter26() {
            // FirstOrDefault compares each Key with == and stops at the first match. If several
            // parameters share this key, only the first is filled. If none does, the result is
            // null.
            var parameter = Parameters.FirstOrDefault(item => item.Key == "G974_Letter26");
            // The null check turns a missing key into a silent no-op, so Parameters is left
            // exactly as it was and no exception is raised from here.
            if (parameter != null) {
                // The entries are gathered in a local list and attached only at the end, so the
                // parameter keeps its previous Values until the whole list is built. List position
                // is the only ordering the entries carry, running from entry 0 first to entry 27
                // last.
                var values = new List<AssistantParameterValue>();
                // Entry 0 is the only entry built without a resource lookup. Both of its strings
                // are set directly to the empty string.
                var parameterValue0 = new AssistantParameterValue();
                parameterValue0.SubstitutionString = "";
                parameterValue0.InterfaceString = "";
                values.Add(parameterValue0);
                // From here every entry follows the same three steps: create it, set
                // SubstitutionString and InterfaceString from two different resource ids, then
                // append it. The substituted text and the shown text of one entry are therefore
                // looked up independently.
                var parameterValue1 = new AssistantParameterValue();
                // ReadInternedString runs again for every entry each time the method is called. No
                // result is cached by this method.
                parameterValue1.SubstitutionString = StringResources.ReadInternedString(45932);
                parameterValue1.InterfaceString = StringResources.ReadInternedString(68746);
                values.Add(parameterValue1);
                var parameterValue2 = new AssistantParameterValue();
                parameterValue2.SubstitutionString = StringResources.ReadInternedString(45935);
                parameterValue2.InterfaceString = StringResources.ReadInternedString(69000);
                values.Add(parameterValue2);
                var parameterValue3 = new AssistantParameterValue();
                parameterValue3.SubstitutionString = StringResources.ReadInternedString(45938);
                parameterValue3.InterfaceString = StringResources.ReadInternedString(69377);
                values.Add(parameterValue3);
                // The substitution ids are not one continuous run; entries 1 to 3 use one range of
                // ids, and entries 4 to 7 use another. When an entry is edited, both ids must be
                // changed at the same position so the pair stays together.
                var parameterValue4 = new AssistantParameterValue();
                parameterValue4.SubstitutionString = StringResources.ReadInternedString(71162);
                parameterValue4.InterfaceString = StringResources.ReadInternedString(68951);
                values.Add(parameterValue4);
                var parameterValue5 = new AssistantParameterValue();
                parameterValue5.SubstitutionString = StringResources.ReadInternedString(71165);
                parameterValue5.InterfaceString = StringResources.ReadInternedString(70965);
                values.Add(parameterValue5);
                var parameterValue6 = new AssistantParameterValue();
                parameterValue6.SubstitutionString = StringResources.ReadInternedString(71168);
                parameterValue6.InterfaceString = StringResources.ReadInternedString(71171);
                values.Add(parameterValue6);
                var parameterValue7 = new AssistantParameterValue();
                parameterValue7.SubstitutionString = StringResources.ReadInternedString(71174);
                parameterValue7.InterfaceString = StringResources.ReadInternedString(71177);
                values.Add(parameterValue7);
                var parameterValue8 = new AssistantParameterValue();
                parameterValue8.SubstitutionString = StringResources.ReadInternedString(45950);
                parameterValue8.InterfaceString = StringResources.ReadInternedString(71180);
                values.Add(parameterValue8);
                var parameterValue9 = new AssistantParameterValue();
                parameterValue9.SubstitutionString = StringResources.ReadInternedString(71183);
                parameterValue9.InterfaceString = StringResources.ReadInternedString(71186);
                values.Add(parameterValue9);
                // Inserting or removing an entry anywhere in this sequence shifts the list
                // position of every entry after it.
                var parameterValue10 = new AssistantParameterValue();
                parameterValue10.SubstitutionString = StringResources.ReadInternedString(71189);
                parameterValue10.InterfaceString = StringResources.ReadInternedString(71192);
                values.Add(parameterValue10);
                var parameterValue11 = new AssistantParameterValue();
                parameterValue11.SubstitutionString = StringResources.ReadInternedString(71197);
                parameterValue11.InterfaceString = StringResources.ReadInternedString(71200);
                values.Add(parameterValue11);
                var parameterValue12 = new AssistantParameterValue();
                parameterValue12.SubstitutionString = StringResources.ReadInternedString(71205);
                parameterValue12.InterfaceString = StringResources.ReadInternedString(71208);
                values.Add(parameterValue12);
                var parameterValue13 = new AssistantParameterValue();
                parameterValue13.SubstitutionString = StringResources.ReadInternedString(71213);
                parameterValue13.InterfaceString = StringResources.ReadInternedString(71216);
                values.Add(parameterValue13);
                var parameterValue14 = new AssistantParameterValue();
                parameterValue14.SubstitutionString = StringResources.ReadInternedString(71221);
                parameterValue14.InterfaceString = StringResources.ReadInternedString(71224);
                values.Add(parameterValue14);
                var parameterValue15 = new AssistantParameterValue();
                // The ids do not rise steadily along the list; this substitution id is far below
                // those of its neighbours. The order of the entries therefore cannot be rebuilt by
                // sorting the ids.
                parameterValue15.SubstitutionString = StringResources.ReadInternedString(23945);
                parameterValue15.InterfaceString = StringResources.ReadInternedString(71229);
                values.Add(parameterValue15);
                var parameterValue16 = new AssistantParameterValue();
                parameterValue16.SubstitutionString = StringResources.ReadInternedString(47845);
                parameterValue16.InterfaceString = StringResources.ReadInternedString(71234);
                values.Add(parameterValue16);
                var parameterValue17 = new AssistantParameterValue();
                parameterValue17.SubstitutionString = StringResources.ReadInternedString(71239);
                parameterValue17.InterfaceString = StringResources.ReadInternedString(71242);
                values.Add(parameterValue17);
                var parameterValue18 = new AssistantParameterValue();
                parameterValue18.SubstitutionString = StringResources.ReadInternedString(64392);
                parameterValue18.InterfaceString = StringResources.ReadInternedString(71247);
                values.Add(parameterValue18);
                var parameterValue19 = new AssistantParameterValue();
                parameterValue19.SubstitutionString = StringResources.ReadInternedString(71252);
                parameterValue19.InterfaceString = StringResources.ReadInternedString(71255);
                values.Add(parameterValue19);
                // Like every entry after entry 0, this one takes its two strings from separate
                // ids. The substitution id here is again out of step with the ids around it.
                var parameterValue20 = new AssistantParameterValue();
                parameterValue20.SubstitutionString = StringResources.ReadInternedString(21254);
                parameterValue20.InterfaceString = StringResources.ReadInternedString(71260);
                values.Add(parameterValue20);
                var parameterValue21 = new AssistantParameterValue();
                parameterValue21.SubstitutionString = StringResources.ReadInternedString(45941);
                parameterValue21.InterfaceString = StringResources.ReadInternedString(71265);
                values.Add(parameterValue21);
                var parameterValue22 = new AssistantParameterValue();
                parameterValue22.SubstitutionString = StringResources.ReadInternedString(45944);
                parameterValue22.InterfaceString = StringResources.ReadInternedString(71270);
                values.Add(parameterValue22);
                var parameterValue23 = new AssistantParameterValue();
                parameterValue23.SubstitutionString = StringResources.ReadInternedString(45947);
                parameterValue23.InterfaceString = StringResources.ReadInternedString(71275);
                values.Add(parameterValue23);
                var parameterValue24 = new AssistantParameterValue();
                parameterValue24.SubstitutionString = StringResources.ReadInternedString(21842);
                parameterValue24.InterfaceString = StringResources.ReadInternedString(71280);
                values.Add(parameterValue24);
                var parameterValue25 = new AssistantParameterValue();
                parameterValue25.SubstitutionString = StringResources.ReadInternedString(21845);
                parameterValue25.InterfaceString = StringResources.ReadInternedString(71285);
                values.Add(parameterValue25);
                var parameterValue26 = new AssistantParameterValue();
                parameterValue26.SubstitutionString = StringResources.ReadInternedString(21848);
                parameterValue26.InterfaceString = StringResources.ReadInternedString(71290);
                values.Add(parameterValue26);
                // Entry 27 is the last one. Counting the empty entry 0, the list holds 28 items,
                // matching the numbering of the variable names.
                var parameterValue27 = new AssistantParameterValue();
                parameterValue27.SubstitutionString = StringResources.ReadInternedString(49153);
                parameterValue27.InterfaceString = StringResources.ReadInternedString(71295);
                values.Add(parameterValue27);
                // The parameter receives the new list only at this point, and it replaces whatever
                // Values held before.
                parameter.Values = values;
            }
        }
    }
}
