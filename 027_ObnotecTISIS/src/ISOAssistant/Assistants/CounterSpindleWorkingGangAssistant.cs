using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Variables;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Represents the CounterSpindleWorkingGang assistant.
    /// </summary>
    internal class CounterSpindleWorkingGangAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_Function">Function</param>
        /// <param name="_ProgramEditor">Program Editor</param>
        /// <param name="_Unit">Unit</param>
        /// <param name="_FeedMode">Feed Mode</param>
        public CounterSpindleWorkingGangAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Allowed values must exist before InitializeValue loads the function's value.
            ActivateMode();
            InitializeValue(_Function, _ProgramEditor);
            // Visibility depends on the loaded ActivationMode, so it runs last.
            VisibilityParamters();
        }

        /// <summary>
        /// Set a parameter on the assistant.
        /// Called when the assistant has been validated. The value will be evalutate 
        /// to determine if it is a mathematical formula.
        /// </summary>
        /// <param name="_Parameter">Paramater to set</param>
        /// <param name="_Value">Value</param>
        /// <returns>True if the paramater has been set</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool result = base.SetParameter(_Parameter, _Value);
            VisibilityParamters();
            return result;
        }

        /// <summary>
        /// Sets allowed values for parameter Activation mode including labels.
        /// </summary>
        private void ActivateMode()
        {
            AssistantParameter param = Parameters.FirstOrDefault(_P => _P.Name == "ActivationMode");

            if (param != null)
            {
                // Unlike the turbo variables assistant there is no empty entry, so the mode can
                // only be 0 or 1.
                param.AllowedValues = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Label = "AssistantParamaterValueDeactivationMode", Value = "0"},
                    new AssistantParameterValue { Label = "AssistantParamaterValueActivationMode", Value = "1"}
                };
            }
        }

        /// <summary>
        /// Method responsible for displaying the optional parameters
        /// </summary>
        private void VisibilityParamters()
        {
            AssistantParameter activationMode = Parameters.FirstOrDefault(_P => _P.Name == "ActivationMode");

            if (activationMode != null)
            { 
                // Every other parameter is shown only when ActivationMode is "1"; with no value or
                // "0" they are all hidden.
                List<AssistantParameter> assistantParameters = Parameters.Where(_P => _P.Name != "ActivationMode").ToList();

                foreach (AssistantParameter param in assistantParameters)
                {
                    param.Visible = (activationMode.HasValue && activationMode.Value.Value == "1");
                }
            }
        }
    }
}
