/*
 * Fills the settings of three interpreted functions from the address letters on their program
 * line. Each handler casts the generic function to its concrete type and walks the
 * letter-to-elements map. For each recognized letter it stores the first element's value and a
 * flag that is true only when that raw value is non-zero. Fields whose flag stays false then take
 * a stored document value read with Get, so a letter written as zero acts as if absent.
 */
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    // the function classes of the Functions.TMCISOLanguageBase namespace (the TMCISOLanguageBase language class would hide it)
    using TMCISOLanguageBase = Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;
    /// <summary>
    /// Class ISO
    /// </summary>
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        private void ApplyEccentricPolygoning(IInterpretableFunction link, IDictionary<string, List<SyntaxAnalyserCodeElement>> eEdge, ProgramContext context)
        {
            var item = (TMCISOLanguageBase.EccentricPolygoning)link;
            foreach (var item1 in eEdge)
            {
                if (item1.Key.Equals("A", StringComparison.OrdinalIgnoreCase))
                {
                    // Only the first element counts, and the int cast truncates the result toward
                    // zero, so 3.7 becomes 3.
                    item.n_stk = (int)GetFunctionParameter<double>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.n_stk_ = item1.Value.First().ccVal != 0;
                }
                else if (item1.Key.Equals("B", StringComparison.OrdinalIgnoreCase))
                {
                    item.a_stk = (int)GetFunctionParameter<int>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.a_stk_ = item1.Value.First().ccVal != 0;
                }
                else if (item1.Key.Equals("H", StringComparison.OrdinalIgnoreCase))
                {
                    item.v_0 = (int)GetFunctionParameter<double>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.v_0_ = item1.Value.First().ccVal != 0;
                }
                else if (item1.Key.Equals("I", StringComparison.OrdinalIgnoreCase))
                {
                    item.r_ab = (int)GetFunctionParameter<double>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.r_ab_ = item1.Value.First().ccVal != 0;
                }
                else if (item1.Key.Equals("J", StringComparison.OrdinalIgnoreCase))
                {
                    item.r_pro = (int)GetFunctionParameter<double>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.r_pro_ = item1.Value.First().ccVal != 0;
                }
            }
            // The fallbacks run after the loop so they see the final flags. For example, A0 leaves
            // n_stk_ false, so n_stk takes the stored DOC__k_anzabs value.
            if (!(item.n_stk_))
            {
                item.n_stk = (int)(Get(Constants.AUK.DOC__k_anzabs));
            }
            if (!(item.a_stk_))
            {
                // This reads the entry that ApplyManageWithoutMaterial writes, so a_stk depends on
                // whether that handler ran earlier.
                item.a_stk = (int)(Get(Constants.AUK.DOC__w_met_ret_handler));
            }
            if (!(item.v_0_))
            {
                item.v_0 = (int)(Get(Constants.AUK.DOC__v_stk));
            }
            if (!(item.r_ab_))
            {
                item.r_ab = (int)(Get(Constants.AUK.DOC__mvw_ist));
            }
            if (!(item.r_pro_))
            {
                item.r_pro = (int)(Get(Constants.AUK.DOC__mse_ist));
            }
        }

        /// <summary>
        /// Only letter A counts. Its value, the MBG__spz_hand machine information and the raw value
        /// are written through Set into the DOC__w_met_ret_handler entry, and item.a records
        /// whether the raw value was non-zero.
        /// </summary>
        private void ApplyManageWithoutMaterial(IInterpretableFunction link, IDictionary<string, List<SyntaxAnalyserCodeElement>> eEdge, ProgramContext context)
        {
            var item = (TMCISOLanguageBase.ManageWithoutMaterial)link;
            foreach (var item1 in eEdge)
            {
                if (item1.Key.Equals("A", StringComparison.OrdinalIgnoreCase))
                {
                    Set(Constants.AUK.DOC__w_met_ret_handler, GetFunctionParameter<int>(item1.Key, item1.Value.Select(x => x.ccVal).First()), (int)GetMachineInformation(Constants.SpindleState_.MBG__spz_hand), (int)item1.Value.Select(x => x.ccVal).First());
                    item.a = item1.Value.First().ccVal != 0;
                }
            }
            // A missing or zero A overwrites the entry with 32.
            if (!(item.a))
            {
                Set(Constants.AUK.DOC__w_met_ret_handler, 32);
            }
        }

        private void ApplyPartPickOff(IInterpretableFunction link, IDictionary<string, List<SyntaxAnalyserCodeElement>> eEdge, ProgramContext context)
        {
            var item = (TMCISOLanguageBase.PartPickOff)link;

            // This is set before the loop, so it is true even when neither A nor B is present.
            item.GotMainFunctionParameter = item.GotMainFunctionParameter = ((true));
            foreach (var item1 in eEdge)
            {
                if (item1.Key.Equals("A", StringComparison.OrdinalIgnoreCase))
                {
                    item.n_stk = (int)GetFunctionParameter<double>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.n_stk_ = item1.Value.First().ccVal != 0;
                }
                if (item1.Key.Equals("B", StringComparison.OrdinalIgnoreCase))
                {
                    item.n_pro = (int)GetFunctionParameter<double>(item1.Key, item1.Value.Select(x => x.ccVal).First());
                    item.n_pro_ = item1.Value.First().ccVal != 0;
                }
            }
            if (!(item.n_stk_))
            {
                item.n_stk = (int)(Get(Constants.AUK.DOC__k_anzabs));
            }
            // As above, a missing or zero B takes n_pro from DOC__k_anphs.
            if (!(item.n_pro_))
            {
                item.n_pro = (int)(Get(Constants.AUK.DOC__k_anphs));
            }
        }
    }
}
