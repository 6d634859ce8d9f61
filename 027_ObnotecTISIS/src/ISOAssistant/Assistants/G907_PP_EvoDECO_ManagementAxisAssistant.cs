/*
 * Configures the assistant for a G907 instruction. The constructor fills the choice lists of the
 * six axis parameters and of the torque and distance-error-state parameters, then calls the base
 * InitializeAssistant and finally DisplayParameters. After that, every SetParameter or
 * RemoveParameter call goes through the base class and then recomputes which parameters are
 * displayed. All methods work on the base class's Parameters collection, matching entries by
 * HeaderId and reading or writing their IsPresent, IsDisplayed, HeaderValue and ListValue members.
 * Display is decided in two stages: the six axis parameters first, then the four torque and
 * distance-error parameters, whose visibility depends on whether any axis is present.
 */
using Obnotec.DNCLib;
using Obnotec.TISIS.ISOAssistant.Assistants.AssistantsWindow;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using System.Linq;
using ISOTextEditor;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Adds no fields of its own; all state lives in the AssistantParameter objects held by the
    /// inherited Parameters collection, which the lookups below expect the base constructor to have
    /// filled before this constructor body runs.
    /// </summary>
    public class G907_PP_EvoDECO_ManagementAxisAssistant : ISOAssistantBase
    {
        /// <summary>
        /// Constructors.
        /// </summary>
        public G907_PP_EvoDECO_ManagementAxisAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The eight list setters run before InitializeAssistant, so the parameters already
            // carry their new ListValue when the base initialization is called with the function
            // and the editor. Each setter is independent of the others, so their relative order
            // does not matter.
            SetXAxis();
            SetYAxis();
            SetZAxis();
            SetAAxis();
            SetBAxis();
            SetCAxis();
            SetActiveLimitationTorque();
            SetActiveCheckDistanceErrorState();
            // Runs after the lists are set and before DisplayParameters, so the visibility pass
            // reads IsPresent values as they stand once initialization has finished.
            InitializeAssistant(_Function, _ProgramEditor);
            // Computes the initial IsDisplayed flags; without this call the flags would stay as
            // the base class left them until the first SetParameter or RemoveParameter.
            DisplayParameters();
        }

        #region Public methods

        /// <summary>
        /// Set a parameter of this instruction.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is passed back unchanged, and visibility is recomputed whether or
            // not the base call reported success.
            bool returnValue = base.SetParameter(_Parameter, _Value);

            // Changing one parameter can change the visibility of others (for example, giving a
            // value to one axis hides the absent axes), so the whole display pass is rerun after
            // each change.
            DisplayParameters();

            return returnValue;
        }

        /// <summary>
        /// Remove a parameter.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Same pattern as SetParameter: the base class removes the parameter, then visibility
            // is recomputed and the base result is returned.
            bool returnValue = base.RemoveParameter(_Parameter);

            // Removing the last present axis sends DisplayParameters into its fallback branch,
            // which shows all six axes again.
            DisplayParameters();

            return returnValue;
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// SetXAxis.
        /// </summary>
        protected void SetXAxis()
        {
            // If no parameter has this HeaderId, the method does nothing; otherwise its ListValue
            // is replaced outright by a new five-entry list, discarding any list it held before.
            AssistantParameter assistantParameterXAxis = Parameters.FirstOrDefault(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantXAxis");
            if (assistantParameterXAxis != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();

                // Every list built in this class starts with an entry whose HeaderType and
                // HeaderId are both empty strings.
                AssistantParameterValue assistantParameterValue1 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue1.HeaderType = "";
                assistantParameterValue1.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue1);

                AssistantParameterValue assistantParameterValue2 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue2.HeaderType = "G907AssistantSelectX";
                assistantParameterValue2.HeaderId = "G907AssistantSelectX";
                assistantParameterValues.Add(assistantParameterValue2);

                AssistantParameterValue assistantParameterValue3 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue3.HeaderType = "G907AssistantZ1Axis";
                assistantParameterValue3.HeaderId = "G907AssistantZ1Axis";
                assistantParameterValues.Add(assistantParameterValue3);

                AssistantParameterValue assistantParameterValue4 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue4.HeaderType = "G907AssistantZ2Axis";
                assistantParameterValue4.HeaderId = "G907AssistantZ2Axis";
                assistantParameterValues.Add(assistantParameterValue4);

                AssistantParameterValue assistantParameterValue5 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue5.HeaderType = "G907AssistantX1Axis";
                assistantParameterValue5.HeaderId = "G907AssistantX1Axis";
                assistantParameterValues.Add(assistantParameterValue5);

                // Assigning the list replaces the reference held by the parameter; the entries are
                // not merged into an existing list.
                assistantParameterXAxis.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// SetYAxis.
        /// </summary>
        protected void SetYAxis()
        {
            // Same shape as SetXAxis, but the Y list has four entries: the empty one followed by
            // three entries whose HeaderType and HeaderId are set separately.
            AssistantParameter assistantParameterYAxis = Parameters.FirstOrDefault(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantYAxis");
            if (assistantParameterYAxis != null)
            {
                // A new list is created on each call, so calling this method again rebuilds the
                // choices instead of appending duplicates.
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();

                AssistantParameterValue assistantParameterValue1 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue1.HeaderType = "";
                assistantParameterValue1.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue1);

                AssistantParameterValue assistantParameterValue2 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue2.HeaderType = "G907AssistantSelectY";
                assistantParameterValue2.HeaderId = "G907AssistantSelectX";
                assistantParameterValues.Add(assistantParameterValue2);

                AssistantParameterValue assistantParameterValue3 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue3.HeaderType = "G907AssistantZ1Axis";
                assistantParameterValue3.HeaderId = "G907AssistantZ1Axis";
                assistantParameterValues.Add(assistantParameterValue3);

                AssistantParameterValue assistantParameterValue4 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue4.HeaderType = "G907AssistantY1Axis";
                assistantParameterValue4.HeaderId = "G907AssistantX1Axis";
                assistantParameterValues.Add(assistantParameterValue4);

                assistantParameterYAxis.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// SetZAxis.
        /// </summary>
        protected void SetZAxis()
        {
            // Builds the four-entry list for the Z axis parameter, again leading with the empty
            // entry; nothing changes if no parameter has this HeaderId.
            AssistantParameter assistantParameterZAxis = Parameters.FirstOrDefault((OneAssistantParameter) => OneAssistantParameter.HeaderId == "G907AssistantZAxis");
            if (assistantParameterZAxis != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();

                AssistantParameterValue assistantParameterValue1 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue1.HeaderType = "";
                assistantParameterValue1.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue1);

                AssistantParameterValue assistantParameterValue2 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue2.HeaderType = "G907AssistantSelectZ";
                assistantParameterValue2.HeaderId = "G907AssistantSelectX";
                assistantParameterValues.Add(assistantParameterValue2);

                AssistantParameterValue assistantParameterValue3 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue3.HeaderType = "G907AssistantZ2Axis";
                assistantParameterValue3.HeaderId = "G907AssistantZ2Axis";
                assistantParameterValues.Add(assistantParameterValue3);

                AssistantParameterValue assistantParameterValue4 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue4.HeaderType = "G907AssistantZ1Axis";
                assistantParameterValue4.HeaderId = "G907AssistantX1Axis";
                assistantParameterValues.Add(assistantParameterValue4);

                assistantParameterZAxis.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// SetAAxis.
        /// </summary>
        protected void SetAAxis()
        {
            // The A axis list holds only the empty entry, so this parameter's list offers a single
            // choice.
            AssistantParameter assistantParameterAAxis = Parameters.FirstOrDefault<AssistantParameter>(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantAAxis");
            if (assistantParameterAAxis != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();
                AssistantParameterValue assistantParameterValue0 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue0.HeaderType = "";
                assistantParameterValue0.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue0);

                assistantParameterAAxis.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// SetBAxis.
        /// </summary>
        protected void SetBAxis()
        {
            // Like SetAAxis, the B axis list holds only the empty entry.
            AssistantParameter assistantParameterBAxis = Parameters.FirstOrDefault(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantBAxis");
            if (assistantParameterBAxis != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();
                AssistantParameterValue assistantParameterValue0 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue0.HeaderType = "";
                assistantParameterValue0.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue0);

                assistantParameterBAxis.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// SetCAxis.
        /// </summary>
        protected void SetCAxis()
        {
            // The C axis list has three entries: the empty one and two others.
            AssistantParameter assistantParameterCAxis = Parameters.FirstOrDefault(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantCAxis");
            if (assistantParameterCAxis != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();

                AssistantParameterValue assistantParameterValue1 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue1.HeaderType = "";
                assistantParameterValue1.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue1);

                AssistantParameterValue assistantParameterValue2 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue2.HeaderType = "G907AssistantSelectC";
                assistantParameterValue2.HeaderId = "G907AssistantSelectX";
                assistantParameterValues.Add(assistantParameterValue2);

                AssistantParameterValue assistantParameterValue3 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue3.HeaderType = "G907AssistantC1Axis";
                assistantParameterValue3.HeaderId = "G907AssistantX1Axis";
                assistantParameterValues.Add(assistantParameterValue3);

                assistantParameterCAxis.ListValue = assistantParameterValues;
            }
        }


        /// <summary>
        /// Display parameters
        /// </summary>
        protected void DisplayParameters()
        {
            // Each lookup returns null when Parameters has no entry with that HeaderId, and most
            // uses below guard against null, either directly or through
            // DisplayArgumentOnlyIfPresent.
            AssistantParameter assistantParameterXAxis      = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantXAxis");
            AssistantParameter assistantParameterYAxis      = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantYAxis");
            AssistantParameter assistantParameterZAxis      = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantZAxis");
            AssistantParameter assistantParameterAAxis      = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantAAxis");
            AssistantParameter assistantParameterBAxis      = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantBAxis");
            AssistantParameter assistantParameterCAxis      = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantCAxis");
            AssistantParameter assistantParameterLimitation = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantTorqueLimitation");
            AssistantParameter assistantParameterTorque     = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantTorque");
            AssistantParameter assistantParameterDistError  = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantDistError");
            AssistantParameter assistantParameterCheckDistErrorState = Parameters.FirstOrDefault(Param => Param.HeaderId == "G907AssistantCheckDistErrorState");

            // Unlike the other lookups, this result is used without a null check, so Parameters
            // must contain an entry with this HeaderId. The entry is displayed in every state.
            Parameters.FirstOrDefault(each => each.HeaderId == "G907AssistantCollectAxis").IsDisplayed = true;
            // The first present axis in the order X, Y, Z, A, B, C selects the branch. In it, the
            // other five axes are shown only if present, and the selecting axis's own IsDisplayed
            // is left as it was. Example: Y and C present, X absent. The Y branch runs, so X, Z, A
            // and B are hidden, C is shown, and Y keeps its previous flag.
            if (assistantParameterXAxis != null && assistantParameterXAxis.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(assistantParameterYAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterZAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterAAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterBAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterCAxis);

            }
            else if (assistantParameterYAxis != null && assistantParameterYAxis.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(assistantParameterXAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterZAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterAAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterBAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterCAxis);
            }
            else if (assistantParameterZAxis != null && assistantParameterZAxis.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(assistantParameterXAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterYAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterAAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterBAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterCAxis);
            }
            else if (assistantParameterAAxis != null && assistantParameterAAxis.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(assistantParameterXAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterYAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterZAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterBAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterCAxis);
            }
            else if (assistantParameterBAxis != null && assistantParameterBAxis.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(assistantParameterXAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterYAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterZAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterAAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterCAxis);
            }
            else if (assistantParameterCAxis != null && assistantParameterCAxis.IsPresent)
            {
                DisplayArgumentOnlyIfPresent(assistantParameterXAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterYAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterZAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterAAxis);
                DisplayArgumentOnlyIfPresent(assistantParameterBAxis);
            }
            else
            {
                // Reached only when no axis is present; all six axes are then shown. These lines
                // set IsDisplayed without null checks, so all six axis parameters must exist in
                // Parameters for this branch.
                assistantParameterXAxis.IsDisplayed = true;
                assistantParameterYAxis.IsDisplayed = true;
                assistantParameterZAxis.IsDisplayed = true;
                assistantParameterAAxis.IsDisplayed = true;
                assistantParameterBAxis.IsDisplayed = true;
                assistantParameterCAxis.IsDisplayed = true;
            }
            // True as soon as one of the six axis parameters exists and is present; the four
            // torque and distance-error parameters get different rules depending on this.
            if ((assistantParameterXAxis != null && assistantParameterXAxis.IsPresent) || (assistantParameterYAxis != null && assistantParameterYAxis.IsPresent) || (assistantParameterZAxis != null && assistantParameterZAxis.IsPresent) || (assistantParameterAAxis != null && assistantParameterAAxis.IsPresent) || (assistantParameterBAxis != null && assistantParameterBAxis.IsPresent) || (assistantParameterCAxis != null && assistantParameterCAxis.IsPresent))
            {
                // Defaults for the case where some axis is present: the two state parameters,
                // torque and check state, are shown, and their two dependent parameters start
                // hidden before the checks below may show them.
                assistantParameterLimitation.IsDisplayed = false;
                assistantParameterTorque.IsDisplayed = true;
                assistantParameterDistError.IsDisplayed = false;
                assistantParameterCheckDistErrorState.IsDisplayed = true;

                // Example: if torque is present and its HeaderValue text equals
                // "G907AssistantParam9Unit", limitation is shown. If torque is present with any
                // other value, or torque is absent, limitation is shown only if limitation itself
                // is present.
                if (assistantParameterTorque != null && assistantParameterTorque.IsPresent)
                {
                    // HeaderValue is turned into text with ToString and compared to the literal
                    // with string.Equals, which is an ordinal, case-sensitive comparison. The same
                    // literal is the HeaderType of the second entry in the list built by
                    // SetActiveLimitationTorque.
                    if (string.Equals(assistantParameterTorque.HeaderValue.ToString(), "G907AssistantParam9Unit"))
                    {
                        assistantParameterLimitation.IsDisplayed = true;
                    }
                    else
                    {
                        DisplayArgumentOnlyIfPresent(assistantParameterLimitation);
                    }
                }
                else
                {
                    DisplayArgumentOnlyIfPresent(assistantParameterLimitation);
                }

                // Same rule as for torque, applied to the check-distance-error state: the
                // distance-error parameter is shown when the state value matches
                // "G907AssistantParam9Unit", and otherwise only if it is itself present.
                if (assistantParameterCheckDistErrorState != null && assistantParameterCheckDistErrorState.IsPresent)
                {
                    // Compares against the same literal as the torque check; it is also the
                    // HeaderType of the second entry in the list built by
                    // SetActiveCheckDistanceErrorState.
                    if (string.Equals(assistantParameterCheckDistErrorState.HeaderValue.ToString(), "G907AssistantParam9Unit"))
                    {
                        assistantParameterDistError.IsDisplayed = true;
                    }
                    else
                    {
                        DisplayArgumentOnlyIfPresent(assistantParameterDistError);
                    }
                }
                else
                {
                    DisplayArgumentOnlyIfPresent(assistantParameterDistError);
                }

            }
            else
            {
                // With no axis present, each of the four parameters is shown only if present. The
                // state values are not consulted here, so a matching torque value no longer forces
                // limitation to be shown.
                DisplayArgumentOnlyIfPresent(assistantParameterTorque);
                DisplayArgumentOnlyIfPresent(assistantParameterCheckDistErrorState);
                DisplayArgumentOnlyIfPresent(assistantParameterLimitation);
                DisplayArgumentOnlyIfPresent(assistantParameterDistError);

            }
        }

        /// <summary>
        /// SetActiveLimitationTorque.
        /// </summary>
        protected void SetActiveLimitationTorque()
        {
            // Looks up the parameter with HeaderId "G907AssistantTorque" (the local name says
            // Param9) and, if found, replaces its ListValue with a three-entry list that starts
            // with the empty entry.
            AssistantParameter assistantParameterParam9 = Parameters.FirstOrDefault(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantTorque");
            if (assistantParameterParam9 != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();

                AssistantParameterValue assistantParameterValue1 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue1.HeaderType = "";
                assistantParameterValue1.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue1);

                // The HeaderType here is the literal that DisplayParameters compares the torque
                // HeaderValue against when deciding whether to force the limitation parameter into
                // view.
                AssistantParameterValue assistantParameterValue2 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue2.HeaderType = "G907AssistantParam9Unit";
                assistantParameterValue2.HeaderId = "G907AssistantSelectX";
                assistantParameterValues.Add(assistantParameterValue2);

                AssistantParameterValue assistantParameterValue3 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue3.HeaderType = "G907AssistantXAxis";
                assistantParameterValue3.HeaderId = "G907AssistantParam9Unit";
                assistantParameterValues.Add(assistantParameterValue3);

                // As with the axis setters, the previous list is replaced, not extended.
                assistantParameterParam9.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// SetActiveCheckDistanceErrorState.
        /// </summary>
        protected void SetActiveCheckDistanceErrorState()
        {
            // Builds, for the check-distance-error-state parameter, a three-entry list laid out
            // exactly like the torque list, with the same HeaderType and HeaderId values in the
            // same order; nothing happens if the parameter is missing.
            AssistantParameter assistantParameterCheckDistErrorState = Parameters.FirstOrDefault<AssistantParameter>(OneAssistantParameter => OneAssistantParameter.HeaderId == "G907AssistantCheckDistErrorState");
            if (assistantParameterCheckDistErrorState != null)
            {
                List<AssistantParameterValue> assistantParameterValues = ISOAssistantBase.GetNewAssistantParameterValues();

                AssistantParameterValue assistantParameterValue1 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue1.HeaderType = "";
                assistantParameterValue1.HeaderId = "";
                assistantParameterValues.Add(assistantParameterValue1);

                // Carries the same "G907AssistantParam9Unit" HeaderType that DisplayParameters
                // tests for when deciding whether to show the distance-error parameter.
                AssistantParameterValue assistantParameterValue2 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue2.HeaderType = "G907AssistantParam9Unit";
                assistantParameterValue2.HeaderId = "G907AssistantSelectX";
                assistantParameterValues.Add(assistantParameterValue2);

                AssistantParameterValue assistantParameterValue3 = ISOAssistantBase.GetNewAssistantParameterValue();
                assistantParameterValue3.HeaderType = "G907AssistantXAxis";
                assistantParameterValue3.HeaderId = "G907AssistantParam9Unit";
                assistantParameterValues.Add(assistantParameterValue3);

                assistantParameterCheckDistErrorState.ListValue = assistantParameterValues;
            }
        }

        /// <summary>
        /// DisplayArgumentOnlyIfPresent
        /// </summary>
        /// <param name="Argument">AssistantParameter</param>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A null argument is ignored, leaving nothing to change. Otherwise IsDisplayed is set
            // to match IsPresent, so an absent parameter is hidden even if an earlier step had
            // shown it. Example: a present parameter becomes displayed, and an absent one becomes
            // hidden.
            if (Argument != null && Argument.IsPresent)
                Argument.IsDisplayed = true;
            else if (Argument != null)
                Argument.IsDisplayed = false;

        }
        #endregion
    }
}
