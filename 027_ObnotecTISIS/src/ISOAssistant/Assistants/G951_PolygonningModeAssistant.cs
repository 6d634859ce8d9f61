/*
 * Builds an editing assistant for one ISO program function: it attaches fixed choice lists to
 * three parameters, then keeps each parameter's Hidden flag in step with the active mode and with
 * which arguments are present. The constructor fills the choice lists, initializes the parameter
 * values, and then computes visibility once. SetParameter and RemoveParameter pass the edit to the
 * base class and then redo the visibility pass. All visibility choices come from integer flags
 * read from resources, so changing which fields show means changing those flags or the branch in
 * DisplayParameters.
 */
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G951_PolygonningModeAssistant : ISOAssistantBase
    {
        /// <summary>
        /// The order matters: the choice lists are attached before InitializeParameters runs, and
        /// DisplayParameters comes last so that it reads the initialized values, including the
        /// ActiveModeType value its branch depends on.
        /// </summary>
        public G951_PolygonningModeAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode)
            : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            SetMaterialOrderRotation();
            SetActiveModeType();
            SetToolRotationType();
            InitializeParameters(_Function, _ProgramEditor);
            DisplayParameters();
        }

        /// <summary>
        /// Runs the base edit first and returns its result unchanged; visibility is then recomputed
        /// because the new value may switch mode or make an argument present.
        /// </summary>
        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            var result = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return result;
        }

        /// <summary>
        /// Removing an argument can change its presence, so visibility is recomputed after the base
        /// removal, keeping the base result.
        /// </summary>
        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            var result = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return result;
        }

        /// <summary>
        /// Gives the MaterialorderRotation parameter four selectable entries, each with a stored
        /// value and separate display text; nothing happens if the parameter is absent.
        /// </summary>
        protected void SetMaterialOrderRotation()
        {
            AssistantParameter _MaterialOrderRotation = Parameters.FirstOrDefault(x => (x.Name == "MaterialorderRotation"));
            if (_MaterialOrderRotation != null)
            {
                List<AssistantParameterValue> _ListOfParameterValue = new List<AssistantParameterValue>();
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(71485),
                    DisplayValue = StringResources.ReadInternedString(71494)
                });
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(71501),
                    DisplayValue = StringResources.ReadInternedString(71510)
                });
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(71517),
                    DisplayValue = StringResources.ReadInternedString(71526)
                });
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(71533),
                    DisplayValue = StringResources.ReadInternedString(71542)
                });
                // This replaces any earlier Values list rather than adding to it, so calling this
                // again leaves four entries, not eight.
                _MaterialOrderRotation.Values = _ListOfParameterValue;
            }
        }

        /// <summary>
        /// Gives ActiveModeType two entries. DisplayParameters later compares the current value
        /// with the display text of the first entry here, so the two must stay consistent.
        /// </summary>
        protected void SetActiveModeType()
        {
            AssistantParameter _ActiveModeType = Parameters.FirstOrDefault(x => (x.Name == "ActiveModeType"));
            if (_ActiveModeType != null)
            {
                List<AssistantParameterValue> _ListOfParameterValue = new List<AssistantParameterValue>();
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(69256),
                    DisplayValue = StringResources.ReadInternedString(68746)
                });
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(69303),
                    DisplayValue = StringResources.ReadInternedString(68743)
                });
                _ActiveModeType.Values = _ListOfParameterValue;
            }
        }

        /// <summary>
        /// Gives ToolorderRotation three entries. The first has empty value and empty display text,
        /// ahead of two resource-backed choices.
        /// </summary>
        protected void SetToolRotationType()
        {
            AssistantParameter _ToolOrderRotation = Parameters.FirstOrDefault(x => (x.Name == "ToolorderRotation"));
            if (_ToolOrderRotation != null)
            {
                List<AssistantParameterValue> _ListOfParameterValue = new List<AssistantParameterValue>();
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = "",
                    DisplayValue = ""
                });
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(71549),
                    DisplayValue = StringResources.ReadInternedString(69377)
                });
                _ListOfParameterValue.Add(new AssistantParameterValue
                {
                    Value = StringResources.ReadInternedString(71592),
                    DisplayValue = StringResources.ReadInternedString(68951)
                });
                _ToolOrderRotation.Values = _ListOfParameterValue;
            }
        }

        /// <summary>
        /// Looks up ten parameters by name and sets Hidden on each, choosing between a
        /// per-parameter flag table and a presence-based rule by the current ActiveModeType value.
        /// </summary>
        protected void DisplayParameters()
        {
            AssistantParameter xActiveModeType = Parameters.FirstOrDefault(x => (x.Name == "ActiveModeType"));
            AssistantParameter xFirstParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(137224)));
            AssistantParameter xSecondParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(137263)));
            AssistantParameter xMaterialOrderRotation = Parameters.FirstOrDefault(x => (x.Name == "MaterialorderRotation"));
            AssistantParameter xFourthParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(137338)));
            AssistantParameter xConditionParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(20366)));
            AssistantParameter xDependentParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(137156)));
            AssistantParameter xSeventhParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(137379)));
            AssistantParameter xEighthParameter = Parameters.FirstOrDefault(x => (x.Name == StringResources.ReadInternedString(137414)));
            AssistantParameter xToolOrderRotation = Parameters.FirstOrDefault(x => (x.Name == "ToolorderRotation"));

            // ActiveModeType's own visibility comes from a single resource flag, whatever mode is
            // selected.
            xActiveModeType.Hidden = ResourceReader.ReadInt32(32564) != 0;

            // The match is against the display text of the first ActiveModeType entry. Any other
            // value, including the second entry, takes the presence-based branch below.
            if (xActiveModeType.Value.ToString() == StringResources.ReadInternedString(68746))
            {
                // In this mode each field gets its own fixed flag, no matter whether its argument
                // is present.
                xFirstParameter.Hidden = ResourceReader.ReadInt32(32568) != 0;
                xSecondParameter.Hidden = ResourceReader.ReadInt32(32572) != 0;
                xMaterialOrderRotation.Hidden = ResourceReader.ReadInt32(32576) != 0;
                xFourthParameter.Hidden = ResourceReader.ReadInt32(32580) != 0;
                xConditionParameter.Hidden = ResourceReader.ReadInt32(32584) != 0;
                xSeventhParameter.Hidden = ResourceReader.ReadInt32(32588) != 0;
                xEighthParameter.Hidden = ResourceReader.ReadInt32(32592) != 0;
                xToolOrderRotation.Hidden = ResourceReader.ReadInt32(32596) != 0;

                // The dependent parameter takes a fixed flag only when the condition parameter
                // exists and is present; otherwise it falls back to the presence rule, like the
                // fields in the other branch.
                if (xConditionParameter != null && xConditionParameter.IsPresent)
                    xDependentParameter.Hidden = ResourceReader.ReadInt32(32600) != 0;
                else
                    DisplayArgumentOnlyIfPresent(xDependentParameter);
            }
            else
            {
                // In every other mode, each of the nine non-mode fields is shown or hidden by
                // presence alone, through the helper below.
                DisplayArgumentOnlyIfPresent(xFirstParameter);
                DisplayArgumentOnlyIfPresent(xSecondParameter);
                DisplayArgumentOnlyIfPresent(xMaterialOrderRotation);
                DisplayArgumentOnlyIfPresent(xFourthParameter);
                DisplayArgumentOnlyIfPresent(xConditionParameter);
                DisplayArgumentOnlyIfPresent(xDependentParameter);
                DisplayArgumentOnlyIfPresent(xSeventhParameter);
                DisplayArgumentOnlyIfPresent(xEighthParameter);
                DisplayArgumentOnlyIfPresent(xToolOrderRotation);
            }
        }

        /// <summary>
        /// Picks between two resource flags, one for a present argument and one for an absent one.
        /// A null argument is skipped, so a parameter missing from the list causes no error here.
        /// </summary>
        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            if (Argument != null)
            {
                if (Argument.IsPresent)
                    Argument.Hidden = ResourceReader.ReadInt32(32604) != 0;
                else
                    Argument.Hidden = ResourceReader.ReadInt32(32608) != 0;
            }
        }
    }
}
