using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names under which the function classes read and set the code element and block declared in SimpleFunction.cs.
    /// </summary>
    public abstract partial class SimpleFunction
    {
        /// <summary><see cref="CodeElement"/> under the name the functions use.</summary>
        public CodeElement FunctionCodeElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary><see cref="CodeElement"/> under the name the functions use.</summary>
        public CodeElement ReferenceElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void Initialize(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void SetCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void SetFunctionCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void InitFunction(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void DoInitialize(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void InitializeFunction(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void InitializeTokenCollection(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Binds the function to the code element it was parsed from, and to that element's block.</summary>
        public void SetFunctionService(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
            this.Block = _CodeElement != null ? _CodeElement.Block : this.Block;
        }

        /// <summary>Identifier of the function in the messages it raises (its type name).</summary>
        public string FunctionIdentifier
        {
            get { return this.GetType().Name; }
        }

        /// <summary>Under the name the functions use.</summary>
        public System.Collections.Generic.IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> GenerateInterpretation(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData);
        }
    }
}
