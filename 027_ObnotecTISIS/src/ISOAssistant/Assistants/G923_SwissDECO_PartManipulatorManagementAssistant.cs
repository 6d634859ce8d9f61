/*
 * Builds the editing assistant for one ISO function by giving twelve of its arguments a fixed
 * three-entry choice list. Each argument is found by a code prefix such as I067 or I089, and the
 * function and editor are then handed to the base class's description and argument updates. Every
 * later parameter set or removal goes through the base class first and is followed by a fresh
 * argument update. DisplayParameters decides which arguments carry the IsChecked flag. It tests
 * present arguments in a fixed priority (I069, I070, I067, I074, I071, I072, I073), and the first
 * match picks the branch. DisplayArgumentOnlyIfPresent is the shared helper that copies an
 * argument's presence into that flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.SubBlocks;
using Obnotec.ISIS.ISOAnalyzer.Data.Tools;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Spindles;
using Obnotec.ISIS.ISOAnalyzer.Data.Channels;
using Obnotec.ISIS.ISOAnalyzer.Data.Interpolations;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G923_SwissDECO_PartManipulatorManagementAssistant : ISOAssistantBase
    {
        #region Constructors and Destructors

        /// <summary>
        /// The base constructor runs first, so this.Arguments is already filled when the setters
        /// below search it by prefix.
        /// </summary>
        public G923_SwissDECO_PartManipulatorManagementAssistant
        (Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Each setter only replaces the ListOfValues of its own argument and reads nothing the
            // others write, so the twelve calls could run in any order; they all finish before the
            // description and argument updates run.
            this.SetChuckState();

            this.SetCheckPresencePartState();

            this.SetEjectorState();

            this.SetDoorState();

            this.SetMovingForwardEjectorLongPart();

            this.SetCheckPositionEjectorLongPart();

            this.SetMovingForwardExitLongPart();

            this.SetCheckExitLongPart();

            this.SetOpeningDoorExitLongPart();

            this.SetCheckDoorExitLongPart();

            this.SetTiltLongPart();

            this.SetCheckTiltLongPart();

            // The choice lists are already attached when these two base-class updates run, so they
            // see the final lists.
            this.UpdateDescription(_Function, _ProgramEditor);

            this.UpdateArgument();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Whatever the base call returns is passed back unchanged, but the argument update runs
        /// even when that result is false.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool result = base.SetParameter(_Parameter, _Value);

            // Runs after the base has stored the value, so the update sees the new value rather
            // than the old one.
            this.UpdateArgument();

            return result;
        }

        /// <summary>
        /// Same shape as SetParameter: the base removal comes first, then the argument update,
        /// whatever the base result.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool result = base.RemoveParameter(_Parameter);

            this.UpdateArgument();

            return result;
        }
        
        /// <summary>
        /// Gives the I067 argument a list whose first entry has empty text and an empty alias,
        /// followed by CLOSE paired with the _1 alias and OPEN paired with the _2 alias.
        /// </summary>
        protected void SetChuckState ()
        {
            // FirstOrDefault with StartsWith returns the first argument whose ParameterArg begins
            // with the code, so a longer code sharing the prefix would also match; null means the
            // function has no such argument and the list is skipped.
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I067"));

            if (Argument != null)
            {
                // A new list is built on every call and replaces any earlier one, so calling the
                // setter twice does not add duplicate entries.
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.CLOSE_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.OPEN_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }
        
        /// <summary>
        /// For I068 the YES text is paired with the _2 alias and NO with the _1 alias, the reverse
        /// of the CLOSE/OPEN order used for I067.
        /// </summary>
        protected void SetCheckPresencePartState ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I068"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.YES_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.NO_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// The I069 list pairs the Backward text with the _2 alias and the REQUIRED text with the
        /// _1 alias.
        /// </summary>
        protected void SetEjectorState()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I069"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.Backward_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.REQUIRED, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// The I070 list has the same shape and the same alias pairing as the I067 list: CLOSE goes
        /// with _1, OPEN with _2.
        /// </summary>
        protected void SetDoorState ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I070"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.CLOSE_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.OPEN_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// The I071 list puts REQUIRED first with the _1 alias and Backward second with _2, the
        /// opposite order from the I069 list but the same alias for each text.
        /// </summary>
        protected void SetMovingForwardEjectorLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I071"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.REQUIRED, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.Backward_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Same YES/_2 and NO/_1 pairing as the I068 list, applied to I077.
        /// </summary>
        protected void SetCheckPositionEjectorLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I077"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.YES_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.NO_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Same REQUIRED/_1 and Backward/_2 list as I071, applied to I072.
        /// </summary>
        protected void SetMovingForwardExitLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I072"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.REQUIRED, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.Backward_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Same YES/_2 and NO/_1 list as I068, applied to I086.
        /// </summary>
        protected void SetCheckExitLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I086"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.YES_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.NO_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }
        
        /// <summary>
        /// For I073 OPEN is paired with the _1 alias and CLOSE with _2, so the same text maps to a
        /// different alias here than in the I067 and I070 lists.
        /// </summary>
        protected void SetOpeningDoorExitLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I073"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.OPEN_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.CLOSE_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Same YES/_2 and NO/_1 list as I068, applied to I078.
        /// </summary>
        protected void SetCheckDoorExitLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I078"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.YES_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.NO_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Same REQUIRED/_1 and Backward/_2 list as I071, applied to I074.
        /// </summary>
        protected void SetTiltLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I074"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.REQUIRED, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.Backward_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Same YES/_2 and NO/_1 list as I068, applied to I089, the last of the twelve lists.
        /// </summary>
        protected void SetCheckTiltLongPart ()
        {
            AssistantParameter Argument = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I089"));

            if (Argument != null)
            {
                List<AssistantParameterValue> ValuesList = new List<AssistantParameterValue>();

                ValuesList.Add(new AssistantParameterValue("", ""));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.YES_TXT, Resources.Resources.STRING_ISO_923_No_I067_2_Alias));
                ValuesList.Add(new AssistantParameterValue(Resources.Resources.NO_TXT, Resources.Resources.STRING_ISO_923_No_I067_1_Alias));

                Argument.ListOfValues = ValuesList;
            }
        }

        /// <summary>
        /// Sets IsChecked across the argument set according to which action argument is present.
        /// The first present argument in the order I069, I070, I067, I074, I071, I072, I073 picks
        /// the branch. Most other arguments then take their checked flag from their own presence,
        /// and IXXX is cleared in every matched branch. For example, with only I074 present, the
        /// I074 branch runs: I074 is checked, I089 is forced on, and IXXX is turned off.
        /// </summary>
        protected void DisplayParameters ()
        {
            // All thirteen lookups use the same prefix match as the setters, so each variable is
            // null when the function has no argument with that prefix.
            AssistantParameter ChuckStateArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I067"));

            AssistantParameter CheckPresencePartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I068"));

            AssistantParameter EjectorStateArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I069"));

            AssistantParameter DoorStateArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I070"));

            AssistantParameter MovingForwardEjectorLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I071"));

            AssistantParameter CheckPositionEjectorLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I077"));

            AssistantParameter MovingForwardExitLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I072"));

            AssistantParameter CheckExitLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I086"));

            AssistantParameter OpeningDoorExitLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I073"));

            AssistantParameter CheckDoorExitLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I078"));

            AssistantParameter TiltLongPartArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I074"));

            AssistantParameter CheckTiltLongPart = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("I089"));

            // IXXX has no choice list of its own; it is only switched off in the matched branches
            // and shown by presence in the fallback branch.
            AssistantParameter AdditionalArg = this.Arguments.FirstOrDefault(a => a.ParameterArg.StartsWith("IXXX"));

            // Both a non-null argument and IsPresent are needed, so a missing argument never
            // selects a branch and the test falls through to the next candidate.
            if ((EjectorStateArg != null) && EjectorStateArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(DoorStateArg);

                this.DisplayArgumentOnlyIfPresent(ChuckStateArg);

                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                this.DisplayArgumentOnlyIfPresent(TiltLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);

                // Every matched branch ends by clearing IXXX.
                AdditionalArg.IsChecked = false;
            }
            else if ((DoorStateArg != null) && DoorStateArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(EjectorStateArg);

                this.DisplayArgumentOnlyIfPresent(ChuckStateArg);

                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                this.DisplayArgumentOnlyIfPresent(TiltLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);

                AdditionalArg.IsChecked = false;
            }
            else if ((ChuckStateArg != null) && ChuckStateArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(EjectorStateArg);

                this.DisplayArgumentOnlyIfPresent(DoorStateArg);

                // When the chuck value's text begins with the _2 alias, I068 is forced on even if
                // it is absent; otherwise I068 follows its own presence like the rest.
                if (Convert.ToString(ChuckStateArg.Value).StartsWith(Resources.Resources.STRING_ISO_923_No_I067_2_Alias))
                    CheckPresencePartArg.IsChecked = true;

                else this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                // Apart from that I068 case, this branch handles the same arguments as the two
                // before it.
                this.DisplayArgumentOnlyIfPresent(TiltLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);

                AdditionalArg.IsChecked = false;
            }
            else if ((TiltLongPartArg != null) && TiltLongPartArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(EjectorStateArg);

                this.DisplayArgumentOnlyIfPresent(DoorStateArg);

                this.DisplayArgumentOnlyIfPresent(ChuckStateArg);

                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);

                // In the I074 branch the paired check I089 is forced on instead of following its
                // presence.
                CheckTiltLongPart.IsChecked = true;
                AdditionalArg.IsChecked = false;
            }
            else if ((MovingForwardEjectorLongPartArg != null) && MovingForwardEjectorLongPartArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(EjectorStateArg);

                this.DisplayArgumentOnlyIfPresent(DoorStateArg);

                this.DisplayArgumentOnlyIfPresent(ChuckStateArg);

                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                this.DisplayArgumentOnlyIfPresent(TiltLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);

                // The I071 branch forces on both itself and its check I077, so neither is passed
                // to the presence helper above.
                CheckPositionEjectorLongPartArg.IsChecked = true;
                MovingForwardEjectorLongPartArg.IsChecked = true;
                AdditionalArg.IsChecked = false;
            }
            else if ((MovingForwardExitLongPartArg != null) && MovingForwardExitLongPartArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(EjectorStateArg);

                this.DisplayArgumentOnlyIfPresent(DoorStateArg);

                this.DisplayArgumentOnlyIfPresent(ChuckStateArg);

                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                this.DisplayArgumentOnlyIfPresent(TiltLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);

                // Same pattern for I072: the argument and its check I086 are both forced on.
                CheckExitLongPartArg.IsChecked = true;
                MovingForwardExitLongPartArg.IsChecked = true;
                AdditionalArg.IsChecked = false;
            }
            else if ((OpeningDoorExitLongPartArg != null) && OpeningDoorExitLongPartArg.IsPresent)
            {
                this.DisplayArgumentOnlyIfPresent(EjectorStateArg);

                this.DisplayArgumentOnlyIfPresent(DoorStateArg);

                this.DisplayArgumentOnlyIfPresent(ChuckStateArg);

                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);

                this.DisplayArgumentOnlyIfPresent(TiltLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);

                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);

                // Same pattern for I073: the argument and its check I078 are both forced on.
                CheckDoorExitLongPartArg.IsChecked = true;
                OpeningDoorExitLongPartArg.IsChecked = true;
                AdditionalArg.IsChecked = false;
            }
            else
            {
                // Reached when none of the seven action arguments is present, so all seven are
                // checked regardless of presence.
                EjectorStateArg.IsChecked = true;
                DoorStateArg.IsChecked = true;
                ChuckStateArg.IsChecked = true;
                MovingForwardEjectorLongPartArg.IsChecked = true;
                TiltLongPartArg.IsChecked = true;
                MovingForwardExitLongPartArg.IsChecked = true;
                OpeningDoorExitLongPartArg.IsChecked = true;

                // The four check arguments, I068, IXXX and I089 follow their own presence in this
                // branch.
                this.DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArg);
                this.DisplayArgumentOnlyIfPresent(CheckExitLongPartArg);
                this.DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArg);
                this.DisplayArgumentOnlyIfPresent(CheckPresencePartArg);
                this.DisplayArgumentOnlyIfPresent(AdditionalArg);
                this.DisplayArgumentOnlyIfPresent(CheckTiltLongPart);
            }
        }

        /// <summary>
        /// Makes an argument's IsChecked equal to its IsPresent, for example a present argument
        /// becomes checked and an absent one unchecked; a null argument is left alone, which lets
        /// callers pass lookups that found nothing.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if ((Argument != null) && Argument.IsPresent)
                Argument.IsChecked = true;

            else if (Argument != null) Argument.IsChecked = false;
        }

        #endregion
    }
}
