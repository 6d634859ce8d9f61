using Obnotec.ISIS.ISOAnalyzer.Data.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Variables the G800 functions initialise with a comment and the parameter they come from.</summary>
    public partial class VariableValue
    {
        /// <summary>Variable of the number with the value, its comment (<see cref="Description"/>) and the parameter it comes from.</summary>
        public VariableValue(int _LocalNumber, double _Value, string Comment = null, FunctionParameter Parameter = null)
            : this(_LocalNumber, _Value)
        {
            this.Description = Comment;
            this.Parameter = Parameter;
        }

        /// <summary>Function parameter the value of the variable comes from (null when it was not given).</summary>
        public FunctionParameter Parameter { get; set; }

        /// <summary>Variable of the number with the value and its value type (<see cref="ValueType"/>).</summary>
        public VariableValue(int _LocalNumber, double _Value, EnumVariableValueType _ValueType)
            : this(_LocalNumber, _Value)
        {
            this.ValueType = _ValueType;
        }

        /// <summary>Type of the value of the variable.</summary>
        public EnumVariableValueType ValueType { get; set; }
    }

    /// <summary>Types of the values of the variables.</summary>
    public enum EnumVariableValueType
    {
        ENUM_REAL
    }
}
