/*
 * Fills the choice list of the parameter whose ISO key is G974_Parameters.ISO_ModeListe. The list
 * starts from G974_Parameters.GetValues_ModeListe(), then gets one entry with empty text and 27
 * entries built from TPMessages message pairs. Only then is the finished list handed to that
 * parameter through SetValues. If the assistant's Parameters hold no such parameter, the method
 * does nothing.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

using Obnotec.Repository.Modules;
using TISIS.ISOAssistant.UserControls;

using TISIS.ISOAssistant.Common;
using TISIS.ISOAssistant.Common.Services;

using TISIS.ISOAssistant.Helpers.Machines;
using TISIS.ISOAssistant.Helpers.Interfaces;
using TISIS.ISOAssistant.Helpers.Attributes;
using TISIS.ISOAssistant.Common.Controls.G974;

using Obnotec.ISOBase.UserControls;
using Obnotec.ISOBase.Helpers.Classes;

using ISOBaseCommon.Common;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G974_AlphabeticalEngravingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Needs this.Parameters to be filled before it is called. FirstOrDefault walks that list,
        /// so a null Parameters would throw here instead of being skipped.
        /// </summary>
        protected void SetLetter12()
        {
            // If several parameters share this ISO key, only the first one found is changed; if
            // none does, the result is null.
            var paramISO_ModeListe = this.Parameters.FirstOrDefault(x => x.ISO == G974_Parameters.ISO_ModeListe);

            // When the parameter is missing, the list is never built and no values change, so
            // nothing is thrown.
            if (paramISO_ModeListe != null)
            {
                // This is the same object as paramISO_ModeListe, so values set through it change
                // the entry inside this.Parameters.
                AssistantParameter localParamValue = paramISO_ModeListe;
                // Every entry below is appended after the items this call returns. The shared base
                // values therefore come first, in the order the helper gives them.
                List<AssistantParameterValue> paramValues = G974_Parameters.GetValues_ModeListe();

                // Both the text passed to GetNewValue and M are empty, so this entry shows no
                // text. It is added before all of the message-based entries.
                var emptyParam = G974_Parameters.GetNewValue(string.Empty);
                emptyParam.M = string.Empty;

                paramValues.Add(emptyParam);

                // Every block below follows one pattern: GetNewValue takes one message, M is set
                // to a second message, and Add puts the result at the end. Each entry's place in
                // the list follows only from the order of these Add calls.
                var param45932 = G974_Parameters.GetNewValue(TPMessages.msgParam_45932);
                param45932.M = TPMessages.msgParam_68746;
                paramValues.Add(param45932);

                var param45935 = G974_Parameters.GetNewValue(TPMessages.msgParam_45935);
                param45935.M = TPMessages.msgParam_69000;
                paramValues.Add(param45935);

                var param45938 = G974_Parameters.GetNewValue(TPMessages.msgParam_45938);
                param45938.M = TPMessages.msgParam_69377;
                paramValues.Add(param45938);

                var param71162 = G974_Parameters.GetNewValue(TPMessages.msgParam_71162);
                param71162.M = TPMessages.msgParam_68951;
                paramValues.Add(param71162);

                var param71165 = G974_Parameters.GetNewValue(TPMessages.msgParam_71165);
                param71165.M = TPMessages.msgParam_70965;
                paramValues.Add(param71165);

                var param71168 = G974_Parameters.GetNewValue(TPMessages.msgParam_71168);
                param71168.M = TPMessages.msgParam_71171;
                paramValues.Add(param71168);

                var param71174 = G974_Parameters.GetNewValue(TPMessages.msgParam_71174);
                param71174.M = TPMessages.msgParam_71177;
                paramValues.Add(param71174);

                // The message numbers do not rise in list order: this entry comes after the 711xx
                // entries and before later 711xx entries, so new values must be inserted by
                // position, not by number.
                var param45950 = G974_Parameters.GetNewValue(TPMessages.msgParam_45950);
                param45950.M = TPMessages.msgParam_71180;
                paramValues.Add(param45950);

                var param71183 = G974_Parameters.GetNewValue(TPMessages.msgParam_71183);
                param71183.M = TPMessages.msgParam_71186;
                paramValues.Add(param71183);

                var param71189 = G974_Parameters.GetNewValue(TPMessages.msgParam_71189);
                param71189.M = TPMessages.msgParam_71192;
                paramValues.Add(param71189);

                var param71197 = G974_Parameters.GetNewValue(TPMessages.msgParam_71197);
                param71197.M = TPMessages.msgParam_71200;
                paramValues.Add(param71197);

                var param71205 = G974_Parameters.GetNewValue(TPMessages.msgParam_71205);
                param71205.M = TPMessages.msgParam_71208;
                paramValues.Add(param71205);

                var param71213 = G974_Parameters.GetNewValue(TPMessages.msgParam_71213);
                param71213.M = TPMessages.msgParam_71216;
                paramValues.Add(param71213);

                var param71221 = G974_Parameters.GetNewValue(TPMessages.msgParam_71221);
                param71221.M = TPMessages.msgParam_71224;
                paramValues.Add(param71221);

                // Entries may pair messages from very different number ranges, such as 23945 with
                // 71229. The first and second message of each pair are set independently.
                var param23945 = G974_Parameters.GetNewValue(TPMessages.msgParam_23945);
                param23945.M = TPMessages.msgParam_71229;
                paramValues.Add(param23945);

                var param47845 = G974_Parameters.GetNewValue(TPMessages.msgParam_47845);
                param47845.M = TPMessages.msgParam_71234;
                paramValues.Add(param47845);

                var param71239 = G974_Parameters.GetNewValue(TPMessages.msgParam_71239);
                param71239.M = TPMessages.msgParam_71242;
                paramValues.Add(param71239);

                var param64392 = G974_Parameters.GetNewValue(TPMessages.msgParam_64392);
                param64392.M = TPMessages.msgParam_71247;
                paramValues.Add(param64392);

                var param71252 = G974_Parameters.GetNewValue(TPMessages.msgParam_71252);
                param71252.M = TPMessages.msgParam_71255;
                paramValues.Add(param71252);

                var param21254 = G974_Parameters.GetNewValue(TPMessages.msgParam_21254);
                param21254.M = TPMessages.msgParam_71260;
                paramValues.Add(param21254);

                var param45941 = G974_Parameters.GetNewValue(TPMessages.msgParam_45941);
                param45941.M = TPMessages.msgParam_71265;
                paramValues.Add(param45941);

                var param45944 = G974_Parameters.GetNewValue(TPMessages.msgParam_45944);
                param45944.M = TPMessages.msgParam_71270;
                paramValues.Add(param45944);

                var param45947 = G974_Parameters.GetNewValue(TPMessages.msgParam_45947);
                param45947.M = TPMessages.msgParam_71275;
                paramValues.Add(param45947);

                var param21842 = G974_Parameters.GetNewValue(TPMessages.msgParam_21842);
                param21842.M = TPMessages.msgParam_71280;
                paramValues.Add(param21842);

                var param21845 = G974_Parameters.GetNewValue(TPMessages.msgParam_21845);
                param21845.M = TPMessages.msgParam_71285;
                paramValues.Add(param21845);

                var param21848 = G974_Parameters.GetNewValue(TPMessages.msgParam_21848);
                param21848.M = TPMessages.msgParam_71290;
                paramValues.Add(param21848);

                // This is the last entry, so the list reaches the setter with the base values plus
                // 28 appended entries: one empty entry and 27 message pairs.
                var param49153 = G974_Parameters.GetNewValue(TPMessages.msgParam_49153);
                param49153.M = TPMessages.msgParam_71295;
                paramValues.Add(param49153);

                // Runs only once every Add above has finished, so the parameter gets the full list
                // in a single call and never a partial one.
                localParamValue.SetValues(paramValues);
            }
        }
    }
}
