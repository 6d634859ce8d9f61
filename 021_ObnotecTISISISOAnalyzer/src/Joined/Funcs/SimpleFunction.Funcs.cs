using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Names under which the function classes (spindle, axis switching, shifting, devices, tool, ...) reach the code element,
    /// block and interpretation declared in SimpleFunction.cs.
    /// </summary>
    public abstract partial class SimpleFunction
    {
        /// <summary><see cref="CodeElement"/> under the name the functions use.</summary>
        public CodeElement IsoElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Code element (program position) the function was created for (<see cref="CodeElement"/>).</summary>
        public CodeElement CurrentProgram
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Sets the code element (program position) of the function.</summary>
        public void SetCurrentProgram(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Takes the block and code element of the function that calls this one.</summary>
        public void AddBlockInfo(SimpleFunction _Caller)
        {
            this.Block = _Caller.Block;
            this.CodeElement = _Caller.CodeElement;
        }

        /// <summary>Interprets the function at once (<see cref="Interprete"/>) and returns its results.</summary>
        public List<InterpreterResult> InterpretingCall(InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData).ToList();
        }

        /// <summary>Tokens (address and value) of the function's code element.</summary>
        protected List<Token> GetTokens(InterpretationDataGeneral _InterpretationData)
        {
            List<Token> tokens = new List<Token>();
            if (this.CodeElement != null)
            {
                tokens.Add(this.CodeElement.Key);
                tokens.Add(this.CodeElement.Value);
            }

            return tokens;
        }

        /// <summary>Program block of the function, or the block being interpreted when the function has none.</summary>
        protected Block GetSourceCodeBlock(InterpretationDataGeneral _InterpretationData)
        {
            return this.Block ?? _InterpretationData.CurrentBlock;
        }

        /// <summary>Code element of the function (<see cref="CodeElement"/>).</summary>
        public CodeElement GetCodeElement()
        {
            return this.CodeElement;
        }

        /// <summary>Name of the function (<see cref="FunctionIdentifier"/>).</summary>
        public string GetName()
        {
            return this.FunctionIdentifier;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void Inicializar(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void CallBase(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void InitializeToken(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void InitializeFromCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void SetTokens(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Code element of the function (<see cref="CodeElement"/>).</summary>
        protected CodeElement _FunctionCodeElement
        {
            get { return this.CodeElement; }
        }

        /// <summary>Code element of the function's line (<see cref="CodeElement"/>).</summary>
        public CodeElement _LineFunctionCodeElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Program blocks (tokens) of the function, which a function it delegates to also refers to.</summary>
        public List<Block> Tokens { get; } = new List<Block>();

        /// <summary>Function that called this one, to which its messages trace back.</summary>
        public IInterpretableFunction ParentFunction { get; set; }

        /// <summary>Sets <see cref="ParentFunction"/>.</summary>
        public void SetParentFunction(IInterpretableFunction _Function)
        {
            this.ParentFunction = _Function;
        }

        /// <summary>This function, as the parent of the functions it calls.</summary>
        public IInterpretableFunction ToFunctionSource()
        {
            return this;
        }

        /// <summary>Interprets the function at once (<see cref="Interprete"/>) and returns its results.</summary>
        public List<InterpreterResult> ToActionBlocks(InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData).ToList();
        }

        #region Parameter presence

        /// <summary>Whether the parameter was programmed.</summary>
        protected bool HasFunctionParameter(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Whether the parameter was programmed.</summary>
        protected bool HasValue(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Whether the parameter was programmed.</summary>
        protected bool FieldIncluded(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Whether the parameter was programmed.</summary>
        protected bool FunctionIsDefined(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Whether the parameter was programmed.</summary>
        protected bool IsEvaluabe(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        #endregion Parameter presence

        /// <summary>Program line of the function's block (0 when it has none).</summary>
        public int Line
        {
            get { return this.Block != null ? this.Block.Line : 0; }
        }

        /// <summary>Binds the function to the given program line.</summary>
        public void Assign(int _Line)
        {
            this.Block = new Block() { Line = _Line };
        }

        /// <summary>Interprets the function at once (<see cref="Interprete"/>) and returns its results.</summary>
        public List<InterpreterResult> Interpret(InterpretationDataGeneral _InterpretationData)
        {
            return this.Interprete(_InterpretationData).ToList();
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void FillFunction(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void DeterminePropertyies(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of a function this one created.</summary>
        protected void FunctionCreation(SimpleFunction _Function, CodeElement _CodeElement)
        {
            _Function.CodeElement = _CodeElement;
        }

        /// <summary>Whether the parameter was programmed.</summary>
        protected bool FunctionParameterExists(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

        /// <summary>Program line of the function (<see cref="Line"/>).</summary>
        public int FunctionLine
        {
            get { return this.Line; }
        }

        /// <summary>Block of the lines of the function (<see cref="Block"/>).</summary>
        public Block LinesDefinition
        {
            get { return this.Block; }
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void Interpret(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void FillCommonData(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void InitializeInstance(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void FromCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void NewCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void InitializeBasicParameters(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Whether the function is offered as a prompted function.</summary>
        public bool IsPromptFunction { get; set; }


        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void CopyProperties(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void FillWithCodeElement(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Sets the code element of the function (<see cref="CodeElement"/>).</summary>
        public void InitializeData(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }
    }
}
