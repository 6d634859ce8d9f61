/*
 * Gives each of nine "$" parameters of the base class's shared Parameters collection a three-entry
 * value list, then decides which parameters the assistant shows. Each list has a blank entry
 * followed by two entries whose codes and descriptions are localized text ids. After the value
 * lists are built, the constructor lets the base class determine values from the function and
 * program editor, then runs DisplayParameters. DisplayParameters reads each parameter's
 * ValueDeterminationDone flag, so it is also rerun after every SetParameter and RemoveParameter
 * call. Visibility therefore follows each edit.
 */
using ISOTextEditor;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    /// <summary>
    /// Assistant whose behaviour lives entirely in the constructor and the two overrides; every
    /// other method reads or writes the inherited Parameters collection.
    /// </summary>
    public class G923_EvoDECO10_PartManipulatorManagementAssistant : ISOAssistantBase
    {
        #region Constructor
        /// <summary>
        /// The order matters: the value lists are assigned first, then DetermineParametersValues,
        /// then DisplayParameters, which depends on the flags read after determination.
        /// </summary>
        public G923_EvoDECO10_PartManipulatorManagementAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // Each Set method touches only its own parameter code and does nothing when that code
            // is not in Parameters, so calling them in any order gives the same lists.
            SetChuckState();
            SetArmManipulatorPivotingState();
            SetArmManipulatorState();
            SetMovingForwardEjectorLongPart();
            SetCheckPositionEjectorLongPart();
            SetMovingForwardExitLongPart();
            SetCheckExitLongPart();
            SetOpeningDoorExitLongPart();
            SetCheckDoorExitLongPart();
            SetTiltLongPart();
            // Runs after all value lists exist, so determination sees the lists assigned above.
            DetermineParametersValues(_Function, _ProgramEditor);
            // Sets the initial visibility from whatever values determination found.
            DisplayParameters();
        }
        #endregion

        #region SetParameter
        /// <summary>
        /// Delegates to the base class and returns its result unchanged, but always refreshes
        /// visibility, even when the base reports failure.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var result = base.SetParameter(_Parameter, _Value);
            // Setting one argument can change which branch DisplayParameters takes, for example
            // giving "$72" a value hides every other undetermined argument.
            DisplayParameters();
            return result;
        }
        #endregion

        #region RemoveParameter
        /// <summary>
        /// Mirror of SetParameter: after removal a parameter may no longer count as determined, so
        /// visibility is recomputed and may fall back to the show-everything case.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var result = base.RemoveParameter(_Parameter);
            // Recomputed after every removal, whatever the base result.
            DisplayParameters();
            return result;
        }
        #endregion

        #region Setting of the parameters values
        /// <summary>
        /// Builds the list for "$60"; the whole Values list is replaced, not appended to, so
        /// calling it twice leaves three entries, not six.
        /// </summary>
        protected void SetChuckState()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$60"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                // Blank first entry lets the list offer an empty selection before the two real
                // choices.
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5433 = new AssistantParameterValue();
                // Both code and description come from localized text, so the code stored for this
                // choice depends on the active language texts.
                Value5433.Code = Localization.Texts.GetText(5433);
                Value5433.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5433);

                var Value5431 = new AssistantParameterValue();
                Value5431.Code = Localization.Texts.GetText(5431);
                Value5431.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5431);

                // Assigned only after all three entries are added, so the parameter never holds a
                // partly built list.
                Argument.Values = Values;
            }
        }

        /// <summary>
        /// "$72" uses the same codes 5434/5435 with descriptions 5418/5416 as "$70", "$74", "$78"
        /// and "$82".
        /// </summary>
        protected void SetArmManipulatorPivotingState()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$72"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5434 = new AssistantParameterValue();
                Value5434.Code = Localization.Texts.GetText(5434);
                Value5434.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5434);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5435);
                Value5253.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5253);

                // Replaces any list the parameter already had.
                Argument.Values = Values;
            }
        }

        /// <summary>
        /// Same three entries as "$72", applied to "$70".
        /// </summary>
        protected void SetArmManipulatorState()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$70"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5434 = new AssistantParameterValue();
                Value5434.Code = Localization.Texts.GetText(5434);
                Value5434.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5434);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5435);
                Value5253.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// Same three entries as "$72", applied to "$74".
        /// </summary>
        protected void SetMovingForwardEjectorLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$74"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5434 = new AssistantParameterValue();
                Value5434.Code = Localization.Texts.GetText(5434);
                Value5434.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5434);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5435);
                Value5253.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// "$76" uses codes 5436/5437, and its descriptions come in the opposite order, 5416 then
        /// 5418; "$79" and "$81" repeat this list.
        /// </summary>
        protected void SetCheckPositionEjectorLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$76"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5436 = new AssistantParameterValue();
                Value5436.Code = Localization.Texts.GetText(5436);
                Value5436.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5436);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5437);
                Value5253.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// Same three entries as "$72", applied to "$78".
        /// </summary>
        protected void SetMovingForwardExitLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$78"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5434 = new AssistantParameterValue();
                Value5434.Code = Localization.Texts.GetText(5434);
                Value5434.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5434);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5435);
                Value5253.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// Same three entries as "$76", applied to "$79".
        /// </summary>
        protected void SetCheckExitLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$79"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5436 = new AssistantParameterValue();
                Value5436.Code = Localization.Texts.GetText(5436);
                Value5436.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5436);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5437);
                Value5253.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// "$80" pairs code 5431 with description 5418 and code 5697 with 5416, a set used by no
        /// other parameter here.
        /// </summary>
        protected void SetOpeningDoorExitLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$80"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5431 = new AssistantParameterValue();
                Value5431.Code = Localization.Texts.GetText(5431);
                Value5431.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5431);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5697);
                Value5253.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// Same three entries as "$76", applied to "$81".
        /// </summary>
        protected void SetCheckDoorExitLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$81"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5436 = new AssistantParameterValue();
                Value5436.Code = Localization.Texts.GetText(5436);
                Value5436.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5436);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5437);
                Value5253.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }

        /// <summary>
        /// Same three entries as "$72", applied to "$82".
        /// </summary>
        protected void SetTiltLongPart()
        {
            var Argument = Parameters.FirstOrDefault(P => P.Code.Equals("$82"));

            if (Argument != null)
            {
                var Values = new List<AssistantParameterValue>();
                var Value = new AssistantParameterValue();
                Value.Code = "";
                Value.Description = "";
                Values.Add(Value);

                var Value5434 = new AssistantParameterValue();
                Value5434.Code = Localization.Texts.GetText(5434);
                Value5434.Description = Localization.Texts.GetText(5418);
                Values.Add(Value5434);

                var Value5253 = new AssistantParameterValue();
                Value5253.Code = Localization.Texts.GetText(5435);
                Value5253.Description = Localization.Texts.GetText(5416);
                Values.Add(Value5253);

                Argument.Values = Values;
            }
        }
        #endregion

        #region Manage parameters displaying
        /// <summary>
        /// Checks "$72", "$70", "$60", "$74", "$78", "$82" in that order, and the first one with a
        /// determined value picks the branch. In that branch the others are shown only if
        /// determined and "MST" is hidden. Example: with "$70" and "$74" both determined, the "$70"
        /// branch runs; "$74" stays visible because it is determined, while an empty "$76" is
        /// hidden.
        /// </summary>
        protected void DisplayParameters()
        {
            // Lookups may return null; most uses go through DisplayArgumentOnlyIfPresent, which
            // ignores null, but direct assignments below need the parameter to exist.
            var Argument72 = Parameters.FirstOrDefault(P => P.Code.Equals("$72"));
            var Argument70 = Parameters.FirstOrDefault(P => P.Code.Equals("$70"));
            var Argument60 = Parameters.FirstOrDefault(P => P.Code.Equals("$60"));
            var ShiftEjector = Parameters.FirstOrDefault(P => P.Code.Equals("MST"));
            var Argument74 = Parameters.FirstOrDefault(P => P.Code.Equals("$74"));
            var Argument76 = Parameters.FirstOrDefault(P => P.Code.Equals("$76"));
            var Argument78 = Parameters.FirstOrDefault(P => P.Code.Equals("$78"));
            var Argument79 = Parameters.FirstOrDefault(P => P.Code.Equals("$79"));
            var Argument80 = Parameters.FirstOrDefault(P => P.Code.Equals("$80"));
            var Argument81 = Parameters.FirstOrDefault(P => P.Code.Equals("$81"));
            var Argument82 = Parameters.FirstOrDefault(P => P.Code.Equals("$82"));

            // Every call needs an "RSA" parameter in Parameters, since the result of the lookup is
            // dereferenced directly; it is always hidden.
            Parameters.FirstOrDefault(P => P.Code.Equals("RSA")).DisplayArgument = false;
            // "$80" and "$81" are set the same way in every branch: shown only when they hold a
            // determined value.
            DisplayArgumentOnlyIfPresent(Argument80);
            DisplayArgumentOnlyIfPresent(Argument81);

            // Highest priority: a determined "$72" overrides every later check.
            if (Argument72 != null && Argument72.ValueDeterminationDone)
            {
                DisplayArgumentOnlyIfPresent(Argument70);
                DisplayArgumentOnlyIfPresent(Argument60);
                DisplayArgumentOnlyIfPresent(Argument74);
                DisplayArgumentOnlyIfPresent(Argument76);
                DisplayArgumentOnlyIfPresent(Argument78);
                DisplayArgumentOnlyIfPresent(Argument79);
                DisplayArgumentOnlyIfPresent(Argument82);
                // "MST" is hidden in every branch except the final fallback, and must exist
                // because it is dereferenced directly.
                ShiftEjector.DisplayArgument = false;
                return;
            }

            // Reached only when "$72" is absent or undetermined.
            if (Argument70 != null && Argument70.ValueDeterminationDone)
            {
                DisplayArgumentOnlyIfPresent(Argument72);
                DisplayArgumentOnlyIfPresent(Argument60);
                DisplayArgumentOnlyIfPresent(Argument74);
                DisplayArgumentOnlyIfPresent(Argument76);
                DisplayArgumentOnlyIfPresent(Argument78);
                DisplayArgumentOnlyIfPresent(Argument79);
                DisplayArgumentOnlyIfPresent(Argument82);
                ShiftEjector.DisplayArgument = false;
                return;
            }

            // Reached only when neither "$72" nor "$70" is determined.
            if (Argument60 != null && Argument60.ValueDeterminationDone)
            {
                DisplayArgumentOnlyIfPresent(Argument72);
                DisplayArgumentOnlyIfPresent(Argument70);
                DisplayArgumentOnlyIfPresent(Argument74);
                DisplayArgumentOnlyIfPresent(Argument76);
                DisplayArgumentOnlyIfPresent(Argument78);
                DisplayArgumentOnlyIfPresent(Argument79);
                DisplayArgumentOnlyIfPresent(Argument82);
                ShiftEjector.DisplayArgument = false;
                return;
            }

            //If long part ejector then display only long part management arguments
            if (Argument74 != null && Argument74.ValueDeterminationDone)
            {
                DisplayArgumentOnlyIfPresent(Argument72);
                DisplayArgumentOnlyIfPresent(Argument70);
                DisplayArgumentOnlyIfPresent(Argument60);
                // "$76" is forced visible here even when empty, so once "$74" has a value the user
                // can fill "$76"; this requires "$76" to exist.
                Argument76.DisplayArgument = true;
                DisplayArgumentOnlyIfPresent(Argument78);
                DisplayArgumentOnlyIfPresent(Argument79);
                DisplayArgumentOnlyIfPresent(Argument82);
                ShiftEjector.DisplayArgument = false;
                return;
            }

            //If long part exit then display only long part management arguments
            if (Argument78 != null && Argument78.ValueDeterminationDone)
            {
                DisplayArgumentOnlyIfPresent(Argument72);
                DisplayArgumentOnlyIfPresent(Argument70);
                DisplayArgumentOnlyIfPresent(Argument60);
                DisplayArgumentOnlyIfPresent(Argument74);
                DisplayArgumentOnlyIfPresent(Argument76);
                // "$79" is forced visible, even when empty, once "$78" has a value; this requires
                // "$79" to exist.
                Argument79.DisplayArgument = true;
                DisplayArgumentOnlyIfPresent(Argument82);
                ShiftEjector.DisplayArgument = false;
                return;
            }

            // Last branch: only "$82" among the branch parameters is determined.
            if (Argument82 != null && Argument82.ValueDeterminationDone)
            {
                DisplayArgumentOnlyIfPresent(Argument72);
                DisplayArgumentOnlyIfPresent(Argument70);
                DisplayArgumentOnlyIfPresent(Argument60);
                DisplayArgumentOnlyIfPresent(Argument74);
                DisplayArgumentOnlyIfPresent(Argument76);
                DisplayArgumentOnlyIfPresent(Argument78);
                DisplayArgumentOnlyIfPresent(Argument79);
                ShiftEjector.DisplayArgument = false;
                return;
            }

            // Fallback when no branch parameter has a value: the six branch parameters are shown
            // unconditionally and must all exist. "$76", "$79" and "MST" still appear only if
            // determined.
            Argument72.DisplayArgument = true;
            Argument70.DisplayArgument = true;
            Argument60.DisplayArgument = true;
            Argument74.DisplayArgument = true;
            // "$76" can still be determined here without "$74", in which case it shows.
            DisplayArgumentOnlyIfPresent(Argument76);
            Argument78.DisplayArgument = true;
            DisplayArgumentOnlyIfPresent(Argument79);
            Argument82.DisplayArgument = true;
            // Only in this fallback can "MST" become visible, and then only when it holds a
            // determined value.
            DisplayArgumentOnlyIfPresent(ShiftEjector);
        }

        /// <summary>
        /// Sets visibility equal to ValueDeterminationDone: a determined argument is shown, an
        /// undetermined one hidden. A null argument is left untouched, which is why missing
        /// parameter codes cause no error through this path.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if(Argument.ValueDeterminationDone)
                {
                    Argument.DisplayArgument = true;
                    return;
                }

                // Reached only for a present but undetermined argument, so any earlier visible
                // state is cleared.
                Argument.DisplayArgument = false;
            }
        }
        #endregion
    }
}
