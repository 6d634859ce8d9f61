/*
 * Splits the Z-axis action lists into consecutive runs, where each run's first movements share the
 * same modal flag. Modal runs go to Compute and the others to ComputeTrajectory, and every run's
 * output is merged into one result. All processed groups are then passed to FixIntervals.
 */
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;
using System.Collections.Generic;
using System.Linq;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        private TrajectoryComputerResult ComputeForZAxis(Dictionary<int, List<MachineAction>> machineActions)
        {
            var result = new TrajectoryComputerResult();
            // Key 0 must exist and its list must be non-empty, because its first movement seeds
            // the flag; otherwise the indexing throws.
            var actions = machineActions[0];
            var modalActions = new Dictionary<int, List<MachineAction>>();

            var modalHasValue = GetMovement(actions, 0).IsModal;
            var modalMove = new Dictionary<int, List<MachineAction>>();
            // Runs follow dictionary enumeration order: flags modal, modal, non-modal, modal give
            // three runs holding two keys, one key and one key.
            foreach (var g in machineActions)
            {
                // Empty lists are skipped, so they never reach modalActions or either compute
                // call.
                if (g.Value.Any())
                {
                    var movement = GetMovement(g.Value, 0);
                    if (modalHasValue == movement.IsModal)
                    {
                        modalMove.Add(g.Key, g.Value);
                        continue;
                    }

                    foreach (var g2 in modalMove)
                        modalActions.Add(g2.Key, g2.Value);

                    if (modalHasValue)
                        AddData(result, Compute(modalMove));
                    else
                        AddData(result, ComputeTrajectory(modalMove));
                    modalHasValue = movement.IsModal;
                    modalMove = new Dictionary<int, List<MachineAction>>();
                    modalMove.Add(g.Key, g.Value);
                }
            }

            // Flushes the last run, which the loop itself never closes.
            if(modalMove.Count() > 0)
            {
                foreach (var g in modalMove)
                    modalActions.Add(g.Key, g.Value);
                if (modalHasValue)
                    AddData(result, Compute(modalMove));
                else
                    AddData(result, ComputeTrajectory(modalMove));
            }

            // Receives only the non-empty groups, after every run has been computed.
            FixIntervals(modalActions);
            return result;
        }

        private Movement GetMovement(List<MachineAction> l, int moveAction)
        {
            // ********** Pot ser que l és un PARALLELMACHINEACTIONS i que, dintre, no tingui moveAction *******************
            // ********** Simplement retorna el primer moviment no nul *********************
            if (l[moveAction] is ParallelMachineActions)
                return(Movement)((l[moveAction] as ParallelMachineActions).FirstOrDefault(x => x is Movement && x.Start >= 0));
            // A non-parallel entry is cast directly, so one that is not a Movement throws.
            return (Movement)l[moveAction];
        }
    }
}
