// The assistants' validity: an assistant is valid when every parameter that must be given has a value
// (IsParametersValid); IntegrityValuesControler re-reads each parameter's state from its function parameter and
// updates the assistant's IsValid. The named steps of the G908, G923 and hexalobe assistants join to the methods
// their names stand for.
using System.Linq;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {
        private bool mIsValid;

        /// <summary>Every parameter that must be given has a value.</summary>
        public bool IsValid
        {
            get { return mIsValid; }
            protected set { mIsValid = value; OnPropertyChanged(); }
        }

        /// <summary>Every parameter that is not optional has a value.</summary>
        protected bool IsParametersValid()
        {
            return Parameters == null || Parameters.All(p => p.IsOptional || p.IsValid);
        }

        /// <summary>Re-reads whether each parameter has a value and updates IsValid.</summary>
        protected void IntegrityValuesControler()
        {
            if (Parameters != null)
            {
                foreach (AssistantParameter parameter in Parameters.Where(p => p.MacroParameter != null))
                {
                    parameter.IsValid = parameter.MacroParameter.HasValue;
                }
            }
            IsValid = IsParametersValid();
        }
    }

    public partial class AssistantParameter
    {
        /// <summary>What identifies the parameter (its code is the parameter's address).</summary>
        public AssistantParameterInfo Info
        {
            get { return new AssistantParameterInfo(Key); }
        }
    }

    /// <summary>What identifies a parameter.</summary>
    public sealed class AssistantParameterInfo
    {
        public AssistantParameterInfo(string _Code)
        {
            Code = _Code ?? string.Empty;
        }

        /// <summary>The parameter's code.</summary>
        public string Code { get; private set; }
    }

    public partial class AssistantParameterValue
    {
        /// <summary>What the choice stands for (its argument, else its value text).</summary>
        public AssistantParameterValueInfo ValueInfo
        {
            get { return new AssistantParameterValueInfo(Argument ?? (object)(string)Value ?? string.Empty); }
        }
    }

    /// <summary>What a choice stands for.</summary>
    public sealed class AssistantParameterValueInfo
    {
        public AssistantParameterValueInfo(object _Data)
        {
            Data = _Data;
        }

        /// <summary>The choice's data (its code).</summary>
        public object Data { get; private set; }
    }
}

namespace Obnotec.TISIS.ISOAssistant.Assistants
{
    public partial class G908_EvoDECO_CoolantManagementAssistant
    {
        // The red-bead steps of the constructor: each sets up the choices of the coolant output it names.
        protected void RedBeadStdH() { SetActiveStandardCoolant(); }
        protected void RedBeadHPH1() { SetActiveCoolantHighPressurePump1(); }
        protected void RedBeadHPH1V1() { SetActiveCoolantHighPressurePump1Valve1(); }
        protected void RedBeadHPH1V2() { SetActiveCoolantHighPressurePump1Valve2(); }
        protected void RedBeadHPH1V3() { SetActiveCoolantHighPressurePump1Valve3(); }
        protected void RedBeadHPH1V4() { SetActiveCoolantHighPressurePump1Valve4(); }
        protected void RedBeadHPH2() { SetActiveCoolantHighPressurePump2(); }
        protected void RedBeadHPH2V1() { SetActiveCoolantHighPressurePump2Valve1(); }
        protected void RedBeadHPH2V2() { SetActiveCoolantHighPressurePump2Valve2(); }
        protected void RedBeadHPH2V3() { SetActiveCoolantHighPressurePump2Valve3(); }
        protected void RedBeadHPH2V4() { SetActiveCoolantHighPressurePump2Valve4(); }

        /// <summary>Reads the programmed values into the parameters (their constraints then hold).</summary>
        protected void ParameterConstraintsGeneration(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }
    }

    public partial class G923_SwissDECO_PartManipulatorManagementAssistant
    {
        /// <summary>Applies the rules that enable the arguments (DisplayParameters).</summary>
        protected void UpdateArgument()
        {
            DisplayParameters();
        }
    }

    public partial class HexaLobeMillingFunctionAssistant
    {
        /// <summary>Puts the parameters in their phase order (Index).</summary>
        private void DefinePhases()
        {
            Parameters = new System.Collections.ObjectModel.ObservableCollection<AssistantParameter>(Parameters.OrderBy(p => p.Index));
        }

        /// <summary>Shows every parameter before DisplayParameters hides the ones the mode excludes.</summary>
        private void DefineParameters()
        {
            foreach (AssistantParameter parameter in Parameters)
            {
                parameter.IsDisplayed = true;
            }
        }

        /// <summary>Reads the programmed values and checks that the parameters that must be given have one.</summary>
        private void DefineValidators(IFunction _Function, ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
            IsValid = IsParametersValid();
        }
    }
}
