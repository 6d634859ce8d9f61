using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names under which the TMC functions set up and run the functions they compose (the block and code
    /// element they run in, the function that runs them), joined to what SimpleFunction declares.
    /// </summary>
    public abstract partial class SimpleFunction
    {
        /// <summary>Function that composes and runs this one (set by the composing function).</summary>
        public SimpleFunction CallFunction { get; set; }

        /// <summary>Runs the function in the block of the function that composes it (<see cref="Block"/>).</summary>
        public void SetParent(Block _Block)
        {
            this.Block = _Block;
        }

        /// <summary><see cref="Block"/> under the name the TMC functions use.</summary>
        public Block BlockDescription
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary><see cref="Block"/> under the name the TMC functions use.</summary>
        public Block NCBlock
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary><see cref="CodeElement"/> under the name the TMC functions use.</summary>
        public CodeElement FunctionCode
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Records the function that composes this one (<see cref="CallFunction"/>).</summary>
        public void AddFatherFunction(SimpleFunction _Function)
        {
            this.CallFunction = _Function;
        }

        /// <summary>Records the function that composes this one (<see cref="CallFunction"/>).</summary>
        public void AssociateSimpleObject(SimpleFunction _Function)
        {
            this.CallFunction = _Function;
        }

        /// <summary>Binds the function to the code element of the function that composes it.</summary>
        public void CreateCodeElementForFunction(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the function to the code element of the function that composes it.</summary>
        public void ApplyToElement(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Interprets the function (<see cref="Interprete"/>).</summary>
        public IEnumerable<InterpreterResult> GetFunction(InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData);
        }

        /// <summary>Interprets the function (<see cref="Interprete"/>).</summary>
        public IEnumerable<InterpreterResult> GetProxyResult(InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void InitializeFromToken(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool IsFunctionParameterDefined(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void AssignTokenGroup(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Runs the function in the context of the function that composes it: its block and code element.</summary>
        public void AssignTMCContext(SimpleFunction _Context)
        {
            this.Block = _Context.Block;
            this.CodeElement = _Context.CodeElement;
            this.CallFunction = _Context;
        }

        /// <summary>State of the channel being interpreted.</summary>
        protected InterpretationDataChannel GetChannelData(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel];
        }

        /// <summary>Binds a new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        protected void Init(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void CopyParameters(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void AddParametersToFunction(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void InitializeWithCodeElement(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void Parse(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Spindle the channel being interpreted works with (its active spindle).</summary>
        protected Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle GetMachineLocationSpindle(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel].ActiveSpindle;
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool IsParameterWithValue(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Code element the parameter was parsed from.</summary>
        protected static CodeElement GetCodeElement(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter.CodeElement;
        }

        /// <summary>Code element the function was parsed from.</summary>
        protected static CodeElement GetCodeElement(SimpleFunction _Function)
        {
            return _Function.CodeElement;
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void InitializeParametersFromTokens(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        private string m_Name;

        /// <summary>Name the function is reported under: the one it was given, else the name of its class.</summary>
        public string Name
        {
            get { return this.m_Name ?? this.GetType().Name; }
            set { this.m_Name = value; }
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void AssociateCodeElement(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Tokens of the code element the function was parsed from (its address and its value).</summary>
        protected List<Token> GetEvaluatedDebugTokens(InterpretationDataGeneral _InterpretationData)
        {
            List<Token> l_Tokens = new List<Token>();
            if (this.CodeElement != null)
            {
                if (this.CodeElement.Key != null) l_Tokens.Add(this.CodeElement.Key);
                if (this.CodeElement.Value != null) l_Tokens.Add(this.CodeElement.Value);
            }
            return l_Tokens;
        }

        /// <summary>Key of the name of the function (<see cref="Name"/>).</summary>
        public static readonly string NameProperty = "Name";

        /// <summary>Key of the identifier of the function (<see cref="Ident"/>).</summary>
        public static readonly string IdentProperty = "Ident";

        /// <summary>Identifier of the function.</summary>
        public int Ident { get; set; }

        /// <summary>Sets the member of the key.</summary>
        public void SetValue(string _Property, object _Value)
        {
            if (_Property == NameProperty) this.Name = (string)_Value;
            else if (_Property == IdentProperty) this.Ident = (int)_Value;
            else throw new System.ArgumentException("Unknown function member " + _Property, nameof(_Property));
        }

        /// <summary>Value of the numbered variable (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>).</summary>
        protected static double GetDoubleParameter(InterpretationDataGeneral _InterpretationData, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Value of the numbered variable (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>).</summary>
        protected static double GetValueFromFactorSelectedOrByParameter(InterpretationDataGeneral _InterpretationData, int _VariableNumber, double _DefaultValue, bool _AllowUnAssigned, bool _IsVariable1To33)
        {
            return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue, _AllowUnAssigned, _IsVariable1To33);
        }

        /// <summary>Value of the numbered variable (<see cref="InterpretationDataGeneral.GetVariableValue(int, double, bool, bool)"/>).</summary>
        protected static double GetFunctionParameterValue(InterpretationDataGeneral _InterpretationData, int _VariableNumber, double _DefaultValue)
        {
            return _InterpretationData.GetVariableValue(_VariableNumber, _DefaultValue);
        }

        /// <summary>Whether the parameter was not given.</summary>
        public static bool IsFunctionParameterEmpty(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter == null || !_Parameter.HasValue;
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void Configure(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void FillFrom(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        protected static void FillFunctionInstance(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool IsParameterReceived(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void Analyze(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Runs the function in the block (program line) that owns the code element it is composed for (<see cref="Block"/>).</summary>
        public Block OwnerProgram
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary>Binds a new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        protected static void InitializeInstance(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void InstanceSimpleFunction(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool Optimize(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary><see cref="CodeElement"/> under the name the TMC functions use.</summary>
        public CodeElement FunctionParameterCodeElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool GetValidatedFunctionParameterValue(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool IsRealValueTokenSpecified(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void TransferIntoInstance(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>
        /// Dwell time of a move of the distance held by the first variable at the feed held by the second, in the unit of
        /// the program (the default distances, feeds and the conversion are machine data, not part of the source).
        /// </summary>
        protected static double ConvertUnitToDefaultProgram(int _DistanceVariable, int _FeedVariable, bool _ConvertDistance, bool _ConvertFeed)
        {
            throw new System.NotSupportedException("The default dwell distances and feeds of the machine are not available.");
        }

        /// <summary>Whether the parameter the expression reads was given.</summary>
        protected static bool HasValue<T>(System.Func<Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T>> _Parameter)
        {
            Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T> l_Parameter = _Parameter();
            return l_Parameter != null && l_Parameter.HasValue;
        }

        /// <summary>Value of the parameter the expression reads (<see cref="GetFunctionParameterValue{T}(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter{T}, InterpretationDataGeneral, InterpreterResult)"/>).</summary>
        protected T GetFunctionParameterValue<T>(System.Func<Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<T>> _Parameter, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            return this.GetFunctionParameterValue(_Parameter(), _InterpretationData, _Result);
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void InitializeFromFunctionToken(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary><see cref="CodeElement"/> under the name the TMC functions use.</summary>
        protected CodeElement CommandElement
        {
            get { return this.CodeElement; }
        }

        /// <summary>Binds the new instance to the code element it was parsed from (<see cref="SetFunctionCodeElement"/>).</summary>
        public void ApplyCodeElement(CodeElement _CodeElement)
        {
            this.SetFunctionCodeElement(_CodeElement);
        }

        /// <summary>Whether the parameter was given (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter.HasValue"/>).</summary>
        public static bool IsParameterDefined(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>
        /// Gives the function parameter the code element names (the property whose parameter has that name) the value of
        /// the code element.
        /// </summary>
        public void AddParameter(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.ParameterCodeElement _Parameter)
        {
            foreach (System.Reflection.PropertyInfo l_Property in this.GetType().GetProperties())
            {
                if (!l_Property.CanWrite || l_Property.GetIndexParameters().Length != 0 || !l_Property.PropertyType.IsGenericType
                    || l_Property.PropertyType.GetGenericTypeDefinition() != typeof(Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<>))
                {
                    continue;
                }
                Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter l_Current = l_Property.GetValue(this) as Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter;
                if (l_Current != null && l_Current.ParameterName == _Parameter.Name)
                {
                    System.Type l_ValueType = l_Property.PropertyType.GetGenericArguments()[0];
                    object l_Value = System.Convert.ChangeType(_Parameter.ParameterValue, l_ValueType, System.Globalization.CultureInfo.InvariantCulture);
                    l_Property.SetValue(this, System.Activator.CreateInstance(l_Property.PropertyType, _Parameter.Name, l_Value, _Parameter));
                    return;
                }
            }
        }

        /// <summary><see cref="CodeElement"/> under the name the TMC functions use.</summary>
        public CodeElement GetFunctionCodeElement()
        {
            return this.CodeElement;
        }
        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void CopyFormCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }
        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void InitializeComplexFunction(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }
    }
}
