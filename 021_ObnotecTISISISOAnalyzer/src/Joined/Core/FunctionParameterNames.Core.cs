using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names under which the function classes ask a function parameter whether it was programmed and how: a parameter is
    /// programmed when <see cref="FunctionParameter.HasValue"/> is set; a <see cref="VariableParameter{T}"/> refers to a
    /// variable and an <see cref="OperationParameter{T}"/> is an expression.
    /// </summary>
    public static class FunctionParameterStateNames
    {
        extension<T>(FunctionParameter<T> _Parameter)
        {
            /// <summary>The parameter is programmed.</summary>
            public bool IsCalculated { get { return _Parameter.HasValue; } }

            /// <summary>The parameter is programmed.</summary>
            public bool IsSet { get { return _Parameter.HasValue; } }

            /// <summary>The parameter is programmed.</summary>
            public bool IsValid { get { return _Parameter.HasValue; } }

            /// <summary>The parameter is programmed (passed as an argument).</summary>
            public bool IsArgument()
            {
                return _Parameter.HasValue;
            }

            /// <summary>The parameter refers to a variable.</summary>
            public bool IsVariable { get { return _Parameter is IVariableParameter; } }

            /// <summary>The parameter refers to a variable.</summary>
            public bool HasReference()
            {
                return _Parameter is IVariableParameter;
            }

            /// <summary>The parameter is programmed with a plain value (neither a variable nor an expression).</summary>
            public bool IsConstant
            {
                get { return _Parameter.HasValue && !(_Parameter is IVariableParameter) && !(_Parameter is OperationParameter<T>); }
            }

            /// <summary>The parameter is programmed with a value other than the default of its type.</summary>
            public bool IsNotNullOrDefault()
            {
                return _Parameter.HasValue && _Parameter.HasVariable && !EqualityComparer<T>.Default.Equals(_Parameter.Value, default(T));
            }

            /// <summary>Text of the parameter in the program (its code element), or of its expression.</summary>
            public object Expression
            {
                get
                {
                    OperationParameter<T> operation = _Parameter as OperationParameter<T>;
                    return operation != null ? operation.Operation : (_Parameter.CodeElement != null ? _Parameter.CodeElement.ToString() : null);
                }
            }

            /// <summary>Code element of the parameter (<see cref="FunctionParameter.CodeElement"/>).</summary>
            public CodeElement Mask { get { return _Parameter.CodeElement; } }

            /// <summary>Code element of the parameter (<see cref="FunctionParameter.CodeElement"/>).</summary>
            public CodeElement SourceCodeElement { get { return _Parameter.CodeElement; } }

            /// <summary>Code element of the parameter (<see cref="FunctionParameter.CodeElement"/>).</summary>
            public CodeElement ParameterPositionStart { get { return _Parameter.CodeElement; } }

            /// <summary>Code element of the parameter (<see cref="FunctionParameter.CodeElement"/>).</summary>
            public CodeElement ReferenceElement { get { return _Parameter.CodeElement; } }

            /// <summary>Gives the parameter a new value.</summary>
            public void SetNewParameterValue(T _Value)
            {
                _Parameter.Value = _Value;
            }
        }
    }
}
