using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>
    /// Names under which the TMC functions fill their results, joined to what InterpreterResult declares.
    /// </summary>
    public partial class InterpreterResult
    {
        /// <summary>The result holds the action blocks of the function (<see cref="Function"/>).</summary>
        public void AddActionBlocksFrom(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>The action blocks of the result start at the line of the block (<see cref="StartLine"/>).</summary>
        public void AddActionBlocksFrom(Block _Block)
        {
            if (_Block != null)
            {
                this.StartLine = _Block.Line;
            }
        }

        /// <summary>The action blocks of the result end at the line of the block (<see cref="EndLine"/>).</summary>
        public void CloseActionBlocksFrom(Block _Block)
        {
            if (_Block != null)
            {
                this.EndLine = _Block.Line;
            }
        }

        /// <summary>Function the result belongs to (<see cref="Function"/>).</summary>
        public void AddFatherFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Code element the result belongs to (<see cref="SourceCodeElement"/>).</summary>
        public void AddFatherFunction(CodeElement _CodeElement)
        {
            this.SourceCodeElement = _CodeElement;
        }

        /// <summary>Tool state of the channel when the function starts.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.ActiveToolValue CurrentToolState { get; set; }

        /// <summary>Tool state of the channel when the function ends.</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.ActiveToolValue FinalToolState { get; set; }

        /// <summary><see cref="Function"/> under the name the TMC functions use.</summary>
        public IFunction UsedFunction
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Program line of the result (<see cref="StartLine"/>).</summary>
        public int LineNumber
        {
            get { return this.StartLine; }
            set { this.StartLine = value; }
        }

        /// <summary><see cref="ActionBlocks"/> under the name the TMC functions use.</summary>
        public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> GeneratedActions
        {
            get { return this.ActionBlocks; }
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public static InterpreterResult operator +(InterpreterResult _Result, IFunction _Function)
        {
            _Result.Function = _Function;
            return _Result;
        }

        /// <summary>Adds the action blocks, errors and warnings of the other result to the result.</summary>
        public static InterpreterResult operator +(InterpreterResult _Result, InterpreterResult _Other)
        {
            if (_Other != null)
            {
                foreach (Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock l_ActionBlock in _Other.ActionBlocks)
                {
                    _Result.ActionBlocks.Add(l_ActionBlock);
                }
                _Result.Errors.AddRange(_Other.Errors);
                _Result.Warnings.AddRange(_Other.Warnings);
            }
            return _Result;
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void AddNewInterpreterItem(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Variables the function initialised.</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue> InitializedVariables { get; set; } = new List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue>();

        /// <summary>Records the variables the function initialised (<see cref="InitializedVariables"/>).</summary>
        public void AddNewInterpreterItems(IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue> _Variables)
        {
            this.InitializedVariables.AddRange(_Variables);
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void SetInterpretableFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Spindle the channel works with when the function starts.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle MachineLocationSpindle { get; set; }

        /// <summary>Spindle the channel works with when the function ends.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle PostprocessingMachineLocationSpindle { get; set; }

        /// <summary>Records the spindle the channel works with when the function starts (<see cref="MachineLocationSpindle"/>).</summary>
        public void SetMachineLocationSpindle(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            this.MachineLocationSpindle = _Spindle;
        }

        /// <summary>Records the spindle the channel works with when the function ends (<see cref="PostprocessingMachineLocationSpindle"/>).</summary>
        public void SetPostprocessingMachineLocationSpindle(Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle _Spindle)
        {
            this.PostprocessingMachineLocationSpindle = _Spindle;
        }

        /// <summary><see cref="Errors"/> under the name the TMC functions use.</summary>
        public List<InterpreterException> GetInterpreterExceptionList()
        {
            return this.Errors;
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void Shallow(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>The result ends on the interpretation state (<see cref="EndState"/>).</summary>
        public void Shallow(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            this.EndState = _InterpretationData;
        }

        /// <summary><see cref="Function"/> under the name the TMC functions use.</summary>
        public IFunction FunctionReference
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Settings the function was interpreted with.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig ExecutionSetting { get; set; }

        /// <summary>Records the settings the function was interpreted with (<see cref="ExecutionSetting"/>).</summary>
        public void SetResult(Obnotec.ISIS.ISOAnalyzer.Data.IsoAnalyzerConfig _Settings)
        {
            this.ExecutionSetting = _Settings;
        }

        /// <summary>The result belongs to the function and to its code element.</summary>
        public void SetFunctionCodeElement(Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction _Function)
        {
            this.Function = _Function;
            this.SourceCodeElement = _Function.CodeElement;
        }

        /// <summary>Step the function started in.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep FileIdent { get; set; }

        /// <summary>Step the function was executed in.</summary>
        public Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep ExecutionIdent { get; set; }

        /// <summary>Records the step the function started in (<see cref="FileIdent"/>).</summary>
        public void SetFileIdent(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep _Step)
        {
            this.FileIdent = _Step;
        }

        /// <summary>Records the step the function was executed in (<see cref="ExecutionIdent"/>).</summary>
        public void AddExecution(Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep.ISOSynchroStep _Step)
        {
            this.ExecutionIdent = _Step;
        }

        /// <summary><see cref="ActionBlocks"/> under the name the TMC functions use.</summary>
        public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> LstActionBlockCodes
        {
            get { return this.ActionBlocks; }
        }

        /// <summary><see cref="Errors"/> under the name the TMC functions use.</summary>
        public List<InterpreterException> LstInterpreterExceptions
        {
            get { return this.Errors; }
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void AddFunctionInterpretationResult(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void AddVariable(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>The result starts on the interpretation state (<see cref="StartState"/>).</summary>
        public void SetInitialState(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>The result ends on the interpretation state (<see cref="EndState"/>).</summary>
        public void SetFinalState(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>Global variables when the function starts.</summary>
        public IDictionary<int, double> VariableGlobalInterpretationResult { get; set; }

        /// <summary>Global variables when the function ends.</summary>
        public IDictionary<int, double> VariableLocalInterpretationResult { get; set; }

        /// <summary>Records the global variables when the function starts (<see cref="VariableGlobalInterpretationResult"/>).</summary>
        public void AddVariableGlobalInterpretationResult(IDictionary<int, double> _Variables)
        {
            this.VariableGlobalInterpretationResult = new Dictionary<int, double>(_Variables);
        }

        /// <summary>Records the global variables when the function ends (<see cref="VariableLocalInterpretationResult"/>).</summary>
        public void AddVariableLocalInterpretationResult(IDictionary<int, double> _Variables)
        {
            this.VariableLocalInterpretationResult = new Dictionary<int, double>(_Variables);
        }

        /// <summary>The result belongs to the code element (<see cref="SourceCodeElement"/>).</summary>
        public void SetCodeElement(CodeElement _CodeElement)
        {
            this.SourceCodeElement = _CodeElement;
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void AddGeneratedByFunction(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Records variables the function set (<see cref="InitializedVariables"/>).</summary>
        public void AddRange(IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue> _Variables)
        {
            this.InitializedVariables.AddRange(_Variables);
        }

        /// <summary>Records variables the function set (<see cref="InitializedVariables"/>).</summary>
        public void AddInterpretedCodes(IEnumerable<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.VariableValue> _Variables)
        {
            this.InitializedVariables.AddRange(_Variables);
        }

        /// <summary><see cref="Function"/> under the name the TMC functions use.</summary>
        public IFunction GeneratingFunction
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Adds the action block to the result (<see cref="ActionBlocks"/>).</summary>
        public void Add(Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock _ActionBlock)
        {
            this.ActionBlocks.Add(_ActionBlock);
        }

        /// <summary>Tokens the function was evaluated from.</summary>
        public List<Token> DebugTokens { get; } = new List<Token>();

        /// <summary>Records the tokens the function was evaluated from (<see cref="DebugTokens"/>).</summary>
        public void AddEvaluatedDebugTokens(IEnumerable<Token> _Tokens)
        {
            this.DebugTokens.AddRange(_Tokens);
        }

        /// <summary>Key of the function of the result (<see cref="Function"/>).</summary>
        public static readonly string IdentProperty = "Ident";

        /// <summary>Key of the depth of sub-program calls the result was made at (<see cref="StackLevel"/>).</summary>
        public static readonly string StacklevelProperty = "StackLevel";

        /// <summary>Key of the action blocks of the result (<see cref="ActionBlocks"/>).</summary>
        public static readonly string MachineActionsProperty = "MachineActions";

        /// <summary>Depth of sub-program calls the result was made at.</summary>
        public int StackLevel { get; set; }

        /// <summary>Sets the member of the key.</summary>
        public void SetValue(string _Property, object _Value)
        {
            if (_Property == IdentProperty) this.Function = (IFunction)_Value;
            else if (_Property == StacklevelProperty) this.StackLevel = (int)_Value;
            else if (_Property == MachineActionsProperty) this.ActionBlocks = (IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock>)_Value;
            else throw new System.ArgumentException("Unknown result member " + _Property, nameof(_Property));
        }

        /// <summary>Member of the key.</summary>
        public T GetValue<T>(string _Property)
        {
            if (_Property == IdentProperty) return (T)(object)this.Function;
            if (_Property == StacklevelProperty) return (T)(object)this.StackLevel;
            if (_Property == MachineActionsProperty) return (T)(object)this.ActionBlocks;
            throw new System.ArgumentException("Unknown result member " + _Property, nameof(_Property));
        }

        /// <summary>Variables the result was made with: records the depth of sub-program calls (<see cref="StackLevel"/>).</summary>
        public void SetActualVariables(int _StackLevel)
        {
            this.StackLevel = _StackLevel;
        }

        /// <summary>Function the result belongs to (<see cref="Function"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction SourceObject
        {
            get { return this.Function as Obnotec.TISIS.ISOAnalyzer.Functions.SimpleFunction; }
            set { this.Function = value; }
        }

        /// <summary><see cref="Function"/> under the name the TMC functions use.</summary>
        public IFunction InterpretedFunction
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>State before the function is executed (<see cref="StartState"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral BeforeExecution
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary>State after the function is executed (<see cref="EndState"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral AfterExecution
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary>State before the function is executed (<see cref="StartState"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral InitialData
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary>Group of actions the result opens.</summary>
        public int Group { get; set; }

        /// <summary>Whether the group of actions of the result is closed.</summary>
        public bool GroupClosed { get; set; }

        /// <summary>Opens the group of actions (<see cref="Group"/>).</summary>
        public void BeginGroup(int _Group)
        {
            this.Group = _Group;
            this.GroupClosed = false;
        }

        /// <summary>Closes the group of actions (<see cref="GroupClosed"/>).</summary>
        public void EndGroup(int _Group)
        {
            this.Group = _Group;
            this.GroupClosed = true;
        }

        /// <summary>State after the function is executed (<see cref="EndState"/>).</summary>
        public Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral FinalData
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void SetFunctionResult(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>The result belongs to the code element (<see cref="SourceCodeElement"/>).</summary>
        public void AddInterpretedElement(CodeElement _CodeElement)
        {
            this.SourceCodeElement = _CodeElement;
        }

        /// <summary><see cref="ActionBlocks"/> under the name the TMC functions use.</summary>
        public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> InterpretedActionBlocks
        {
            get { return this.ActionBlocks; }
        }

        /// <summary>Places the errors of the result at the program line (<see cref="InterpreterException.UpdateLineNumber"/>).</summary>
        public void UpdateExceptionState(int _LineNumber)
        {
            foreach (InterpreterException l_Error in this.Errors)
            {
                l_Error.UpdateLineNumber(_LineNumber);
            }
        }

        /// <summary><see cref="Errors"/> under the name the TMC functions use.</summary>
        public List<InterpreterException> ExecutionExceptions
        {
            get { return this.Errors; }
        }

        /// <summary><see cref="Function"/> under the name the TMC functions use.</summary>
        public IFunction Element
        {
            get { return this.Function; }
            set { this.Function = value; }
        }

        /// <summary>Functions the result is linked to.</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> LinkedInterpretableElements { get; } = new List<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>();

        /// <summary>Functions of the channel the result is linked to.</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction> LinkedApplicationElements { get; } = new List<Obnotec.TISIS.ISOAnalyzer.Functions.IInterpretableFunction>();

        /// <summary>Axis registers the result is linked to.</summary>
        public List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister> LinkedAxisValues { get; } = new List<Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister>();

        /// <summary><see cref="ActionBlocks"/> under the name the TMC functions use.</summary>
        public IList<Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock> GetActionsList()
        {
            return this.ActionBlocks;
        }

        /// <summary>Adds the action block to the result (<see cref="ActionBlocks"/>).</summary>
        public void AddActionBlock(Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.ActionBlock _ActionBlock)
        {
            this.ActionBlocks.Add(_ActionBlock);
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void AddChildResults(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Program position the result starts at (<see cref="StartLine"/>).</summary>
        public void SetStartPosition(int _Position)
        {
            this.StartLine = _Position;
        }

        /// <summary>Program position the result ends at (<see cref="EndLine"/>).</summary>
        public void SetEndPosition(int _Position)
        {
            this.EndLine = _Position;
        }

        /// <summary>The result starts on the interpretation state (<see cref="StartState"/>).</summary>
        public void AddRange(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State)
        {
            this.StartState = _State;
        }

        /// <summary>The result ends on the interpretation state (<see cref="EndState"/>).</summary>
        public void AddEndState(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary>The result belongs to the function (<see cref="Function"/>).</summary>
        public void AddBeingExecuted(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>The result belongs to the code element (<see cref="SourceCodeElement"/>).</summary>
        public void Add(CodeElement _CodeElement)
        {
            this.SourceCodeElement = _CodeElement;
        }

        /// <summary>The result no longer belongs to the code element (<see cref="SourceCodeElement"/>).</summary>
        public void Remove(CodeElement _CodeElement)
        {
            if (object.Equals(this.SourceCodeElement, _CodeElement))
            {
                this.SourceCodeElement = null;
            }
        }
    }
}
