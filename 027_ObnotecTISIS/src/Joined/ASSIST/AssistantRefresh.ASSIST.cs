// Steps the assistants run after building or changing their parameters: InitializeComponent
// puts the parameters (the assistant's fields) in their order, InitializeComponentUI / UpdateFunction tell
// the view to show them again (the program line itself is written by SetParameter / RemoveParameter),
// UpdateParameterDescription sets the described choices of a parameter.
using System.Collections.Generic;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>Puts the parameters in their order (Index).</summary>
        protected void InitializeComponent()
        {
            InitAssistantTemplate();
        }

        /// <summary>Tells the view to show the parameters again.</summary>
        protected void InitializeComponentUI()
        {
            OnPropertyChanged("Parameters");
        }

        /// <summary>Tells the view that the function (its parameters and line) changed.</summary>
        protected void UpdateFunction()
        {
            OnPropertyChanged(null);
        }

        /// <summary>The code preview: the values programmed for the function read into the parameters.</summary>
        protected void UpdateCodePreview(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Gives the parameters the values programmed for the function (over the defaults set before).</summary>
        protected void SetGenericParameterDefaultValue(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>The base setting of a parameter's value (ISOAssistantBase.SetParameter, not an override).</summary>
        protected bool SetInternalParameter(AssistantParameter _Parameter, object _Value)
        {
            return Singletons.InstanceHolder223.Invoke(this, _Parameter, _Value);
        }

        /// <summary>Marks the assistant as set up (no update running).</summary>
        protected void InitDone()
        {
            IsInUpdate = false;
        }

        /// <summary>A new, empty list of choices.</summary>
        protected List<AssistantParameterValue> CreateDefaultListOfValues()
        {
            return new List<AssistantParameterValue>();
        }

        /// <summary>Sets the choices of the parameter (nothing for a missing parameter).</summary>
        protected void FillPossibleListValues(AssistantParameter _Parameter, List<AssistantParameterValue> _Values)
        {
            AddPossibleParameterValues(_Parameter, _Values);
        }

        /// <summary>Localizes the assistant's name again (as on a language change).</summary>
        protected void InitComponentUILanguage()
        {
            UpdateLocalizedName();
        }

        /// <summary>Sets the described choices of the parameter (nothing for a missing parameter).</summary>
        protected void UpdateParameterDescription(AssistantParameter _Parameter, List<AssistantParameterValue> _Values)
        {
            AddPossibleParameterValues(_Parameter, _Values);
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant.SetupAssistant
{
    /// <summary>The common set-up of an assistant: the values programmed for the function read into its parameters.</summary>
    internal static class SetupAssistant
    {
        internal static void SetupASistant(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor)
        {
            _Assistant.InitializeValues(_Function, _ProgramEditor);
        }
    }
}
