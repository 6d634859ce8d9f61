/*
 * Copies integer settings from parsed extra parameters onto a coolant-management function object.
 * The method walks every entry of the extra-parameter dictionary, and each key that ordinally
 * equals one of ten known constants becomes an integer function parameter. Each of those
 * parameters is stored under the same key in the function's Parameters collection. The first code
 * element of each matched entry is then flagged as used, so later processing can tell consumed
 * elements from leftover ones. Entries with any other key are skipped and keep their used flag as
 * it was.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        /// <summary>
        /// The caller must pass a function that really is a G908_PP_BASE_ASIA_CoolantManagement,
        /// because the cast on entry throws InvalidCastException otherwise. The dictionary maps
        /// parameter names to the code elements found for them. Nothing is returned; the result is
        /// the mutated Parameters collection plus the IsUsed flags on the matched elements.
        /// </summary>
        private void ApplyCoolantParameters(IInterpretableFunction p_oInterpretableFunction,
            IDictionary<string, List<SyntaxAnalyserCodeElement>> p_lAdditionalInformation, ProgramContext p_oProgramContext)
        {
            // A direct cast is used rather than as, so a wrong function type fails loudly here
            // instead of surfacing later as a null reference.
            var objG908_PP_BASE_ASIA_CoolantManagement = (G908_PP_BASE_ASIA_CoolantManagement)p_oInterpretableFunction;

            // Dictionary keys are unique, so each constant can match at most once per call. The
            // order of the if chain only decides which branch tests first, not the outcome.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> de_A in p_lAdditionalInformation)
            {
                // CompareOrdinal is case-sensitive and culture-independent, so a key differing
                // only in letter case falls through every branch and is ignored.
                if (String.CompareOrdinal(de_A.Key,
                        SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1) == 0)
                {
                    // Only the first element of the list is read; an empty list makes First throw
                    // InvalidOperationException. For example, an entry whose first OriginalValue
                    // converts to 8 stores GetFunctionParameter<int>(key, 8), and the indexer
                    // overwrites any value already held under that key. If the value cannot be
                    // read as an integer, Convert.ToInt32 throws before anything is stored.
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    // Only this first element is marked used. Any further elements in the same
                    // list keep their current flag.
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_DEVICE_CONTROL_PP) == 0)
                {
                    // Same convert, store and mark steps as above, applied to the device-control
                    // key.
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_DEVICE_CONTROL_PP] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED) ==
                         0)
                {
                    // The inverted, impulse and inverted-impulse variants of each numbered M code
                    // are stored under their own keys, separate from the plain code.
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_IMPULSE) ==
                         0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_IMPULSE] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED_IMPULSE) ==
                         0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_1_INVERTED_IMPULSE] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2) == 0)
                {
                    // Codes 2 and 3 repeat the same group pattern as code 1. Code 3 has only the
                    // plain and inverted keys here, so its impulse-style entries, if present, are
                    // never matched.
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED) ==
                         0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_IMPULSE) ==
                         0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_IMPULSE] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED_IMPULSE) ==
                         0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_2_INVERTED_IMPULSE] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3) == 0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    de_A.Value.First().IsUsed = true;
                }
                else if (String.CompareOrdinal(de_A.Key,
                             SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3_INVERTED) ==
                         0)
                {
                    objG908_PP_BASE_ASIA_CoolantManagement.Parameters[SpecificSyntaxAnalyzerConstants.FUNC_PARA_G908_PP_BASE_ASIA_M_CODE_INCOOLANT_3_INVERTED] =
                        GetFunctionParameter<int>(de_A.Key, Convert.ToInt32(de_A.Value.First().OriginalValue));
                    // After the loop, every matched key has exactly one element marked used. Each
                    // of those keys holds an int parameter built from that element's value.
                    de_A.Value.First().IsUsed = true;
                }
            }
        }
    }
}
