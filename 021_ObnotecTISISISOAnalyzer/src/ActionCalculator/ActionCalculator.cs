using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.ActionCalculator
{
    /// <summary>
    /// Last stage of the analysis of a step: times the movements the interpreter produced
    /// (<see cref="MovementTimer.MovementTimer.ComputeTime"/>), records the machine actions of
    /// the step on it, where the channel checks read them, and computes the step's trajectory
    /// (<see cref="TrajectoryComputer.TrajectoryComputer.Compute"/>).
    /// </summary>
    public class ActionCalculator
    {
        /// <summary>
        /// Replaces the step's machine actions with the actions of the results, in order, after
        /// their movements are timed with the machine of the results' end states. The errors of
        /// the calculation are left on the step (<see cref="ISOSynchroStep.ActionCalculateResult"/>).
        /// With a machine, the trajectory computer then replaces them with the actions it interpolated
        /// and leaves its own result on the step (<see cref="ISOSynchroStep.TrajectoryComputerResult"/>).
        /// </summary>
        public void Calculate(ISOSynchroStep _Step, List<InterpreterResult> _Results, IsoAnalyzerConfig _Options)
        {
            _Step.ActionCalculateResult = new ActionCalculateResult();

            // Only results that carry their end state can be timed: the timer reads the channel's
            // constant surface speed from it.
            List<InterpreterResult> l_TimedResults = _Results.Where(_Result => _Result.EndState != null).ToList();
            MachineDefinition l_Machine = l_TimedResults.Select(_Result => _Result.EndState.MachineDefinition).FirstOrDefault(_Definition => _Definition != null);

            if (l_Machine != null)
            {
                MovementTimer.MovementTimer l_Timer = new MovementTimer.MovementTimer(l_Machine, _Options);
                l_Timer.ComputeTime(l_TimedResults, _Step.Channel);
                _Step.ActionCalculateResult.Errors.AddRange(l_Timer.Errors);
            }

            _Step.MachineActions.Clear();
            foreach (InterpreterResult l_Result in _Results)
            {
                foreach (ActionBlock l_Block in l_Result.ActionBlocks)
                {
                    foreach (MachineAction l_Action in l_Block.MachineActions)
                    {
                        _Step.MachineActions.Add(l_Action);
                    }
                }
            }

            // The trajectory computer starts each action at the end of the one before, so it runs
            // once the movements are timed; it leaves its result on the step and puts the actions
            // it interpolated in place of the step's machine actions.
            if (l_Machine != null)
            {
                new TrajectoryComputer.TrajectoryComputer().Compute(_Step, l_TimedResults, l_Machine);
            }
        }
    }
}
