using System.Runtime.CompilerServices;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    /// <summary>
    /// The locking commands name members of the result, the interpretation data and the errors by other names than
    /// these declare; these join each name to the declared member. The "...Data"/"...State" values the commands read
    /// from the interpretation data at the start and at the end of a command are the interpretation state at that
    /// point, which the result keeps as its start and end state.
    /// </summary>
    internal static class LockingNames
    {
        extension(InterpreterResult _Result)
        {
            /// <summary><see cref="InterpreterResult.ActionBlocks"/> under the name the functions use.</summary>
            internal IList<ActionBlock> ActionBlocksGenerated { get { return _Result.ActionBlocks; } }
            /// <summary><see cref="InterpreterResult.ActionBlocks"/> under the name the functions use.</summary>
            internal IList<ActionBlock> OutputActions { get { return _Result.ActionBlocks; } }
            /// <summary><see cref="InterpreterResult.ActionBlocks"/> under the name the functions use.</summary>
            internal IList<ActionBlock> MirrorActionBlocks { get { return _Result.ActionBlocks; } }
            /// <summary><see cref="InterpreterResult.ActionBlocks"/> under the name the functions use.</summary>
            internal IList<ActionBlock> Actions { get { return _Result.ActionBlocks; } }

            /// <summary><see cref="InterpreterResult.Errors"/> under the name the functions use.</summary>
            internal List<InterpreterException> EndExceptions { get { return _Result.Errors; } }
            /// <summary><see cref="InterpreterResult.Errors"/> under the name the functions use.</summary>
            internal List<InterpreterException> CheckAxisStatusExceptions { get { return _Result.Errors; } }
            /// <summary><see cref="InterpreterResult.Errors"/> under the name the functions use.</summary>
            internal List<InterpreterException> InterpreterException { get { return _Result.Errors; } }

            /// <summary>Adds an error to <see cref="InterpreterResult.Errors"/>.</summary>
            internal void AddInterpreterExceptions(InterpreterException _Exception) { _Result.Errors.Add(_Exception); }
            /// <summary>Adds errors to <see cref="InterpreterResult.Errors"/>.</summary>
            internal void AddInterpreterExceptionsRange(IEnumerable<InterpreterException> _Exceptions) { _Result.Errors.AddRange(_Exceptions); }
            /// <summary>Adds an error to <see cref="InterpreterResult.Errors"/>.</summary>
            internal void Add(InterpreterException _Exception) { _Result.Errors.Add(_Exception); }
            /// <summary>Adds an action block to <see cref="InterpreterResult.ActionBlocks"/>.</summary>
            internal void Add(ActionBlock _ActionBlock) { _Result.ActionBlocks.Add(_ActionBlock); }

            /// <summary>The function that produced the result (<see cref="InterpreterResult.Function"/>).</summary>
            internal IFunction Sender { get { return _Result.Function; } set { _Result.Function = value; } }
            /// <summary>The function that produced the result (<see cref="InterpreterResult.Function"/>).</summary>
            internal IFunction Instruction { get { return _Result.Function; } set { _Result.Function = value; } }
            /// <summary>The function that produced the result (<see cref="InterpreterResult.Function"/>).</summary>
            internal IFunction ActionGenerator { get { return _Result.Function; } set { _Result.Function = value; } }
            /// <summary>The function that produced the result (<see cref="InterpreterResult.Function"/>).</summary>
            internal IFunction FirstTreatedCodeElement { get { return _Result.Function; } set { _Result.Function = value; } }
            /// <summary>The function that produced the result (<see cref="InterpreterResult.Function"/>).</summary>
            internal IFunction FunctionName { get { return _Result.Function; } set { _Result.Function = value; } }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void add_Function(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void AddTransition(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void SetInterprete(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void AddReferenceFunction(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void PropagateBlind(IFunction _Function) { _Result.Function = _Function; }
            /// <summary>Sets <see cref="InterpreterResult.Function"/>.</summary>
            internal void AddInterpretableLine(IFunction _Function) { _Result.Function = _Function; }

            /// <summary>State at the start of the command (<see cref="InterpreterResult.StartState"/>).</summary>
            internal InterpretationDataGeneral BeginDataGetter { get { return _Result.StartState; } set { _Result.StartState = value; } }
            /// <summary>State at the end of the command (<see cref="InterpreterResult.EndState"/>).</summary>
            internal InterpretationDataGeneral EndDataGetter { get { return _Result.EndState; } set { _Result.EndState = value; } }
            /// <summary>State the command works on (<see cref="InterpreterResult.StartState"/>).</summary>
            internal InterpretationDataGeneral Parent { get { return _Result.StartState; } set { _Result.StartState = value; } }
            /// <summary>State at the start of the command (<see cref="InterpreterResult.StartState"/>).</summary>
            internal InterpretationDataGeneral Indentation { get { return _Result.StartState; } set { _Result.StartState = value; } }
            /// <summary>State at the start of the command (<see cref="InterpreterResult.StartState"/>).</summary>
            internal InterpretationDataGeneral CycleLevel { get { return _Result.StartState; } set { _Result.StartState = value; } }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void AddActionList(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void AddSingleAction(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void CreateMotionParameters(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void add_TechnologyInformations(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void Overtake(InterpreterResultData _Data) { _Result.StartState = _Data.State; }
            /// <summary>Sets <see cref="InterpreterResult.StartState"/>.</summary>
            internal void ChangeIdent(InterpretationDataGeneral _State) { _Result.StartState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void AddSettingsConsequences(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void ComputeFinalExecutionTimefromActionBlocks(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void SetMotionParameters(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void removeIgnoredExceptions(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void Update(InterpreterResultData _Data) { _Result.EndState = _Data.State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void AddIdents(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void IncrementIndentation(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void PublicSetCycleLevel(InterpretationDataGeneral _State) { _Result.EndState = _State; }
            /// <summary>Sets <see cref="InterpreterResult.EndState"/>.</summary>
            internal void AddParameter(InterpretationDataGeneral _State, IFunction _Function) { _Result.EndState = _State; _Result.Function = _Function; }

            /// <summary>Records the state: the first one given is the start state, a later one the end state.</summary>
            internal void AddDataText(InterpretationDataGeneral _State)
            {
                if (_Result.StartState == null) _Result.StartState = _State; else _Result.EndState = _State;
            }

            /// <summary>Records the state: the first one given is the start state, a later one the end state.</summary>
            internal void Add(InterpretationDataGeneral _State)
            {
                if (_Result.StartState == null) _Result.StartState = _State; else _Result.EndState = _State;
            }

            /// <summary>Program line where the command starts (<see cref="InterpreterResult.StartLine"/>).</summary>
            internal void SetStartPosition(int _Line) { _Result.StartLine = _Line; }
            /// <summary>Program line where the command ends (<see cref="InterpreterResult.EndLine"/>).</summary>
            internal void SetEndPosition(int _Line) { _Result.EndLine = _Line; }

            /// <summary>Channel the result belongs to (<see cref="InterpreterResult.ChannelIndex"/>).</summary>
            internal void SetExecutorCode(int _Channel) { _Result.ChannelIndex = _Channel; }

            /// <summary>Lock elements of the channel, added to the result (<see cref="InterpreterResult.LockElements"/>).</summary>
            internal void AddCodeElements(IEnumerable<LockElement> _Locks) { _Result.LockElements.AddRange(_Locks); }

            /// <summary>Adds the lock elements of the channel that the result does not hold yet.</summary>
            internal void MergeElements(IEnumerable<LockElement> _Locks)
            {
                foreach (LockElement l_Lock in _Locks.ToList())
                    if (!_Result.LockElements.Contains(l_Lock)) _Result.LockElements.Add(l_Lock);
            }

            /// <summary>Channel interpretation data the result refers to (<see cref="InterpreterResult.ChannelResults"/>).</summary>
            internal List<InterpretationDataChannel> ChannelInterpretationResults { get { return _Result.ChannelResults; } }
        }

        extension(List<InterpreterException> _Errors)
        {
            /// <summary>Adds errors to the list.</summary>
            internal void Enqueue(IEnumerable<InterpreterException> _Exceptions) { _Errors.AddRange(_Exceptions); }
            /// <summary>The list itself, under the name the functions use.</summary>
            internal List<InterpreterException> InnerExceptions { get { return _Errors; } }
        }

        extension(InterpreterException _Exception)
        {
            /// <summary>Places the error at the code element of the function.</summary>
            internal SimpleFunction Sender { get { return null; } set { _Exception.CodeElement = value.CodeElement; } }
            /// <summary>Places the error at the code element of the function.</summary>
            internal SimpleFunction ActionGenerator { get { return null; } set { _Exception.CodeElement = value.CodeElement; } }
            /// <summary>Places the error at the code element of the function.</summary>
            internal SimpleFunction FunctionCallback { get { return null; } set { _Exception.CodeElement = value.CodeElement; } }
            /// <summary>Places the error at the code element of the function.</summary>
            internal FunctionOrigin OriginatingFunction { get { return null; } set { _Exception.CodeElement = value.Function.CodeElement; } }
            /// <summary>Places the error at the code element of the function.</summary>
            internal void SetInterpretableFunction(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Places the error at the code element of the function.</summary>
            internal void AddReferenceFunction(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Places the error at the code element of the function.</summary>
            internal void AddInterpretableLine(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Places the error at the code element of the function.</summary>
            internal void PublicSetFunctionCodeElement(SimpleFunction _Function) { _Exception.CodeElement = _Function.CodeElement; }
            /// <summary>Places the error at the code element.</summary>
            internal void SetCodeElement(CodeElement _CodeElement) { _Exception.CodeElement = _CodeElement; }
            /// <summary>Places the error at the code element.</summary>
            internal CodeElement GCodeElement { get { return _Exception.CodeElement; } set { _Exception.CodeElement = value; } }
            /// <summary>Name of the function that raised the error (<see cref="InterpreterException.FunctionId"/>).</summary>
            internal string FunctionName { get { return _Exception.FunctionId; } set { _Exception.FunctionId = value; } }
            /// <summary>Sets <see cref="InterpreterException.FunctionId"/>.</summary>
            internal void AddFunction(string _Name) { _Exception.FunctionId = _Name; }
        }

        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>State of the interpretation at this point (<see cref="InterpretationDataGeneral.GenerateSnapshotState"/>).</summary>
            internal InterpretationDataGeneral GetData() { return _Data.GenerateSnapshotState(); }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral GetIndexReference() { return _Data.GenerateSnapshotState(); }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral MachineState { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral MotionParametersData { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral TechnologyInformations { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral Ident { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral Indentation { get { return _Data.GenerateSnapshotState(); } }
            /// <summary>State of the interpretation at this point.</summary>
            internal InterpretationDataGeneral CycleLevel { get { return _Data.GenerateSnapshotState(); } }

            /// <summary>Line of the block being interpreted (<see cref="InterpretationDataGeneral.CurrentBlock"/>).</summary>
            internal int GetCurrentLineNumber() { return _Data.CurrentBlock != null ? _Data.CurrentBlock.Line : 0; }

            /// <summary>Data of the channel being interpreted.</summary>
            internal InterpretationDataChannel GetChannelData() { return _Data.InterpretionDataChannels[_Data.ActiveChannel]; }

            /// <summary>Data of the channel that holds the axis.</summary>
            internal InterpretationDataChannel GetChannelData(string _AxisName)
            {
                return _Data.InterpretionDataChannels.Values.FirstOrDefault(c => c.SearchChannelAxis(_AxisName) != null);
            }

            /// <summary>Lock elements of the channel being interpreted.</summary>
            internal List<LockElement> GetCurrentRockerLocking() { return _Data.InterpretionDataChannels[_Data.ActiveChannel].LockElements; }

            /// <summary>State of the interpretation at this point (the axis data with the rest).</summary>
            internal InterpretationDataGeneral GetAxisData() { return _Data.GenerateSnapshotState(); }

            /// <summary>Channel data by channel number.</summary>
            internal InterpretationDataChannel GetChannel(int _Channel) { return _Data.InterpretionDataChannels[_Channel]; }
        }
    }

    /// <summary>The interpretation state handed to a result.</summary>
    public class InterpreterResultData
    {
        public InterpreterResultData(InterpretationDataGeneral _State)
        {
            this.State = _State;
        }

        public InterpretationDataGeneral State { get; private set; }
    }

    /// <summary>The function an error or a lock comes from.</summary>
    public class FunctionOrigin
    {
        public FunctionOrigin(SimpleFunction _Function)
        {
            this.Function = _Function;
        }

        public SimpleFunction Function { get; private set; }
    }

    /// <summary>Name of a function (its type name).</summary>
    public class FunctionDescriptor
    {
        public FunctionDescriptor(SimpleFunction _Function)
        {
            this.Name = _Function.GetType().Name;
        }

        public string Name { get; private set; }
    }

    /// <summary>An address letter with the text number of its word.</summary>
    public class LinkedWord
    {
        public LinkedWord(char _Letter, int _TextId)
        {
            this.Letter = _Letter;
            this.TextId = _TextId;
        }

        public char Letter { get; private set; }
        public int TextId { get; private set; }
    }

    /// <summary>Address letters.</summary>
    public static class LetterCodes
    {
        public const char Y = 'Y';
    }

    /// <summary>Kind of action a lock step is.</summary>
    public enum TypeOfActions
    {
        MOVE
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    internal static class LockingDataNames
    {
        extension(InterpretationDataGeneral _Data)
        {
            /// <summary>The interpretation data itself, under the name the functions use.</summary>
            internal InterpretationDataGeneral General { get { return _Data; } }
            /// <summary>Axis the current command is given (<see cref="InterpretationDataGeneral.CommandAxis"/>).</summary>
            internal string GetAxis() { return _Data.CommandAxis; }
            /// <summary>Axis the current command is given (<see cref="InterpretationDataGeneral.CommandAxis"/>).</summary>
            internal string GetAxisParameter() { return _Data.CommandAxis; }
            /// <summary>Kind of unlocking function being interpreted (<see cref="InterpretationDataGeneral.FunctionKind"/>).</summary>
            internal KnownFunctionKind GetFunction() { return _Data.FunctionKind; }
            /// <summary>CNC type (<see cref="InterpretationDataGeneral.CNCType"/>).</summary>
            internal CNCTypesISO GetCNCType() { return _Data.CNCType; }
            /// <summary>Value of the variable of that name.</summary>
            internal double GetValueFor(string _Name) { return _Data.GetVariableValue(_Name); }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Axis of the channel by its name (<see cref="InterpretationDataChannel.SearchChannelAxis(string)"/>).</summary>
            internal Tuple<int, Axis> FindArbitraryCodeElementAxis(string _Name) { return _Channel.SearchChannelAxis(_Name); }
            /// <summary>Number of the channel (<see cref="InterpretationDataChannel.Channel"/>).</summary>
            internal int ChannelId { get { return _Channel.Channel; } }
            /// <summary>The usable axes of the channel, to which an axis is added as active.</summary>
            internal UsableAxesAccess ActiveAxes { get { return new UsableAxesAccess(_Channel); } }
        }

        extension(MachineDefinition _Machine)
        {
            /// <summary>Machine type.</summary>
            internal MachineTypes MachineType
            {
                get { return s_MachineTypes.TryGetValue(_Machine, out var l_Type) ? l_Type.Value : MachineTypes.None; }
                set { s_MachineTypes.AddOrUpdate(_Machine, new StrongBox<MachineTypes>(value)); }
            }
        }

        extension(EnumSynchronizationConstraint)
        {
            /// <summary>Synchronized channels may read the function's state but not change it: no wait (<see cref="EnumSynchronizationConstraint.NoWait"/>).</summary>
            internal static EnumSynchronizationConstraint SynchronizedReadOnly { get { return EnumSynchronizationConstraint.NoWait; } }
        }

        private static readonly ConditionalWeakTable<MachineDefinition, StrongBox<MachineTypes>> s_MachineTypes = new ConditionalWeakTable<MachineDefinition, StrongBox<MachineTypes>>();
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    /// <summary>Adds axes to the usable axes of a channel (<see cref="InterpretationDataChannel.AddOneUsableAxis"/>).</summary>
    public class UsableAxesAccess
    {
        private readonly InterpretationDataChannel m_Channel;

        public UsableAxesAccess(InterpretationDataChannel _Channel)
        {
            m_Channel = _Channel;
        }

        public void Add(Axis _Axis)
        {
            m_Channel.AddOneUsableAxis(_Axis);
        }
    }
}

namespace Obnotec.ISIS.ISOAnalyzer.Data.Tokens
{
    /// <summary>A function seen from its code element: the name of the function.</summary>
    public interface IFunctionCodeElement
    {
        string FunctionName { get; }
    }
}
