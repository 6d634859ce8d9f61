/*
 * Function parameter built from an operation string and the code element it belongs to;
 * construction marks it as having a value.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

/// <summary>
/// OperationParameter class
/// </summary>
namespace Obnotec.ISIS.ISOAnalyzer.Data.Functions
{
    public class OperationParameter<T> : FunctionParameter<T>
    {
        #region Constructors...
        public OperationParameter(string _ParameterName, string _Operation, CodeElement _CodeElement) : base(_ParameterName) {
            HasValue		= true;
            Operation		= _Operation;
            CodeElement		= _CodeElement;
        }
        #endregion

        #region Private fields...
        private string operation;
        #endregion

        #region Public properties...
        public string Operation {
            get { return operation; }
            // Private setter, so the operation stays as the constructor set it.
            private set { operation	= value; }
        }

        /// <summary>
        /// Always true, whatever the operation text holds.
        /// </summary>
        public override bool HasVariable {
            get { return true; }
        }
        #endregion
    }
}
