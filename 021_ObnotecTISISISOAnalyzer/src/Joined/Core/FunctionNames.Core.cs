using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions
{
    /// <summary>Statement of a function as the interpreter's loop reads it: the block it came from.</summary>
    public class FunctionStatementState
    {
        public FunctionStatementState(Block _Statement)
        {
            this.Statement = _Statement;
        }

        /// <summary>Block of the function.</summary>
        public Block Statement { get; private set; }
    }

    /// <summary>
    /// The interpreter's loop (Interpreter.Interprete.cs) and the function classes name members of a function by other names than
    /// <see cref="IInterpretableFunction"/> and <see cref="IFunction"/> declare; these join each name to what stands for it.
    /// </summary>
    public static class InterpretableFunctionNames
    {
        extension(IInterpretableFunction _Function)
        {
            /// <summary>Statement (block) of the function.</summary>
            public FunctionStatementState State
            {
                get { return new FunctionStatementState(_Function.Block); }
            }

            /// <summary>Channels the function runs on: the channel of the function, when it carries one.</summary>
            public IEnumerable<int> Channels
            {
                get
                {
                    SimpleFunction simple = _Function as SimpleFunction;
                    return simple != null ? new[] { simple.Channel } : Enumerable.Empty<int>();
                }
            }

            /// <summary>Interprets the function on the interpreter's data (<see cref="Interpreter.Interpreter.InterpretationData"/>).</summary>
            public IEnumerable<InterpreterResult> Interprete(Obnotec.TISIS.ISOAnalyzer.Interpreter.Interpreter _Interpreter)
            {
                return _Function.Interprete(_Interpreter.InterpretationData);
            }

            /// <summary><see cref="IInterpretableFunction.Interprete"/> under the name the functions use.</summary>
            public IEnumerable<InterpreterResult> Interpret(InterpretationDataGeneral _InterpretationData)
            {
                return _Function.Interprete(_InterpretationData);
            }

            /// <summary><see cref="IInterpretableFunction.Interprete"/> under the name the functions use.</summary>
            public IEnumerable<InterpreterResult> FunctionResult(InterpretationDataGeneral _InterpretationData)
            {
                return _Function.Interprete(_InterpretationData);
            }

            /// <summary><see cref="IInterpretableFunction.PostInterprete"/> under the name the interpreter uses.</summary>
            public void AddResult(InterpreterResult _Result, List<InterpreterResult> _Results)
            {
                _Function.PostInterprete(_Result, _Results);
            }
        }

        extension(IFunction _Function)
        {
            /// <summary>Block of the function.</summary>
            public Block ToBlock()
            {
                return _Function.Block;
            }

            /// <summary>Block of the function.</summary>
            public Block ToShortBlock()
            {
                return _Function.Block;
            }

            /// <summary>Program line of the function's block, if it has one.</summary>
            public int? LineNumberAsInt
            {
                get { return _Function.Block != null ? _Function.Block.Line : null; }
            }

            /// <summary>Adds a message to the function: a function that keeps its messages (<see cref="SimpleFunction.Messages"/>) stores it.</summary>
            public void AddMessage(InterpreterException _Exception)
            {
                SimpleFunction simple = _Function as SimpleFunction;
                if (simple != null)
                {
                    simple.Messages.Add(_Exception);
                }
            }
        }

        extension(Block _Block)
        {
            /// <summary>Program line of the block.</summary>
            public int? LineNumberAsInt
            {
                get { return _Block != null ? _Block.Line : null; }
            }
        }

        extension(int? _Value)
        {
            /// <summary>The value, or the default when there is none.</summary>
            public int Get(int _Default)
            {
                return _Value.GetValueOrDefault(_Default);
            }
        }

        extension(MachineAction _Action)
        {
            /// <summary>Number of the action in the order of execution (<see cref="MachineAction.Position"/>).</summary>
            public int ActionNumber
            {
                get { return _Action.Position; }
                set { _Action.Position = value; }
            }
        }

        extension(ThreadingBlockAction _Action)
        {
            /// <summary>Movements of the threading block (<see cref="ThreadingBlockAction.ThreadingMovements"/>).</summary>
            public List<Movement> ReferencedChannelMovements
            {
                get { return _Action.ThreadingMovements; }
            }
        }
    }

    public abstract partial class SimpleFunction
    {
        /// <summary>Channel the function runs on.</summary>
        public int Channel { get; set; }

        /// <summary>Channel that leads the function (set when a modal function is repeated).</summary>
        public int Master { get; set; }

        /// <summary>Messages the interpreter attached to the function.</summary>
        public List<InterpreterException> Messages { get; } = new List<InterpreterException>();
    }
}
