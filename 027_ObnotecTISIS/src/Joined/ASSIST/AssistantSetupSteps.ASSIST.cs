// The named set-up steps the single assistants run in their constructors and SetParameter/RemoveParameter
// overrides, joined to the base work their names stand for: reading the programmed values of the function
// (InitializeValue), filling the element choice lists (the Set* overrides), showing/hiding an argument, and
// the base set/remove of a parameter.
using System.Linq;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        /// <summary>The parameter with the code (address letter); null when the function has none.</summary>
        private AssistantParameter ParameterWithCode(string _Code)
        {
            return Parameters.FirstOrDefault(p => p.Code == _Code);
        }

        /// <summary>Announces that the parameter list (values, visibility, texts) changed.</summary>
        private void RefreshParameterList()
        {
            OnPropertyChanged(nameof(Parameters));
        }

        // Steps that set the parameters from the values programmed for the function.
        protected void SetDefaultValues(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void SetDefaultFunctionAssistantParameters(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void InitializeAxis(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void InitializeLKs(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void InitializeJumpLineAddressParameter(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void InitializationAddAndRemoveRules(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void LoadParts(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void RegisterControls(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void AddTypeParameters(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void AttachFind(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void UpdateAssistantParameters(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void FixValuesToModals(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void SetFunctionDescription(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void AddNumericalParameterFields(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor) { _Assistant.InitializeValue(_Function, _ProgramEditor); }

        // Steps that refresh the shown parameter list after the values changed.
        protected void RefreshFlagArguments() { RefreshParameterList(); }
        protected void LocalizeParameters() { RefreshParameterList(); }
        protected void TranslationUpdate() { RefreshParameterList(); }
        protected void SetParameterGroup() { RefreshParameterList(); }
        protected void UpdateParameters() { RefreshParameterList(); }
        protected void ProvideHelp() { RefreshParameterList(); }
        protected void ComputeFunction() { RefreshParameterList(); }
        protected void ComputeProgram() { RefreshParameterList(); }
        protected void SetFunctionName() { RefreshParameterList(); }
        protected void SetDefaultParameter() { RefreshParameterList(); }
        protected void SetDefaultValue() { RefreshParameterList(); }
        protected void AddParameters() { RefreshParameterList(); }
        protected void AddDefaultParameters() { RefreshParameterList(); }
        protected void AddStandardConditions() { RefreshParameterList(); }
        protected void AddMachineConditions() { RefreshParameterList(); }
        protected void AddWaitingConditions() { RefreshParameterList(); }
        protected void AddChannelsConditions() { RefreshParameterList(); }
        protected void InitializeDPs() { RefreshParameterList(); }
        protected void SetAJustablePositionE1() { RefreshParameterList(); }
        protected void SetAdjustablePositionE2() { RefreshParameterList(); }
        protected void SetOscillationOnOffParameter() { RefreshParameterList(); }
        protected void SetToolindexingTypeParameter() { RefreshParameterList(); }
        protected void SetDestinationWorkChanelType() { RefreshParameterList(); }
        protected void SetDestinationPlaceType() { RefreshParameterList(); }
        protected void SetVariableType() { RefreshParameterList(); }
        protected void SetMachineTypes() { RefreshParameterList(); }
        protected void MoveXCoordinates(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }

        // The arguments a function's default set-up adds to the shown arguments.
        protected void AddArgumentu() { SetVisible(ParameterWithCode("u")); }
        protected void AddArgumentw() { SetVisible(ParameterWithCode("w")); }
        protected void AddArgumentx() { SetVisible(ParameterWithCode("x")); }
        protected void AddArgumenti() { SetVisible(ParameterWithCode("i")); }

        /// <summary>Hides the argument.</summary>
        protected void SetHidden(AssistantParameter _Parameter) { HideParameter(_Parameter); }

        /// <summary>The parameter exists and holds a value.</summary>
        protected static bool HasValue(AssistantParameter _Parameter) { return _Parameter != null && _Parameter.HasValue; }

        /// <summary>The base set of a parameter's value (ISOAssistantBase.SetParameter).</summary>
        protected bool SetMovementParameter(AssistantParameter _Parameter, object _Value) { return Singletons.InstanceHolder223.Invoke(this, _Parameter, _Value); }

        /// <summary>The base removal of a parameter (ISOAssistantBase.RemoveParameter).</summary>
        protected bool RemoveParameterValue(AssistantParameter _Parameter) { return Singletons.SelfHolder059.Invoke(this, _Parameter); }

        /// <summary>The base removal of a parameter (ISOAssistantBase.RemoveParameter).</summary>
        protected bool DeleteMovementParameter(AssistantParameter _Parameter) { return Singletons.SelfHolder059.Invoke(this, _Parameter); }

        // The wave turning steps, each adding its parameter to the shown arguments of the assistant.
        protected static void AddParameter_TurningType(ISOAssistantBase _Assistant) { _Assistant.RefreshParameterList(); }
        protected static void AddParameter_PassesMode(ISOAssistantBase _Assistant) { _Assistant.RefreshParameterList(); }
        protected static void AddParameter_SinusoidPrecision(ISOAssistantBase _Assistant) { _Assistant.RefreshParameterList(); }
        protected static void AddParameter_FinishPassFlag(ISOAssistantBase _Assistant) { _Assistant.RefreshParameterList(); }
        protected static void AddParameter_MachiningOnReturningPassFlag(ISOAssistantBase _Assistant) { _Assistant.RefreshParameterList(); }
        protected static void AddParameter_StartingDiameter(ISOAssistantBase _Assistant, IFunction _Function, ProgramEditor _ProgramEditor) { _Assistant.InitializeValue(_Function, _ProgramEditor); }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract partial class VariableInitializationElementAssistant
    {
        // Machine set-up steps of the element assistants: each fills the element choice lists.
        protected void SetChannelTypeParameter() { InitAssistantParameters(); }
        protected void SetAxisTypeParameter() { InitAssistantParameters(); }
        protected void SetPreparationList() { InitAssistantParameters(); }
        protected void SetPulsesEmptyOnIncompatibility() { InitAssistantParameters(); }
        protected void SetParametersDataSourceType() { InitAssistantParameters(); }
        protected void SetSmoothProactiveActivatedOnIncompatibility() { InitAssistantParameters(); }
        protected void ExcellenceType() { InitAssistantParameters(); }
        protected void GetGraphicElements() { InitAssistantParameters(); }
        protected void PopulateAssistantElements() { InitAssistantParameters(); }
        protected void FillHasMultielements() { InitAssistantParameters(); }
        protected void FillMultielementsFirstIndex() { InitAssistantParameters(); }
        protected void FillModuleZeroing() { InitAssistantParameters(); }
        protected void PerformFunction() { SetGuideBushTypeParameter(); }

        // Steps that read the programmed values of the function.
        protected void SetVariableTypeParameter(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void SetPartPickerType(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
        protected void PairLogicalAxes(IFunction _Function, ProgramEditor _ProgramEditor) { InitializeValue(_Function, _ProgramEditor); }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public abstract partial class VariableInitializationElementAssistant
    {
        /// <summary>A source of the element's choices (code options, non-modal parameters, coordinates, formulas):
        /// updating it refills the element choice lists; binding it reads the function's programmed values.</summary>
        protected sealed class ElementOptionSource
        {
            private readonly VariableInitializationElementAssistant m_Assistant;

            internal ElementOptionSource(VariableInitializationElementAssistant _Assistant)
            {
                m_Assistant = _Assistant;
            }

            public void UpdateOptions()
            {
                m_Assistant.InitAssistantParameters();
            }

            public void UpdateBindings(IFunction _Function, ProgramEditor _ProgramEditor)
            {
                m_Assistant.InitializeValue(_Function, _ProgramEditor);
            }
        }

        protected ElementOptionSource CodeOption { get { return new ElementOptionSource(this); } }
        protected ElementOptionSource NonModalParameters { get { return new ElementOptionSource(this); } }
        protected ElementOptionSource CoordinatesEditor { get { return new ElementOptionSource(this); } }
        protected ElementOptionSource FormulaEditor { get { return new ElementOptionSource(this); } }
    }
}
