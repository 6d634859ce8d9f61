/*
 * Builds the dialog for a G960 function and offers fixed choice lists for three of its parameters
 * before showing the function's current values. The constructor first sets up the controls. It
 * then gives the parameters keyed "P", "S" and "I" each a three-entry list: a blank entry and two
 * localized entries. Finally it fills the controls from the function. The three setter methods
 * differ only in the key and the description messages they use.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Line;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant;
using Obnotec.TISIS.Localization;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G960_InclinedThreadMillingAssistant : ISOAssistantBase
    {
        public G960_InclinedThreadMillingAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            InitializeComponent();
            // The choice lists are assigned here, before FillControlsFromFunction runs, so the
            // parameter objects already hold their value lists when the controls are filled.
            SetWorkPlan();
            SetSensOfPitch();
            SetSensOfWork();
            FillControlsFromFunction(_Function, _ProgramEditor);
        }

        /// <summary>
        /// Gives the "P" parameter its list of allowed values; if no parameter has that key,
        /// nothing changes.
        /// </summary>
        protected void SetWorkPlan()
        {
            // The key comparison is exact and case-sensitive, and only the first match gets the
            // list.
            AssistantParameter WorkPlan = FunctionParameters.FirstOrDefault(p => p.Key.Equals("P"));

            if (WorkPlan != null)
            {
                List<AssistantParameterValue> lWorkPlanValues = new List<AssistantParameterValue>();
                AssistantParameterValue WorkPlanValue0 = new AssistantParameterValue();

                // The first entry has an empty value and an empty description, so a blank choice
                // is always offered ahead of the two named ones.
                WorkPlanValue0.AdditionalDataValue = "";
                WorkPlanValue0.Value = "";

                lWorkPlanValues.Add(WorkPlanValue0);

                AssistantParameterValue WorkPlanValue1 = new AssistantParameterValue();

                WorkPlanValue1.AdditionalDataValue = Message.Get(72399);
                // The values 68746 and 69000 are the same across all three parameters; only the
                // description messages differ per parameter.
                WorkPlanValue1.Value = Message.Get(68746);

                lWorkPlanValues.Add(WorkPlanValue1);

                AssistantParameterValue WorkPlanValue2 = new AssistantParameterValue();

                WorkPlanValue2.AdditionalDataValue = Message.Get(72458);
                WorkPlanValue2.Value = Message.Get(69000);

                lWorkPlanValues.Add(WorkPlanValue2);

                // Assignment replaces any list the parameter already had rather than adding to it,
                // so calling this twice still yields three entries.
                WorkPlan.Values = lWorkPlanValues;
            }
        }

        /// <summary>
        /// Same three-entry pattern as SetWorkPlan, applied to the "S" parameter with its own
        /// descriptions.
        /// </summary>
        protected void SetSensOfPitch()
        {
            AssistantParameter SensOfPitch = FunctionParameters.FirstOrDefault(p => p.Key.Equals("S"));

            if (SensOfPitch != null)
            {
                List<AssistantParameterValue> lSensOfPitchValues = new List<AssistantParameterValue>();
                AssistantParameterValue SensOfPitchValue0 = new AssistantParameterValue();

                SensOfPitchValue0.AdditionalDataValue = "";
                SensOfPitchValue0.Value = "";

                lSensOfPitchValues.Add(SensOfPitchValue0);

                AssistantParameterValue SensOfPitchValue1 = new AssistantParameterValue();

                SensOfPitchValue1.AdditionalDataValue = Message.Get(72707);
                SensOfPitchValue1.Value = Message.Get(68746);

                lSensOfPitchValues.Add(SensOfPitchValue1);

                AssistantParameterValue SensOfPitchValue2 = new AssistantParameterValue();

                SensOfPitchValue2.AdditionalDataValue = Message.Get(72764);
                SensOfPitchValue2.Value = Message.Get(69000);

                lSensOfPitchValues.Add(SensOfPitchValue2);

                SensOfPitch.Values = lSensOfPitchValues;
            }
        }

        /// <summary>
        /// Same three-entry pattern applied to the "I" parameter; a missing key is skipped
        /// silently.
        /// </summary>
        protected void SetSensOfWork()
        {
            AssistantParameter SensOfWork = FunctionParameters.FirstOrDefault(p => p.Key.Equals("I"));

            if (SensOfWork != null)
            {
                List<AssistantParameterValue> lSensOfWorkValues = new List<AssistantParameterValue>();
                AssistantParameterValue SensOfWorkValue0 = new AssistantParameterValue();

                SensOfWorkValue0.AdditionalDataValue = "";
                SensOfWorkValue0.Value = "";

                lSensOfWorkValues.Add(SensOfWorkValue0);

                AssistantParameterValue SensOfWorkValue1 = new AssistantParameterValue();

                SensOfWorkValue1.AdditionalDataValue = Message.Get(72819);
                SensOfWorkValue1.Value = Message.Get(68746);

                lSensOfWorkValues.Add(SensOfWorkValue1);

                AssistantParameterValue SensOfWorkValue2 = new AssistantParameterValue();

                SensOfWorkValue2.AdditionalDataValue = Message.Get(72900);
                SensOfWorkValue2.Value = Message.Get(69000);

                lSensOfWorkValues.Add(SensOfWorkValue2);

                SensOfWork.Values = lSensOfWorkValues;
            }
        }
    }
}
