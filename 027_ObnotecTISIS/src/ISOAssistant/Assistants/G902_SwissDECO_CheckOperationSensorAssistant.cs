/*
 * Sets up the assistant for a G902 function and supplies the choices for its Q parameter. The
 * constructor hands the function, editor, unit and feed mode to the base class, then calls
 * InitDone and InitAssistant in that order. SetCheckOperationSensor finds Q among the inherited
 * Parameters and gives it three values: a blank entry, then two entries whose texts come from
 * GetDefaultMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Arguments;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant du G902 Swiss DECO (contrôle du capteur d'opération)
    /// </summary>
    public class G902_SwissDECO_CheckOperationSensorAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Constructeur avec paramètres complets
        /// </summary>
        /// <param name="_Function">Fonction associée</param>
        /// <param name="_ProgramEditor">Editeur programme</param>
        /// <param name="_Unit">Unité de la fonction</param>
        /// <param name="_FeedMode">Mode d'avance de la fonction</param>
        public G902_SwissDECO_CheckOperationSensorAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitDone();

            // The assistant passes itself as the first argument, so the base setup works on this
            // instance after InitDone has run.
            InitAssistant(this, _Function, _ProgramEditor);
        }

        /// <summary>
        /// Builds the list in three stages: create it, append each value once its comment and
        /// description are set, then hand it to FillPossibleListValues.
        /// </summary>
        protected void SetCheckOperationSensor()
        {
            // Only the first parameter with letter Q is used; FirstOrDefault gives null when there
            // is none.
            AssistantParameter param = this.Parameters.FirstOrDefault(cur => cur.Char == 'Q');
            // With no Q parameter the method changes nothing.
            if (param != null)
            {
                AssistantParameter paramSelected = param;

                List<AssistantParameterValue> listValues = CreateDefaultListOfValues();

                // This entry keeps empty texts, so the list opens with a blank choice.
                AssistantParameterValue value0 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value0, "");
                InitializeAssistantParameterValueDescription(value0, "");
                AddAssistantParameterValueInList(listValues, value0);

                AssistantParameterValue value1 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value1, GetDefaultMessage(69256));
                InitializeAssistantParameterValueDescription(value1, GetDefaultMessage(68746));
                AddAssistantParameterValueInList(listValues, value1);

                AssistantParameterValue value2 = InitializeAssistantParameterValue();
                InitializeAssistantParameterValueComment(value2, GetDefaultMessage(69303));
                InitializeAssistantParameterValueDescription(value2, GetDefaultMessage(68743));
                AddAssistantParameterValueInList(listValues, value2);

                // The entries reach the parameter in the order they were appended: blank, 69256,
                // 69303.
                FillPossibleListValues(paramSelected, listValues);
            }
        }
    }
}
