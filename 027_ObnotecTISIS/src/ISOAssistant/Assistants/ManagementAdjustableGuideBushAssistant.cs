/*
 * Guide bush management assistant built directly on ISOAssistantBase, so it gets none of the
 * material combos of the initial cutting assistants. Its constructor fills the TypeOfGuideBush
 * combo through SetAdjustableType and then calls Init, so the combo has its choices before Init
 * runs.
 */
using ISOAnalyzer;
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class ManagementAdjustableGuideBushAssistant : ISOAssistantBase 
    {
        public ManagementAdjustableGuideBushAssistant(IFunction _Function, ProgramEditor _ProgramEditor, DNCLib.EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor,  _Unit,_FeedMode)
        {
            SetAdjustableType();
            Init(_Function,_ProgramEditor);
        }

        /// <summary>
        /// Replaces the values of the TypeOfGuideBush combo with three choices whose Value and
        /// RealValue are the same localized text. Does nothing when the parameter is absent.
        /// </summary>
        protected void SetAdjustableType()
        {
            AssistantParameter _ComboParameter = Parameters.FirstOrDefault(a => a.Uid.Equals(ParametersUid.TypeOfGuideBush));

            if (_ComboParameter != null)
            {
                // Unlike the material combos, this list has no default-constructed leading entry.
                // STR_NOT_ADJUSTABLE_GUIDE_BUSH is therefore at index 0, and the list holds
                // exactly three entries.
                List<AssistantParameterValue> _Values = new List<AssistantParameterValue>();

                AssistantParameterValue _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_NOT_ADJUSTABLE_GUIDE_BUSH;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_NOT_ADJUSTABLE_GUIDE_BUSH;
                
                _Values.Add(_AssistantParameterValue);

                _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_MIXED_PALET_WITH_MEASURE_TO_ADJUST;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_MIXED_PALET_WITH_MEASURE_TO_ADJUST;
                
                _Values.Add(_AssistantParameterValue);

                _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_WORK_AUXILIAR_GUIDE_BUSH;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_WORK_AUXILIAR_GUIDE_BUSH;

                _Values.Add(_AssistantParameterValue);

                _ComboParameter.SetValues(_Values);
            }
        }
    }
}
