/*
 * Copies coolant-management parameters from parsed code elements onto a
 * G908_PP_EvoDECO_CoolantManagement cycle. The caller supplies a dictionary that maps each
 * parameter name to its list of code elements. Each entry whose key equals one of eleven SP_
 * constants has its first element's integer number passed through the base
 * GetFunctionParameter<int> with that key. The result is stored on the cycle by AddF under the
 * same key, and that element is flagged as processed. Entries with any other key are left
 * untouched.
 */
namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10
{
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.TISIS.ISOAnalyzer.Cycles;
    using Obnotec.TISIS.ISOAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.Functions;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.TMCChannelLanguage;
    using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.EvoDECO20_10;

    /// <summary>
    /// ISO language definition for EvoDECO machine. 
    /// </summary>
    public partial class EvoDECO20ISO_10 : TMCISOLanguageSwissMachine4Channel
    {
        /// <summary>
        /// The caller must pass a function that is a G908_PP_EvoDECO_CoolantManagement, or the cast
        /// below throws InvalidCastException. Every matched key must have a non-empty list, because
        /// First() throws InvalidOperationException on an empty one.
        /// </summary>
        private void ApplyCoolantFunctionParameters(IInterpretableFunction function, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeToProcess, ProgramContext channelConfig)
        {
            G908_PP_EvoDECO_CoolantManagement cycle = (G908_PP_EvoDECO_CoolantManagement)function;
            // Each entry is handled on its own, so the number of AddF calls equals the number of
            // matching keys. They run in the dictionary's enumeration order.
            foreach (var ce in codeToProcess)
            {
                List<SyntaxAnalyserCodeElement> ceList = ce.Value;
                // Keys are strings, so == does an ordinal, case-sensitive comparison. A key that
                // differs only in case matches no branch.
                if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_AX)
                {
                    // Only the first element's NumberAsInt is read, and any later elements in the
                    // same list stay unprocessed. For example, an SP_AX entry whose first element
                    // has number 3 leads to AddF(SP_AX, GetFunctionParameter<int>(SP_AX, 3)).
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_AX, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    // Setting Processed marks this element as consumed, so later passes over the
                    // same code elements can tell it apart from unhandled input.
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_AXAY)
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_AXAY, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_AYBY)
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_AYBY, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_BX)
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_BX, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_OX) 
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_OX, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_OYAY) 
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_OYAY, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OX)
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OX, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OYBY) 
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_4OYBY, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_BP) 
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_BP, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_EBY) 
                {
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_EBY, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
                else if (ce.Key == LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_OXBX) 
                {
                    // This is the last branch, so a key that matches none of the eleven constants
                    // adds nothing and leaves its elements' Processed flags unchanged.
                    cycle.AddF(LanguageConstants.FUNCTION_PP_EvoDECO_CoolantManagement_SP_OXBX, base.GetFunctionParameter<int>(ce.Key, ceList.First().NumberAsInt) );
                    ceList.First().Processed = true;
                }
            }
        }
    }
}
