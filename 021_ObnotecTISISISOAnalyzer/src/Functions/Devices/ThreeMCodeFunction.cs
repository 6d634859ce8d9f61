/*
 * Models a block holding three M codes as one interpretable function. Interpreting it yields a
 * single result with one generic M code action timed by Duration, so the three codes together take
 * the time of one action rather than three. The result has snapshots of the interpreter state
 * taken before and after that action. CreateInstance makes fresh instances for a parsed code
 * element.
 */
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Devices
{
    public class ThreeMCodeFunction : SimpleFunction
    {
        public ThreeMCodeFunction()
        {
            // This is the same 0.032 s default as the single M code function, since one action
            // covers all three codes.
            Duration = 0.032;
        }

        public int FirstCode { get; set; }

        public int SecondCode { get; set; }

        public int ThirdCode { get; set; }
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
            // The new instance has all three codes at 0 and Duration at 0.032 s until the caller
            // fills them in.
            return new ThreeMCodeFunction() { CodeElement = _FunctionCodeElement };
        }
        #endregion
    }
}
