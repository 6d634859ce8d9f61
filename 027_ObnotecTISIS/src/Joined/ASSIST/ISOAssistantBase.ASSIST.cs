// Joins the names under which the assistants read the parameter list of ISOAssistantBase (Parameters)
// and create new values.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Obnotec.TISIS.ISOAssistant
{
    public abstract partial class ISOAssistantBase
    {

        /// <summary>The editor of the function the assistant edits: it shows the assistant's arguments and
        /// gives their values (the assistant itself).</summary>
        protected ISOAssistantBase ActiveProgramEditor
        {
            get { return this; }
        }

        /// <summary>The value of the argument with the code; empty when the argument or its value is missing.</summary>
        protected internal string GetArgumentValue(string _Code)
        {
            AssistantParameter parameter = Parameters.FirstOrDefault(p => p.Code == _Code);
            return parameter != null && parameter.Value != null && parameter.Value.Value != null ? parameter.Value.Value : string.Empty;
        }
        /// <summary>The list of all parameters (Parameters).</summary>
        public ObservableCollection<AssistantParameter> Arguments
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        public ObservableCollection<AssistantParameter> AssistantParameters
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        public ObservableCollection<AssistantParameter> AssistantParameterList
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        public ObservableCollection<AssistantParameter> AvailableParameters
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        public ObservableCollection<AssistantParameter> ParameterList
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        public ObservableCollection<AssistantParameter> RecordedParameters
        {
            get { return Parameters; }
        }

        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected internal void InitializeValues(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>A new empty value.</summary>
        public static AssistantParameterValue GetNewAssistantParameterValue()
        {
            return new AssistantParameterValue();
        }

        /// <summary>A new empty list of values.</summary>
        public static List<AssistantParameterValue> GetNewAssistantParameterValues()
        {
            return new List<AssistantParameterValue>();
        }
    
        /// <summary>A new empty value.</summary>
        protected AssistantParameterValue NewValue()
        {
            return new AssistantParameterValue();
        }

        /// <summary>A new empty list of values.</summary>
        protected List<AssistantParameterValue> NewValueList()
        {
            return new List<AssistantParameterValue>();
        }

        /// <summary>Hides a parameter.</summary>
        protected void HideParameter(AssistantParameter _Parameter)
        {
            if (_Parameter != null)
            {
                _Parameter.Visible = false;
            }
        }

        /// <summary>Shows a parameter.</summary>
        protected void SetVisible(AssistantParameter _Parameter)
        {
            if (_Parameter != null)
            {
                _Parameter.Visible = true;
            }
        }

        /// <summary>Hides a parameter that is not programmed.</summary>
        protected void HideNotPresentParameters(AssistantParameter _Parameter)
        {
            if (_Parameter != null && !_Parameter.IsValid)
            {
                _Parameter.Visible = false;
            }
        }

        /// <summary>Shows or hides a parameter.</summary>
        protected void SetParameterDisplayVisibility(AssistantParameter _Parameter, bool _Visible)
        {
            if (_Parameter != null)
            {
                _Parameter.Visible = _Visible;
            }
        }

        /// <summary>Shows or hides a parameter.</summary>
        protected void Visibility1Parameter(AssistantParameter _Parameter, bool _Visible)
        {
            SetParameterDisplayVisibility(_Parameter, _Visible);
        }

        /// <summary>Makes a parameter read-only or editable.</summary>
        protected void SetReadonlyParameter(AssistantParameter _Parameter, bool _ReadOnly)
        {
            if (_Parameter != null)
            {
                _Parameter.IsEditable = !_ReadOnly;
            }
        }

        /// <summary>The parameter exists and is programmed.</summary>
        protected bool IsParameterSet(AssistantParameter _Parameter)
        {
            return _Parameter != null && _Parameter.IsValid;
        }

        /// <summary>The parameter exists and is programmed.</summary>
        protected bool IsParameterDefined(AssistantParameter _Parameter)
        {
            return IsParameterSet(_Parameter);
        }

        /// <summary>The parameter exists and is shown.</summary>
        protected bool DisplayArgument(AssistantParameter _Parameter)
        {
            return _Parameter != null && _Parameter.Visible;
        }

        /// <summary>Shows or hides a parameter.</summary>
        protected internal void DisplayArgument(AssistantParameter _Parameter, bool _Visible)
        {
            SetParameterDisplayVisibility(_Parameter, _Visible);
        }

        /// <summary>Sets the choices of a parameter.</summary>
        protected void AddPossibleParameterValues(AssistantParameter _Parameter, List<AssistantParameterValue> _Values)
        {
            if (_Parameter != null)
            {
                _Parameter.PossibleValues = _Values;
            }
        }
    
        /// <summary>The list of all parameters (Parameters).</summary>
        protected ObservableCollection<AssistantParameter> _Parameters
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        protected ObservableCollection<AssistantParameter> ListParameter
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        protected ObservableCollection<AssistantParameter> Supported_Parameters
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        protected ObservableCollection<AssistantParameter> ParametersDescription
        {
            get { return Parameters; }
        }

        /// <summary>The list of all parameters (Parameters).</summary>
        protected ObservableCollection<AssistantParameter> FunctionParameters
        {
            get { return Parameters; }
        }

        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected void Init(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected void LoadParameters(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected void Initialize(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected void SetParameterValue(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected void DisplayInformationAssistant(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }
    
        /// <summary>Initializes the parameters of an assistant with the values programmed for the function (InitializeValue).</summary>
        protected void Init(ISOAssistantBase _Assistant, Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            _Assistant.InitializeValue(_Function, _ProgramEditor);
        }

        /// <summary>Sets the choices of a parameter.</summary>
        protected void SetParameterValue(AssistantParameter _Parameter, List<AssistantParameterValue> _Values)
        {
            AddPossibleParameterValues(_Parameter, _Values);
        }

        /// <summary>
        /// Writes a parameter's value with ISOAssistantBase's own SetParameter (the base call of an override).
        /// </summary>
        protected bool SetParameterValue(AssistantParameter _Parameter, object _Value)
        {
            return Singletons.InstanceHolder223.Invoke(this, _Parameter, _Value);
        }
    
        /// <summary>Shows a parameter.</summary>
        protected void DisplayParameter(AssistantParameter _Parameter)
        {
            SetVisible(_Parameter);
        }

        /// <summary>The parameter exists and is programmed.</summary>
        protected bool IsAssignedObject(AssistantParameter _Parameter)
        {
            return IsParameterSet(_Parameter);
        }

        /// <summary>The parameter exists and is programmed.</summary>
        protected bool IsParameterActive(AssistantParameter _Parameter)
        {
            return IsParameterSet(_Parameter);
        }

        /// <summary>A new empty value.</summary>
        protected AssistantParameterValue InitializeAssistantParameterValue()
        {
            return new AssistantParameterValue();
        }

        /// <summary>Sets the shown text of a value.</summary>
        protected void InitializeAssistantParameterValueComment(AssistantParameterValue _Value, string _Text)
        {
            _Value.Label = _Text;
        }

        /// <summary>Sets the programmed text of a value.</summary>
        protected void InitializeAssistantParameterValueDescription(AssistantParameterValue _Value, string _Text)
        {
            _Value.Value = _Text;
        }

        /// <summary>Adds a value to a list of values.</summary>
        protected void AddAssistantParameterValueInList(List<AssistantParameterValue> _Values, AssistantParameterValue _Value)
        {
            _Values.Add(_Value);
        }

        /// <summary>Stand-in for the reader of the packed default messages: the data is not part of the source.</summary>
        protected static string GetDefaultMessage(int _Id)
        {
            throw new System.NotSupportedException("Packed text " + _Id + " is not available.");
        }
    
        /// <summary>Initializes the parameters with the values programmed for the function (InitializeValue).</summary>
        protected void InitializeWizard(Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function, ISOTextEditor.ProgramEditor _ProgramEditor)
        {
            InitializeValue(_Function, _ProgramEditor);
        }
    }
}
