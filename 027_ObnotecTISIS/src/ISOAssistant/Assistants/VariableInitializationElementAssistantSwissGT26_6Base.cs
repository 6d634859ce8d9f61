/*
 * Shared base for the SwissGT26 variable initialization assistants. Its constructor runs the guide
 * bush and bar loader parameter setup first, then calls InitializeValue with the function and
 * editor. The guide bush override limits the StationarySteadyRest parameter to two choices.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.TISIS.ISOAssistant.Assistants;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract class VariableInitializationElementAssistantSwissGT26_6Base : VariableInitializationElementAssistant
    {

        protected VariableInitializationElementAssistantSwissGT26_6Base(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // These are virtual calls made from the constructor, so the most derived override
            // runs, even before that subclass's own constructor body.
            SetGuideBushTypeParameter();
            SetBarLoaderTypeParameter();

            InitializeValue(_Function, _ProgramEditor);
        }
        
        protected override void SetGuideBushTypeParameter()
        {
            var parameter = Parameters.FirstOrDefault(p => p.Name == "StationarySteadyRest");
            // If no parameter has this exact name, the parameter list is left unchanged.
            if (parameter != null)
            {
                // This replaces any existing allowed values with two options, "1" for mobile and
                // "2" for stationary. The labels are resource keys rather than display text.
                parameter.AllowedValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { Label = "VariableInitializationAssistant_Mobile", Value = "1" },
                    new AssistantParameterValue() { Label = "VariableInitializationAssistant_Stationary", Value = "2" },
                };
            }
        }
    }
}
