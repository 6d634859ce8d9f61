/*
 * Builds the DT13_E variant of the variable-initialization assistant by replacing the option lists
 * of two parameters, found by the names "G" and "E", with fixed code and description pairs. The
 * base constructor runs first and fills Parameters. Only then does this constructor fill both
 * lists, call ExcellenceType, and finally call SetInitialValues with the same function and editor.
 * Each override swaps in a freshly built list when its parameter exists and leaves everything
 * untouched otherwise.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT13_E
{
    public class VariableInitializationElementAssistantDT13_E : VariableInitializationElementAssistant
    {
        /// <summary>
        /// The guide and extractor lists are replaced before SetInitialValues runs, so that call
        /// sees these DT13 options rather than whatever the base assigned.
        /// </summary>
        public VariableInitializationElementAssistantDT13_E(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetGuideBushTypeParameter();
            SetExtratorType();
            ExcellenceType();
            SetInitialValues(_Function, _ProgramEditor);
        }

        protected override void SetGuideBushTypeParameter()
        {
            // Equals here is an ordinal, case-sensitive match, so only a parameter named exactly
            // "G" is picked, and the first such one wins.
            AssistantParameter guide = Parameters.FirstOrDefault((AssistantParameter i) => i.Name.Equals("G"));
            if (guide != null)
            {
                // The order of the Add calls fixes the order of the offered values: SK, Aventxk,
                // AventxR, Corta, CortaR, five in all.
                List<AssistantParameterValue> result = new List<AssistantParameterValue>();
                AssistantParameterValue SK = new AssistantParameterValue
                {
                    Value = "SK",
                    Detail = Strings.SwissDT13_TorneandoCentral
                };
                result.Add(SK);
                AssistantParameterValue Aventxk = new AssistantParameterValue
                {
                    Value = "Aventxk",
                    Detail = Strings.SwissDT13_TornReducidoEspiralCentral
                };
                result.Add(Aventxk);

                AssistantParameterValue AventxR = new AssistantParameterValue
                {
                    Value = "AventxR",
                    Detail = Strings.SwissDT13_TornReducidoEspiralCentralRotacion

                };
                result.Add(AventxR);
                AssistantParameterValue Corta = new AssistantParameterValue
                {
                    Value = "Corta",
                    Detail = Strings.SwissDT13_TornReducidoEspiralTubo
                };
                result.Add(Corta);
                AssistantParameterValue CortaR = new AssistantParameterValue
                {
                    Value = "CortaR",
                    Detail = Strings.SwissDT13_TornReducidoConRotacion
                };
                result.Add(CortaR);
                // Assigning a new list replaces, rather than extends, any values set earlier, so
                // calling this twice still leaves exactly five entries.
                guide.Values = result;
            }
        }

        protected override void SetExtratorType()
        {
            // Same lookup rule as for "G": an exact, case-sensitive name, first match only, and no
            // change when absent.
            AssistantParameter extractor = Parameters.FirstOrDefault((AssistantParameter i) => i.Name.Equals("E"));
            if (extractor != null)
            {
                List<AssistantParameterValue> result = new List<AssistantParameterValue>();
                // An entry whose Value and Detail are both empty sits at index 0, ahead of Ext, ED
                // and XExt, giving four choices in total.
                AssistantParameterValue sin = new AssistantParameterValue
                {
                    Value = "",
                    Detail = ""
                };
                result.Add(sin);
                AssistantParameterValue Ext = new AssistantParameterValue
                {
                    Value = "Ext",
                    Detail = Strings.SwissDT13_ExtratorMango
                };
                result.Add(Ext);
                AssistantParameterValue ED = new AssistantParameterValue
                {
                    Value = "ED",
                    Detail = Strings.SwissDT13_ExtratorDoble
                };
                result.Add(ED);
                AssistantParameterValue XExt = new AssistantParameterValue
                {
                    Value = "XExt",
                    Detail = Strings.SwissDT13_ExtratorDelanteroInferior
                };
                result.Add(XExt);
                // Replaces the whole list, so extractor options from the base class do not survive
                // alongside these four.
                extractor.Values = result;
            }
        }
    }
}
