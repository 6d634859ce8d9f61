using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Members the function classes call on themselves that SimpleFunction does not declare.</summary>
    public abstract partial class SimpleFunction
    {
        /// <summary>Program line of the function's block, if it has one.</summary>
        public int? LineNumber
        {
            get { return this.Block != null ? this.Block.Line : null; }
        }

        /// <summary>Block of the function (<see cref="Block"/>).</summary>
        public Block CurrentBlock
        {
            get { return this.Block; }
        }

        /// <summary>Block an error of the function was last reported on.</summary>
        public Block ErrorBlock { get; set; }

        /// <summary>Code element of the function, where its errors are located (<see cref="CodeElement"/>).</summary>
        public CodeElement LocalizationData
        {
            get { return this.CodeElement; }
        }

        /// <summary>Code element of the function (<see cref="CodeElement"/>).</summary>
        public CodeElement Reference
        {
            get { return this.CodeElement; }
        }

        /// <summary>Code element an error of the function is located at (<see cref="CodeElement"/>).</summary>
        public CodeElement GetCurrentExceptionData()
        {
            return this.CodeElement;
        }

        /// <summary>Code element an error of the function refers to (<see cref="CodeElement"/>).</summary>
        public CodeElement CreateReference()
        {
            return this.CodeElement;
        }

        /// <summary>The function itself, as the function an error refers to.</summary>
        public IInterpretableFunction GetFunctionReference()
        {
            return this;
        }


        /// <summary>Parameter with a fixed value, placed at the given code element.</summary>
        public FunctionParameter<double> CreateFunctionParameterConstant(string _Name, double _Value, CodeElement _CodeElement)
        {
            FunctionParameter<double> parameter = new FunctionParameter<double>(_Name, _Value, _CodeElement);
            parameter.HasValue = true;
            return parameter;
        }

        /// <summary>True when the parameter is programmed (<see cref="FunctionParameter.HasValue"/>).</summary>
        public bool IsFunctionParameterSet(FunctionParameter _Parameter)
        {
            return _Parameter != null && _Parameter.HasValue;
        }

    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions
{
    /// <summary>Additional information an error carries.</summary>
    public class ExceptionInformation
    {
        /// <summary>Items of information, in the order they were added.</summary>
        public List<object> Items { get; } = new List<object>();

        public void AddInformation(object _Information)
        {
            this.Items.Add(_Information);
        }
    }

    /// <summary>Members the function classes call on an error that InterpreterException does not declare.</summary>
    public partial class InterpreterException
    {
        /// <summary>Additional information of the error.</summary>
        public ExceptionInformation Information { get; } = new ExceptionInformation();

        /// <summary>Name of the function or element the error comes from.</summary>
        public string Source2 { get; set; }

        /// <summary>Number of the block the error is on.</summary>
        public int BlockNumber { get; set; }

        /// <summary>Text that completes the message of the error.</summary>
        public string ErrorParameter { get; set; }

        /// <summary>Unique code of the function the error belongs to.</summary>
        public object UniqueCode { get; set; }

        /// <summary>Code element of the error (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement LocalizationData
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Code element of the error (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement Reference
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Code element of the error (<see cref="Obnotec.ISIS.ISOAnalyzer.Data.Exceptions.ISOAnalyzerException.CodeElement"/>).</summary>
        public CodeElement SourceCodeElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        /// <summary>Locates the error at a code element.</summary>
        public void SetData(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Locates the error at a code element.</summary>
        public void SetPosition(CodeElement _CodeElement)
        {
            this.CodeElement = _CodeElement;
        }

        /// <summary>Locates the error at the code element of a parameter.</summary>
        public void SetPositionData(FunctionParameter _Parameter)
        {
            this.CodeElement = _Parameter != null ? _Parameter.CodeElement : null;
        }

        /// <summary>Records the function the error comes from and locates the error at its code element.</summary>
        public void SetFunctionSource(IInterpretableFunction _Function)
        {
            this.Function = _Function;
            this.CodeElement = _Function != null ? _Function.CodeElement : null;
        }

        /// <summary>Records the function the error refers to (<see cref="Function"/>).</summary>
        public void AddFunctionReference(IInterpretableFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Records the name of the element the error comes from.</summary>
        public void AddSource(string _Source)
        {
            this.Source2 = _Source;
        }

        /// <summary>Records the text that completes the message.</summary>
        public void SetErrorParameter(string _Parameter)
        {
            this.ErrorParameter = _Parameter;
        }

        /// <summary>Records the unique code of the function the error belongs to.</summary>
        public void SetUniqueCode(object _UniqueCode)
        {
            this.UniqueCode = _UniqueCode;
        }

        /// <summary>Locates an error at a code element (the detail line of the function's layout).</summary>
        public static void AddLayoutDetailLine(InterpreterException _Exception, CodeElement _CodeElement)
        {
            _Exception.CodeElement = _CodeElement;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>Members the function classes call on a result that InterpreterResult does not declare.</summary>
    public partial class InterpreterResult
    {
        /// <summary>Code element the result belongs to (<see cref="SourceCodeElement"/>).</summary>
        public CodeElement CodeElement
        {
            get { return this.SourceCodeElement; }
            set { this.SourceCodeElement = value; }
        }

        /// <summary>Code element the result belongs to (<see cref="SourceCodeElement"/>).</summary>
        public CodeElement InitialLocalizationData
        {
            get { return this.SourceCodeElement; }
            set { this.SourceCodeElement = value; }
        }

        /// <summary>Sets the code element the result belongs to.</summary>
        public void SetLocalizationData(CodeElement _CodeElement)
        {
            this.SourceCodeElement = _CodeElement;
        }

        /// <summary>Sets the code element the result belongs to.</summary>
        public void CopyDefaultDefinitions(CodeElement _CodeElement)
        {
            this.SourceCodeElement = _CodeElement;
        }

 
        /// <summary>Modal cycle values of the channel when the result starts.</summary>
        public Dictionary<Type, FunctionData> Cycles { get; set; }

        /// <summary>Modal cycle values of the channel when the result ends.</summary>
        public Dictionary<Type, FunctionData> EndCycles { get; set; }

        /// <summary>Expressions the result evaluated.</summary>
        public List<object> Expressions { get; } = new List<object>();

        /// <summary>Movements of the result's action blocks.</summary>
        public IEnumerable<Movement> GetPlainZones()
        {
            return this.ActionBlocks.SelectMany(block => block.MachineActions).OfType<Movement>();
        }

        /// <summary>Data of the execution when the result starts.</summary>
        public object ExecuteData { get; set; }

        /// <summary>Data of the execution when the result ends.</summary>
        public object EndExecuteData { get; set; }

        public void SetExecuteData(object _Data)
        {
            this.ExecuteData = _Data;
        }

        public void SetEndExecuteData(object _Data)
        {
            this.EndExecuteData = _Data;
        }

        /// <summary>State of the interpretation after the result (<see cref="EndState"/>).</summary>
        public InterpretationDataGeneral MachineState
        {
            get { return this.EndState; }
        }

        /// <summary>Block of the result's function whose errors are counted.</summary>
        public Block BlockState { get; set; }

        /// <summary>Block on which the result's errors were counted.</summary>
        public Block ErrorCountBlock { get; set; }

        /// <summary>Sets the block of the result.</summary>
        public static void SetBlockState(InterpreterResult _Result, Block _Block)
        {
            _Result.BlockState = _Block;
        }

        /// <summary>Records the block on which the result's errors are counted.</summary>
        public static void AddNumError(InterpreterResult _Result, Block _Block)
        {
            _Result.ErrorCountBlock = _Block;
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InterpretationDataGeneral
    {
        /// <summary>Block being interpreted (<see cref="CurrentBlock"/>).</summary>
        public Block BlockState
        {
            get { return this.CurrentBlock; }
        }

        /// <summary>Block of the enclosing function (a cycle or subprogram call) while its parts are interpreted.</summary>
        public Block ParentBlockState { get; set; }

        /// <summary>Code element being interpreted (<see cref="CurrentProcessingCodeElement"/>).</summary>
        public CodeElement CodeElement
        {
            get { return this.CurrentProcessingCodeElement; }
            set { this.CurrentProcessingCodeElement = value; }
        }

        /// <summary>Code element being interpreted (<see cref="CurrentProcessingCodeElement"/>).</summary>
        public CodeElement CurrentLocalizationData
        {
            get { return this.CurrentProcessingCodeElement; }
        }


        /// <summary>Copy of the modal cycle values of the channel being interpreted.</summary>
        public Dictionary<Type, FunctionData> GetCycles()
        {
            InterpretationDataChannel channel;
            return this.InterpretionDataChannels.TryGetValue(this.ActiveChannel, out channel) ? new Dictionary<Type, FunctionData>(channel.ModalValues) : new Dictionary<Type, FunctionData>();
        }

        /// <summary>State of the geometry at this point (<see cref="GenerateSnapshotState"/>).</summary>
        public InterpretationDataGeneral GetActualGeometryData()
        {
            return this.GenerateSnapshotState();
        }

        /// <summary>Spindle registers (<see cref="SpindleRegisters"/>).</summary>
        public Dictionary<Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle, SpindleRegister> SpindleStates
        {
            get { return this.SpindleRegisters; }
        }
    }
}
