/*
 * Builds the option lists for two parameters, test cutting and test beta axis, in an assistant
 * that derives directly from ISOAssistantBase. The constructor runs parameter, template and step
 * initialization after the base constructor. Both helpers follow the same steps: find the
 * parameter by name, build a three-entry list and pass it to SetValuesList. If the parameter is
 * absent, the helper does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.EvoDECO10_10
{
    public partial class VariableIntializationIntergratedBarLoaderAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Initialization order is parameters, then template, then the step list from the given
        /// function and editor.
        /// </summary>
        public VariableIntializationIntergratedBarLoaderAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.InitAssistantParameters();
            this.InitAssistantTemplate();
            this.InitAssistantStepsList(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Test cutting
        /// </summary>
        protected void SetTestCutting()
        {
            // This is null when Parameters holds no TestCutting entry.
            AssistantParameter parameter = this.Parameters.FirstOrDefault(p => p.Parameter.Equals(TISISAssistantParameterNameList.TestCutting));
            if (parameter != null)
            {
                AssistantParameter tmpParam = parameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                // There are three entries in order: one with both values empty, then Yes with
                // EB747, then No with HK69. No uses the same pair as in the CT20 guide bush list.
                AssistantParameterValue pvalue = (new AssistantParameterValue()).SetValue("").SetSecondValue("");
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.Yes).SetSecondValue(TISISAssistantParameterList.EB747);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.No).SetSecondValue(TISISAssistantParameterList.HK69);
                values.Add(pvalue);

                tmpParam.SetValuesList(values);
            }
        }

        /// <summary>
        /// Test beta
        /// </summary>
        protected void SetTestBetaAxis()
        {
            // This builds the same list as SetTestCutting but is keyed on TestBetaAxis. Each
            // method creates its own list, so editing one leaves the other unchanged.
            AssistantParameter parameter = this.Parameters.FirstOrDefault(p => p.Parameter.Equals(TISISAssistantParameterNameList.TestBetaAxis));

            if (parameter != null)
            {
                AssistantParameter tmpParam = parameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                AssistantParameterValue pvalue = (new AssistantParameterValue()).SetValue("").SetSecondValue("");
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.Yes).SetSecondValue(TISISAssistantParameterList.EB747);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.No).SetSecondValue(TISISAssistantParameterList.HK69);
                values.Add(pvalue);

                // The parameter receives the list only after all three entries have been added.
                tmpParam.SetValuesList(values);
            }
        }
    }
}
