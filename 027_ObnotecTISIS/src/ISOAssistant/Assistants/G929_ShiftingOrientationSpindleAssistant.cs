/*
 * Specialised ISO assistant for G929. The constructor builds the designer components and then
 * passes the function and program editor to the base Initialize. SetModePositionOrSynchro fills
 * the mode parameter's choice list with two fixed labels: "Position from" and "Spindles
 * synchronized".
 */
using System;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G929_ShiftingOrientationSpindleAssistant : ISOAssistantBase
    {
        //--- CONSTRUCTOR
        public G929_ShiftingOrientationSpindleAssistant(IFunction _Function,
                                                        ProgramEditor _ProgramEditor,
                                                        EnumUnit _Unit,
                                                        EnumFeedMode _FeedMode) : base(_Function,_ProgramEditor,_Unit,_FeedMode)
        {
            InitializeComponent();

            Initialize(_Function, _ProgramEditor);
        }

        //--- METHODS

        //--- Mise à jour / Update
        protected void SetModePositionOrSynchro()
        {
            // FirstOrDefault takes only the first parameter matching the mode key. If the
            // assistant has no such parameter, the method does nothing; if there are several, only
            // the first gets the choices.
            AssistantParameter _ModePositionOrSynchro = AssistantParameters.FirstOrDefault(c => IsParameter(c, TSP.Assistant.PARAM_MODE_POSITION_OR_SYNCRO));

            if (_ModePositionOrSynchro != null)
            {
                var Values = new System.Collections.Generic.List<AssistantParameterValue>();
                AssistantParameterValue svPosEnDpa = new AssistantParameterValue();
                svPosEnDpa.Type = TSP.Assistant.PARAM_MODE_POSITION_OR_SYNCRO;
                svPosEnDpa.Value = "Position from";
                Values.Add(svPosEnDpa);
                AssistantParameterValue svSynchro = new AssistantParameterValue();
                svSynchro.Type = TSP.Assistant.PARAM_MODE_POSITION_OR_SYNCRO;
                svSynchro.Value = "Spindles synchronized";
                Values.Add(svSynchro);
                // A fresh list is assigned on every call rather than appended to, so the result is
                // always these two entries in this order, position first.
                _ModePositionOrSynchro.Values = Values;
            }
        }

    }
}
