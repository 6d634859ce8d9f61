/*
 * Typed parameter that stores a value of T in the base class's m_Value field and tracks whether a
 * usable value is present. Reading Value, and so ToString, throws ISOAnalyzerNoVariableException
 * while HasVariable is false.
 */
using System;

namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public partial class FunctionParameter<T> : FunctionParameter
    {
        private bool hasVariable;

        public FunctionParameter(string _ParameterName) : base(_ParameterName)
        {
            // Marks a variable as present without assigning one, so Value returns whatever m_Value
            // already holds.
            this.hasVariable = true;
        }

        public FunctionParameter(string _ParameterName, T _Value, Tokens.CodeElement _CodeElement) : base(_ParameterName)
        {
            this.Value = _Value;
            this.CodeElement = _CodeElement;
        }
        
        public T Value
        {
            get
            {
                if(this.HasVariable)
                    return (T)m_Value;
                throw new Exceptions.ISOAnalyzerNoVariableException("This FunctionParameter has no variable value.");
            }
            set
            {
                this.m_Value = value;
                // Assigning null marks the parameter as having no variable, so later reads of
                // Value throw.
                this.hasVariable = this.m_Value != null;
                // Each assignment passes an empty string to SetDescription.
                this.SetDescription("");
            }
        }

        public override bool HasVariable { get { return hasVariable; } }
        public override Type ParameterType
        {
            get
            {
                return typeof(T);
            }
        }
        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
