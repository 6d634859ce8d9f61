/*
 * Offers a fixed set of choices for the "P" parameter of a check-operation-sensor assistant. The
 * choices are a blank entry, then "sensor required ON", then "sensor required OFF", each with a
 * localized label and description. The constructor passes its arguments to the base class, sets up
 * the UI language and then initializes the assistant.
 */
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.Localization.UILanguage;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G902_EvoDECO2032_CheckOperationSensorAssistant : ISOAssistantBase
    {
        /// <summary>
        /// UI language resources are initialized before base.InitAssistant runs with the function
        /// and editor.
        /// </summary>
        public G902_EvoDECO2032_CheckOperationSensorAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            this.InitComponentUILanguage();
            base.InitAssistant(_Function,_ProgramEditor);
        }

        protected void SetCheckOperationSensor()
        {
            // FirstOrDefault gives null when no parameter has key "P", and then the method changes
            // nothing.
            AssistantParameter P = this.Parameters.FirstOrDefault(p => p.Key == "P");

            if (P != null)
            {
                var parameter = P;
                var par = new System.Collections.Generic.List<AssistantParameterValue>();

                // The blank entry takes position 0, so ON and OFF sit at positions 1 and 2,
                // matching the numbered comments below.
                AssistantParameterValue D_0 = new AssistantParameterValue();
                D_0.SetValueEditor("");
                D_0.SetDescription("");
                par.Add(D_0);

                //      1: OperationSensor is required to be ON
                AssistantParameterValue D_1 = new AssistantParameterValue();
                D_1.SetValueEditor(UILanguageResources.ISOASSISTANT_G902CHKOPSENSOR_PARAM_VALUE_OPATSENSORON);
                D_1.SetDescription(UILanguageResources.ISOASSISTANT_G902CHKOPSENSOR_PARAM_VALUE_DESCRIPTION_OPATSENSORON);
                par.Add(D_1);

                //      2: OperationSensor is required to be OFF
                AssistantParameterValue D_2 = new AssistantParameterValue();
                D_2.SetValueEditor(UILanguageResources.ISOASSISTANT_G901CHKOPSENSOR_PARAM_VALUE_OPATSENSOROFF);
                D_2.SetDescription(UILanguageResources.ISOASSISTANT_G901CHKOPSENSOR_PARAM_VALUE_DESCRIPTION_OPATSENSOROFF);
                par.Add(D_2);

                // Hands the parameter the three entries in the order blank, ON, OFF.
                parameter.SetValueList(par);
            }
        }
    }
}
