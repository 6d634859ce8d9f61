/*
 * Adds a third material combo, keyed by TypeOfMaterialGuideBush, to the initial cutting assistant.
 * The base constructor has already filled the two shared material combos. This constructor then
 * fills the new combo and only afterwards calls Init. SetValues receives a complete, freshly built
 * list.
 */
using ISOAnalyzer;
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class InitialCuttingAdjustGuideBushAssistant : InitialCuttingAssistant 
    {
        public InitialCuttingAdjustGuideBushAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit,_FeedMode)
        {
            // FirstOrDefault returns null when this parameter set has no such Uid, and the combo
            // is then skipped without error. With duplicate Uids, only the first match is filled.
            AssistantParameter _ComboParameter = Parameters.FirstOrDefault(a => a.Uid.Equals(ParametersUid.TypeOfMaterialGuideBush));

            if (_ComboParameter != null)
            {
                List<AssistantParameterValue> _Values = new List<AssistantParameterValue>();

                // A default-constructed entry goes first, as in the base class's material combos,
                // so the two guide bush choices sit at indexes 1 and 2.
                _Values.Add(new AssistantParameterValue());

                AssistantParameterValue _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_WORK_GUIDE_BUSH;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_WORK_GUIDE_BUSH;
                
                _Values.Add(_AssistantParameterValue);

                _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_WORK_AUXILIAR_GUIDE_BUSH;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_WORK_AUXILIAR_GUIDE_BUSH;

                _Values.Add(_AssistantParameterValue);

                _ComboParameter.SetValues(_Values);
            }
            // Init runs last, once both the inherited combos and this one hold their lists.
            Init(_Function,_ProgramEditor);
        }
    }
}
