/*
 * Gives the Driller1, Driller2 and Driller3 parameters the same fixed list of options before the
 * shared setup step runs. The constructor hands its arguments to ISOAssistantBase, then calls the
 * three SetState methods, then SetupASistant. Each SetState method finds its parameter by key in
 * AssistantParameters and, if one is found, replaces its Values with a new list: a blank entry
 * followed by two localized entries. The three methods differ only in the key they look up.
 */
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G946_EvoDECO10_PneumaticDrillerManagementAssistant : ISOAssistantBase
    {
        public G946_EvoDECO10_PneumaticDrillerManagementAssistant(ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, Obnotec.ISIS.ISOAnalyzer.Data.Movements.EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The option lists are set before SetupASistant is called, so setup receives these
            // parameters with their new Values already in place.
            SetStateDriller1();
            SetStateDriller2();
            SetStateDriller3();
            SetupAssistant.SetupAssistant.SetupASistant(this, _Function, _ProgramEditor);
        }

        protected void SetStateDriller1()
        {
            // FirstOrDefault takes only the first parameter with this key, so a later parameter
            // with the same key keeps its old Values.
            var state = AssistantParameters.FirstOrDefault(a => a.Key == "Driller1");
            // With no Driller1 parameter, FirstOrDefault returns null and the method changes
            // nothing.
            if (state != null)
            {
                var param = state;
                var values = new System.Collections.Generic.List<AssistantParameterValue>();
                var value2 = new AssistantParameterValue();
                // Index 0 is a blank entry with empty Value and Description, so the list offers an
                // empty choice ahead of the two driller options.
                value2.Value = "";
                value2.Description = "";
                values.Add(value2);
                var value = new AssistantParameterValue();
                // GetString(name) reads the resource in the current UI culture, so these texts
                // stay in the language that was active when the assistant was built.
                value.Value = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71Driller");
                value.Description = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71_1");
                values.Add(value);
                var value3 = new AssistantParameterValue();
                value3.Value = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT72Driller");
                value3.Description = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71_1");
                values.Add(value3);
                // Assigning a new list replaces whatever Values the parameter held, leaving
                // exactly three entries.
                param.Values = values;
            }
        }

        protected void SetStateDriller2()
        {
            // Same steps as SetStateDriller1, applied to the Driller2 parameter.
            var oState = AssistantParameters.FirstOrDefault(a => a.Key == "Driller2");
            if (oState != null)
            {
                var param = oState;
                var values = new System.Collections.Generic.List<AssistantParameterValue>();
                var value2 = new AssistantParameterValue();
                value2.Value = "";
                value2.Description = "";
                values.Add(value2);
                var value = new AssistantParameterValue();
                value.Value = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71Driller");
                value.Description = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71_1");
                values.Add(value);
                var value3 = new AssistantParameterValue();
                value3.Value = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT72Driller");
                value3.Description = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71_1");
                values.Add(value3);
                param.Values = values;
            }
        }

        protected void SetStateDriller3()
        {
            // Same steps again for Driller3; any change to the option list has to be made in all
            // three methods to keep them alike.
            var oState = AssistantParameters.FirstOrDefault(a => a.Key == "Driller3");
            if (oState != null)
            {
                var param = oState;
                var values = new System.Collections.Generic.List<AssistantParameterValue>();
                var value2 = new AssistantParameterValue();
                value2.Value = "";
                value2.Description = "";
                values.Add(value2);
                var value = new AssistantParameterValue();
                value.Value = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71Driller");
                value.Description = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71_1");
                values.Add(value);
                var value3 = new AssistantParameterValue();
                value3.Value = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT72Driller");
                value3.Description = LocalizationManager.ResourceManager.GetString("LBL_FRONTLEFT71_1");
                values.Add(value3);
                param.Values = values;
            }
        }
    }
}
