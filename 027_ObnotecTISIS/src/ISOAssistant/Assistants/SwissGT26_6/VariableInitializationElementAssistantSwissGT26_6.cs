/*
 * Adapts the variable-initialization assistant to this machine variant by replacing the choice
 * lists of two of its parameters. The constructor runs three base setup steps in a fixed order: it
 * refreshes translations, performs the function, then populates the assistant elements. The two
 * overrides each look up a parameter in Parameters by its translation ID. When that parameter
 * exists, they swap its value list for fixed entries, each pairing a stored code with a display
 * translation ID.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.SwissGT26_6
{
    public class VariableInitializationElementAssistantSwissGT26_6 : VariableInitializationElementAssistant
    {
        /// <summary>
        /// The base constructor finishes first, then these three calls run in the order shown. The
        /// virtual overrides below already apply during these calls.
        /// </summary>
        public VariableInitializationElementAssistantSwissGT26_6(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            TranslationUpdate();
            PerformFunction();
            PopulateAssistantElements();
        }
        protected override void SetGuideBushTypeParameter()
        {
            // FirstOrDefault yields null when no parameter carries this ID. In that case the
            // method leaves every parameter unchanged.
            var guideBushParameter = Parameters.FirstOrDefault(v => v.ParameterNameTranslationFileID == "PARAMETER_GUIDEBUSH_TITLE");
            if (guideBushParameter != null)
            {
                // The list order is the order the choices are offered. Each entry stores its own
                // code string, not its position.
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

                // The codes are not contiguous here. Picking the fourth choice stores "16", not
                // "3".
                var parameterValue4 = new AssistantParameterValue();
                parameterValue4.ParameterValue = "16";
                parameterValue4.DisplayValueTranslationFileID = "PARAMETER_GUIDEBUSH_DU_TITLE";
                parameterValueList.Add(parameterValue4);

                // The whole list replaces whatever values the parameter held before, in one call.
                guideBushParameter.SetParameterValueList(parameterValueList);
            }
        }

        protected override void SetExtratorType()
        {
            // Same lookup pattern as the guide bush parameter. A missing parameter is skipped
            // silently.
            var extractorTypeParameter = Parameters.FirstOrDefault(v => v.ParameterNameTranslationFileID == "PARAMETER_EXTRACTOR_TITLE");
            if (extractorTypeParameter != null)
            {
                var parameterValueList = new List<AssistantParameterValue>();
                // This first entry has an empty code and an empty display ID, so it offers a blank
                // choice.
                var parameterValue1 = new AssistantParameterValue();
                parameterValue1.ParameterValue = "";
                parameterValue1.DisplayValueTranslationFileID = "";
                parameterValueList.Add(parameterValue1);

                var parameterValue2 = new AssistantParameterValue();
                parameterValue2.ParameterValue = "1";
                parameterValue2.DisplayValueTranslationFileID = "PARAMETER_EXTRACTOR_1_TITLE";
                parameterValueList.Add(parameterValue2);

                var parameterValue3 = new AssistantParameterValue();
                // Code "2" appears in this variant's list. The other variant's list leaves it out.
                parameterValue3.ParameterValue = "2";
                parameterValue3.DisplayValueTranslationFileID = "PARAMETER_EXTRACTOR_PRO_TITLE";
                parameterValueList.Add(parameterValue3);

                var parameterValue4 = new AssistantParameterValue();
                parameterValue4.ParameterValue = "3";
                parameterValue4.DisplayValueTranslationFileID = "PARAMETER_EXTRACTOR_MOVE_TITLE";
                parameterValueList.Add(parameterValue4);

                extractorTypeParameter.SetParameterValueList(parameterValueList);
            }
        }

    }
}
