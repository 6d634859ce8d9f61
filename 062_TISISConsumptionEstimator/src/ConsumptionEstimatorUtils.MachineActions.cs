using System;
using System.Collections.Generic;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using ConsumptionEstimator.XML_model;

namespace TISIS.ConsumptionEstimator
{
    public static partial class ConsumptionEstimatorUtils
    {
        /// <summary>
        /// Reads the machine actions of one analyzed channel: every movement becomes an
        /// <see cref="Estimator.Movement"/> of the channel, and every spindle function that chains its
        /// spindle to a master spindle is returned with its start time, for the chained spindle speeds.
        /// </summary>
        /// <param name="_Channel">Estimator channel that receives the movements</param>
        /// <param name="_ChannelResult">Analyzer result of the channel</param>
        /// <param name="_Editor">Editor of the channel (not read: the blocks' offsets are already offsets in its text)</param>
        /// <returns>The chained spindle functions with their start time, in program order</returns>
        private static List<Tuple<double, SpindleFunction>> CreateSpindleFuncStates(Estimator.Channel _Channel,
            ISOAnalyzerChannelResult _ChannelResult, ProgramEditor _Editor)
        {
            List<Tuple<double, SpindleFunction>> output = new List<Tuple<double, SpindleFunction>>();
            foreach (InterpreterResult result in _ChannelResult.Results)
            {
                foreach (ActionBlock actionBlock in result.ActionBlocks)
                {
                    foreach (MachineAction action in GetActions(actionBlock.MachineActions))
                    {
                        // The block of the action's function places the movement in the program
                        // (its offset in the channel's text, as the operations are placed).
                        Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction function = action.Function ?? result.Function;
                        Movement movement = action as Movement;
                        if (movement != null)
                        {
                            _Channel.Movements.Add(CreateMovement(movement, function));
                            continue;
                        }

                        SpindleFunction spindleFunction = action as SpindleFunction;
                        if (spindleFunction != null && spindleFunction.Chain != null
                            && spindleFunction.Chain.Spindle != null && spindleFunction.Chain.MasterSpindle != null)
                        {
                            output.Add(new Tuple<double, SpindleFunction>(spindleFunction.StartTime, spindleFunction));
                        }
                    }
                }
            }

            return output;
        }

        /// <summary>
        /// The actions of a block, the actions run in parallel taken one by one.
        /// </summary>
        private static IEnumerable<MachineAction> GetActions(IEnumerable<MachineAction> _Actions)
        {
            if (_Actions == null)
                yield break;

            foreach (MachineAction action in _Actions)
            {
                ParallelMachineActions parallelActions = action as ParallelMachineActions;
                if (parallelActions != null)
                {
                    foreach (MachineAction inner in GetActions(parallelActions.MachineActions))
                        yield return inner;
                }
                else if (action != null)
                {
                    yield return action;
                }
            }
        }

        /// <summary>
        /// An estimator movement from an analyzed movement: its timing, kind, feed and axes.
        /// </summary>
        private static Estimator.Movement CreateMovement(Movement _Movement,
            Obnotec.ISIS.ISOAnalyzer.Data.Functions.IFunction _Function)
        {
            Estimator.Movement movement = new Estimator.Movement();
            movement.IsRapidMove = _Movement.IsRapidMove;
            movement.MovementType = _Movement is CircularMovement ? EnumMovementType.CIRCULAR : EnumMovementType.LINEAR;
            movement.Feed = _Movement.Feed;
            movement.IsEnergyOptimised = _Movement.IsEnergyOptimized;
            movement.StartTime = _Movement.StartTime;
            movement.Duration = _Movement.Duration;
            if (_Function != null && _Function.Block != null)
                movement.Line = _Function.Block.StartOffset;

            foreach (AxisSegment segment in _Movement.AxisSegments)
            {
                Estimator.AxisSegment axisSegment = new Estimator.AxisSegment();
                axisSegment.AxisName = segment.Axis.Name;
                axisSegment.StartCoordinate = segment.StartValue;
                axisSegment.EndCoordinate = segment.EndValue;
                movement.AxisSegments.Add(axisSegment);
            }

            return movement;
        }
    }
}
