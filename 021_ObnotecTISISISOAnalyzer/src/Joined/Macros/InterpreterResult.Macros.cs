using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results
{
    /// <summary>
    /// Names under which the macros record on a result the function that produced it and the state
    /// before and after it.
    /// </summary>
    public partial class InterpreterResult
    {
        /// <summary><see cref="StartLine"/> under the name the macros use.</summary>
        public int StartPosition
        {
            get { return this.StartLine; }
            set { this.StartLine = value; }
        }

        /// <summary><see cref="EndLine"/> under the name the macros use.</summary>
        public int EndPosition
        {
            get { return this.EndLine; }
            set { this.EndLine = value; }
        }

        /// <summary><see cref="StartState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral StartWorkPoint
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral EndWorkPoint
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral StartPositions
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral EndPositions
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral StartAxisConfiguration
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral EndAxisConfiguration
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral FunctionState
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="StartState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral Info
        {
            get { return this.StartState; }
            set { this.StartState = value; }
        }

        /// <summary><see cref="EndState"/> under the name the macros use.</summary>
        public InterpretationDataGeneral InfoAfter
        {
            get { return this.EndState; }
            set { this.EndState = value; }
        }

        /// <summary>Records the state after the function (<see cref="EndState"/>).</summary>
        public void UpdateInterpretationDataFunctionResult(InterpretationDataGeneral _State)
        {
            this.EndState = _State;
        }

        /// <summary><see cref="Exceptions"/> under the name the macros use.</summary>
        public List<InterpreterException> RunTimeExceptionInterpreterResults
        {
            get { return this.Exceptions; }
        }

        /// <summary>Records the function that produced this result (<see cref="Function"/>).</summary>
        public void InsertResultMovementAndDurationBeforeOfAllResults(IFunction _Function)
        {
            this.Function = _Function;
        }

        /// <summary>Records the time the function starts at (<see cref="StartTime"/>).</summary>
        public void AddResultStructureArgument(InterpretationDataGeneral _State)
        {
            this.StartTime = _State.CurrentTime;
        }

        /// <summary>Records the time the function ends at (<see cref="EndTime"/>).</summary>
        public void FinishResultStructureArgument(InterpretationDataGeneral _State)
        {
            this.EndTime = _State.CurrentTime;
        }
    }
}
