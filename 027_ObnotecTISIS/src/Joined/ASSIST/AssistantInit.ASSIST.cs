// Initialisation steps the assistants' constructors name, joined to what the base already does: reading the
// programmed values of the function into the parameters (InitializeValue), and showing the parameters that must
// be given. EnumUnit.Metric is the metric unit (MM) as the assistants name it.
using ISOTextEditor;
using Obnotec.DNCLib;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void LoadParameterValues(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void InitializeAssistant(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void InitAssistant(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the assistant's parameters.</summary>
        protected void InitAssistant(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor)
        {
            _Assistant.InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Shows or hides a parameter.</summary>
        protected void DisplayParameter(AssistantParameter _Parameter, bool _Visible)
        {
            SetParameterDisplayVisibility(_Parameter, _Visible);
        }

        /// <summary>Reads the programmed values of the function into the parameters the arguments are shown from.</summary>
        protected void SetDisplayArgument(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function and puts the parameters in their order (Index).</summary>
        protected void SetOrderedParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
            Parameters = new System.Collections.ObjectModel.ObservableCollection<AssistantParameter>(System.Linq.Enumerable.OrderBy(Parameters, p => p.Index));
        }

        /// <summary>The assistant's parameters.</summary>
        protected System.Collections.ObjectModel.ObservableCollection<AssistantParameter> GetAssistantParameters()
        {
            return Parameters;
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void InitEditableValueParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void ReadFunctionParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void FillControlsFromFunction(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void SetParametersFromBlockLine(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void ReadParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void InitializeAssistantParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the assistant's parameters.</summary>
        protected void FillAssistantParameterWithFunction(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor)
        {
            _Assistant.InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void DetermineParametersValues(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void SetInitialValues(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters.</summary>
        protected void GenerateParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function and checks that the parameters that must be given have one.</summary>
        protected void Validate(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
            IsValid = IsParametersValid();
        }

        /// <summary>Reads the programmed values into the parameters once their choice lists stand, so each value
        /// shows as the matching choice (its description).</summary>
        protected void UpdateDescription(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values into the parameters once their choice lists stand, so each value
        /// shows as the matching choice (its description).</summary>
        protected void UpdateAssistantDescription(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters (after the choice lists, before
        /// DisplayParameters compares them).</summary>
        protected void InitializeAssistantName(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters (before DisplayParameters reads them).</summary>
        protected void InitializeInfo(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters, once their choice lists stand.</summary>
        protected void EndSetAssistant(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters, once their choice lists stand.</summary>
        protected void SetInternalParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values of the function into the parameters, once their choice lists stand.</summary>
        protected void SetMachiningParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Reads the programmed values and shows every parameter that must be given.</summary>
        protected void DisplayMandatoryParameters(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
            foreach (AssistantParameter parameter in Parameters)
            {
                if (!parameter.IsOptional)
                {
                    parameter.Visible = true;
                }
            }
        }
    }
}

namespace Obnotec.TISIS
{
    public static class AssistantTextChecks
    {
        /// <summary>The text is given (not null).</summary>
        public static bool IsNotNull(this string _Text)
        {
            return _Text != null;
        }
    }

    public static class EnumUnitNames
    {
        extension(EnumUnit)
        {
            /// <summary>The metric unit (millimetres).</summary>
            public static EnumUnit Metric
            {
                get { return EnumUnit.MM; }
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAssistant
{
    /// <summary>Runs the initialisation of an assistant: reads the programmed values of its function into its parameters.</summary>
    internal static class Initializer
    {
        internal static void ExecuteInitialisationSequence(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor)
        {
            _Assistant.InitializeValues(_Function, _ProgramEditor);
        }
    }
}
