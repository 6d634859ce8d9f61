/*
 * Drives the assistant for the G954 function, keeping the choice lists and visibility of its
 * arguments in step with the user's edits. The constructor localizes the parameters, sets the E1
 * and E2 positions, initializes the axes, then fills the D choices. Every SetParameter or
 * RemoveParameter call goes through the base class and then rebuilds the D list. Each Set method
 * replaces one argument's Values with an empty entry plus two coded options. DisplayParameters
 * turns dependent arguments on or off through IsValueSet, which reads a value as a boolean or as a
 * non-empty choice.
 */
using ISOTextEditor;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.Language;
using Obnotec.ISIS.Resources.Local;
using Obnotec.TISIS.ISOAssistant.Views;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G954_ExternalThreadWhirlingAssistant : ISOAssistantBase
    {
        public G954_ExternalThreadWhirlingAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            LocalizeParameters();
            SetAJustablePositionE1();
            SetAdjustablePositionE2();
            InitializeAxis(_Function, _ProgramEditor);
            SetDirection();
        }
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The base result is returned unchanged. SetDirection runs whether or not the base
            // call succeeded, rebuilding the D list with new objects each time.
            bool Result = base.SetParameter(_Parameter, _Value);
            SetDirection();
            return Result;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            bool Result = base.RemoveParameter(_Parameter);
            SetDirection();
            return Result;
        }
        #region Private methodes

        protected void SetDirection()
        {
            // If there is no D argument, nothing changes. The first entry has an empty Value, so
            // selecting it counts as unset in IsValueSet. The entry whose Value is 2 shows the
            // G954_D3 text.
            AssistantParameter modeParameter = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "D") == 0);
            if (modeParameter != null)
            {
                AssistantParameter parameter = modeParameter;
                List<AssistantParameterValue> feedModes = new List<AssistantParameterValue>();

                AssistantParameterValue D2 = new AssistantParameterValue();
                D2.Display = "";
                D2.Value = "";
                feedModes.Add(D2);

                AssistantParameterValue D1 = new AssistantParameterValue();
                D1.Display = LanguageService.Resources.G954_D1;
                D1.Value = "1";
                feedModes.Add(D1);

                AssistantParameterValue D3 = new AssistantParameterValue();
                D3.Display = LanguageService.Resources.G954_D3;
                D3.Value = "2";
                feedModes.Add(D3);

                modeParameter.Values = feedModes;
            }
            return;
        }

        protected void SetWithdrawalType()
        {
            // R1 follows the same pattern: an empty entry, then 1 and 2 with localized text.
            // Because R1 gates E2 in DisplayParameters, picking the empty entry turns E2 off.
            AssistantParameter R1 = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "R1") == 0);
            if (R1 != null)
            {
                AssistantParameter parameter = R1;
                List<AssistantParameterValue> feedModes = new List<AssistantParameterValue>();

                AssistantParameterValue Tool = new AssistantParameterValue();
                Tool.Display = "";
                Tool.Value = "";
                feedModes.Add(Tool);

                AssistantParameterValue toolR1 = new AssistantParameterValue();
                toolR1.Display = LanguageService.Resources.G954_toolR1;
                toolR1.Value = "1";
                feedModes.Add(toolR1);

                AssistantParameterValue workpiece = new AssistantParameterValue();
                workpiece.Display = LanguageService.Resources.G954_workpiece;
                workpiece.Value = "2";
                feedModes.Add(workpiece);

                R1.Values = feedModes;
            }
            return;
        }

        protected void SetStopSpindle()
        {
            // For S, the empty entry is followed by 1 with localized text and by 2 with the fixed
            // text S2.
            AssistantParameter modeParameter = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "S") == 0);
            if (modeParameter != null)
            {
                AssistantParameter parameter = modeParameter;
                List<AssistantParameterValue> feedModes = new List<AssistantParameterValue>();

                AssistantParameterValue _null = new AssistantParameterValue();
                _null.Display = "";
                _null.Value = "";
                feedModes.Add(_null);

                AssistantParameterValue yes = new AssistantParameterValue();
                yes.Display = LanguageService.Resources.G954_ArretBroche;
                yes.Value = "1";
                feedModes.Add(yes);

                AssistantParameterValue option2 = new AssistantParameterValue();
                option2.Display = "S2";
                option2.Value = "2";
                feedModes.Add(option2);

                modeParameter.Values = feedModes;
            }
            return;
        }
        /// <summary>
        /// Shows or hides the dependent parameters. The AS Value must parse as a boolean; the other
        /// Values may also be choice values, which count as on when not empty.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter parameterE1 = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "E1") == 0);
            AssistantParameter E2 = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "E2") == 0);
            AssistantParameter AS = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "AS") == 0);
            AssistantParameter Sr = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "Sr") == 0);
            AssistantParameter D = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "D") == 0);
            AssistantParameter R1 = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "R1") == 0);
            AssistantParameter S = Parameters.FirstOrDefault(parameter => string.Compare(parameter.Argument, "S") == 0);

            // If AS is missing, E1 is left untouched. When AS is present, E1 is shown only if AS
            // is true and E1's own value is set; otherwise it is forced off.
            if (AS != null)
            {
                // bool.Parse accepts True or False in any letter case and throws on anything else,
                // including a choice code such as 1.
                if (bool.Parse(AS.Value))
                {
                    DisplayArgumentOnlyIfPresent(parameterE1);
                }
                else
                {
                    // This call goes through the override above, so the D choices are rebuilt as a
                    // side effect of each visibility change made here.
                    SetParameter(parameterE1, false);
                }
            }
            // E2 follows R1 the same way, but through IsValueSet. An R1 value of 2 is not a
            // boolean but is non-empty, so it shows E2 when E2 itself is set. An empty or false R1
            // turns E2 off.
            if (R1 != null)
            {
                if (IsValueSet(R1.Value))
                {
                    DisplayArgumentOnlyIfPresent(E2);
                }
                else
                {
                    SetParameter(E2, false);
                }

            }
            // These four arguments depend only on their own values, not on any other argument.
            DisplayArgumentOnlyIfPresent(Sr);
            DisplayArgumentOnlyIfPresent(D);
            DisplayArgumentOnlyIfPresent(R1);
            DisplayArgumentOnlyIfPresent(S);
        }

        /// <summary>
        /// Turns an argument on when its Value parses as true or is a non-empty choice value, and
        /// off otherwise, including when the argument is null.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null && IsValueSet(Argument.Value))
            {
                SetParameter(Argument, true);
            }
            else
            {
                SetParameter(Argument, false);
            }
        }

        /// <summary>
        /// Worked cases: a null choice gives a null string, TryParse fails, and the result is
        /// false. "TRUE" parses to true and "false" gives false. "1" fails to parse but is
        /// non-empty, so the result is true. "" gives false.
        /// </summary>
        private static bool IsValueSet(AssistantParameterValue choice)
        {
            string value = choice?.Value;
            bool parsed;
            if (bool.TryParse(value, out parsed))
            {
                return parsed;
            }
            return !string.IsNullOrEmpty(value);
        }
        #endregion
    }
}
