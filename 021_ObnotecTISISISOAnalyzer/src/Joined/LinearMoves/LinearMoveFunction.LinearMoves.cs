using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    /// <summary>
    /// Steps the linear moves (ThreadingLinearMovePto.cs, NormalLinearMove.cs, LinearMoveFunction.Interprete.cs/.ApplyLinearMove.cs/.ChamferAndSpindleAxis.cs) call by
    /// other names than they are declared under; each joins the declared member. LinearMoveFunction.FeedRateAndPostInterprete.cs stays out of the
    /// build (written against a movement model that exists nowhere); its feed step stands here.
    /// </summary>
    public abstract partial class LinearMoveFunction
    {
        /// <summary>Binds the function to its code element (<see cref="SimpleFunction.Initialize"/>).</summary>
        public void SetLexicalElements(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary>Binds the function to its code element (<see cref="SimpleFunction.Initialize"/>).</summary>
        public void ParseCodeElement(CodeElement _CodeElement)
        {
            this.Initialize(_CodeElement);
        }

        /// <summary>The base linear-move processing: resolves the axis words (<see cref="MoveFunctionBase.CreateComputedAxisValues"/>).</summary>
        protected void ProcessLinearMove(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            this.CreateComputedAxisValues(_InterpretationData, _Result);
        }

        /// <summary>Corrector numbers of the axes of the new movement (<see cref="MoveFunction.InitCorrectorNumberUsualAxis"/>,
        /// the step the circular move runs at the same place through <c>MovementPreparer</c>).</summary>
        protected void InitializeMovement(InterpretationDataGeneral _InterpretationData, Movement _Movement, InterpreterResult _Result)
        {
            this.InitCorrectorNumberUsualAxis(_InterpretationData, _Movement, _Result);
        }

        /// <summary>Feed programmed with the move (<see cref="MoveFunction.Feed"/>).</summary>
        protected FunctionParameter<double> FeedRate
        {
            get { return this.Feed; }
            set { this.Feed = value; }
        }

        /// <summary>Axes programmed to move synchronized with the move (set by nothing in the source).</summary>
        public FunctionParameter<double> SynchronizedAxes { get; set; }

        /// <summary>Movements of the axes synchronized with the move: not in the source.</summary>
        protected IEnumerable<InterpreterResult> ProcessSynchronizedAxes(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            throw new NotSupportedException("LinearMoveFunction.ProcessSynchronizedAxes is not in the source.");
        }

        /// <summary>Reference (material) spindle of a machine channel (<see cref="Channel.SpindleReference"/>, as
        /// <see cref="MoveFunction.SetSpeedReferenceMaterialSpindle"/> reads it).</summary>
        protected Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle GetActiveSpindle(InterpretationDataGeneral _InterpretationData, Channel _Channel)
        {
            return _Channel.SpindleReference;
        }

        /// <summary>The block of the function programs the address.</summary>
        protected bool ContainsAddress(string _Address)
        {
            return this.Block != null && this.Block.CodeElements != null
                && this.Block.CodeElements.Any(e => e.Key != null && e.Key.Value == _Address);
        }

        /// <summary>
        /// Feed of a movement programmed per revolution: the feed per revolution times the speed of the spindle the movement
        /// refers to (<see cref="Movement.ReferenceSpindleValue"/>, set just before); a zero product is reported. Without a
        /// spindle nothing changes. Same step as the circular move's SetSpindleFeed (Joined/Core/Moves.Core.cs).
        /// </summary>
        private void ApplyFeedRate(Movement _Movement, InterpretationDataGeneral _Data, InterpreterResult _Result)
        {
            if (_Movement.ReferenceSpindleValue == null || _Movement.ReferenceSpindleValue.ReferenceSpindle == null)
            {
                return;
            }
            double l_FeedValue = _Movement.Feed * _Movement.ReferenceSpindleValue.SpindleSpeed;
            if (l_FeedValue != 0)
            {
                _Movement.Feed = Math.Abs(l_FeedValue);
                _Movement.FeedMode = EnumFeedMode.ConstantRate;
                return;
            }
            InterpreterException l_Exception = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Functions.Resources.InterpreterMessages.WorkingWithFeedZero, null);
            l_Exception.Block = this.Block;
            _Result.Errors.Add(l_Exception);
        }

        /// <summary>A named value given to a move (the chamfer creates the compensation angle by this name).</summary>
        private sealed class FunctionParameter : FunctionParameter<double>
        {
            internal FunctionParameter(string _Name, double _Value, CodeElement _CodeElement)
                : base(_Name, _Value, _CodeElement)
            {
            }
        }

        /// <summary>A computed axis value (LinearMoveFunction.ApplyLinearMove.cs adds the companion axis target by this name).</summary>
        private sealed class Variable : FunctionParameter<double>
        {
            internal Variable(string _Name, double _Value, CodeElement _CodeElement)
                : base(_Name, _Value, _CodeElement)
            {
            }
        }
    }

    public partial class NormalLinearMove
    {
        /// <summary>Index of the target the move runs to when a chamfer splits it (set by nothing in the source).</summary>
        public FunctionParameter<double> Index { get; set; }
    }
}
