/*
 * Copies coolant code words from parsed code elements onto a G908_PP_BASE_ASIA_CoolantManagement
 * cycle. Each dictionary entry whose key equals one of eleven resource strings has its first
 * element converted to an int parameter, set on the cycle under that same name through
 * ParameterSetter, and then passed to BothHolder63.SetFlag with a boolean read from embedded data.
 * Entries whose key matches none of the strings are ignored. Every branch follows the same pattern
 * and differs only in the message identifier and the embedded integer it reads.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDT13S_ISO_A
{
    public partial class SwissDT13S_ISO_A : ISOFanucTypeA
    {
        /// <summary>
        /// Applies the coolant code words to the coolant management cycle.
        /// </summary>
        /// <param name="element">The coolant management cycle.</param>
        /// <param name="codeElements">The code elements.</param>
        /// <param name="programContext">The program context.</param>
        private void ApplyCoolantParameters(IInterpretableFunction element, IDictionary<string, List<SyntaxAnalyserCodeElement>> codeElements, ProgramContext programContext)
        {
            // The cast throws InvalidCastException unless the caller passes this exact cycle type,
            // so the method may only be called for the coolant management cycle.
            G908_PP_BASE_ASIA_CoolantManagement cycleElement = (G908_PP_BASE_ASIA_CoolantManagement)element;

            // The keys are looked at one by one and tested against the else-if chain. A key equal
            // to several messages runs only the first matching branch, and processing follows the
            // dictionary's enumeration order.
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> keyValuePair in codeElements)
            {
                // Each comparison is an ordinal string equality on the looked-up message. For
                // example, a key equal to GetMessage(4852) runs only this branch, and the rest of
                // the chain is skipped for that entry.
                if (keyValuePair.Key == StringResources.GetMessage(4852))
                {
                    // Only the first element of the list is used, and any further elements for the
                    // same word are ignored. An empty list makes First() throw
                    // InvalidOperationException. Since the parameter name equals the key, the
                    // cycle parameter is stored under the same word the code used.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(4852), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    // The flag is set after the parameter has been applied and goes to the same
                    // first element. Its value is true for any nonzero embedded integer: 1 or -1
                    // gives true and 0 gives false.
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56104) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(9086))
                {
                    // Same pattern as the branch above, applied to the word from message 9086 and
                    // flagged from the embedded value 56108.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(9086), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56108) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(7801))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(7801), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56112) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(9092), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56116) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(9095))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(9095), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56120) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(9614))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(9614), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56124) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(9101))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(9101), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56128) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(9003))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(9003), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56132) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(1480))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(1480), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56136) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(8329))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(8329), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56140) != 0);
                }
                else if (keyValuePair.Key == StringResources.GetMessage(8332))
                {
                    // The last branch follows the same pattern. A key matching none of the eleven
                    // messages falls through without changing the cycle or setting any flag.
                    ParameterSetter.SetParameter(DateRange.AsCycle(cycleElement), StringResources.GetMessage(8332), this.GetFunctionParameter<int>(keyValuePair.Key, ParameterValueWrapper.Wrap(keyValuePair.Value.First())));
                    BothHolder63.SetFlag(keyValuePair.Value.First(), EmbeddedDataReader.GetInt(56144) != 0);
                }
            }
        }
    }
}
