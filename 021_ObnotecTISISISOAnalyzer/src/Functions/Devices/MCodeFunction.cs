/*
 * Models one machine M code as an interpretable function. Interpreting it yields a single result
 * whose only action is a generic M code action timed by Duration, with snapshots of the
 * interpreter state taken before and after that action. CreateInstance makes fresh instances bound
 * to a parsed code element, each starting with the default Duration.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    public partial class MCodeFunction : SimpleFunction
    {
        public MCodeFunction()
        {
            // Default action time of 0.032 s, which holds unless a caller sets Duration after
            // construction.
            Duration = 0.032;
        }

        public int Code { get; set; }

        /// <summary>
        /// in seconds.
        /// </summary>
        public double AnticipatedDelay { get; set; }

        /// <summary>
        /// in seconds.
        /// </summary>
        public double Duration { get; set; }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            var result = new InterpreterResult();
            result.Function = this;
            result.StartState = _InterpretationData.GenerateSnapshotState();

            // The action carries Duration and a reference back to this function, so the timed
            // block can be traced to the function that produced it.
            var actionBlock = new ActionBlock(new GenericMCodeAction()
                                                  {
                                                      Duration = this.Duration,
                                                      Function = this
                                                  });

            result.ActionBlocks.Add(actionBlock);

            result.EndState = _InterpretationData.GenerateSnapshotState();

            return new List<InterpreterResult>() { result };
        }

        #region IGeneratedObject implementation.
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            return new MCodeFunction() { CodeElement = _FunctionCodeElement };
        }
        #endregion
    }
}
