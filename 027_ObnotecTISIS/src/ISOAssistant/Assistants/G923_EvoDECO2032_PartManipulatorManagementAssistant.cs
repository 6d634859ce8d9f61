/*
 * Sets up the pick lists and the visibility of twelve assistant parameters named by Q codes, plus
 * two special entries. The constructor first gives each Q parameter a pick list of a blank choice
 * and two translated choices. Each choice pairs the text the assistant shows with the text written
 * for the NC. The constructor then calls LoadParts and finally DisplayParameters. SetParameter and
 * RemoveParameter defer to the base class and then rerun DisplayParameters, so visibility is
 * recomputed after every edit. DisplayParameters checks leading parameters in a fixed order, and
 * the first one for which DisplayArgument reports true decides which of the others are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.DNCLib;
using System.Windows.Controls;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Adds no fields of its own; all state lives in the base class's Parameters collection, which
    /// every method here searches by parameter name.
    /// </summary>
    public class G923_EvoDECO2032_PartManipulatorManagementAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The order inside the body matters: the pick lists are assigned before LoadParts runs,
        /// and visibility is computed last, once LoadParts has run.
        /// </summary>
        public G923_EvoDECO2032_PartManipulatorManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Each setter is independent and silently does nothing when its parameter is missing
            // from Parameters, so the call order among these twelve lines does not matter.
            SetChuckState();
            SetCheckPresencePartState();
            SetEjectorState();
            SetArmManipulatorPivotingState();
            SetArmManipulatorState();
            SetMovingForwardEjectorLongPart();
            SetCheckPositionEjectorLongPart();
            SetMovingForwardExitLongPart();
            SetCheckExitLongPart();
            SetOpeningDoorExitLongPart();
            SetCheckDoorExitLongPart();
            SetTiltLongPart();
            LoadParts(_Function, _ProgramEditor);
            // Gives the panel its first visibility state; without this call nothing would be shown
            // or hidden until the first SetParameter or RemoveParameter.
            DisplayParameters();
        }
        #region Basic Methods 
        /// <summary>
        /// Returns the base result unchanged, but refreshes visibility even when the base call
        /// returns false, so the panel always matches the current values.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool Return = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return Return;
        }
        /// <summary>
        /// Same pattern as SetParameter: removing a value can change which leading parameter wins
        /// in DisplayParameters, so the refresh must follow the base call.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool Return = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return Return;
        }
        #endregion

        #region layer setter
        /// <summary>
        /// Gives Q883 its three choices. Its values are read again in DisplayParameters, where an
        /// NC text equal to Translate(68746) shows Q884.
        /// </summary>
        protected void SetChuckState()
        {
            //ChuckState
            AssistantParameter ChuckState = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q883"));
            if (ChuckState != null)
            {
                // Index 0 is always the blank pair, with empty text on both sides. The NC texts
                // are Translate(68743) and Translate(68746), the same two used by every list in
                // this class.
                ChuckState.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(70396), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(70451), ValueForNC = TranslationTable.Translate(68746) }
                };
            }
        }
        /// <summary>
        /// Q884 shares its pairs with Q876, Q878 and Q881: 69635 maps to NC 68746 and 69694 maps to
        /// NC 68743.
        /// </summary>
        protected void SetCheckPresencePartState()
        {
            //CheckPresencePartState
            AssistantParameter CheckPresencePartState = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q884"));
            if (CheckPresencePartState != null)
            {
                CheckPresencePartState.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69635), ValueForNC = TranslationTable.Translate(68746) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69694), ValueForNC = TranslationTable.Translate(68743) }
                };
            }

        }
        /// <summary>
        /// Q870 maps 69403 to NC 68746 and 69464 to NC 68743. It lists 69403 first, while Q873,
        /// Q871, Q875, Q877 and Q882 use the same pairs with 69464 first.
        /// </summary>
        protected void SetEjectorState()
        {
            //EjectorState
            AssistantParameter EjectorState = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q870"));
            if (EjectorState != null)
            {
                EjectorState.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69403), ValueForNC = TranslationTable.Translate(68746) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69464), ValueForNC = TranslationTable.Translate(68743) }
                };
            }
        }
        /// <summary>
        /// Same pairs as Q870 in the other order, so the NC text for a given display text matches
        /// Q870's, but its position in the list does not.
        /// </summary>
        protected void SetArmManipulatorPivotingState()
        {
            //ArmManipulatorPivotingState
            AssistantParameter ArmManipulatorPivotingState = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q873"));
            if (ArmManipulatorPivotingState != null)
            {
                ArmManipulatorPivotingState.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69464), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69403), ValueForNC = TranslationTable.Translate(68746) }
                };

            }
        }
        /// <summary>
        /// Identical list to Q873; a change to the pairs of one of these should be checked against
        /// the others listed with Q870.
        /// </summary>
        protected void SetArmManipulatorState()
        {
            //ArmManipulatorState
            AssistantParameter ArmManipulatorState = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q871"));
            if (ArmManipulatorState != null)
            {
                ArmManipulatorState.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69464), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69403), ValueForNC = TranslationTable.Translate(68746) }
                };

            }
        }
        /// <summary>
        /// Q875 is the leading parameter that, in DisplayParameters, forces Q876 visible.
        /// </summary>
        protected void SetMovingForwardEjectorLongPart()
        {
            //MovingForwardEjectorLongPart
            AssistantParameter MovingForwardEjectorLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q875"));
            if (MovingForwardEjectorLongPart != null)
            {
                MovingForwardEjectorLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69464), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69403), ValueForNC = TranslationTable.Translate(68746) }
                };

            }
        }
        /// <summary>
        /// Q876 only appears in DisplayParameters through DisplayArgumentOnlyIfPresent or when the
        /// Q875 branch forces it visible; it never leads a branch.
        /// </summary>
        protected void SetCheckPositionEjectorLongPart()
        {
            //CheckPositionEjectorLongPart
            AssistantParameter CheckPositionEjectorLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q876"));
            if (CheckPositionEjectorLongPart != null)
            {
                CheckPositionEjectorLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69635), ValueForNC = TranslationTable.Translate(68746) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69694), ValueForNC = TranslationTable.Translate(68743) }
                };

            }
        }
        /// <summary>
        /// Q877 is the leading parameter that, in DisplayParameters, forces Q878 visible.
        /// </summary>
        protected void SetMovingForwardExitLongPart()
        {
            //MovingForwardExitLongPart
            AssistantParameter MovingForwardExitLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q877"));
            if (MovingForwardExitLongPart != null)
            {
                MovingForwardExitLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69464), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69403), ValueForNC = TranslationTable.Translate(68746) }
                };

            }
        }
        /// <summary>
        /// Same pairs as Q884; like Q876, this check never leads a branch of DisplayParameters.
        /// </summary>
        protected void SetCheckExitLongPart()
        {
            //CheckExitLongPart
            AssistantParameter CheckExitLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q878"));
            if (CheckExitLongPart != null)
            {
                CheckExitLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69635), ValueForNC = TranslationTable.Translate(68746) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69694), ValueForNC = TranslationTable.Translate(68743) }
                };

            }
        }
        /// <summary>
        /// Uses the same two display texts as Q883 but pairs them with the opposite NC texts: 70451
        /// maps to NC 68743 and 70396 maps to NC 68746.
        /// </summary>
        protected void SetOpeningDoorExitLongPart()
        {
            //OpeningDoorExitLongPart
            AssistantParameter OpeningDoorExitLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q880"));
            if (OpeningDoorExitLongPart != null)
            {
                OpeningDoorExitLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(70451), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(70396), ValueForNC = TranslationTable.Translate(68746) }
                };

            }
        }
        /// <summary>
        /// Same pairs as Q884; forced visible only by the Q880 branch of DisplayParameters.
        /// </summary>
        protected void SetCheckDoorExitLongPart()
        {
            //CheckDoorExitLongPart
            AssistantParameter CheckDoorExitLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q881"));
            if (CheckDoorExitLongPart != null)
            {
                CheckDoorExitLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69635), ValueForNC = TranslationTable.Translate(68746) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69694), ValueForNC = TranslationTable.Translate(68743) }
                };

            }
        }
        /// <summary>
        /// Q882 is the last leading parameter checked in DisplayParameters; its branch forces
        /// nothing visible beyond what DisplayArgument allows.
        /// </summary>
        protected void SetTiltLongPart()
        {
            //TiltLongPart
            AssistantParameter TiltLongPart = this.Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q882"));
            if (TiltLongPart != null)
            {
                TiltLongPart.PossibleValues = new List<AssistantParameterValue>()
                {
                    new AssistantParameterValue() { ValueForAssistant = "", ValueForNC = "" },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69464), ValueForNC = TranslationTable.Translate(68743) },
                    new AssistantParameterValue() { ValueForAssistant = TranslationTable.Translate(69403), ValueForNC = TranslationTable.Translate(68746) }
                };

            }
        }
        #endregion
        /// <summary>
        /// Rebuilds visibility from scratch on each call. Leading parameters are tried in this
        /// order: Q870, Q873, Q871, Q883, Q875, Q877, Q880, Q882. The first one that is present and
        /// for which DisplayArgument reports true runs its branch and returns, so at most one
        /// branch applies. Example: if DisplayArgument is false for Q870 and true for both Q873 and
        /// Q883, only the Q873 branch runs.
        /// </summary>
        protected void DisplayParameters()
        {
            // Each lookup yields null when no parameter of that name exists; every branch below
            // tolerates that through null checks or DisplayArgumentOnlyIfPresent.
            AssistantParameter ChuckState = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q883"));
            AssistantParameter CheckPresencePartState = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q884"));
            AssistantParameter EjectorState = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q870"));
            AssistantParameter ArmManipulatorPivotingState = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q873"));
            AssistantParameter ArmManipulatorState = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q871"));
            AssistantParameter MovingForwardEjectorLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q875"));
            AssistantParameter CheckPositionEjectorLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q876"));
            AssistantParameter MovingForwardExitLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q877"));
            AssistantParameter CheckExitLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q878"));
            AssistantParameter OpeningDoorExitLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q880"));
            AssistantParameter CheckDoorExitLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q881"));
            AssistantParameter TiltLongPart = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("Q882"));
            AssistantParameter UnclassifiedParameter = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("PARAMETER_NAME_UNCLASSIFIED"));
            AssistantParameter FinalParameter = Parameters.FirstOrDefault(Parameter => Parameter.Name.Equals("PARAMETER_NAME_FINAL"));

            // Called before any branch, so the final entry is made visible on every path,
            // including the fallback.
            SetVisible(FinalParameter);
            // In each branch below, the leading parameter itself is not passed to SetVisible or
            // SetHidden, so it keeps whatever visibility it had before this call.
            if (EjectorState != null)
            {
                if (DisplayArgument(EjectorState))
                {
                    // Every other Q parameter is shown only if DisplayArgument reports true for it
                    // and hidden otherwise.
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    // On every branch the unclassified entry is made visible unconditionally; only
                    // the fallback at the end makes it depend on DisplayArgument.
                    SetVisible(UnclassifiedParameter);
                    // Returning here keeps the later branches and the fallback from overriding
                    // what this branch just set.
                    return;
                }
            }
            // Reached when Q870 is missing or DisplayArgument is false for it; the body mirrors
            // the Q870 branch with Q870 moved among the others.
            if (ArmManipulatorPivotingState != null)
            {
                if (DisplayArgument(ArmManipulatorPivotingState))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // Reached only when neither Q870 nor Q873 led; again the same handling with the roles
            // swapped.
            if (ArmManipulatorState != null)
            {
                if (DisplayArgument(ArmManipulatorState))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // The only branch that reads a value: it decides Q884 from Q883's value instead of
            // from DisplayArgument.
            if (ChuckState != null)
            {
                if (DisplayArgument(ChuckState))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    // Compares against the NC text, not the display text. Example: Q883 holding
                    // Translate(68746) shows Q884; holding Translate(68743) hides it. A null value
                    // becomes an empty string through Convert.ToString and also hides Q884.
                    if (string.Equals(Convert.ToString(ChuckState.Value), TranslationTable.Translate(68746)))
                    {
                        SetVisible(CheckPresencePartState);
                    }
                    else
                    {
                        SetHidden(CheckPresencePartState);
                    }
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // When Q875 leads, its check Q876 is shown unconditionally, while the other Q
            // parameters still depend on DisplayArgument.
            if (MovingForwardEjectorLongPart != null)
            {
                if (DisplayArgument(MovingForwardEjectorLongPart))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    // SetVisible with no DisplayArgument test, unlike its neighbours.
                    SetVisible(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // When Q877 leads, its check Q878 is shown unconditionally.
            if (MovingForwardExitLongPart != null)
            {
                if (DisplayArgument(MovingForwardExitLongPart))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    // Forced like Q876 in the Q875 branch.
                    SetVisible(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // When Q880 leads, its check Q881 is shown unconditionally.
            if (OpeningDoorExitLongPart != null)
            {
                if (DisplayArgument(OpeningDoorExitLongPart))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    SetVisible(CheckDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(TiltLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // The last leading parameter; its branch treats all others, including the three
            // checks, through DisplayArgument alone.
            if (TiltLongPart != null)
            {
                if (DisplayArgument(TiltLongPart))
                {
                    DisplayArgumentOnlyIfPresent(EjectorState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorPivotingState);
                    DisplayArgumentOnlyIfPresent(ArmManipulatorState);
                    DisplayArgumentOnlyIfPresent(ChuckState);
                    DisplayArgumentOnlyIfPresent(CheckPresencePartState);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPart);
                    DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPart);
                    DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
                    SetVisible(UnclassifiedParameter);
                    return;
                }
            }
            // Fallback when no leading parameter qualifies. The eight leading parameters and Q884
            // are shown outright. Q876, Q878, Q881 and the unclassified entry remain subject to
            // DisplayArgument, so an empty panel still offers every starting point.
            SetVisible(EjectorState);
            SetVisible(ArmManipulatorPivotingState);
            SetVisible(ArmManipulatorState);
            SetVisible(ChuckState);
            SetVisible(CheckPresencePartState);
            SetVisible(MovingForwardEjectorLongPart);
            // The checks stay hidden in the fallback unless DisplayArgument reports true for them,
            // since their forcing branches were not reached.
            DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPart);
            SetVisible(MovingForwardExitLongPart);
            DisplayArgumentOnlyIfPresent(CheckExitLongPart);
            SetVisible(OpeningDoorExitLongPart);
            DisplayArgumentOnlyIfPresent(CheckDoorExitLongPart);
            SetVisible(TiltLongPart);
            // Only in the fallback does the unclassified entry depend on DisplayArgument; every
            // branch above shows it outright.
            DisplayArgumentOnlyIfPresent(UnclassifiedParameter);
        }
        /// <summary>
        /// Shows the parameter when it is present and DisplayArgument reports true for it;
        /// otherwise it falls through to SetHidden.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (DisplayArgument(Argument))
                {
                    SetVisible(Argument);
                    return;
                }
            }
            // Reached both when DisplayArgument reports false and when Argument is null, so
            // SetHidden receives the null in the second case.
            SetHidden(Argument);
        }
    }
}
