/*
 * Sets up the option lists for two of the variable initialization assistant's parameters: guide
 * bush type and extractor type. Each override finds its parameter by name in Parameters. It then
 * builds a new list of value pairs, each with a value and a second value, and passes the list to
 * SetValuesList. The constructor runs parameter, template and step initialization, in that order,
 * after the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.CT20CE_5
{
    public class VariableInitializationElementAssistantCT20_5 : VariableInitializationElementAssistant
    {
        #region CONSTRUCTORS

        /// <summary>
        /// The step list is built from the same function and program editor that the base
        /// constructor received.
        /// </summary>
        public VariableInitializationElementAssistantCT20_5(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Inicializar los parametros del asistente
            this.InitAssistantParameters();
            this.InitAssistantTemplate();
            this.InitAssistantStepsList(_Function, _ProgramEditor);
        }
      
        #endregion

        #region METHODS   

        /// <summary>
        /// Guide Bush Type
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // FirstOrDefault returns null when Parameters has no GuideBushType entry, and in that
            // case the method changes nothing.
            var parameter = this.Parameters.FirstOrDefault(p => p.Parameter.Equals(TISISAssistantParameterNameList.GuideBushType));
            if (parameter != null)
            {
                AssistantParameter tmpParam = parameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                // The list order is the offer order: No first, then Mechanical. No is paired with
                // HK69 and Mechanical with EB200 as second values.
                AssistantParameterValue pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.No).SetSecondValue(TISISAssistantParameterList.HK69);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.Mechanical).SetSecondValue(TISISAssistantParameterList.EB200);
                values.Add(pvalue);

                // The whole list is built before it is attached, so the parameter only ever
                // receives the finished set.
                tmpParam.SetValuesList(values);
            }
        }

        /// <summary>
        /// ExtractorType parameter
        /// </summary>
        protected override void SetExtratorType()
        {          
            // This follows the same lookup-and-build pattern as the guide bush parameter, keyed on
            // ExtractorType.
            AssistantParameter parameter = this.Parameters.FirstOrDefault(p => p.Parameter.Equals(TISISAssistantParameterNameList.ExtractorType));
            if (parameter != null)
            {
                AssistantParameter tmpParam = parameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                // Unlike the guide bush list, this one starts with an entry whose value and second
                // value are both empty strings, so it holds three entries.
                AssistantParameterValue pvalue = (new AssistantParameterValue()).SetValue("").SetSecondValue("");
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.Ejector).SetSecondValue(TISISAssistantParameterList.HK69);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.Extractor).SetSecondValue(TISISAssistantParameterList.EB200);
                values.Add(pvalue);

                tmpParam.SetValuesList(values);
            }
        }

        #endregion

    }
}
