/*
 * Drives an assistant for one ISO program function: it attaches fixed option lists to six axis
 * parameters (X, Y, Z, A, B, C) and three switch parameters, loads the current values, and keeps
 * parameter visibility in step with what is filled in. Every parameter is found in the inherited
 * Parameters collection by an exact match on its Description text, so a parameter whose
 * description differs is skipped by the option setters. Visibility is recomputed by
 * DisplayParameters after construction and again after each set or remove through this class. That
 * way only one axis can be chosen at a time, and the brake, torque and distance-error parameters
 * appear only once an axis has a value.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using ISOTextEditor;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant whose visible parameters depend on which single axis is chosen and on the values
    /// of three switch parameters that depend on that choice.
    /// </summary>
    public class G907_PP_SwissDECOManagementAxisAssistant : ISOAssistantBase
    {
        #region Constructor

        /// <summary>
        /// The order of calls matters. Option lists are attached first, values are then loaded from
        /// the function and program editor, and DisplayParameters runs last so that visibility
        /// reflects the loaded values rather than an empty form.
        /// </summary>
        public G907_PP_SwissDECOManagementAxisAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetXAxis();
            SetYAxis();
            SetZAxis();
            SetAAxis();
            SetBAxis();
            SetCAxis();
            SetActiveBrakeLocking();
            SetActiveLimitationTorque();
            SetActiveCheckDistanceErrorState();
            LoadParameterValues(_Function, _ProgramEditor);
            DisplayParameters();
        }

        #endregion

        #region Method(s)

        /// <summary>
        /// Delegates storage to the base class, then always recomputes visibility, even when the
        /// base reports failure, so the form matches whatever state the base left. The base result
        /// is passed back unchanged.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            bool isSetParameterOk = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return isSetParameterOk;
        }

        /// <summary>
        /// Mirrors SetParameter. Clearing a value can reveal parameters again, for example removing
        /// the only axis value makes all six axes visible and hides the dependent ones, so
        /// visibility is recomputed before the base result is returned.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool isRemoveParameterOk = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return isRemoveParameterOk;
        }

        /// <summary>
        /// Offers four choices for X: an empty entry, a negative move, a positive move and a stop.
        /// Each shown text is paired with a settings value in ValueNeededToTriggerValueRelatedLoad.
        /// If no parameter is described as "[X]", nothing is added.
        /// </summary>
        protected void SetXAxis()
        {
            AssistantParameter XAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[X]");
            if (XAxis_Parameter != null)
            {
                // The empty first entry pairs an empty value with an empty trigger, which gives
                // the user a way to leave the axis unset.
                AddPossibleParameterValues(XAxis_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_NegativeAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_PositiveAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.positive_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_StopAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.activated }
                });
            }
        }

        /// <summary>
        /// Same four choices as X (empty, negative, positive, stop), applied to the parameter
        /// described as "[Y]".
        /// </summary>
        protected void SetYAxis()
        {
            AssistantParameter YAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Y]");
            if (YAxis_Parameter != null)
            {
                AddPossibleParameterValues(YAxis_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_NegativeAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_PositiveAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.positive_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_StopAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.activated }
                });
            }
        }

        /// <summary>
        /// Same four choices as X, applied to the parameter described as "[Z]".
        /// </summary>
        protected void SetZAxis()
        {
            AssistantParameter ZAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Z]");
            if (ZAxis_Parameter != null)
            {
                AddPossibleParameterValues(ZAxis_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_NegativeAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_PositiveAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.positive_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_StopAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.activated }
                });
            }
        }

        /// <summary>
        /// The A axis offers only the empty entry and a positive move; no negative or stop choice
        /// is listed for it.
        /// </summary>
        protected void SetAAxis()
        {
            AssistantParameter AAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[A]");
            if (AAxis_Parameter != null)
            {
                AddPossibleParameterValues(AAxis_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_PositiveAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.positive_value }
                });
            }
        }

        /// <summary>
        /// Like A, the B axis offers only empty or positive. The positive choice matters:
        /// DisplayParameters shows the brake locking parameter only when B's value equals the
        /// positive settings value.
        /// </summary>
        protected void SetBAxis()
        {
            AssistantParameter BAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[B]");
            if (BAxis_Parameter != null)
            {
                AddPossibleParameterValues(BAxis_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_PositiveAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.positive_value }
                });
            }
        }

        /// <summary>
        /// The C axis offers empty, negative and stop but no positive move, unlike X, Y and Z.
        /// </summary>
        protected void SetCAxis()
        {
            AssistantParameter CAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[C]");
            if (CAxis_Parameter != null)
            {
                AddPossibleParameterValues(CAxis_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_NegativeAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_StopAxisMove, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.activated }
                });
            }
        }

        /// <summary>
        /// Recomputes which parameters are shown, in two stages. First, the axes act as a single
        /// choice. Second, the dependent parameters are shown or hidden based on the axis and
        /// switch values. It must run after any value change to keep the form consistent.
        /// </summary>
        protected void DisplayParameters()
        {
            // All eleven lookups use exact description strings. The odd descriptions for the
            // torque value and distance-error value parameters must match the parameter
            // definitions character for character, or the lookup yields null.
            AssistantParameter XAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[X]");
            AssistantParameter YAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Y]");
            AssistantParameter ZAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Z]");
            AssistantParameter AAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[A]");
            AssistantParameter BAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[B]");
            AssistantParameter CAxis_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[C]");
            AssistantParameter ActiveBrakeLocking_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Active Brake Locking]");
            AssistantParameter LimitationTorqueValue_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[V.m.f.g.]");
            AssistantParameter ActiveLimitationTorque_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Active Limitation Torque]");
            AssistantParameter CheckDistanceErrorValue_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[V.*.S.jSp.DEF.F.f.r.]");
            AssistantParameter ActiveCheckDistanceErrorState_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Active V.Check.Distance.Error.State]");

            // Axes are checked in the fixed order X, Y, Z, A, B, C, and the first present axis
            // with a value wins; every other axis is hidden. For example, if both X and B hold
            // values, the X branch runs, B is hidden, and later branches are never tested.
            if (XAxis_Parameter != null
                && XAxis_Parameter.HasValue)
            {
                HideParameter(YAxis_Parameter);
                HideParameter(ZAxis_Parameter);
                HideParameter(AAxis_Parameter);
                HideParameter(BAxis_Parameter);
                HideParameter(CAxis_Parameter);
            }
            else if (YAxis_Parameter != null
                     && YAxis_Parameter.HasValue)
            {
                HideParameter(XAxis_Parameter);
                HideParameter(ZAxis_Parameter);
                HideParameter(AAxis_Parameter);
                HideParameter(BAxis_Parameter);
                HideParameter(CAxis_Parameter);
            }
            else if (ZAxis_Parameter != null
                     && ZAxis_Parameter.HasValue)
            {
                HideParameter(XAxis_Parameter);
                HideParameter(YAxis_Parameter);
                HideParameter(AAxis_Parameter);
                HideParameter(BAxis_Parameter);
                HideParameter(CAxis_Parameter);
            }
            else if (AAxis_Parameter != null
                     && AAxis_Parameter.HasValue)
            {
                HideParameter(XAxis_Parameter);
                HideParameter(YAxis_Parameter);
                HideParameter(ZAxis_Parameter);
                HideParameter(BAxis_Parameter);
                HideParameter(CAxis_Parameter);
            }
            else if (BAxis_Parameter != null
                     && BAxis_Parameter.HasValue)
            {
                HideParameter(XAxis_Parameter);
                HideParameter(YAxis_Parameter);
                HideParameter(ZAxis_Parameter);
                HideParameter(AAxis_Parameter);
                HideParameter(CAxis_Parameter);
            }
            else if (CAxis_Parameter != null
                     && CAxis_Parameter.HasValue)
            {
                HideParameter(XAxis_Parameter);
                HideParameter(YAxis_Parameter);
                HideParameter(ZAxis_Parameter);
                HideParameter(AAxis_Parameter);
                HideParameter(BAxis_Parameter);
            }
            else
            {
                XAxis_Parameter.IsVisible = true;
                YAxis_Parameter.IsVisible = true;
                ZAxis_Parameter.IsVisible = true;
                AAxis_Parameter.IsVisible = true;
                BAxis_Parameter.IsVisible = true;
                CAxis_Parameter.IsVisible = true;
            }

            // The dependent parameters are considered only when at least one axis has a value;
            // otherwise the code falls through to the final block, which hides all five of them.
            if ((XAxis_Parameter != null && XAxis_Parameter.HasValue)
                || (YAxis_Parameter != null && YAxis_Parameter.HasValue)
                || (ZAxis_Parameter != null && ZAxis_Parameter.HasValue)
                || (AAxis_Parameter != null && AAxis_Parameter.HasValue)
                || (BAxis_Parameter != null && BAxis_Parameter.HasValue)
                || (CAxis_Parameter != null && CAxis_Parameter.HasValue))
            {
                // Brake locking is offered only when B's value string equals the positive settings
                // value. With any other axis selected, it is hidden.
                if (BAxis_Parameter.Value.ToString() == Localization.Settings.Resources.positive_value)
                {
                    ActiveBrakeLocking_Parameter.IsVisible = true;
                }
                else
                {
                    HideParameter(ActiveBrakeLocking_Parameter);
                }

                // A brake-locking value equal to the negative settings value hides all four torque
                // and distance parameters. Any other value, or no value at all, shows all four
                // before the finer checks below narrow them down.
                if (ActiveBrakeLocking_Parameter != null
                    && ActiveBrakeLocking_Parameter.HasValue)
                {
                    if (ActiveBrakeLocking_Parameter.Value.ToString() == Localization.Settings.Resources.negative_value)
                    {
                        HideParameter(LimitationTorqueValue_Parameter);
                        HideParameter(ActiveLimitationTorque_Parameter);
                        HideParameter(CheckDistanceErrorValue_Parameter);
                        HideParameter(ActiveCheckDistanceErrorState_Parameter);
                    }
                    else
                    {
                        LimitationTorqueValue_Parameter.IsVisible = true;
                        ActiveLimitationTorque_Parameter.IsVisible = true;
                        CheckDistanceErrorValue_Parameter.IsVisible = true;
                        ActiveCheckDistanceErrorState_Parameter.IsVisible = true;
                    }
                }
                else
                {
                    LimitationTorqueValue_Parameter.IsVisible = true;
                    ActiveLimitationTorque_Parameter.IsVisible = true;
                    CheckDistanceErrorValue_Parameter.IsVisible = true;
                    ActiveCheckDistanceErrorState_Parameter.IsVisible = true;
                }

                // This check runs after the blanket show above and overrides it. The torque value
                // stays visible only when the active limitation torque switch has a value that is
                // not the deactivated settings value. An unset switch therefore hides the value
                // field.
                if (ActiveLimitationTorque_Parameter != null
                    && ActiveLimitationTorque_Parameter.HasValue
                    && ActiveLimitationTorque_Parameter.Value.ToString() != Localization.Settings.Resources.deactivated)
                {
                    LimitationTorqueValue_Parameter.IsVisible = true;
                }
                else
                {
                    HideParameter(LimitationTorqueValue_Parameter);
                }

                // Same narrowing for the distance-error value, driven by the active
                // check-distance-error-state switch. Worked case: B is positive and all switches
                // are unset. Brake locking is shown, the four parameters are shown, then both
                // value fields are hidden, which leaves brake locking and the two switches
                // visible.
                if (ActiveCheckDistanceErrorState_Parameter != null
                    && ActiveCheckDistanceErrorState_Parameter.HasValue
                    && ActiveCheckDistanceErrorState_Parameter.Value.ToString() != Localization.Settings.Resources.deactivated)
                {
                    CheckDistanceErrorValue_Parameter.IsVisible = true;
                }
                else
                {
                    HideParameter(CheckDistanceErrorValue_Parameter);
                }
                // Returning here prevents the final block from hiding the dependent parameters
                // that were just made visible.
                return;
            }

            // Reached only when no axis has a value, so every parameter that depends on an axis
            // choice is hidden.
            HideParameter(ActiveBrakeLocking_Parameter);
            HideParameter(ActiveLimitationTorque_Parameter);
            HideParameter(ActiveCheckDistanceErrorState_Parameter);
            HideParameter(LimitationTorqueValue_Parameter);
            HideParameter(CheckDistanceErrorValue_Parameter);
        }

        /// <summary>
        /// Gives brake locking three choices: empty, one paired with the negative settings value,
        /// and one paired with the deactivated settings value. DisplayParameters compares brake
        /// locking against the negative settings value when it decides to hide the four torque and
        /// distance parameters.
        /// </summary>
        protected void SetActiveBrakeLocking()
        {
            AssistantParameter ActiveBrakeLocking_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Active Brake Locking]");

            if (ActiveBrakeLocking_Parameter != null)
            {
                AddPossibleParameterValues(ActiveBrakeLocking_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_AddSpindleCrashChecking, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_AddMotoBrakeLock, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.deactivated }
                });
            }
        }

        /// <summary>
        /// Same three choices as brake locking. DisplayParameters shows the torque value only when
        /// this switch holds a value other than the deactivated settings value.
        /// </summary>
        protected void SetActiveLimitationTorque()
        {
            AssistantParameter ActiveLimitationTorque_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Active Limitation Torque]");

            if (ActiveLimitationTorque_Parameter != null)
            {
                AddPossibleParameterValues(ActiveLimitationTorque_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_AddSpindleCrashChecking, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_AddMotoBrakeLock, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.deactivated }
                });
            }
        }

        /// <summary>
        /// Same three choices again. This switch controls the distance-error value in the same way
        /// that the limitation torque switch controls the torque value.
        /// </summary>
        protected void SetActiveCheckDistanceErrorState()
        {
            AssistantParameter ActiveCheckDistanceErrorState_Parameter = Parameters.FirstOrDefault(Parameter => Parameter.Description == "[Active V.Check.Distance.Error.State]");

            if (ActiveCheckDistanceErrorState_Parameter != null)
            {
                AddPossibleParameterValues(ActiveCheckDistanceErrorState_Parameter, new List<AssistantParameterValue>
                {
                    new AssistantParameterValue { Value = "", ValueNeededToTriggerValueRelatedLoad = "" },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_AddSpindleCrashChecking, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.negative_value },
                    new AssistantParameterValue { Value = Localization.Resources.UCG_Assistant_AddMotoBrakeLock, ValueNeededToTriggerValueRelatedLoad = Localization.Settings.Resources.deactivated }
                });
            }
        }

        /// <summary>
        /// Passes true to DisplayParameter only when the argument exists and has a value. A null
        /// argument or an argument without a value both lead to DisplayParameter being called with
        /// false.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null 
                    && Argument.HasValue)
            {
                DisplayParameter(Argument, true);
            }
            else
            {
                DisplayParameter(Argument, false);
            }
        }
        
        #endregion
    }
}
