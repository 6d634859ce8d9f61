/*
 * Shared base for the initial cutting assistants. Its constructor gives the combos keyed by
 * TypeOfMaterial and TypeOfMaterial2 the same three entries: a default-constructed one, then
 * STR_WORK_PIECE, then STR_TUBE_OF_RESINE. Each entry's Value and RealValue hold the same
 * localized text. The constructor does not call Init itself. Each subclass shown adds its own
 * parameter setup and then calls Init, so the order is base combos, subclass changes, Init.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract class InitialCuttingAssistant : ISOAssistantBase
    {
        protected InitialCuttingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit,EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit,_FeedMode)
        {
            // A null result means this assistant has no such parameter, and the block is skipped.
            AssistantParameter _ComboParameter = Parameters.FirstOrDefault(a => a.Uid.Equals(ParametersUid.TypeOfMaterial));

            if (_ComboParameter != null)
            {
                List<AssistantParameterValue> _Values = new List<AssistantParameterValue>();

                // This default-constructed entry heads the list, so the two materials sit at
                // indexes 1 and 2.
                _Values.Add(new AssistantParameterValue());

                AssistantParameterValue _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_WORK_PIECE;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_WORK_PIECE;
                
                _Values.Add(_AssistantParameterValue);

                _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_TUBE_OF_RESINE;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_TUBE_OF_RESINE;
                
                _Values.Add(_AssistantParameterValue);

                _ComboParameter.SetValues(_Values);
            }

            // The second material combo gets identical choices, built from a fresh list and fresh
            // value objects, so the two combos share no instances.
            _ComboParameter = Parameters.FirstOrDefault(a => a.Uid.Equals(ParametersUid.TypeOfMaterial2));

            if (_ComboParameter != null)
            {
                List<AssistantParameterValue> _Values = new List<AssistantParameterValue>();

                _Values.Add(new AssistantParameterValue());

                AssistantParameterValue _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_WORK_PIECE;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_WORK_PIECE;

                _Values.Add(_AssistantParameterValue);

                _AssistantParameterValue = new AssistantParameterValue();

                _AssistantParameterValue.Value = TISIS.Localization.Location.UI.STR_TUBE_OF_RESINE;
                _AssistantParameterValue.RealValue = TISIS.Localization.Location.UI.STR_TUBE_OF_RESINE;

                _Values.Add(_AssistantParameterValue);

                _ComboParameter.SetValues(_Values);
            }
        }
    }
}
