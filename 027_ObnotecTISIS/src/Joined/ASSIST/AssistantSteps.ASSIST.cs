// Named steps of single assistants joined to what their names stand for in each assistant: refreshing the
// shown parameters (DisplayParameters), the base set/remove, reading the programmed values, and the value of a
// parameter (null while it holds none).
using System.Collections.Generic;
using ISOTextEditor;
using Singletons;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>The editor the assistant edits the program in.</summary>
        protected ProgramEditor AssistantProgramEditor
        {
            get { return m_ProgramEditor; }
        }

        /// <summary>The assistant's parameters (Parameters).</summary>
        public System.Collections.ObjectModel.ObservableCollection<AssistantParameter> ArgumentList
        {
            get { return Parameters; }
        }

        /// <summary>The programmed value of the parameter; null when the parameter is missing or holds no value.</summary>
        protected object GetValue(AssistantParameter _Parameter)
        {
            string value = _Parameter != null ? _Parameter.GetValue() : null;
            return string.IsNullOrEmpty(value) ? null : value;
        }

        /// <summary>Hides the argument.</summary>
        protected void HideArgument(AssistantParameter _Parameter)
        {
            DisplayArgument(_Parameter, false);
        }
    }

    public partial class AssistantParameter
    {
        /// <summary>The value as text (Value.Value).</summary>
        public string ValueAsText
        {
            get { return GetValue(); }
            set
            {
                if (Value == null)
                {
                    Value = new AssistantParameterValue();
                }
                Value.Value = value;
            }
        }

        /// <summary>The choices offered for the value (PossibleValues).</summary>
        public List<AssistantParameterValue> Source
        {
            get { return PossibleValues; }
            set { PossibleValues = value; }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G975_ExternalHelicoidalMillingCycleAssistant
    {
        /// <summary>Shows or hides the parameters after the others' values.</summary>
        protected void UpdateParametersStatus()
        {
            DisplayParameters();
        }
    }

    public partial class G962_HexaLobeMillingCycleAssistant
    {
        /// <summary>Refreshes which parameters are shown after a change.</summary>
        protected void SelectedParameterChanged()
        {
            DisplayParameters();
        }

        /// <summary>The label of a choice (localized text of this number).</summary>
        protected string GetParameterValueLabel(int _TextId)
        {
            return StringResources.ReadInternedString(_TextId);
        }
    }

    public partial class G938_TwisterPlusAssistant
    {
        /// <summary>Reads the programmed values of the G938 function into its parameters.</summary>
        protected void Init_Gcode938()
        {
            InitializeValue(Function, AssistantProgramEditor);
        }

        /// <summary>Refreshes which arguments are shown.</summary>
        protected void Update()
        {
            DisplayParameters();
        }

        protected bool Set_Parameter(AssistantParameter _Parameter, object _Value)
        {
            return base.SetParameter(_Parameter, _Value);
        }

        protected bool Remove_Parameter(AssistantParameter _Parameter)
        {
            return base.RemoveParameter(_Parameter);
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G971_GrooveTurningAssistant
    {
        /// <summary>Reads the arguments the function already carries (the bracketed block) into the parameters.</summary>
        protected void AddSquareBracket(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }
    }
}
