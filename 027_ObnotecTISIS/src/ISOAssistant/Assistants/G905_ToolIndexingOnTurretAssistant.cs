/*
 * Sets up the assistant for a G905 function and supplies the choices for its Q parameter. The
 * constructor passes the function, editor, unit and feed mode to the base class, then calls
 * InitDone and InitAssistant in that order. SetSensIndexing finds Q among the inherited Parameters
 * and, when it exists, fills it with four values: a blank entry and three entries whose comment
 * and description texts come from GetDefaultMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Arguments;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant du G905 (indexation d'outil sur tourelle)
    /// </summary>
    public class G905_ToolIndexingOnTurretAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Constructeur avec paramètres complets
        /// </summary>
        /// <param name="_Function">Fonction associée</param>
        /// <param name="_ProgramEditor">Editeur programme</param>
        /// <param name="_Unit">Unité de la fonction</param>
        /// <param name="_FeedMode">Mode d'avance de la fonction</param>
        public G905_ToolIndexingOnTurretAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitDone();

            // The assistant passes itself as the first argument, so the base setup works on this
            // instance after InitDone has run.
            InitAssistant(this, _Function, _ProgramEditor);
        }

        /// <summary>
        /// Builds the list in three stages: create it, append each value once its comment and
        /// description are set, then hand the finished list to FillPossibleListValues.
        /// </summary>
        protected void SetSensIndexing()
        {
            // Only the first parameter with letter Q is used; FirstOrDefault gives null when none
            // is present.
            AssistantParameter param = this.Parameters.FirstOrDefault(cur => cur.Char == 'Q');
            // When Q is missing the method returns without changing any parameter.
            if (param != null)
            {
                AssistantParameter paramSelected = param;

                List<AssistantParameterValue> listValues = CreateDefaultListOfValues();

                // This entry keeps empty texts, so the list opens with a blank choice ahead of the
                // three described ones.
                AssistantParameterValue value0 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value0, "");
                InitializeAssistantParameterValueDescription(value0, "");
                AddAssistantParameterValueInList(listValues, value0);

                AssistantParameterValue value1 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value1, GetDefaultMessage(73760));
                // Description messages 68743 and 68746 are the same ones the G902 assistant uses,
                // but here 68743 comes first.
                InitializeAssistantParameterValueDescription(value1, GetDefaultMessage(68743));
                AddAssistantParameterValueInList(listValues, value1);

                AssistantParameterValue value2 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value2, GetDefaultMessage(73811));
                InitializeAssistantParameterValueDescription(value2, GetDefaultMessage(68746));
                AddAssistantParameterValueInList(listValues, value2);

                AssistantParameterValue value3 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value3, GetDefaultMessage(73856));
                InitializeAssistantParameterValueDescription(value3, GetDefaultMessage(71022));
                AddAssistantParameterValueInList(listValues, value3);

                // The parameter receives four entries in append order: blank, 73760, 73811, 73856.
                FillPossibleListValues(paramSelected, listValues);
            }
        }
    }
}
