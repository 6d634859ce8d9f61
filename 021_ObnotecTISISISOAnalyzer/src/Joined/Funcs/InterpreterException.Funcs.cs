using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) fill the exception declared in
    /// InterpreterException.cs.
    /// </summary>
    public partial class InterpreterException
    {
        /// <summary>Name of the function that raised the exception (<see cref="FunctionId"/>).</summary>
        public string Name
        {
            get { return this.FunctionId; }
            set { this.FunctionId = value; }
        }

        /// <summary>Sets the code element of the exception.</summary>
        public void SetCurrentProgram(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the exception.</summary>
        public void SetCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the exception.</summary>
        public void AddSourceCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Links the exception to the given program line (<see cref="LineNumber"/>).</summary>
        public void Link(int _Line)
        {
            this.LineNumber = _Line;
        }

        /// <summary>Sets the code element of the exception.</summary>
        public void SetInterpreterExceptionData(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Exception with the given message and values.</summary>
        public InterpreterException(string _Message, System.Collections.Generic.IEnumerable<object> _Values)
            : this(_Message, _Values == null ? null : System.Linq.Enumerable.ToArray(_Values))
        {
        }

        /// <summary>Ties the exception to the function that raised it (its code element and name).</summary>
        public void AddError(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            this.SetSource(_Function.CodeElement);
            this.FunctionId = _Function.GetType().Name;
        }

        /// <summary>Links the exception to the given program line (<see cref="LineNumber"/>).</summary>
        public void DetectedAtFunction(int _Line)
        {
            this.LineNumber = _Line;
        }

        /// <summary>Links the exception to the given program line (<see cref="LineNumber"/>).</summary>
        public void AddAffectedFunction(int _Line)
        {
            this.LineNumber = _Line;
        }

        /// <summary>Sets the code element of the exception (the faulty parameter).</summary>
        public void AddErrorParameter(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Block of the lines the exception refers to (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).</summary>
        public Block LinesDefinition
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary>Sets the code element of the exception (<see cref="SetSource"/>).</summary>
        public void AddSource(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary>Sets the code element of the exception (<see cref="SetSource"/>).</summary>
        public void AddStackLocatableElement(CodeElement _CodeElement)
        {
            this.SetSource(_CodeElement);
        }

        /// <summary>Ties the exception to the function that raised it (its code element and name).</summary>
        public void SetFunction(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            this.AddError(_Function);
        }

        /// <summary>Ties the exception to the function that raised it (its code element and name).</summary>
        public void SetFunctionData(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            this.AddError(_Function);
        }

        /// <summary>Adds the code of the function as a message argument (<see cref="AddMessageArguments"/>).</summary>
        public void AddFunction(string _Code)
        {
            this.AddMessageArguments(_Code);
        }

        /// <summary>Code element of the faulty parameter (<see cref="SetParameterElement"/>).</summary>
        public CodeElement ParameterCodeElement
        {
            get { return this.CodeElement; }
            set { this.SetParameterElement(value); }
        }
    }
}
