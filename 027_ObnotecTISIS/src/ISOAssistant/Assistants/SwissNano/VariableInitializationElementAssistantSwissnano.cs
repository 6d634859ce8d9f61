/*
 * Adapts the variable-initialization assistant to this machine variant by overriding the guide
 * bush and extractor choice lists. The constructor runs the base setup steps in order: translation
 * refresh, performing the function, then populating assistant elements. Each override finds its
 * parameter in Parameters by translation ID. If the parameter is present, the override replaces
 * its value list with fixed code and display-ID pairs.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissNano
{
    public class VariableInitializationElementAssistantSwissnano : VariableInitializationElementAssistant
    {
        /// <summary>
        /// The three setup calls run in this order after the base constructor returns. Calls to the
        /// virtual methods below resolve to these overrides.
        /// </summary>
        public VariableInitializationElementAssistantSwissnano(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            TranslationUpdate();
            PerformFunction();
            PopulateAssistantElements();
        }
        protected override void SetGuideBushTypeParameter()
        {
            // A null result means this parameter is absent. The method then does nothing.
            var guideBushParameter = Parameters.FirstOrDefault(v => v.ParameterNameTranslationFileID == "PARAMETER_GUIDEBUSH_TITLE");
            if (guideBushParameter != null)
            {
                // The choices appear in list order. The code stored for a choice comes from its
                // ParameterValue, not from its index.
                var parameterValueList = new List<AssistantParameterValue>();
                var parameterValue1 = new AssistantParameterValue();
                parameterValue1.ParameterValue = "0";
                parameterValue1.DisplayValueTranslationFileID = "PARAMETER_GUIDEBUSH_NONE_TITLE";
                parameterValueList.Add(parameterValue1);

                var parameterValue2 = new AssistantParameterValue();
                parameterValue2.ParameterValue = "1";
                parameterValue2.DisplayValueTranslationFileID = "PARAMETER_GUIDEBUSH_TYPEB_TITLE";
                parameterValueList.Add(parameterValue2);

                var parameterValue3 = new AssistantParameterValue();
                parameterValue3.ParameterValue = "2";
                parameterValue3.DisplayValueTranslationFileID = "PARAMETER_GUIDEBUSH_TYPEC_TITLE";
                parameterValueList.Add(parameterValue3);

                // The guide bush codes run contiguously from "0" to "4", five choices in all.
                var parameterValue4 = new AssistantParameterValue();
                parameterValue4.ParameterValue = "3";
                parameterValue4.DisplayValueTranslationFileID = "PARAMETER_GUIDEBUSH_OPTION_DU1_TITLE";
                parameterValueList.Add(parameterValue4);

                var parameterValue5 = new AssistantParameterValue();
                parameterValue5.ParameterValue = "4";
                parameterValue5.DisplayValueTranslationFileID = "PARAMETER_GUIDEBUSH_OPTION_DU2_TITLE";
                parameterValueList.Add(parameterValue5);

                // The previous value list is discarded in favour of these five entries.
                guideBushParameter.SetParameterValueList(parameterValueList);
            }
        }

        protected override void SetExtratorType()
        {
            // Same lookup as above. An absent extractor parameter is left alone.
            var extractorTypeParameter = Parameters.FirstOrDefault(v => v.ParameterNameTranslationFileID == "PARAMETER_EXTRACTOR_TITLE");
            if (extractorTypeParameter != null)
            {
                var parameterValueList = new List<AssistantParameterValue>();
                // The empty code and empty display ID give a blank first choice.
                var parameterValue1 = new AssistantParameterValue();
                parameterValue1.ParameterValue = "";
                parameterValue1.DisplayValueTranslationFileID = "";
                parameterValueList.Add(parameterValue1);

                var parameterValue2 = new AssistantParameterValue();
                parameterValue2.ParameterValue = "1";
                parameterValue2.DisplayValueTranslationFileID = "PARAMETER_EXTRACTOR_1_TITLE";
                parameterValueList.Add(parameterValue2);

                // No entry has code "2", so the list jumps from "1" to "3". Picking the third
                // choice stores "3".
                var parameterValue3 = new AssistantParameterValue();
                parameterValue3.ParameterValue = "3";
                parameterValue3.DisplayValueTranslationFileID = "PARAMETER_EXTRACTOR_MOVE_TITLE";
                parameterValueList.Add(parameterValue3);

                extractorTypeParameter.SetParameterValueList(parameterValueList);
            }
        }
    }
}
