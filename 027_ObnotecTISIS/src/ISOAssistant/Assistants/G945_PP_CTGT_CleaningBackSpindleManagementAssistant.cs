/*
 * Sets up the assistant for a back-spindle cleaning function. It fills the choice lists of the
 * cleaning type and action parameters, registers its controls, and decides which of the three
 * parameters are visible. Visibility is recomputed in the constructor and after each parameter set
 * or removal through the base class, so what is shown follows the current values. A missing
 * parameter is skipped wherever it is looked up.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
namespace Obnotec.TISIS.ISOAssistant.Assistants {
    public class G945_PP_CTGT_CleaningBackSpindleManagementAssistant : ISOAssistantBase {
        public G945_PP_CTGT_CleaningBackSpindleManagementAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode) {
            // The choice lists are assigned before RegisterControls and the first visibility pass
            // run.
            SetCleaningType();
            SetActionForCleaning();
            RegisterControls(_Function,_ProgramEditor);
            DisplayParameters();
        }
        /// <summary>
        /// The base result is returned unchanged, and visibility is refreshed whether or not the
        /// set succeeded.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value) {
            var result = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return result;
        }
        public override bool RemoveParameter(AssistantParameter _Parameter) {
            var result = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return result;
        }
        /// <summary>
        /// The cleaning type offers a single choice, code 100. Nothing happens if the function has
        /// no BAK_ITEM_TYPE parameter.
        /// </summary>
        protected void SetCleaningType() {
            var parameter = Parameters.FirstOrDefault(p => p.Code == "BAK_ITEM_TYPE");
            if (parameter != null) {
                var source = new List<AssistantParameterValue>();
                var item1 = new AssistantParameterValue();
                item1.Value = "G945_Str_CTGT4";
                item1.Code = "100";
                source.Add(item1);
                parameter.Source = source;
            }
        }
        /// <summary>
        /// The action offers three choices, with codes 1, 200 and 100. Code 100 is the one that
        /// DisplayParameters ties to the route.
        /// </summary>
        protected void SetActionForCleaning() {
            var parameter = Parameters.FirstOrDefault(p => p.Code == "BAK_ITEM_ACTION");
            if (parameter != null) {
                var source = new List<AssistantParameterValue>();
                var item1 = new AssistantParameterValue();
                item1.Value = "G945_Str_CTGT3";
                item1.Code = "1";
                source.Add(item1);
                var item2 = new AssistantParameterValue();
                item2.Value = "G945_Str_CTGT11";
                item2.Code = "200";
                source.Add(item2);
                var item3 = new AssistantParameterValue();
                item3.Value = "G945_Str_CTGT10";
                item3.Code = "100";
                source.Add(item3);
                parameter.Source = source;
            }
        }
        protected void DisplayParameters() {
            var pCleaningType = Parameters.FirstOrDefault(p => p.Code == "BAK_ITEM_TYPE");
            var pAction = Parameters.FirstOrDefault(p => p.Code == "BAK_ITEM_ACTION");
            var pRoute = Parameters.FirstOrDefault(p => p.Code == "BAK_ITEM_ROUTE");
            if (pCleaningType != null) pCleaningType.IsVisible = true;
            if (pAction != null && pAction.IsPresent) {
                pAction.IsVisible = true;
            } else if (pAction != null) {
                pAction.IsVisible = false;
            }
            // The route first follows its own presence. The block below can only turn it on, never
            // off.
            DisplayArgumentOnlyIfPresent(pRoute);
            // A present cleaning type overrides the hidden action set above. Example: type
            // present, action and route absent gives a visible action and a hidden route. Once the
            // action's code is 100, the route is shown even before it has a value.
            if (pCleaningType != null && pAction != null) {
                if (pCleaningType.IsPresent) {
                    pAction.IsVisible = true;
                    if (pAction.Value != null && pAction.Value.Code == "100" && pRoute != null) {
                        pRoute.IsVisible = true;
                    }
                }
            }
        }
        /// <summary>
        /// Shows the argument when it has a value and hides it otherwise. A null argument is
        /// ignored.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument) {
            if (Argument != null) {
                if (Argument.IsPresent) {
                    Argument.IsVisible = true;
                    return;
                }
            }
            if (Argument != null) Argument.IsVisible = false;
        }
    }
}
