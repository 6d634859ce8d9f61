/*
 * Builds the DT13_S variant of the variable-initialization assistant, which fills its "G" and "E"
 * parameters with the same fixed code and description pairs as the DT13_E variant. After the base
 * constructor populates Parameters, the constructor replaces both option lists, runs
 * ExcellenceType, and last calls SetInitialValues. Each override does nothing when its named
 * parameter is missing. When the parameter is present, the override discards the previous values
 * for a new list.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT13_S
{
    public class VariableInitializationElementAssistantDT13_S : VariableInitializationElementAssistant
    {
        /// <summary>
        /// Order matters: if SetInitialValues ran first, it would work against the base option
        /// lists instead of the five guide and four extractor values set here.
        /// </summary>
        public VariableInitializationElementAssistantDT13_S(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetGuideBushTypeParameter();
            SetExtratorType();
            ExcellenceType();
            SetInitialValues(_Function, _ProgramEditor);
        }

        protected override void SetGuideBushTypeParameter()
        {
            // The lambda compares names with string.Equals, which is case-sensitive, so a
            // parameter named "g" would not be found and the list would stay as it was.
            AssistantParameter guide = Parameters.FirstOrDefault((AssistantParameter i) => i.Name.Equals("G"));
            if (guide != null)
            {
                // Five options are added in a fixed sequence, and that sequence is the order in
                // which they appear in Values.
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
                // A fresh list is assigned each time, so repeated calls never produce duplicate
                // entries.
                guide.Values = result;
            }
        }

        protected override void SetExtratorType()
        {
            // Found the same way as "G"; if no parameter is named "E", the extractor options stay
            // untouched.
            AssistantParameter extractor = Parameters.FirstOrDefault((AssistantParameter i) => i.Name.Equals("E"));
            if (extractor != null)
            {
                List<AssistantParameterValue> result = new List<AssistantParameterValue>();
                // The first entry has empty strings for both Value and Detail, so the list starts
                // with a blank choice before the three extractor codes.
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
                // Overwrites the earlier list entirely, leaving exactly these four values.
                extractor.Values = result;
            }
        }
    }
}
