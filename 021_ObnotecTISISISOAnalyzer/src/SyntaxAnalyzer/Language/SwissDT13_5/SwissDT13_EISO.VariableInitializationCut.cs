/*
 * Fills a VariableInitializationCut function from parsed code elements, then gives a fallback
 * value to any of its ten parameters still unset. ApplyCodeElementParameters2 picks the case by
 * the function's runtime type. For each dictionary entry whose key matches an RR01234 member, it
 * converts the first element's text through GetFunctionParameter and colours that element yellow.
 * A second pass runs after the loop and fills only what is still null, so a value read from the
 * code always takes precedence over the fallback parsed with Utilities.Parse.
 */
using Singletons;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13_5
{
    public partial class SwissDT13_EISO : ISOFanucTypeA
    {
        /// <summary>
        /// The context argument is not read here. The function object is changed in place, and the
        /// analyser elements are changed by having their fontColor set. Nothing is returned.
        /// </summary>
        private void ApplyCodeElementParameters2(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> analyserCodeElements, ProgramContext context)
        {
            // Pattern matching on the runtime type means a function that is not a
            // VariableInitializationCut falls through to default and is left untouched.
            switch (function)
            {
                // The varInitCut binding is the same object as function, so every assignment below
                // is visible to the caller.
                case VariableInitializationCut varInitCut: // Description: Variable initialization.
                    // Keys are unique in a dictionary, so each parameter can be set at most once
                    // per call. Entries whose key matches none of the ten RR01234 members are
                    // skipped without error. For example, a key equal to RR01234.De_xk sets only
                    // De_xk, and the other nine parameters are left for the default pass.
                    foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> analyserElements in analyserCodeElements)
                    {
                        // DE_SZ_ZW Tool display.
                        if (string.Equals(analyserElements.Key, RR01234.Ds_sz_zw))
                        {
                            // Only the first element of the list is read and coloured; any further
                            // elements under the same key are ignored. First() throws
                            // InvalidOperationException if the list is empty. This parameter alone
                            // is typed int; the other nine are double.
                            varInitCut.Ds_sz_zw = this.GetFunctionParameter<int>(analyserElements.Key, analyserElements.Value.First().value);
                            // Colouring marks the element as consumed by this function for
                            // display, and it happens only after the value has been converted.
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            // Continue skips the remaining key comparisons, because a key can
                            // match only one branch.
                            continue;
                        }

                        // DE_XK Cutter compensation in X.
                        if (string.Equals(analyserElements.Key, RR01234.De_xk))
                        {
                            // Same read, colour and skip sequence as the tool display branch, with
                            // the value converted as double.
                            varInitCut.De_xk = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_ZK Cutter compensation in Z.
                        if (string.Equals(analyserElements.Key, RR01234.De_zk))
                        {
                            varInitCut.De_zk = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_MESSR Measurement distance.
                        if (string.Equals(analyserElements.Key, RR01234.De_messr))
                        {
                            // The measurement distance follows the same double conversion from the
                            // first element's text.
                            varInitCut.De_messr = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_FN Cutter shift.
                        if (string.Equals(analyserElements.Key, RR01234.De_fn))
                        {
                            varInitCut.De_fn = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_XKORR Cutter compensation in X.
                        if (string.Equals(analyserElements.Key, RR01234.De_xkorr))
                        {
                            // The X and Z compensation values, De_xk/De_zk and De_xkorr/De_zkorr,
                            // are held in separate properties and filled by separate keys.
                            varInitCut.De_xkorr = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_ZKORR Cutter compensation in Z.
                        if (string.Equals(analyserElements.Key, RR01234.De_zkorr))
                        {
                            varInitCut.De_zkorr = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_XM_KORR Cutter dimension adjustment in X.
                        if (string.Equals(analyserElements.Key, RR01234.De_xm_korr))
                        {
                            // Dimension adjustments in X and Z follow the same pattern as the
                            // compensation branches above.
                            varInitCut.De_xm_korr = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_ZM_KORR Cutter dimension adjustment in Z.
                        if (string.Equals(analyserElements.Key, RR01234.De_zm_korr))
                        {
                            varInitCut.De_zm_korr = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                        // DE_KORR.
                        if (string.Equals(analyserElements.Key, RR01234.De_korr))
                        {
                            // This is the last recognised key. A key matching none of the branches
                            // reaches the end of the loop body without changes.
                            varInitCut.De_korr = this.GetFunctionParameter<double>(analyserElements.Key, analyserElements.Value.First().value);
                            analyserElements.Value.First().fontColor = Color.Yellow.ToArgb();
                            continue;
                        }

                    }

                    /////////////////////////////
                    /// DEFAULT VALUES
                    /////////////////////////////
                    // DE_SZ_ZW Tool display.
                    if (MDataFunctions.IsNull(varInitCut.Ds_sz_zw))
                    {
                        // This runs only when MDataFunctions.IsNull reports the property unset
                        // after the loop. The fallback is parsed as int from the same RR01234
                        // member that served as the key.
                        varInitCut.Ds_sz_zw = Utilities.Parse<int>(RR01234.Ds_sz_zw);
                    }

                    // DE_XK Cutter compensation in X.
                    if (MDataFunctions.IsNull(varInitCut.De_xk))
                    {
                        // Each default check is independent, so a code that supplied only some
                        // parameters gets fallbacks for exactly the remaining ones.
                        varInitCut.De_xk = Utilities.Parse<double>(RR01234.De_xk);
                    }

                    // DE_ZK Cutter compensation in Z.
                    if (MDataFunctions.IsNull(varInitCut.De_zk))
                    {
                        varInitCut.De_zk = Utilities.Parse<double>(RR01234.De_zk);
                    }

                    // DE_MESSR Measurement distance.
                    if (MDataFunctions.IsNull(varInitCut.De_messr))
                    {
                        varInitCut.De_messr = Utilities.Parse<double>(RR01234.De_messr);
                    }

                    // DE_FN Cutter shift.
                    if (MDataFunctions.IsNull(varInitCut.De_fn))
                    {
                        // The cutter shift falls back the same way, parsing the RR01234 member as
                        // double.
                        varInitCut.De_fn = Utilities.Parse<double>(RR01234.De_fn);
                    }

                    // DE_XKORR Cutter compensation in X.
                    if (MDataFunctions.IsNull(varInitCut.De_xkorr))
                    {
                        varInitCut.De_xkorr = Utilities.Parse<double>(RR01234.De_xkorr);
                    }

                    // DE_ZKORR Cutter compensation in Z.
                    if (MDataFunctions.IsNull(varInitCut.De_zkorr))
                    {
                        varInitCut.De_zkorr = Utilities.Parse<double>(RR01234.De_zkorr);
                    }

                    // DE_XM_KORR Cutter dimension adjustment in X.
                    if (MDataFunctions.IsNull(varInitCut.De_xm_korr))
                    {
                        // The dimension adjustment falls back only when no matching key appeared
                        // in the dictionary.
                        varInitCut.De_xm_korr = Utilities.Parse<double>(RR01234.De_xm_korr);
                    }

                    // DE_ZM_KORR Cutter dimension adjustment in Z.
                    if (MDataFunctions.IsNull(varInitCut.De_zm_korr))
                    {
                        varInitCut.De_zm_korr = Utilities.Parse<double>(RR01234.De_zm_korr);
                    }

                    // DE_KORR.
                    if (MDataFunctions.IsNull(varInitCut.De_korr))
                    {
                        // After this check, all ten parameters have been given a value either from
                        // the code or from the fallback parse.
                        varInitCut.De_korr = Utilities.Parse<double>(RR01234.De_korr);
                    }

                    // Break ends the case once both passes are complete.
                    break;

                // Any other function type gets no parameters applied and no elements coloured.
                default:
                    break;
            }
        }
    }
}
