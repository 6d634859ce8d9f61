/*
 * Provides the SwissGT13_6 option lists for the GUIDEBUSH and EXTRACTORTYPE assistant parameters
 * by overriding two hooks of VariableInitializationElementAssistant. Each override finds its
 * parameter by name in the inherited AssistantParameters and collects four AssistantParameterValue
 * entries in one new list. It then passes the parameter and the list together to
 * SetParameterValue. The constants and their order are the same as in the DT26_5 assistant; only
 * the local variable names differ.
 */
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Database.Data.Assistant;
using Obnotec.TISIS.ISOAssistant.Assistants.Base.Templates;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissGT13_6
{
    public class VariableInitializationElementAssistantSwissGT13_6 : VariableInitializationElementAssistant
    {
        /// <summary>
        /// Forwards every argument unchanged to the base constructor; no extra fields are set.
        /// </summary>
        public VariableInitializationElementAssistantSwissGT13_6(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }

        /// <summary>
        /// Builds the guide-bush list from CST_ST, CST_ICONSTANT, C_BUSH_LOC_R and C_BUSH_LOC_L,
        /// each taken through Tr() as Value, with the Tr() result of CST_S as Unit.
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // The type argument of FirstOrDefault is inferred here. A null result means no
            // parameter has exactly that name, and when names repeat only the first match is used.
            AssistantParameter vAssistantParameter = AssistantParameters.FirstOrDefault(x => x.Name == EnumParName.GUIDEBUSH.ToString());

            if (vAssistantParameter != null)
            {
                AssistantParameter vParameter = vAssistantParameter;
                // davantage, enLigne, aVandroiteDuCanon and vAssistantParameterValues1 below are
                // further references to this same list, not copies, so all four entries collect
                // here.
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues = new System.Collections.Generic.List<AssistantParameterValue>();
                System.Collections.Generic.List<AssistantParameterValue> davantage = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue = new AssistantParameterValue();
                vAssistantParameterValue.Value = EnumConstants.CST_ST.Tr();
                vAssistantParameterValue.Unit = EnumConstants.CST_S.Tr();
                davantage.Add(vAssistantParameterValue);
                System.Collections.Generic.List<AssistantParameterValue> enLigne = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue_Showing = new AssistantParameterValue();
                vAssistantParameterValue_Showing.Value = EnumConstants.CST_ICONSTANT.Tr();
                vAssistantParameterValue_Showing.Unit = EnumConstants.CST_S.Tr();
                enLigne.Add(vAssistantParameterValue_Showing);
                System.Collections.Generic.List<AssistantParameterValue> aVandroiteDuCanon = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue_ShowingRight = new AssistantParameterValue();
                vAssistantParameterValue_ShowingRight.Value = EnumConstants.C_BUSH_LOC_R.Tr();
                vAssistantParameterValue_ShowingRight.Unit = EnumConstants.CST_S.Tr();
                aVandroiteDuCanon.Add(vAssistantParameterValue_ShowingRight);
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues1 = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue_ShowingLeft = new AssistantParameterValue();
                vAssistantParameterValue_ShowingLeft.Value = EnumConstants.C_BUSH_LOC_L.Tr();
                vAssistantParameterValue_ShowingLeft.Unit = EnumConstants.CST_S.Tr();
                vAssistantParameterValues1.Add(vAssistantParameterValue_ShowingLeft);
                // Reached only after a successful lookup; when GUIDEBUSH is missing, the parameter
                // collection is left as it was.
                SetParameterValue(vParameter, vAssistantParameterValues);
            }
        }

        /// <summary>
        /// Builds the extractor list with one blank entry first, then C_SWITCH_NO_COUNTER, C_SWITCH
        /// and C_ICONSTANT.
        /// </summary>
        protected override void SetExtratorType()
        {
            AssistantParameter vAssistantParameter = AssistantParameters.FirstOrDefault(x => x.Name == EnumParName.EXTRACTORTYPE.ToString());

            if (vAssistantParameter != null)
            {
                AssistantParameter vParameter = vAssistantParameter;
                // senzaExtractore, vAssistantParameterValues1, baSandwictContropunta and con all
                // reference this list. Entry variable names such as WeightingYes and WeightingNo
                // have no effect on what is stored.
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues = new System.Collections.Generic.List<AssistantParameterValue>();
                System.Collections.Generic.List<AssistantParameterValue> senzaExtractore = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue = new AssistantParameterValue();
                // The leading entry gets empty literals for both Value and Unit, not a Tr()
                // result.
                vAssistantParameterValue.Value = "";
                vAssistantParameterValue.Unit = "";
                senzaExtractore.Add(vAssistantParameterValue);
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues1 = vAssistantParameterValues;
                AssistantParameterValue baSandwitchNoContropuntaRitorno = new AssistantParameterValue();
                baSandwitchNoContropuntaRitorno.Value = EnumConstants.C_SWITCH_NO_COUNTER.Tr();
                baSandwitchNoContropuntaRitorno.Unit = EnumConstants.CST_ST.Tr();
                vAssistantParameterValues1.Add(baSandwitchNoContropuntaRitorno);
                System.Collections.Generic.List<AssistantParameterValue> baSandwictContropunta = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue_WeightingYes = new AssistantParameterValue();
                vAssistantParameterValue_WeightingYes.Value = EnumConstants.C_SWITCH.Tr();
                vAssistantParameterValue_WeightingYes.Unit = EnumConstants.CST_S.Tr();
                baSandwictContropunta.Add(vAssistantParameterValue_WeightingYes);
                System.Collections.Generic.List<AssistantParameterValue> con = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue_WeightingNo = new AssistantParameterValue();
                vAssistantParameterValue_WeightingNo.Value = EnumConstants.C_ICONSTANT.Tr();
                vAssistantParameterValue_WeightingNo.Unit = EnumConstants.CST_S.Tr();
                con.Add(vAssistantParameterValue_WeightingNo);
                // A single call with the completed four-entry list, made only when EXTRACTORTYPE
                // was found.
                SetParameterValue(vParameter, vAssistantParameterValues);
            }
        }
    }
}
