/*
 * Sets up an ISO editing assistant for one function. It fills the selectable choices of the
 * parameters lettered C, D, E and F, then decides which of the J, K and F parameters may be set.
 * The constructor loads the choice lists first, then calls InitializeAssistantName and a first
 * DisplayParameters pass. Each later SetParameter or RemoveParameter reruns that pass, so the
 * settable flags follow the current selections. Each flag is an integer read by number through
 * Singletons.ResourceReader, where nonzero means settable.
 */
using System.Collections.Generic;
using System.Linq;

using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Lexems;
using Obnotec.DNCLib;

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public class G964_TrochoidalTurningAssistant : ISOAssistantBase
    {
        public G964_TrochoidalTurningAssistant(IFunction _Function, ProgramEditor _ProgramEditor, EnumUnit _Unit, EnumFeedMode _FeedMode) : base(_Function, _ProgramEditor, _Unit, _FeedMode)
        {
            // The choice lists must exist before DisplayParameters runs, because its check on the
            // D parameter compares against the post-value of one of the D choices.
            this.SetEllipsePrecision();
            this.SetTurningType();
            this.SetModeType();
            this.SetTimeOptimization();
            InitializeAssistantName(_Function, _ProgramEditor);
            DisplayParameters();
        }

        public override bool SetParameter(AssistantParameter _Parameter, object _Value)
        {
            // The refresh runs whether or not the base accepted the value, and the base result is
            // returned unchanged.
            bool bIsSet = base.SetParameter(_Parameter, _Value);
            DisplayParameters();
            return bIsSet;
        }

        public override bool RemoveParameter(AssistantParameter _Parameter)
        {
            // Removing a parameter can change what is selected, so J, K and F are evaluated again
            // here as well.
            bool bIsRemoved = base.RemoveParameter(_Parameter);
            DisplayParameters();
            return bIsRemoved;
        }

        protected void SetEllipsePrecision()
        {
            // The lookup is by letter. When the function has no C parameter, nothing changes. When
            // it has one, the new list replaces any earlier PossibleValues.
            AssistantParameter _Parameter = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'C');

            if (_Parameter != null)
            {
                // The first entry has an empty pre-value and post-value. The seven entries after
                // it pair resource strings, which gives eight choices in all.
                List<AssistantParameterValue> _List = new List<AssistantParameterValue>();
                AssistantParameterValue _Value = new AssistantParameterValue();
                _Value.PreValue = "";
                _Value.PostValue = "";
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S66006;
                _Value.PostValue = Properties.TISISResources.S71022;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S71027;
                _Value.PostValue = Properties.TISISResources.S68743;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70799;
                _Value.PostValue = Properties.TISISResources.S68746;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70806;
                _Value.PostValue = Properties.TISISResources.S69000;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70939;
                _Value.PostValue = Properties.TISISResources.S69377;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70819;
                _Value.PostValue = Properties.TISISResources.S68951;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70948;
                _Value.PostValue = Properties.TISISResources.S70965;
                _List.Add(_Value);
                _Parameter.PossibleValues = _List;
            }
        }

        protected void SetTurningType()
        {
            // D gets three choices: the empty one plus two more. The post-value of the third,
            // S69000, is the value DisplayParameters tests for.
            AssistantParameter _Parameter = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'D');

            if (_Parameter != null)
            {
                List<AssistantParameterValue> _List = new List<AssistantParameterValue>();
                AssistantParameterValue _Value = new AssistantParameterValue();
                _Value.PreValue = "";
                _Value.PostValue = "";
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S71042;
                _Value.PostValue = Properties.TISISResources.S68746;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S71053;
                _Value.PostValue = Properties.TISISResources.S69000;
                _List.Add(_Value);
                _Parameter.PossibleValues = _List;
            }
        }

        protected void SetModeType()
        {
            // E uses the same layout as D: an empty choice followed by two resource-backed ones,
            // set only when an E parameter exists.
            AssistantParameter _Parameter = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'E');

            if (_Parameter != null)
            {
                List<AssistantParameterValue> _List = new List<AssistantParameterValue>();
                AssistantParameterValue _Value = new AssistantParameterValue();
                _Value.PreValue = "";
                _Value.PostValue = "";
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70968;
                _Value.PostValue = Properties.TISISResources.S68746;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70979;
                _Value.PostValue = Properties.TISISResources.S69000;
                _List.Add(_Value);
                _Parameter.PossibleValues = _List;
            }
        }

        protected void SetTimeOptimization()
        {
            // F is given a choice list here, and DisplayParameters also sets its settable flag. So
            // F is picked from a list and its settable state is decided separately.
            AssistantParameter _Parameter = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'F');

            if (_Parameter != null)
            {
                List<AssistantParameterValue> _List = new List<AssistantParameterValue>();
                AssistantParameterValue _Value = new AssistantParameterValue();
                _Value.PreValue = "";
                _Value.PostValue = "";
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S70992;
                _Value.PostValue = Properties.TISISResources.S68746;
                _List.Add(_Value);
                _Value = new AssistantParameterValue();
                _Value.PreValue = Properties.TISISResources.S71005;
                _Value.PostValue = Properties.TISISResources.S68743;
                _List.Add(_Value);
                _Parameter.PossibleValues = _List;
            }
        }

        protected void DisplayParameters()
        {
            AssistantParameter _ParameterArgument;
            AssistantParameter _ParameterArgument1;
            AssistantParameter _ParameterArgument2;

            // A letter that the function does not have gives null here.
            // DisplayArgumentOnlyIfPresent leaves a null argument untouched.
            _ParameterArgument = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'J');
            _ParameterArgument1 = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'K');
            _ParameterArgument2 = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'F');

            AssistantParameter _ParameterG965 = this.AvailableParameters.FirstOrDefault(p => p.Function.Letter == 'D');

            DisplayArgumentOnlyIfPresent(_ParameterArgument);
            DisplayArgumentOnlyIfPresent(_ParameterArgument2);

            // When D holds the choice whose post-value is S69000, K's flag comes from resource
            // 31120, whether or not K is selected. With any other D value, including the empty
            // first choice, K follows the same selected/unselected rule as J and F.
            if (_ParameterG965.Value.PostValue == Properties.TISISResources.S69000)
                _ParameterArgument1.CanBeSet = Singletons.ResourceReader.ReadInt32(31120) != 0;
            else
                DisplayArgumentOnlyIfPresent(_ParameterArgument1);
        }

        protected void DisplayArgumentOnlyIfPresent(AssistantParameter Argument)
        {
            // A selected argument takes its flag from resource 31124 and returns early, so the
            // 31128 value below applies only to an argument that is not selected. For example, if
            // 31124 reads 1 and 31128 reads 0, a selected J stays settable while an unselected J
            // becomes not settable.
            if (Argument != null)
            {
                if (Argument.Selected)
                {
                    Argument.CanBeSet = Singletons.ResourceReader.ReadInt32(31124) != 0;
                    return;
                }
            }
            if (Argument != null)
                Argument.CanBeSet = Singletons.ResourceReader.ReadInt32(31128) != 0;
        }
    }
}
