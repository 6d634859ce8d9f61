/*
 * Supplies the DT26_5 option lists for the GUIDEBUSH and EXTRACTORTYPE assistant parameters by
 * overriding two hooks of VariableInitializationElementAssistant. Each override looks up its
 * parameter by name in the inherited AssistantParameters collection. It then builds a new list of
 * four AssistantParameterValue entries in a fixed order and hands the whole list to
 * SetParameterValue in one call. If the named parameter is absent, nothing changes, so
 * AssistantParameters must already be filled when these overrides run.
 */
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Database.Data.Assistant;
using Obnotec.TISIS.ISOAssistant.Assistants.Base.Templates;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissDT26_5
{
    public class VariableInitializationElementAssistantDT26_5 : VariableInitializationElementAssistant
    {
        /// <summary>
        /// All four arguments pass straight to the base constructor; this subclass adds no state of
        /// its own.
        /// </summary>
        public VariableInitializationElementAssistantDT26_5(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }

        /// <summary>
        /// Fills the GUIDEBUSH choices with four entries, each pairing the Tr() result of one
        /// constant as Value with the Tr() result of CST_S as Unit.
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // Names are compared by exact, case-sensitive string equality with the enum member's
            // name; if several parameters share that name, only the first one found receives the
            // values.
            AssistantParameter vAssistantParameter = this.AssistantParameters.FirstOrDefault<AssistantParameter>(x => x.Name == EnumParName.GUIDEBUSH.ToString());

            // A missing parameter is skipped, not created.
            if (vAssistantParameter != null)
            {
                AssistantParameter vParameter = vAssistantParameter;
                // davantage, enLigne, requerirDispositivoGuia and vAssistantParameterValues1 are
                // all references to this one list, so every Add below appends to it, giving the
                // order CST_ST, CST_ICONSTANT, C_BUSH_LOC_R, C_BUSH_LOC_L.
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
                System.Collections.Generic.List<AssistantParameterValue> requerirDispositivoGuia = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue_ShowingYes = new AssistantParameterValue();
                vAssistantParameterValue_ShowingYes.Value = EnumConstants.C_BUSH_LOC_R.Tr();
                vAssistantParameterValue_ShowingYes.Unit = EnumConstants.CST_S.Tr();
                requerirDispositivoGuia.Add(vAssistantParameterValue_ShowingYes);
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues1 = vAssistantParameterValues;
                AssistantParameterValue abIdentificationSystemYes = new AssistantParameterValue();
                abIdentificationSystemYes.Value = EnumConstants.C_BUSH_LOC_L.Tr();
                abIdentificationSystemYes.Unit = EnumConstants.CST_S.Tr();
                vAssistantParameterValues1.Add(abIdentificationSystemYes);
                // The matched parameter and the finished four-entry list go to the inherited
                // SetParameterValue in a single call.
                SetParameterValue(vParameter, vAssistantParameterValues);
            }
        }

        /// <summary>
        /// Fills the EXTRACTORTYPE choices: a blank first entry, then C_SWITCH_NO_COUNTER, C_SWITCH
        /// and C_ICONSTANT.
        /// </summary>
        protected override void SetExtratorType()
        {
            AssistantParameter vAssistantParameter = this.AssistantParameters.FirstOrDefault<AssistantParameter>(x => x.Name == EnumParName.EXTRACTORTYPE.ToString());

            if (vAssistantParameter != null)
            {
                AssistantParameter vParameter = vAssistantParameter;
                // senzaExtractore and vAssistantParameterValues1 to 3 all point at this single
                // list, so the four Add calls build one list in sequence.
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues = new System.Collections.Generic.List<AssistantParameterValue>();
                System.Collections.Generic.List<AssistantParameterValue> senzaExtractore = vAssistantParameterValues;
                AssistantParameterValue vAssistantParameterValue = new AssistantParameterValue();
                // Value and Unit are literal empty strings rather than Tr() results, so this entry
                // does not depend on what Tr() returns.
                vAssistantParameterValue.Value = "";
                vAssistantParameterValue.Unit = "";
                senzaExtractore.Add(vAssistantParameterValue);
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues1 = vAssistantParameterValues;
                AssistantParameterValue baBalancerSystemYes = new AssistantParameterValue();
                baBalancerSystemYes.Value = EnumConstants.C_SWITCH_NO_COUNTER.Tr();
                baBalancerSystemYes.Unit = EnumConstants.CST_ST.Tr();
                vAssistantParameterValues1.Add(baBalancerSystemYes);
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues2 = vAssistantParameterValues;
                AssistantParameterValue baBalancerSystemNo = new AssistantParameterValue();
                baBalancerSystemNo.Value = EnumConstants.C_SWITCH.Tr();
                baBalancerSystemNo.Unit = EnumConstants.CST_S.Tr();
                vAssistantParameterValues2.Add(baBalancerSystemNo);
                System.Collections.Generic.List<AssistantParameterValue> vAssistantParameterValues3 = vAssistantParameterValues;
                AssistantParameterValue extractorState = new AssistantParameterValue();
                extractorState.Value = EnumConstants.C_ICONSTANT.Tr();
                extractorState.Unit = EnumConstants.CST_S.Tr();
                vAssistantParameterValues3.Add(extractorState);
                // This call only happens when EXTRACTORTYPE was found.
                SetParameterValue(vParameter, vAssistantParameterValues);
            }
        }
    }
}
