/*
 * Builds the choice lists for ten numbered parameters of one function and then decides which of
 * eleven of them Logical marks as having a value. The constructor fills the lists, loads values
 * through the base class and runs DisplayParameters once; SetParameter and RemoveParameter run it
 * again after each change. DisplayParameters checks six parameters in a fixed order (131160,
 * 132138, 132625, 132275, 132389, 132565). The first one found with a value decides how the rest
 * are flagged. If none has a value, the six are all set to true. All state lives in the inherited
 * Parameters collection and is looked up by Id on every call.
 */
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAssistant.Models.Assistants;
using System.Collections.Generic;
namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G923_EvoDECO16_PartManipulatorManagementAssistant : ISOAssistantBase
    {
        #region "Constructors"

        /// <summary>
        /// The order of calls matters. The ten Set methods only replace Values lists, so they can
        /// run in any order among themselves. DisplayParameters comes last, after
        /// LoadParameterValues, so its HasValue checks run on the parameters in their loaded state.
        /// </summary>
        public G923_EvoDECO16_PartManipulatorManagementAssistant(IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor, Obnotec.DNCLib.EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Each Set call does nothing if its Id is absent from Parameters, so a function that
            // lacks some of these parameters still builds without error.
            SetChuckState();
            SetEjectorState();
            SetRecuperatorOfPartState();
            SetMovingForwardEjectorLongPart();
            SetCheckPositionEjectorLongPart();
            SetMovingForwardExitLongPart();
            SetCheckExitLongPart();
            SetOpeningDoorExitLongPart();
            SetCheckDoorExitLongPart();
            SetTiltLongPart();
            // This comes after the choice lists are set and before the first DisplayParameters
            // pass.
            LoadParameterValues(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion

        #region "Accessors"
        /// <summary>
        /// The base result is returned unchanged. DisplayParameters runs even when the base call
        /// returns false, so the flags are recomputed after every attempt.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool result = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return result;
        }

        /// <summary>
        /// This mirrors SetParameter. Removing a value can change which of the six ordered
        /// parameters counts first, so all the flags are recomputed here.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool result = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return result;
        }

        #endregion

        #region "Parameters"

        /// <summary>
        /// Gives parameter 132138 three choices: an empty entry first, then two pairs of resource
        /// Name and resource Value. Any Values list it already had is replaced, not merged.
        /// </summary>
        protected void SetChuckState()
        {
            // FirstOrDefault takes the first parameter with this Id, so if the Id appears twice
            // only that first one gets the list. If the Id is missing it returns null and the
            // method does nothing.
            AssistantParameter currentChuckState = Parameters.FirstOrDefault(c => c.Id == 132138);
            if (currentChuckState != null)
            {
                // The leading entry with an empty Name and Value gives the parameter a blank
                // choice alongside the two real ones.
                currentChuckState.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Open, Value = Resources.AssistantParameterValue_Closed,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Close, Value = Resources.AssistantParameterValue_Opened,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 131160. DisplayParameters checks this same Id first when it picks
        /// the deciding parameter.
        /// </summary>
        protected void SetEjectorState()
        {
            AssistantParameter currentEjectorState = Parameters.FirstOrDefault(c => c.Id == 131160);
            if (currentEjectorState != null)
            {
                currentEjectorState.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Opened, Value = Resources.AssistantParameterValue_Opened,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Closed, Value = Resources.AssistantParameterValue_Closed,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132625, with the same Name and Value pairs in the same order as
        /// 131160.
        /// </summary>
        protected void SetRecuperatorOfPartState()
        {
            AssistantParameter currentRecuperatorOfPartState = Parameters.FirstOrDefault(c => c.Id == 132625);
            if (currentRecuperatorOfPartState != null)
            {
                currentRecuperatorOfPartState.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Opened, Value = Resources.AssistantParameterValue_Opened,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Closed, Value = Resources.AssistantParameterValue_Closed,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132275, with the Closed pair listed before the Opened pair.
        /// </summary>
        protected void SetMovingForwardEjectorLongPart()
        {
            AssistantParameter currentMovingForwardEjectorLongPart = Parameters.FirstOrDefault(c => c.Id == 132275);
            if (currentMovingForwardEjectorLongPart != null)
            {
                currentMovingForwardEjectorLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Closed, Value = Resources.AssistantParameterValue_Closed,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Opened, Value = Resources.AssistantParameterValue_Opened,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132332, pairing the Start and StartPos names with resource Values.
        /// DisplayParameters forces this parameter to true whenever 132275 is the deciding
        /// parameter.
        /// </summary>
        protected void SetCheckPositionEjectorLongPart()
        {
            AssistantParameter currentCheckPositionEjectorLongPart = Parameters.FirstOrDefault(c => c.Id == 132332);
            if (currentCheckPositionEjectorLongPart != null)
            {
                currentCheckPositionEjectorLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Start, Value = Resources.AssistantParameterValue_Opened,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_StartPos, Value = Resources.AssistantParameterValue_Closed,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132389, with the Closed pair first.
        /// </summary>
        protected void SetMovingForwardExitLongPart()
        {
            AssistantParameter currentMovingForwardExitLongPart = Parameters.FirstOrDefault(c => c.Id == 132389);
            if (currentMovingForwardExitLongPart != null)
            {
                currentMovingForwardExitLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Closed, Value = Resources.AssistantParameterValue_Closed,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Opened, Value = Resources.AssistantParameterValue_Opened,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132440. DisplayParameters forces this one to true whenever 132389 is
        /// the deciding parameter.
        /// </summary>
        protected void SetCheckExitLongPart()
        {
            AssistantParameter currentCheckExitLongPart = Parameters.FirstOrDefault(c => c.Id == 132440);
            if (currentCheckExitLongPart != null)
            {
                currentCheckExitLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Start, Value = Resources.AssistantParameterValue_Opened,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_StartPos, Value = Resources.AssistantParameterValue_Closed,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132475, using the Close and OpenDoor names.
        /// </summary>
        protected void SetOpeningDoorExitLongPart()
        {
            AssistantParameter currentOpeningDoorExitLongPart = Parameters.FirstOrDefault(c => c.Id == 132475);
            if (currentOpeningDoorExitLongPart != null)
            {
                currentOpeningDoorExitLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Close, Value = Resources.AssistantParameterValue_Closed,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_OpenDoor, Value = Resources.AssistantParameterValue_Opened,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132522, using the same Start and StartPos pairs as 132332 and
        /// 132440.
        /// </summary>
        protected void SetCheckDoorExitLongPart()
        {
            AssistantParameter currentCheckDoorExitLongPart = Parameters.FirstOrDefault(c => c.Id == 132522);
            if (currentCheckDoorExitLongPart != null)
            {
                currentCheckDoorExitLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Start, Value = Resources.AssistantParameterValue_Opened,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_StartPos, Value = Resources.AssistantParameterValue_Closed,},
                };
            }
        }

        /// <summary>
        /// Same pattern for Id 132565, the last of the six parameters checked in order by
        /// DisplayParameters.
        /// </summary>
        protected void SetTiltLongPart()
        {
            AssistantParameter currentTiltLongPart = Parameters.FirstOrDefault(c => c.Id == 132565);
            if (currentTiltLongPart != null)
            {
                currentTiltLongPart.Values = new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Name = "", Value = "",},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Closed, Value = Resources.AssistantParameterValue_Closed,},
                    new AssistantParameterValue { Name = Resources.AssistantParameterName_Opened, Value = Resources.AssistantParameterValue_Opened,},
                };
            }
        }

        /// <summary>
        /// Recomputes the flags on every call from the current parameter values. It keeps no state
        /// between calls. The local names do not always match the Set methods: the variable for
        /// 131160 is named for the chuck, but SetEjectorState fills that Id. Id 131185 has no Set
        /// method and is only flagged here.
        /// </summary>
        protected void DisplayParameters()
        {
            // Any of these lookups can be null when the Id is absent. Every use below either goes
            // through a null check or passes the parameter to Logical as it stands.
            AssistantParameter CloseChuckArgument = Parameters.FirstOrDefault(c => c.Id == 131160);
            AssistantParameter RecuperatorOfPartArgument = Parameters.FirstOrDefault(c => c.Id == 132625);
            AssistantParameter ChuckStateArgument = Parameters.FirstOrDefault(c => c.Id == 132138);
            AssistantParameter OpeningDoorArgument = Parameters.FirstOrDefault(c => c.Id == 131185);
            AssistantParameter MovingForwardEjectorLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132275);
            AssistantParameter CheckPositionEjectorLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132332);
            AssistantParameter MovingForwardExitLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132389);
            AssistantParameter CheckExitLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132440);
            AssistantParameter OpeningDoorExitLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132475);
            AssistantParameter CheckDoorExitLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132522);
            AssistantParameter TiltLongPartArgument = Parameters.FirstOrDefault(c => c.Id == 132565);
            // Parameter 132590 is set to false at the start of every pass, whatever the other
            // values are.
            Logical.SetHasValue(Parameters.FirstOrDefault(m => m.Id == 132590), false);
            // These two Ids are handled before any branch and appear in none of them, so their
            // flags depend only on their own values and not on the deciding parameter.
            DisplayArgumentOnlyIfPresent(OpeningDoorExitLongPartArgument);
            DisplayArgumentOnlyIfPresent(CheckDoorExitLongPartArgument);
            // This is the first of six checks in priority order, and only the first one that
            // passes takes effect. Example: if 132138 has a value but 131160 does not, this block
            // is skipped. The 132138 block then runs and sends 131160 through
            // DisplayArgumentOnlyIfPresent, which sets it false because it has no value. The block
            // then returns, so 132275 and later Ids are never tested.
            if (CloseChuckArgument != null)
            {
                if (Logical.HasValue(CloseChuckArgument))
                {
                    DisplayArgumentOnlyIfPresent(ChuckStateArgument);
                    DisplayArgumentOnlyIfPresent(RecuperatorOfPartArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(TiltLongPartArgument);
                    // Every branch that returns sets 131185 to true. Only the fallback at the end
                    // makes it depend on its own value.
                    Logical.SetHasValue(OpeningDoorArgument, true);
                    return;
                }
            }
            // The three branches for 132138, 132625 and 131160 treat the others the same way. Each
            // keeps every other parameter only if it has a value, and leaves its own deciding
            // parameter untouched.
            if (ChuckStateArgument != null)
            {
                if (Logical.HasValue(ChuckStateArgument))
                {
                    DisplayArgumentOnlyIfPresent(CloseChuckArgument);
                    DisplayArgumentOnlyIfPresent(RecuperatorOfPartArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(TiltLongPartArgument);
                    Logical.SetHasValue(OpeningDoorArgument, true);
                    return;
                }
            }
            if (RecuperatorOfPartArgument != null)
            {
                if (Logical.HasValue(RecuperatorOfPartArgument))
                {
                    DisplayArgumentOnlyIfPresent(CloseChuckArgument);
                    DisplayArgumentOnlyIfPresent(ChuckStateArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(TiltLongPartArgument);
                    Logical.SetHasValue(OpeningDoorArgument, true);
                    return;
                }
            }
            // This branch differs from the ones above in one step: it forces 132332 to true
            // instead of keeping it only if it has a value.
            if (MovingForwardEjectorLongPartArgument != null)
            {
                if (Logical.HasValue(MovingForwardEjectorLongPartArgument))
                {
                    DisplayArgumentOnlyIfPresent(CloseChuckArgument);
                    DisplayArgumentOnlyIfPresent(RecuperatorOfPartArgument);
                    DisplayArgumentOnlyIfPresent(ChuckStateArgument);
                    // The parameter is forced to true even when it holds no value, because 132275
                    // has a value.
                    Logical.SetHasValue(CheckPositionEjectorLongPartArgument, true);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(TiltLongPartArgument);
                    Logical.SetHasValue(OpeningDoorArgument, true);
                    return;
                }
            }
            // This branch is reached only if 131160, 132138, 132625 and 132275 all lack a value.
            // It forces 132440 in the same way the 132275 branch forces 132332.
            if (MovingForwardExitLongPartArgument != null)
            {
                if (Logical.HasValue(MovingForwardExitLongPartArgument))
                {
                    DisplayArgumentOnlyIfPresent(CloseChuckArgument);
                    DisplayArgumentOnlyIfPresent(RecuperatorOfPartArgument);
                    DisplayArgumentOnlyIfPresent(ChuckStateArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArgument);
                    // 132440 is set true unconditionally here, while 132332 above still depends on
                    // its own value.
                    Logical.SetHasValue(CheckExitLongPartArgument, true);
                    DisplayArgumentOnlyIfPresent(TiltLongPartArgument);
                    Logical.SetHasValue(OpeningDoorArgument, true);
                    return;
                }
            }
            // This is the last priority check. The two Ids 132475 and 132522 stay as the earlier
            // calls left them.
            if (TiltLongPartArgument != null)
            {
                if (Logical.HasValue(TiltLongPartArgument))
                {
                    DisplayArgumentOnlyIfPresent(CloseChuckArgument);
                    DisplayArgumentOnlyIfPresent(RecuperatorOfPartArgument);
                    DisplayArgumentOnlyIfPresent(ChuckStateArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArgument);
                    DisplayArgumentOnlyIfPresent(MovingForwardExitLongPartArgument);
                    DisplayArgumentOnlyIfPresent(CheckExitLongPartArgument);
                    Logical.SetHasValue(OpeningDoorArgument, true);
                    return;
                }
            }
            // The fallback is reached only when none of the six ordered parameters has a value.
            // All six are then set to true, so every one of them stays available to choose.
            Logical.SetHasValue(CloseChuckArgument, true);
            Logical.SetHasValue(RecuperatorOfPartArgument, true);
            Logical.SetHasValue(ChuckStateArgument, true);
            Logical.SetHasValue(MovingForwardEjectorLongPartArgument, true);
            // The two check parameters 132332 and 132440, and 131185 below, are not forced in the
            // fallback. They keep true only if they already have a value.
            DisplayArgumentOnlyIfPresent(CheckPositionEjectorLongPartArgument);
            Logical.SetHasValue(MovingForwardExitLongPartArgument, true);
            DisplayArgumentOnlyIfPresent(CheckExitLongPartArgument);
            Logical.SetHasValue(TiltLongPartArgument, true);
            // Unlike in the branches above, 131185 here depends on its own value.
            DisplayArgumentOnlyIfPresent(OpeningDoorArgument);
        }

        /// <summary>
        /// Sets the flag to true when the parameter is non-null and Logical.HasValue reports a
        /// value. In every other case it sets the flag to false. A null parameter skips the checks
        /// and is passed to SetHasValue with false as it stands.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                // The early return keeps control away from the false call below, so a parameter
                // with a value is never cleared in the same call.
                if (Logical.HasValue(Argument))
                {
                    Logical.SetHasValue(Argument, true);
                    return;
                }
            }
            // Both a null parameter and one without a value end up here.
            Logical.SetHasValue(Argument, false);
        }


        #endregion
    }
}
