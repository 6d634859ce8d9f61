using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>
    /// Names under which the function classes read and write the result declared in InterpreterResult.cs (errors, warnings, action blocks, start and end states, function), and the few values they keep on it that it does not declare.
    /// </summary>
    public partial class InterpreterResult
    {
        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> Exceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpreterExceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpretationExceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> UnknownSemanticError
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpreterExceptionCollection
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> MachiningErrors
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> ExceptionList
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> LoadException
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> Exception
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> CommandsExceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> ExecutionException
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpreterExceptionList
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> ExceptionCollection
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpretingExceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> Diagnostic
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary><see cref="Errors"/> under the name the functions use.</summary>
        public List<InterpreterException> ElementRuntimeExceptions
        {
            get { return this.Errors; }
            set { this.Errors = value; }
        }

        /// <summary>Under the name the functions use (<see cref="Errors"/>).</summary>
        public List<InterpreterException> GetExceptions()
        {
            return this.Errors;
        }

        /// <summary>Under the name the functions use (<see cref="Errors"/>).</summary>
        public List<InterpreterException> GetErrors()
        {
            return this.Errors;
        }

        /// <summary>Under the name the functions use (<see cref="Errors"/>).</summary>
        public List<InterpreterException> GetInterpreterProblems()
        {
            return this.Errors;
        }

        /// <summary>Under the name the functions use (<see cref="Errors"/>).</summary>
        public List<InterpreterException> GetNoCriticalExceptions()
        {
            return this.Errors;
        }

        /// <summary><see cref="Warnings"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpretationWarnings
        {
            get { return this.Warnings; }
            set { this.Warnings = value; }
        }

        /// <summary><see cref="Warnings"/> under the name the functions use.</summary>
        public List<InterpreterException> Warnonings
        {
            get { return this.Warnings; }
            set { this.Warnings = value; }
        }

        /// <summary><see cref="Warnings"/> under the name the functions use.</summary>
        public List<InterpreterException> WarningList
        {
            get { return this.Warnings; }
            set { this.Warnings = value; }
        }

        /// <summary><see cref="Warnings"/> under the name the functions use.</summary>
        public List<InterpreterException> InterpreterWarnings
        {
            get { return this.Warnings; }
            set { this.Warnings = value; }
        }

        /// <summary><see cref="Warnings"/> under the name the functions use.</summary>
        public List<InterpreterException> Messages
        {
            get { return this.Warnings; }
            set { this.Warnings = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> ActionBlock
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> Action
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> Blocks
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> MachineActionsBlock
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> MachineActions
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> GeneratedActionBlocks
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> ActionsList
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> Results
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> ActionBlockList
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> MachineAction
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> ReturnValue
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> Items
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> ChildInformation
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the functions use.</summary>
        public IList<ActionBlock> MachineActionBlocks
        {
            get { return this.ActionBlocks; }
            set { this.ActionBlocks = value; }
        }

        /// <summary>Under the name the functions use (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> GetActionBlocks()
        {
            return this.ActionBlocks;
        }

        /// <summary>Under the name the functions use (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> GetActions()
        {
            return this.ActionBlocks;
        }

        /// <summary>Under the name the functions use (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> GetInterpretedActions()
        {
            return this.ActionBlocks;
        }

        /// <summary>Under the name the functions use (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> GetResultData()
        {
            return this.ActionBlocks;
        }

        /// <summary>Under the name the functions use (<see cref="ActionBlocks"/>).</summary>
        public IList<ActionBlock> getActionBlock()
        {
            return this.ActionBlocks;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddInterpretedAction(ActionBlock _ActionBlock)
        {
            this.ActionBlocks.Add(_ActionBlock);
        }

        /// <summary><see cref="StartState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral InterpretationDataBefore
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral InitialInterpretationData
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral PreviousState
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral PreviousData
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral InitialState
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral InterpretationDataAfter
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral Data
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral State
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral CurrentData
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the functions use.</summary>
        public InterpretationDataGeneral FinalState
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary>Under the name the functions use (<see cref="EndState"/>).</summary>
        public InterpretationDataGeneral GetData()
        {
            return this.EndState;
        }

        /// <summary>Under the name the functions use.</summary>
        public void RegisterStartState(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetStartState(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetInterpretationData(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void BackupInterpretationData(InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void RegisterEndState(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetEndState(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetInterpretationDataAfter(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetFinalInterpretationData(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction OwnerFunction
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction FunctionInterpreter
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction ResourceFunction
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction FunctionGeneratingException
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction Source
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction SourceElement
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the functions use.</summary>
        public IFunction FunctionCall
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddProcessedFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddSource(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AttachToFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetCreatedByFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetFunctionSender(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetFunctionInstance(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddLaunchedFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddFunctionActive(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void WriteCall(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddResult(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void Add(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetInitialProperties(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void AddDataChanged(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetParameters(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public void SetCodeElement(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public static void AddNewCommand(InterpreterResult _Result, IFunction _Function)
        {
            _Result.Function = _Function;
        }

        /// <summary>Under the name the functions use.</summary>
        public static InterpreterResult InterpretationResult()
        {
            return new InterpreterResult();
        }

        /// <summary>Under the name the functions use.</summary>
        public static InterpreterResult CreateNew()
        {
            return new InterpreterResult();
        }

        /// <summary>Under the name the functions use.</summary>
        public static InterpreterResult Create()
        {
            return new InterpreterResult();
        }

        /// <summary>Under the name the functions use.</summary>
        public static InterpreterResult Get()
        {
            return new InterpreterResult();
        }

        /// <summary>Under the name the functions use.</summary>
        public static List<InterpreterResult> CreateList()
        {
            return new List<InterpreterResult>();
        }

        /// <summary>Under the name the functions use.</summary>
        public static List<InterpreterResult> GetList()
        {
            return new List<InterpreterResult>();
        }

        /// <summary>Program line where the function's block starts.</summary>
        public int StartLine { get; set; }

        /// <summary>Program line where the function's block ends.</summary>
        public int EndLine { get; set; }

        /// <summary>Execution time of the channel when the function starts.</summary>
        public TimeSpan StartTime { get; set; }

        /// <summary>Execution time of the channel when the function ends.</summary>
        public TimeSpan EndTime { get; set; }

        /// <summary>Tool the function staged or used.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.ToolInformation Tool { get; set; }
    }
}
