/*
 * Builds the inclined threading assistant's parameters on top of ISOAssistantBase. The constructor
 * fills the choice list of the placement parameter, which it finds by name, and then applies
 * default values taken from the function and the program editor.
 */
using System.Collections.Generic;
using System.Linq;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Instructions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using EnumUnit = Obnotec.DNCLib.EnumUnit;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class InclinedThreadingAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The choice list is filled before SetDefaultValues, so the defaults are applied to a
        /// parameter whose list already exists.
        /// </summary>
        public InclinedThreadingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : 
            base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // initialize the assistant parameters with the default values
            InitializeParameters();

            // set the value of the assistant argument
            SetDefaultValues(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Create the assistant parameters with the default values
        /// </summary>
        private void InitializeParameters()
        {
            // Gives null when no parameter has this name, and then the choice list is not set.
            AssistantParameter PlaceOnUB = this.ParameterList.FirstOrDefault(param => param.Name == InclinedThreadFunction.StrG81PlaceOnUB);

            // set the possible values
            if (PlaceOnUB != null)
            {
                // Sets three choices. The first is made with the parameterless constructor. The
                // other two each pair a ToSpindle conversion of field text with a constant from
                // InclinedThreadFunction.
                PlaceOnUB.AcceptableValueCollection = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue(),
                    new AssistantParameterValue(AssistantFieldText.SelectedSpindle.ToSpindle(), InclinedThreadFunction.StrG81PlaceOnUBSpindle),
                    new AssistantParameterValue(AssistantFieldText.SelectedCounterSpindle.ToSpindle(), InclinedThreadFunction.StrG81PlaceOnUBCounterSpindle)
                };
            }
        }
    }
}
