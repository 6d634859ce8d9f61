/*
 * Copies selected arguments from a parsed dictionary onto a G947_PP_ManagementProbes or
 * G948_PP_ManagementHFSpindles cycle. Each method casts the incoming function to its cycle type
 * and walks every key. For keys equal to certain resource messages, it turns the first element of
 * that key's list into an int parameter on the cycle. It then flags that element according to an
 * embedded integer. Keys that match no branch are skipped silently.
 */
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.TISIS.ISOAnalyzer.Cycles;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Data;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.SyntaxAnalyzer.Language.SwissDt26_S
{
    public partial class SwissDT26NCE_SISO : ISOFanucTypeA
    {
        private void ApplyProbeManagementCycle(IInterpretableFunction elementaryCode, IDictionary<string, List<SyntaxAnalyserCodeElement>> dictionary, ProgramContext programContext)
        {
            // The cast throws InvalidCastException for any other function type, so callers must
            // route only G947 codes here.
            G947_PP_ManagementProbes intf = (G947_PP_ManagementProbes)elementaryCode;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> kvp in dictionary)
            {
                // Dictionary keys are unique, so each branch runs at most once per call, in the
                // dictionary's enumeration order.
                if (kvp.Key == StringResources.GetMessage(4852))
                {
                    // First() throws if a matched key has an empty list; any elements after the
                    // first are ignored.
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(4852), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    // The flag is true only when the embedded integer is nonzero; each key reads
                    // its own index, 64192, 64196 or 64200.
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64192) != 0);
                }
                else if (kvp.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(4855), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64196) != 0);
                }
                else if (kvp.Key == StringResources.GetMessage(9092))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(9092), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64200) != 0);
                }
            }
        }

        private void ApplyHFSpindleCycle(IInterpretableFunction elementaryCode, IDictionary<string, List<SyntaxAnalyserCodeElement>> dictionary, ProgramContext programContext)
        {
            // As in the probe method, a non-G948 function here causes an InvalidCastException.
            G948_PP_ManagementHFSpindles intf = (G948_PP_ManagementHFSpindles)elementaryCode;
            foreach (KeyValuePair<string, List<SyntaxAnalyserCodeElement>> kvp in dictionary)
            {
                // The first two keys match the probe method's, but they read indices 64204 and
                // 64208 instead of 64192 and 64196, so the same key can be flagged differently.
                if (kvp.Key == StringResources.GetMessage(4852))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(4852), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64204) != 0);
                }
                else if (kvp.Key == StringResources.GetMessage(4855))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(4855), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64208) != 0);
                }
                else if (kvp.Key == StringResources.GetMessage(2876))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(2876), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64212) != 0);
                }
                else if (kvp.Key == StringResources.GetMessage(9000))
                {
                    ParameterSetter.SetParameter(DateRange.AsCycle(intf), StringResources.GetMessage(9000), GetFunctionParameter<int>(kvp.Key, ParameterValueWrapper.Wrap(kvp.Value.First())));
                    BothHolder63.SetFlag(kvp.Value.First(), EmbeddedDataReader.GetInt(64216) != 0);
                }
            }
        }
    }
}
