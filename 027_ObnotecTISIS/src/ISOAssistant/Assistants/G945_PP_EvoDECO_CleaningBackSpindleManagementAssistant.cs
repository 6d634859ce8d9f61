/*
 * Sets up the assistant for a G945 cleaning function. It attaches fixed choice lists to the TYPE
 * and ACTION parameters, reads the parameter values from the function and the program editor, and
 * then sets which parameters are shown. Parameters are found in the inherited Parameters
 * collection by their localized names, so any parameter whose name does not match is skipped.
 * Every change or removal made through the assistant calls DisplayParameters again, so visibility
 * follows the current values.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.TISIS.Localization;
using System.Linq.Expressions;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G945_PP_EvoDECO_CleaningBackSpindleManagementAssistant : ISOAssistantBase
    {
        public G945_PP_EvoDECO_CleaningBackSpindleManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
           : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The choice lists are attached first, and DisplayParameters runs last because it
            // reads the ACTION value and the Displayed flags.
            this.SetCleaningType();
            this.SetActionForCleaning();
            this.ReadParameters(_Function, _ProgramEditor);
            this.DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is returned unchanged, and the display is refreshed whether or not
            // the base accepted the value.
            bool r = base.SetParameter(_Parameter, _Value);

            DisplayParameters();

            return r;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // As with SetParameter, visibility is recomputed after the removal, whatever the base
            // returned.
            bool r = base.RemoveParameter(_Parameter);

            this.DisplayParameters();

            return r;
        }

        #region Protected Methods

        protected void SetCleaningType()
        {
            // TYPE is matched by its localized name; if no parameter has that name, nothing is
            // changed.
            AssistantParameter apCleaningType = this.Parameters.FirstOrDefault(ap => ap.Name == LG.Get(1720) /*TYPE*/);
            if (apCleaningType != null)
            {
                AssistantParameter aParameter = apCleaningType;

                // Each entry pairs a localized description with the code stored as the value; for
                // example, choosing Waste storage stores WSCLEANING.
                List<AssistantParameterValue> aValues = new List<AssistantParameterValue>();
                AssistantParameterValue aEmptyValue = new AssistantParameterValue();
                aEmptyValue.Description = LG.Get(1722) /*Tools*/;
                aEmptyValue.Value = "TOOLCLEANING";
                aValues.Add(aEmptyValue);
                AssistantParameterValue aValue = new AssistantParameterValue();
                aValue.Description = LG.Get(1725) /*Waste storage*/;
                aValue.Value = "WSCLEANING";
                aValues.Add(aValue);
                AssistantParameterValue aValue1 = new AssistantParameterValue();
                aValue1.Description = LG.Get(1721) /*Back spindle*/;
                aValue1.Value = "BSCLEANING";
                aValues.Add(aValue1);
                aParameter.SInClause = aValues;
            }
        }

        protected void SetActionForCleaning()
        {
            // ACTION shares TOOLCLEANING and WSCLEANING with TYPE but offers CTSCLEANING in place
            // of BSCLEANING.
            AssistantParameter apCleaningAction = this.Parameters.FirstOrDefault(ap => ap.Name == LG.Get(1723) /*ACTION*/);
            if (apCleaningAction != null)
            {
                AssistantParameter aParameter = apCleaningAction;

                List<AssistantParameterValue> aValues = new List<AssistantParameterValue>();
                AssistantParameterValue aEmptyValue = new AssistantParameterValue();
                aEmptyValue.Description = LG.Get(1724) /*Car. tool shaft*/;
                aEmptyValue.Value = "CTSCLEANING";
                aValues.Add(aEmptyValue);
                AssistantParameterValue aValue = new AssistantParameterValue();
                aValue.Description = LG.Get(1722) /*Tools*/;
                aValue.Value = "TOOLCLEANING";
                aValues.Add(aValue);
                AssistantParameterValue aValue1 = new AssistantParameterValue();
                aValue1.Description = LG.Get(1725) /*Waste storage*/;
                aValue1.Value = "WSCLEANING";
                aValues.Add(aValue1);
                aParameter.SInClause = aValues;
            }
        }

        protected void DisplayParameters()
        {
            AssistantParameter aCleaningType = this.Parameters.FirstOrDefault(ap => ap.Name == LG.Get(1720) /*TYPE*/);
            AssistantParameter aCleaningAction = this.Parameters.FirstOrDefault(ap => ap.Name == LG.Get(1723) /*ACTION*/);
            AssistantParameter aAxis = this.Parameters.FirstOrDefault(ap => ap.Name == LG.Get(38) /*AXIS*/);
            // TYPE's visibility comes straight from the optional-parameter setting, and that flag
            // gates the ACTION and AXIS checks below.
            if (aCleaningType != null)
                aCleaningType.Displayed = Settings.Default.ISOAssistants_DisplayOptionalParameter;

            // For a non-null argument, either branch of DisplayArgumentOnlyIfPresent assigns the
            // setting's value, so ACTION and AXIS follow the setting here, before the checks
            // below.
            this.DisplayArgumentOnlyIfPresent(aCleaningAction);
            this.DisplayArgumentOnlyIfPresent(aAxis);

            if (aCleaningType != null && aCleaningType.Displayed && aCleaningAction != null)
            {
                aCleaningAction.Displayed = Settings.Default.ISOAssistants_DisplayOptionalParameter;
                // AXIS is only revisited when the action is WSCLEANING; for any other action it
                // keeps the value set above.
                if (aCleaningAction.Value.ToString() == "WSCLEANING" && aAxis != null)
                {
                    aAxis.Displayed = Settings.Default.ISOAssistants_DisplayOptionalParameter;
                }
            }
        }

        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A null argument is left alone; otherwise Displayed takes the setting's value in both
            // branches.
            if (Argument != null && Argument.Displayed)
                Argument.Displayed = Settings.Default.ISOAssistants_DisplayOptionalParameter;
            else if (Argument != null)
                Argument.Displayed = Settings.Default.ISOAssistants_DisplayOptionalParameter;
        }

        #endregion
    }
}
