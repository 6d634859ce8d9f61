using System;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Expressions = ExpressionInterpreter;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter
{
    /// <summary>
    /// State the interpreter's main loop (Interpreter.Interprete.cs) keeps between statements, under the
    /// names that loop uses.
    /// </summary>
    public partial class Interpreter
    {
        /// <summary>The program being interpreted is an IDevice call (<see cref="ProgramContext.IDevice"/>).</summary>
        public bool IsIDevice { get; set; }

        /// <summary>Channel states of the interpretation (<see cref="InterpretationDataGeneral.InterpretionDataChannels"/>).</summary>
        private Dictionary<int, InterpretationDataChannel> m_InterpretationDataChannels
        {
            get { return this.InterpretationData.InterpretionDataChannels; }
        }

        /// <summary>Function at which a synchronized channel is being removed; while set, statements are not interpreted.</summary>
        private IInterpretableFunction m_SynchronizedChannelRemovalFunction;

        /// <summary>Forward-execution flag given to the last chip-removal movement of a subprogram.</summary>
        private bool m_ForwardExecutionPriority;

        /// <summary>Virtual clock of the interpretation, in seconds.</summary>
        public double VirtualTime { get; set; }

        /// <summary>Modal state of the channel being interpreted.</summary>
        public InterpreterState State
        {
            get { return new InterpreterState(this.InterpretationData); }
        }

        /// <summary>Chip-removal channel bookkeeping of the interpretation.</summary>
        private InterpreterExecutionContext _ExecutionContext { get; } = new InterpreterExecutionContext();

        /// <summary>Actions introduced by the interpreter itself.</summary>
        public InterpreterActionContext Context { get; } = new InterpreterActionContext();

        /// <summary>Errors of the interpretation (<see cref="InterpretationErrors"/>).</summary>
        public List<InterpreterException> Result
        {
            get { return this.InterpretationErrors; }
        }

        /// <summary>Warnings of the interpretation (<see cref="InterpretationWarnings"/>).</summary>
        public List<InterpreterException> EstimatedTime
        {
            get { return this.InterpretationWarnings; }
        }

        /// <summary>Adds the duration of a machine action to the virtual clock; other items carry no duration.</summary>
        public void AddTime(object _Item)
        {
            MachineAction action = _Item as MachineAction;
            if (action != null)
            {
                this.VirtualTime += action.Duration;
            }
        }

        /// <summary>Adds the actions of a result that runs on the chip-removal channel to the chip-removal parameters, numbering them from the given base.</summary>
        private void InsertAction(ChipsRemovalParameters _Parameters, InterpreterResult _Result, int _ActivationNumber)
        {
            int number = _ActivationNumber + _Parameters.Axes.Count;
            foreach (ActionBlock block in _Result.ActionBlocks)
            {
                foreach (MachineAction action in block.MachineActions)
                {
                    action.ActionNumber = number++;
                    _Parameters.Axes.Add(action);
                }
            }
        }

        /// <summary>Chip-removal parameters modal on the channel being interpreted (the line of the group is not needed to find them).</summary>
        private FunctionData GetParameters(int _Line)
        {
            return this.State.StatementAs<ChipsRemovalParameters>();
        }

        /// <summary>Value of an operation parameter: the expression with its variables replaced, evaluated.</summary>
        public double ExecuteOperation(InterpretationDataGeneral _InterpretationData, string _Operation)
        {
            return Expressions.ExpressionManager.Interpret<double>(_InterpretationData.CalculateAndReplaceVariableValue(_Operation)).Value;
        }
    }

    /// <summary>Modal values of the channel being interpreted (<see cref="InterpretationDataChannel.ModalValues"/>).</summary>
    public class InterpreterState
    {
        private readonly InterpretationDataGeneral m_Data;

        public InterpreterState(InterpretationDataGeneral _Data)
        {
            this.m_Data = _Data;
        }

        private Dictionary<Type, FunctionData> ModalValues
        {
            get
            {
                InterpretationDataChannel channel;
                return this.m_Data.InterpretionDataChannels.TryGetValue(this.m_Data.ActiveChannel, out channel) ? channel.ModalValues : null;
            }
        }

        /// <summary>True when a modal value of type T is set on the channel.</summary>
        public bool StatementIs<T>() where T : FunctionData
        {
            Dictionary<Type, FunctionData> values = this.ModalValues;
            return values != null && values.ContainsKey(typeof(T));
        }

        /// <summary>The modal value of type T of the channel, or null.</summary>
        public T StatementAs<T>() where T : FunctionData
        {
            Dictionary<Type, FunctionData> values = this.ModalValues;
            FunctionData value;
            return values != null && values.TryGetValue(typeof(T), out value) ? value as T : null;
        }
    }

    /// <summary>Chip-removal channel bookkeeping of the interpreter.</summary>
    public class InterpreterExecutionContext
    {
        /// <summary>Channel on which chip removal runs.</summary>
        public int CurrentChipsRemovalChannel { get; set; }

        /// <summary>How many times the chip-removal channel has been activated.</summary>
        public int CurrentChipRemovalChannelWasActivated { get; set; }

        /// <summary>Line up to which the program is timed; a jump beyond it ends the interpretation.</summary>
        public int RefTimeLineNumber { get; set; } = int.MaxValue;
    }

    /// <summary>Actions the interpreter introduces itself.</summary>
    public class InterpreterActionContext
    {
        /// <summary>Action last introduced by the interpreter.</summary>
        public MachineAction CurrentIntroducedAction { get; set; }
    }
}
