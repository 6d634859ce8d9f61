using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>
    /// Members the locking and mode functions call on themselves without qualification, under names SimpleFunction
    /// does not declare: result building helpers and the values a command keeps for itself.
    /// </summary>
    public abstract partial class SimpleFunction : IFunctionCodeElement
    {
        /// <summary>Name of the function (its type name).</summary>
        string IFunctionCodeElement.FunctionName
        {
            get { return this.GetType().Name; }
        }

        /// <summary>New result of this function.</summary>
        protected InterpreterResult CreateInterpreterResults()
        {
            InterpreterResult l_Result = new InterpreterResult();
            l_Result.Function = this;
            return l_Result;
        }

        /// <summary>Sets the function of the result.</summary>
        protected void AddInstructionToInterpreterResults(InterpreterResult _Result, IInterpretableFunction _Function)
        {
            _Result.Function = _Function;
        }

        /// <summary>State of the interpretation at this point.</summary>
        protected InterpretationDataGeneral GetRange(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.GenerateSnapshotState();
        }

        /// <summary>Records the state on the result: the first one is the start state, a later one the end state.</summary>
        protected void AddSequenceToInterpreterResults(InterpreterResult _Result, InterpretationDataGeneral _State)
        {
            if (_Result.StartState == null) _Result.StartState = _State; else _Result.EndState = _State;
        }

        /// <summary>Adds an action block to the result.</summary>
        protected void AddResultToInterpreterResults(InterpreterResult _Result, ActionBlock _ActionBlock)
        {
            _Result.ActionBlocks.Add(_ActionBlock);
        }

        /// <summary>Adds errors to the result.</summary>
        protected void AddExceptionsToInterpreterResult(InterpreterResult _Result, IEnumerable<InterpreterException> _Exceptions)
        {
            _Result.Errors.AddRange(_Exceptions);
        }

        /// <summary>Adds an error to the result.</summary>
        protected void AddExceptionsToInterpreterResult(InterpreterResult _Result, InterpreterException _Exception)
        {
            _Result.Errors.Add(_Exception);
        }

        /// <summary>Kind of the program line of the function (a label line carries no move).</summary>
        protected LineTypes.LineTypesValue LineType { get; set; }

        /// <summary>Whether the command applies only when the axes are locked.</summary>
        protected bool IfLocked { get; set; }

        /// <summary>Channel of the function (<see cref="Channel"/>).</summary>
        protected int ChannelIdentifier
        {
            get { return this.Channel; }
        }

        /// <summary>Code element of the function (<see cref="CodeElement"/>).</summary>
        protected CodeElement LastCodeElement
        {
            get { return this.CodeElement; }
            set { this.CodeElement = value; }
        }

        private List<CodeElement> m_ArbitraryCodeElements;

        /// <summary>Code elements of the function's block other than the function's own.</summary>
        protected List<CodeElement> ArbitraryCodeElements
        {
            get
            {
                if (m_ArbitraryCodeElements == null)
                {
                    m_ArbitraryCodeElements = new List<CodeElement>();
                    Block l_Block = this.CodeElement != null ? this.CodeElement.Block : null;
                    if (l_Block != null && l_Block.CodeElements != null)
                        m_ArbitraryCodeElements.AddRange(l_Block.CodeElements.Where(e => !ReferenceEquals(e, this.CodeElement)));
                }
                return m_ArbitraryCodeElements;
            }
        }

        /// <summary>Code element of the function.</summary>
        protected CodeElement GetFunctionCode()
        {
            return this.CodeElement;
        }

        /// <summary>Lock elements of the channel being interpreted.</summary>
        protected List<LockElement> GetLocks(InterpretationDataGeneral _InterpretationData)
        {
            return _InterpretationData.InterpretionDataChannels[_InterpretationData.ActiveChannel].LockElements;
        }

        /// <summary>Lock/unlock request of the command: its code element.</summary>
        protected CodeElement ParseRequestedAction(SimpleFunction _Function)
        {
            return _Function.CodeElement;
        }
    }

    /// <summary>Kinds of program lines.</summary>
    public static class LineTypes
    {
        public enum LineTypesValue
        {
            Instruction,
            Label
        }
    }

    /// <summary>A function that takes no parameters.</summary>
    public interface FunctionWithoutParameters
    {
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Locking
{
    /// <summary>Members the locking commands call on themselves (with this.) under names SimpleFunction does not declare.</summary>
    internal static class LockingFunctionNames
    {
        extension(SimpleFunction _Function)
        {
            /// <summary>Sets the code element of the function.</summary>
            internal void ImportDataFromCodeElement(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void SetFunctionProperties(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void SetInstanceParameters(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void SetFromCodeElement(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void InitializeUsingCodeElement(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void PublicInitialize(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void CopyFundamentalData(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Sets the code element of the function.</summary>
            internal void Clone(CodeElement _CodeElement) { _Function.CodeElement = _CodeElement; }
            /// <summary>Code element of the function (<see cref="SimpleFunction.CodeElement"/>).</summary>
            internal CodeElement FormulaCodeElement { get { return _Function.CodeElement; } set { _Function.CodeElement = value; } }
            /// <summary>Code element of the function.</summary>
            internal CodeElement GetLocation() { return _Function.CodeElement; }
            /// <summary>Code element of the function.</summary>
            internal CodeElement PublicGetFunctionCodeElement() { return _Function.CodeElement; }
            /// <summary>Code element of the function (<see cref="SimpleFunction.CodeElement"/>).</summary>
            internal CodeElement Code { get { return _Function.CodeElement; } }
            /// <summary>Name of the function (its type name).</summary>
            internal string Name { get { return _Function.GetType().Name; } }
            /// <summary>Message key of the function (its type name).</summary>
            internal string MsgKey { get { return _Function.GetType().Name; } }
            /// <summary>Text of the function's code element.</summary>
            internal string CommandLineParams { get { return _Function.CodeElement != null ? _Function.CodeElement.ToString() : string.Empty; } }
            /// <summary>Text of the function's code element, for the messages about the lock geometry.</summary>
            internal string InterpretLockingSwissDecoZ1Z4Geometry() { return _Function.CodeElement != null ? _Function.CodeElement.ToString() : string.Empty; }
            /// <summary>Values of the other code elements of the function's block (its parameter values).</summary>
            internal List<object> ParameterValues
            {
                get
                {
                    Block l_Block = _Function.CodeElement != null ? _Function.CodeElement.Block : null;
                    if (l_Block == null || l_Block.CodeElements == null)
                        return new List<object>();
                    return l_Block.CodeElements.Where(e => !ReferenceEquals(e, _Function.CodeElement)).Select(e => (object)(e.Value != null ? e.Value.Value : null)).ToList();
                }
            }
            /// <summary>Whether the first argument of the command is set (kept on the function; false until set).</summary>
            internal bool FirstArgumentIsActivated
            {
                get { return AttachedValues.Get<bool>(_Function, "FirstArgumentIsActivated"); }
                set { AttachedValues.Set(_Function, "FirstArgumentIsActivated", value); }
            }
        }
    }
}
