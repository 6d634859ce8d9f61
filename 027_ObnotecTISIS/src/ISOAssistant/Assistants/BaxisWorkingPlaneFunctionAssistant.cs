/*
 * Adapts the generic assistant to B-axis working-plane functions. The constructor first fills the
 * choice lists of the "DeactivationMode" and "WorkingSide" parameters, when they exist, then runs
 * Initialize, then sets visibility. The text of the "Function" parameter drives the visibility of
 * every other parameter: the value "BaxisWorkingPlaneDeactivation" hides them, and any other or
 * null text shows them. SetParameter repeats that visibility pass after each change, so the other
 * parameters always reflect the current "Function" choice.
 */
using ISOTextEditor;
using System.Linq;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class BaxisWorkingPlaneFunctionAssistant : ISOAssistantBase
    {
        #region Constructor

        public BaxisWorkingPlaneFunctionAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The choice lists are assigned before Initialize is called, so they are already in
            // place when it runs.
            SetDeactivationMode();

            SetWorkingSide();

            Initialize(_Function, _ProgramEditor);

            DisplayParameter();
        }

        #endregion Constructor

        #region Set value

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var lbUpdate = base.SetParameter(_Parameter, _Value);

            // Recomputed after every change, because a new "Function" value can hide or reveal all
            // the other parameters.
            DisplayParameter();

            return lbUpdate;
        }

        #endregion Set value

        #region UI

        protected void DisplayParameter()
        {
            var lAssistantParameter = this.Parameters.FirstOrDefault(_Item => _Item.Name.Equals("Function"));

            // Without a "Function" parameter the method changes nothing, and each parameter keeps
            // its current visibility.
            if (lAssistantParameter != null)
            {
                foreach (var lAssistantParameterChild in this.Parameters.Where(_Item => !_Item.Name.Equals("Function")))
                {
                    // The null check is repeated for each child, and null text leaves every child
                    // visible.
                    if(lAssistantParameter.Text != null)
                    {
                        var lsFunction = lAssistantParameter.Text.ToString();

                        // For example, the text "BaxisWorkingPlaneDeactivation" hides every
                        // non-Function parameter, while "BaxisWorkingPlaneFunction" or any
                        // unlisted string falls to the shared branch and shows them.
                        switch (lsFunction)
                        {
                            case "BaxisWorkingPlaneFunction":
                            default:

                                lAssistantParameterChild.IsVisible = true;

                                break;

                            case "BaxisWorkingPlaneDeactivation":

                                lAssistantParameterChild.IsVisible = false;

                                break;
                        }
                    }
                    else
                    {
                        lAssistantParameterChild.IsVisible = true;
                    }
                }
            }
        }

        #endregion UI

        #region Set

        protected void SetDeactivationMode()
        {
            // If the parameter does not exist, the method does nothing.
            var lAssistantParameter = this.Parameters.FirstOrDefault(_Item => _Item.Name == "DeactivationMode");

            if (lAssistantParameter != null)
            {
                // Initialize lists
                var lRefValues = new System.Collections.Generic.List<AssistantParameterValue>();

                // Add empty
                lRefValues.Add(new AssistantParameterValue());

                // Add Default
                lRefValues.Add(new AssistantParameterValue());
                // The first entry keeps its unset Value and Content as a blank choice ahead of the
                // "0" and "1" options.
                lRefValues.Last().Value = "0";
                lRefValues.Last().Content = "VENT_MISE_0";

                // Add custom mode
                lRefValues.Add(new AssistantParameterValue());
                lRefValues.Last().Value = "1";
                lRefValues.Last().Content = "MACHINE_STANDARD";

                // The new list replaces any earlier one, so repeated calls do not accumulate
                // entries.
                lAssistantParameter.RefValues = lRefValues;
            }
        }

        protected void SetWorkingSide()
        {
            var lAssistantParameter = this.Parameters.FirstOrDefault(_Item => _Item.Name == "WorkingSide");

            if (lAssistantParameter != null)
            {
                // Initialize lists
                var lRefValues = new System.Collections.Generic.List<AssistantParameterValue>();

                // Default value
                lRefValues.Add(new AssistantParameterValue());

                // Add faces
                lRefValues.Add(new AssistantParameterValue());
                // After the unset first entry, the faces use the values "1" and "2", and no "0"
                // option is offered.
                lRefValues.Last().Value = "1";
                lRefValues.Last().Content = "FACE_ARRIERE";

                lRefValues.Add(new AssistantParameterValue());
                lRefValues.Last().Value = "2";
                lRefValues.Last().Content = "FACE_AVANT";

                // This assignment replaces any earlier list rather than appending to it.
                lAssistantParameter.RefValues = lRefValues;
            }
        }

        #endregion Set
    }
}
