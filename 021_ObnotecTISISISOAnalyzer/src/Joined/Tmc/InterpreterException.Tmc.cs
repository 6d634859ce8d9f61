using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>
    /// Names under which the TMC functions report errors, joined to what InterpreterException declares.
    /// </summary>
    public partial class InterpreterException
    {
        /// <summary>List a new error of the result is added to (<see cref="InterpreterResult.Errors"/>).</summary>
        public static List<InterpreterException> LogNewInterpreterException(InterpreterResult _Result)
        {
            return _Result.Errors;
        }

        /// <summary>Places the error in the block (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).</summary>
        public void SetData(Block _Block)
        {
            this.Block = _Block;
        }

        /// <summary><see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/> under the name the TMC functions use.</summary>
        public Block BlockDescription
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary>Places the error at the block and code element of the function that raised it.</summary>
        public void AddFatherFunction(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            this.Block = _Function.Block;
            this.CodeElement = _Function.CodeElement;
        }

        /// <summary>Places the error at the code element.</summary>
        public void SetContextFunction(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Places the error at the code element.</summary>
        public void SetCodeElementForException(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Places the error at the code element.</summary>
        public void SetFunctionCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Places the error at the code element.</summary>
        public void AddLocation(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Names the object the error is about in the message (<see cref="AddMessageArguments"/>).</summary>
        public void AddInterpretationObject(string _Name)
        {
            this.AddMessageArguments(_Name);
        }

        /// <summary>Further information on the error (the name of the parameter or function it is about).</summary>
        public string AdditionalInformation2 { get; set; }

        /// <summary>Places the error in the block (program line) that owns the code element (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.Block"/>).</summary>
        public Block OwnerProgram
        {
            get { return this.Block; }
            set { this.Block = value; }
        }

        /// <summary>Places the error at the code element of the parameter.</summary>
        public void SetParameterCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Code element the error is about (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement ElementWithError
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Further information on the error (<see cref="AdditionalInformation2"/>).</summary>
        public void AttachAdditionalInformation(string _Information)
        {
            this.AdditionalInformation2 = _Information;
        }

        /// <summary>Places the error at the code element.</summary>
        public void AddErrorLocation(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Places the error at the code element of the axis parameter.</summary>
        public void AddSourceFounds(Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AxisSwitching.SwitchingAxisParameter _Parameter)
        {
            this.CodeElement = _Parameter.CodeElement;
        }

        /// <summary>Places the error at the code element.</summary>
        public void ApplyToElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }
        /// <summary><see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/> under the name the TMC functions use.</summary>
        public CodeElement FunctionCodeElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }
    }
}
