/*
 * Extends the CT20 variant by overriding only the guide bush options. The extractor options and
 * the constructor's initialization sequence come unchanged from the CT20 class.
 */
using Obnotec.TISIS.ISOAssistant.Assistants.CT20CE_5;
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants.CT20V2CE_5
{
    public class VariableInitializationElementAssistantCT20V2_5: VariableInitializationElementAssistantCT20_5
    {
        /// <summary>
        /// The constructor adds nothing. Because SetGuideBushTypeParameter is virtual, this class's
        /// override runs whenever that method is called on an instance of this class.
        /// </summary>
        public VariableInitializationElementAssistantCT20V2_5(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
        }

        /// <summary>
        /// Guide Bush Type
        /// </summary>
        protected override void SetGuideBushTypeParameter()
        {
            // This is null if no GuideBushType parameter exists, and then no list is set.
            AssistantParameter parameter = this.Parameters.FirstOrDefault(p => p.Parameter.Equals(TISISAssistantParameterNameList.GuideBushType));
            if (parameter != null)
            {
                AssistantParameter tmpParam = parameter;
                List<AssistantParameterValue> values = new List<AssistantParameterValue>();

                // The list has four entries in this order: No, GX20 with DT496, the
                // GuideBushTypeOption pair, and Mechanical. No and Mechanical keep the same second
                // values as in the CT20 version, and the two new entries sit between them.
                AssistantParameterValue pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.No).SetSecondValue(TISISAssistantParameterList.HK69);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.GX20).SetSecondValue(TISISAssistantParameterList.DT496);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.GuideBushTypeOption).SetSecondValue(TISISAssistantParameterList.GuideBushTypeOptionValue);
                values.Add(pvalue);

                pvalue = (new AssistantParameterValue()).SetValue(TISISAssistantParameterList.Mechanical).SetSecondValue(TISISAssistantParameterList.EB200);
                values.Add(pvalue);

                // The completed four-entry list is attached in one call.
                tmpParam.SetValuesList(values);
            }
        }

       
    }
}
