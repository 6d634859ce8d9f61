/*
 * Gives two parameters of this assistant their selectable value lists and then calls
 * InitializationAddAndRemoveRules. SetWorkPlan and SetSensOfWork each look up one parameter by
 * comparing FieldByte with an L.G key. If a match is found, they replace its ListValues with a new
 * three-entry list whose first entry has empty texts.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Linq;
using System.Collections.Generic;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G961_InclinedPinsMillingAssistant : ISOAssistantBase
    {
        public G961_InclinedPinsMillingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Both setters build separate new lists and run before
            // InitializationAddAndRemoveRules, so those lists are already set when it is called.
            SetWorkPlan();
            SetSensOfWork();
            InitializationAddAndRemoveRules(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Looks up the parameter whose FieldByte equals L.G(138339); if none matches nothing
        /// changes, and if several match only the first gets the list.
        /// </summary>
        protected void SetWorkPlan()
        {
            AssistantParameter ListParameterWorkPlan = AssistantParameterList.FirstOrDefault(o => o.FieldByte == L.G(138339));
            if (ListParameterWorkPlan != null)
            {
                AssistantParameter TopState = ListParameterWorkPlan;
                List<AssistantParameterValue> LstValues = new List<AssistantParameterValue>();

                // Added first although named param3, so the order is param3 with empty texts at
                // index 0, param1 at index 1 and param2 at index 2.
                AssistantParameterValue param3 = new AssistantParameterValue();
                param3.ShortDisplay = "";
                param3.LongDisplay = "";
                LstValues.Add(param3);

                AssistantParameterValue param1 = new AssistantParameterValue();
                param1.ShortDisplay = L.G(72399);
                param1.LongDisplay = L.G(68746);
                LstValues.Add(param1);

                AssistantParameterValue param2 = new AssistantParameterValue();
                param2.ShortDisplay = L.G(72458);
                param2.LongDisplay = L.G(69000);
                LstValues.Add(param2);

                TopState.ListValues = LstValues;
            }
        }

        /// <summary>
        /// Works like SetWorkPlan for the parameter keyed by L.G(138358), with the same param3,
        /// param1, param2 index order but different L.G display values.
        /// </summary>
        protected void SetSensOfWork()
        {
            AssistantParameter ListParameterSensOfWork = AssistantParameterList.FirstOrDefault(o => o.FieldByte == L.G(138358));
            if (ListParameterSensOfWork != null)
            {
                AssistantParameter TopState = ListParameterSensOfWork;
                List<AssistantParameterValue> LstValues = new List<AssistantParameterValue>();

                AssistantParameterValue param3 = new AssistantParameterValue();
                param3.ShortDisplay = "";
                param3.LongDisplay = "";
                LstValues.Add(param3);

                AssistantParameterValue param1 = new AssistantParameterValue();
                param1.ShortDisplay = L.G(72517);
                param1.LongDisplay = L.G(68746);
                LstValues.Add(param1);

                AssistantParameterValue param2 = new AssistantParameterValue();
                param2.ShortDisplay = L.G(72614);
                param2.LongDisplay = L.G(71022);
                LstValues.Add(param2);

                // Replaces rather than extends any list the parameter already had.
                TopState.ListValues = LstValues;
            }
        }
    }
}
