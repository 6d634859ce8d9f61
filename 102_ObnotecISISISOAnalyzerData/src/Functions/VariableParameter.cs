using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

/// <summary>
/// VariableParameter class
/// </summary>
namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public class VariableParameter<T> : FunctionParameter<T>, IVariableParameter
    {
        // c'tor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_ParameterName">Name of parameter.</param>
        public VariableParameter(string _ParameterName) : base(_ParameterName) { }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="_ParameterName">Name of parameter.</param>
        /// <param name="_VariableName">Number of variable.</param>
        /// <param name="_CodeElement">Gets or sets the CodeElement to which this function paramter belongs to.</param>
        public VariableParameter(string _ParameterName, int _VariableName, CodeElement _CodeElement) : base(_ParameterName) {
            // HasValue is set before the variable number, so listeners see HasValue change first.
            HasValue		= true;
            VariableNumber	= _VariableName;
            CodeElement		= _CodeElement;
        }

        // Fields
        private int variableNumber;

        // Props
        public override bool HasVariable {
            get { return true; }
        }

        /// <summary>
        /// Gets or sets the number of variable.
        /// </summary>
        /// <value>The number of variable.</value>
        public int VariableNumber {
            get { return variableNumber; }
            set {
                variableNumber	= value;
                // Raises a change notification for "Value" rather than "VariableNumber", so
                // listeners bound to Value refresh when the variable changes.
                OnPropertyChanged("Value");
            }
        }
    }
}
