using ICSharpCode.AvalonEdit.Document;
using ISOTextEditor;
using System.Linq;
using System.Windows.Controls;
using System.Collections.Generic;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// G96.3 hexagonal milling cycle assistant definition
    /// </summary>
    public class G963_HexagonalMillingCycleAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Constructor of the assistant
        /// </summary>
        /// <param name="_Function">Function linked to the assistant</param>
        /// <param name="_ProgramEditor">Program editor on which location memory recovery will be done</param>
        /// <param name="_Unit">Unit</param>
        /// <param name="_FeedMode">Feedrate mode</param>
        public G963_HexagonalMillingCycleAssistant(IFunction _Function,
                                         ProgramEditor _ProgramEditor,
                                         EnumUnit _Unit,
                                         EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The G choices are installed before the movement rule and the first display pass, so
            // the first pass already sees the final list of machining modes.
            SetMachiningMode();
            AssistantHelper.SetMovementRule(this, _Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// Inittialization of assistant's parameter's value
        /// </summary>
        /// <param name="_Parameter">Parameter to initialize</param>
        /// <param name="_Value">Value of the parameter</param>
        /// <returns>True in the event of success, false otherwise</returns>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // Base storage runs first so the refresh below reads the new value. The dependent
            // arguments are refreshed even when the base call returns false.
            bool bResult = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Remove a parameter. If not present, the parameter is added to the list with no value
        /// </summary>
        /// <param name="_Parameter">Parameter to remove</param>
        /// <returns>True in case of success, false else</returns>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Removal is applied before the refresh, so a removed G or A no longer counts as
            // present when enabling is recomputed.
            bool bResult = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bResult;
        }

        /// <summary>
        /// Set the machining mode
        /// </summary>
        protected void SetMachiningMode()
        {
            AssistantParameter RecordToUpdate = Parameters.FirstOrDefault(p => p.UpperSymbol == "G");
            if (RecordToUpdate != null)
            {
                // The list order is the order the choices are offered. The default-constructed
                // entry comes first, ahead of "0" and "1".
                List<AssistantParameterValue> availableValues = new List<AssistantParameterValue>();
                availableValues.Add(new AssistantParameterValue());
                AssistantParameterValue turningValue = new AssistantParameterValue() { Value = "0", Description = "TurningCyclePart17332" };
                availableValues.Add(turningValue);
                AssistantParameterValue value = new AssistantParameterValue() { Value = "1", Description = "MillingCyclePart20749" };
                availableValues.Add(value);
                RecordToUpdate.ChangeAvailableValues(availableValues);
            }
        }

        /// <summary>
        /// Display and hide the parameters according to the values sent
        /// </summary>
        protected void DisplayParameters()
        {
            // G takes precedence. When G is present it alone decides whether A is enabled, and G's
            // own enabled state is left unchanged.
            AssistantParameter ParameterG = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "G");
            AssistantParameter ArgumentA = Parameters.FirstOrDefault(prm => prm.UpperSymbol == "A");
            if (ParameterG != null)
            {
                if (ParameterG.IsPresent)
                {
                    // A is enabled only for G value "1". For example, G = "0" disables A, and so
                    // does any other text.
                    ArgumentA.IsEnabled = ParameterG.Value.ToString() == "1";
                    return;
                }
            }
            if (ArgumentA != null)
            {
                if (ArgumentA.IsPresent)
                {
                    // When G is absent and A is set, G stays enabled for any A value except "0".
                    // For example, A = "0" disables G, while A = "2" keeps it enabled.
                    ParameterG.IsEnabled = ArgumentA.Value.ToString() != "0";
                    return;
                }
            }
            // Neither G nor A carries a value, so both are enabled and either one can be set.
            ArgumentA.IsEnabled = true;
            ParameterG.IsEnabled = true;
        }
    }
}
