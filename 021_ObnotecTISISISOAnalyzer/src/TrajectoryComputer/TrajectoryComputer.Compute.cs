/*
 * Turns one synchronized step's interpreter results into timed trajectory actions stored on that
 * step. A first pass over every movement records one flag per movement, and a second pass uses
 * those flags to buffer tool-compensated movements. When a compensation run closes, the second
 * pass computes its offset path, rescales feeds and swaps the new movements into their parallel
 * groups. All other actions pass straight through. The ordered output is then split into numbered
 * groups, each computed with ComputeTrajectory and passed to PrepareTrajectoryGroups and
 * ComputeTrajectory2. Threading blocks are computed separately, and finally start times are
 * chained in block order.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.ISOSynchronizedStep;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Êxception;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Result;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer
{
    public partial class TrajectoryComputer
    {
        /// <summary>
        /// Every argument is dereferenced without a null check, so all three must be non-null. The
        /// step's TrajectoryComputerResult is replaced on every call. TrajectorySteps is only
        /// written when the method runs to its end.
        /// </summary>
        public void Compute(ISOSynchroStep _IsoSynchroStep, List<InterpreterResult> _InterpreterResults, MachineDefinition _MachineDefinition)
        {
            // The result is reset before the empty check, so an empty input still leaves a fresh
            // result rather than one left over from a previous call.
            _IsoSynchroStep.TrajectoryComputerResult = new TrajectoryComputerResult();
            // On this early return TrajectorySteps keeps whatever value it had before the call.
            if (!_InterpreterResults.Any())
            {
                //sense movement no es calcula res
                return;
            }

            // Movements buffers the movements of the compensation run now open. The buffer is
            // handed to the compensation pipeline and then replaced by a new list. machineActions
            // collects the second pass's output. Thread gathers every ThreadingBlockAction met in
            // the second pass.
            List<Movement> Movements = new List<Movement>();
            List<MachineAction> machineActions = new List<MachineAction>();
            List<ThreadingBlockAction> Thread = new List<ThreadingBlockAction>();

            // Each scaled field is reset from the machine definition on every call. FeedRate and
            // MaxFeedRate are multiplied by the scale twice, so a multiplier of 2 makes FeedRate
            // four times GetMaximumDeltaAccepted().
            StepScale = _MachineDefinition.GetUnitsMultiplicatorValue();
            // The int cast truncates any fraction of the scaled value toward zero.
            segmentIndex = (int)(StepScale * EmbeddedDataReader.ReadDouble(1748));
            FeedRate = _MachineDefinition.GetMaximumDeltaAccepted() * StepScale * StepScale;
            MaxFeedRate = _MachineDefinition.GetMaximumDeltaProportional() * StepScale * StepScale;
            // endY divides the scale by a value read through EmbeddedDataReader, so it shrinks as
            // that value grows.
            endY = StepScale / EmbeddedDataReader.ReadDouble(1756);
            DefaultSpeed = _MachineDefinition.GetMaximumDeltaToEvaluateOffset() * StepScale;
            currentTrajectoryId = _MachineDefinition.GetValueToAddIfLineNeedIsArc();
            // isComputed mirrors RenderConeActive, the same flag that later decides whether an
            // unclosed compensation is rewritten.
            isComputed = _MachineDefinition.RenderConeActive;

            // CompensationInCourse is the running compensation state during the first pass. It is
            // reset again before the second pass.
            bool CompensationInCourse = EmbeddedDataReader.ReadInt32(1764) != 0;

            // One flag is added per movement, in the same nested Step → ActionBlock →
            // MachineAction order the second pass uses. The second pass reads the flags by a
            // counter, so both traversals must meet movements in the same order and number.
            List<bool> toolCompensationAxisFlags = new List<bool>();
            // LastToolCompensationMovement holds the latest movement whose ToolCompensation is not
            // NONE. It is cleared when a NONE movement follows while compensation is in course.
            // Later it is rewritten when compensation was left open and gives the position of the
            // warning.
            Movement LastToolCompensationMovement = null;

            // CompensationLeftOpen can be changed by the end-of-program check below. When it is
            // true, a warning is added to the result.
            bool CompensationLeftOpen = EmbeddedDataReader.ReadInt32(1768) != 0;

            // This pass only classifies movements. It moves no actions and changes no movement.
            foreach (var Step in _InterpreterResults)
            {
                foreach (ActionBlock ActionBlock in Step.ActionBlocks)
                {
                    foreach (MachineAction action in ActionBlock.MachineActions)
                    {

                        Movement movimento = null;

                        // A parallel group counts only through its first Movement member. A group
                        // without one, like any other non-movement action, adds no flag.
                        if (action is ParallelMachineActions)
                        {
                            movimento = (action as ParallelMachineActions).MachineActions.FirstOrDefault(x => x is Movement) as Movement;
                        }
                        else
                            movimento = action as Movement;

                        if (movimento != null)
                        {
                            // Each of the three branches adds exactly one flag, which keeps the
                            // flag count equal to the movement count. A compensated movement
                            // becomes the latest one, and a NONE movement during a run clears that
                            // reference.
                            if (movimento.ToolCompensation != EnumToolCompensation.NONE)
                            {
                                LastToolCompensationMovement = movimento;
                                CompensationInCourse = EmbeddedDataReader.ReadInt32(1772) != 0;
                                toolCompensationAxisFlags.Add(EmbeddedDataReader.ReadInt32(1776) != 0);
                            }
                            else if (CompensationInCourse)
                            {
                                LastToolCompensationMovement = null;
                                CompensationInCourse = EmbeddedDataReader.ReadInt32(1780) != 0;
                                toolCompensationAxisFlags.Add(EmbeddedDataReader.ReadInt32(1784) != 0);
                            }
                            else
                            {
                                toolCompensationAxisFlags.Add(EmbeddedDataReader.ReadInt32(1788) != 0);
                            }
                        }
                    }
                }
            }

            // The start, the end offset, the step and the look-ahead distance of this scan are all
            // read through EmbeddedDataReader. A false flag followed at that distance by a true
            // flag is overwritten with a value read the same way.
            for (int i = EmbeddedDataReader.ReadInt32(1792); i < toolCompensationAxisFlags.Count - EmbeddedDataReader.ReadInt32(1808); i += EmbeddedDataReader.ReadInt32(1804))
            {
                if (!toolCompensationAxisFlags[i] && toolCompensationAxisFlags[i + EmbeddedDataReader.ReadInt32(1796)])
                {
                    toolCompensationAxisFlags[i] = EmbeddedDataReader.ReadInt32(1800) != 0;
                }
            }

            // This applies only when the render cone is inactive. A non-null reference here means
            // the first pass never cleared it after the last compensated movement. That movement's
            // ToolCompensation is then replaced, and CompensationLeftOpen is updated for the
            // warning.
            if (!_MachineDefinition.RenderConeActive && LastToolCompensationMovement != null)
            {
                if (LastToolCompensationMovement.ToolCompensation != EnumToolCompensation.NONE)
                {
                    LastToolCompensationMovement.ToolCompensation = (EnumToolCompensation)EmbeddedDataReader.ReadInt32(1812);
                    CompensationLeftOpen = EmbeddedDataReader.ReadInt32(1816) != 0;
                }
            }

            // The state is reset for the second pass. ToolcompensationAxisFlagCounter indexes
            // toolCompensationAxisFlags and advances once per movement, matching the one flag per
            // movement added in the first pass.
            CompensationInCourse = EmbeddedDataReader.ReadInt32(1820) != 0;
            int ToolcompensationAxisFlagCounter = EmbeddedDataReader.ReadInt32(1824);
            // LastMovementWithOutIncommingOutGoingBlock is the latest flagged movement seen before
            // a compensation run starts, or the last compensated movement of the previous run. It
            // can be put at the front of the next buffer and is emitted ahead of the compensated
            // actions. ParallelAction holds its owning group, if any.
            Movement LastMovementWithOutIncommingOutGoingBlock = null;
            ParallelMachineActions ParallelAction = null;
            // paralelasToAdd lists the parallel groups whose movement is in the buffer, so each
            // can take its compensated movement afterwards. MovementList holds the compensated
            // movements without a connecting segment. Their plane segments are later collapsed
            // onto the previous movement's end point.
            List<ParallelMachineActions> paralelasToAdd = new List<ParallelMachineActions>();
            List<Movement> MovementList = new List<Movement>();
            // When ArcLine is set, the next movement is merged with the last plain Movement
            // already in machineActions. Movements inside parallel groups are not matched by that
            // lookup.
            bool ArcLine = EmbeddedDataReader.ReadInt32(1828) != 0;
            // Only InterpolatorException instances are ever added here, so the cast made when they
            // are copied into the result's Errors holds.
            List<ISOAnalyzerException> Exceptions = new List<ISOAnalyzerException>();
            foreach (var Step in _InterpreterResults)
            {
                foreach (ActionBlock ActionBlock in Step.ActionBlocks)
                {
                    foreach (MachineAction action in ActionBlock.MachineActions)
                    {
                        // There is no continue here, so a threading action is also handled by the
                        // movement logic below. If it is not a movement, it falls through to the
                        // plain pass-through at the end.
                        if (action is ThreadingBlockAction)
                        {
                            Thread.Add((ThreadingBlockAction)action);
                        }

                        Movement movimento = null;
                        ParallelMachineActions currentParallel = action as ParallelMachineActions;

                        if (currentParallel != null)
                        {
                            movimento = currentParallel.MachineActions.FirstOrDefault(x => x is Movement) as Movement;
                        }
                        else
                            movimento = action as Movement;

                        if (movimento != null)
                        {
                            // The merge happens before classification, so the merged movement is
                            // what gets buffered or emitted. ArcLine is cleared, or set from a
                            // value read through EmbeddedDataReader, right away, so each completed
                            // run triggers at most one merge.
                            if (ArcLine)
                            {
                                ArcLine = EmbeddedDataReader.ReadInt32(1832) != 0;
                                MergeSegments(movimento, machineActions.LastOrDefault(x => x is Movement) as Movement);
                            }

                            // A compensated movement is always buffered and never emitted
                            // directly. It comes out only after its run is computed, or through
                            // AddBufferedMovements on failure.
                            if (movimento.ToolCompensation != EnumToolCompensation.NONE)
                            {
                                CompensationInCourse = EmbeddedDataReader.ReadInt32(1836) != 0;

                                // When the buffer is still below a count read through
                                // EmbeddedDataReader and a lead-in movement exists, the lead-in is
                                // put first. ComputeCompensatedPath then receives it as part of
                                // the path.
                                if (Movements.Count < EmbeddedDataReader.ReadInt32(1840) && LastMovementWithOutIncommingOutGoingBlock != null)
                                {
                                    Movements.Add(LastMovementWithOutIncommingOutGoingBlock);
                                }

                                Movements.Add(movimento);

                                if (currentParallel != null)
                                {
                                    paralelasToAdd.Add(currentParallel);
                                }

                                // Movements without a connecting segment are remembered for the
                                // snapping pass that runs after the compensated actions are
                                // emitted.
                                if (!HasConnectingSegment(movimento))
                                {
                                    MovementList.Add(movimento);
                                }
                            }
                            else if (toolCompensationAxisFlags[ToolcompensationAxisFlagCounter])
                            {
                                // A flagged NONE movement outside a run becomes the candidate
                                // lead-in, together with its group. Inside a run it is buffered
                                // with the compensated movements, and its group is queued for
                                // substitution.
                                if (!CompensationInCourse)
                                {
                                    LastMovementWithOutIncommingOutGoingBlock = movimento;
                                    ParallelAction = currentParallel;
                                }

                                Movements.Add(movimento);

                                if (CompensationInCourse && currentParallel != null)
                                {
                                    paralelasToAdd.Add(currentParallel);
                                }
                            }
                            else if (!CompensationInCourse)
                            {
                                // An ordinary movement outside compensation goes straight to the
                                // output, through its parallel group when it has one, so the
                                // group's other members are kept.
                                if (currentParallel != null)
                                {
                                    machineActions.Add(currentParallel);
                                }
                                else
                                {
                                    machineActions.Add(movimento);
                                }
                            }

                            // For a flagged movement during a run, the run closes when the
                            // movement's ToolCompensation equals a value read through
                            // EmbeddedDataReader. Otherwise a boolean read the same way decides.
                            bool compensationBlockReached = toolCompensationAxisFlags[ToolcompensationAxisFlagCounter] && CompensationInCourse
                                ? (int)movimento.ToolCompensation == EmbeddedDataReader.ReadInt32(1844)
                                : EmbeddedDataReader.ReadInt32(1848) != 0;

                            if (compensationBlockReached && CompensationInCourse)
                            {
                                try
                                {
                                    // The offset radius is the tool's Radius. When
                                    // GetToolInformation finds no tool for this step, a default
                                    // read through EmbeddedDataReader is used instead.
                                    double NoseRadiosCompensationValue = 0;
                                    ToolInformation tool = GetToolInformation(Step);
                                    if (tool == null)
                                    {
                                        NoseRadiosCompensationValue = EmbeddedDataReader.ReadDouble(1852);
                                    }
                                    else
                                        NoseRadiosCompensationValue = tool.Radius;

                                    // The state is updated before the pipeline runs, so it still
                                    // holds when one of the steps below throws and control moves
                                    // to a catch block.
                                    CompensationInCourse = EmbeddedDataReader.ReadInt32(1860) != 0;

                                    // Covered movements are taken from the buffer before the
                                    // offset path is computed and merged back afterwards.
                                    // RemoveShortSegments then works in place on the merged list,
                                    // and ComputeTrajectories runs last on the cleaned list.
                                    List<Movement> coveredMovements = RemoveCoveredMovements(Movements);
                                    List<Movement> compensatedMovements = ComputeCompensatedPath(Movements, NoseRadiosCompensationValue, _MachineDefinition.GetDecimalsValue());
                                    compensatedMovements = MergeMovementLists(compensatedMovements, coveredMovements);
                                    RemoveShortSegments(compensatedMovements);
                                    compensatedMovements = ComputeTrajectories(compensatedMovements);
                                    ArcLine = EmbeddedDataReader.ReadInt32(1864) != 0;

                                    // Feeds are rescaled only for non-rapid linear originals
                                    // longer than a threshold read through EmbeddedDataReader. The
                                    // lengths of the compensated pieces that share the original's
                                    // GlobalBlockIndex are summed. For example, a summed length of
                                    // 12 for an original of length 10 at feed 100 gives a feed of
                                    // 120.
                                    foreach (Movement originalMovement in Movements)
                                    {
                                        if (!originalMovement.IsRapid)
                                        {
                                            if (originalMovement.IsLinear)
                                            {
                                                double originalLength = originalMovement.Length;
                                                if (originalLength > EmbeddedDataReader.ReadDouble(1868))
                                                {
                                                    double compensatedLength = EmbeddedDataReader.ReadDouble(1876);
                                                    List<Movement> relatedMovements = compensatedMovements.Where(x => x.GlobalBlockIndex == originalMovement.GlobalBlockIndex).ToList();
                                                    foreach (Movement related in relatedMovements)
                                                    {
                                                        compensatedLength += related.Length;
                                                    }

                                                    double adjustedFeed = originalMovement.Feed * (compensatedLength / originalLength);
                                                    // Only an increased feed is capped, at the smallest
                                                    // MaximumFeed among the original's axis segments,
                                                    // while a reduced feed is kept as computed. Min
                                                    // throws on an empty sequence, so AxisSegments must
                                                    // be non-empty here.
                                                    if (adjustedFeed > originalMovement.Feed)
                                                    {
                                                        double maximumFeed = originalMovement.AxisSegments.Min(x => x.MaximumFeed);
                                                        if (adjustedFeed > maximumFeed)
                                                        {
                                                            adjustedFeed = maximumFeed;
                                                        }
                                                    }

                                                    // Every piece from one original block gets the same
                                                    // feed, so the block keeps a single speed.
                                                    foreach (Movement related in relatedMovements)
                                                    {
                                                        related.Feed = adjustedFeed;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // ToList makes a separate list, so parallel groups can replace
                                    // entries here without changing compensatedMovements.
                                    List<MachineAction> compensatedActions = compensatedMovements.ToList<MachineAction>();

                                    // Each queued group swaps its first Movement for the
                                    // compensated movement with the same GlobalBlockIndex. The
                                    // group then takes that movement's slot, so the list keeps its
                                    // count and the GetRange lengths below, taken from
                                    // compensatedMovements.Count, still fit. Groups with no match
                                    // keep their original movement.
                                    foreach (ParallelMachineActions paralela in paralelasToAdd)
                                    {
                                        MachineAction originalAction = paralela.MachineActions.FirstOrDefault(x => x is Movement);
                                        if (originalAction != null)
                                        {
                                            MachineAction compensatedAction = compensatedActions.FirstOrDefault(x => x.GlobalBlockIndex == originalAction.GlobalBlockIndex);
                                            if (compensatedAction != null)
                                            {
                                                paralela.MachineActions.Remove(originalAction);
                                                paralela.MachineActions.Add(compensatedAction);
                                                int compensatedIndex = compensatedActions.IndexOf(compensatedAction);
                                                compensatedActions.Remove(compensatedAction);
                                                compensatedActions.Insert(compensatedIndex, paralela);
                                            }
                                        }
                                    }

                                    // The list is cleared so a finished group is not substituted
                                    // again in a later run.
                                    paralelasToAdd.Clear();

                                    // With a lead-in, the lead-in (or its group) is emitted first,
                                    // followed by a range whose start and length offset are read
                                    // through EmbeddedDataReader. Without one, a range of the full
                                    // count is used. GetRange throws if that range runs past the
                                    // list.
                                    if (LastMovementWithOutIncommingOutGoingBlock != null)
                                    {
                                        if (ParallelAction != null)
                                        {
                                            machineActions.Add(ParallelAction);
                                        }
                                        else
                                        {
                                            machineActions.Add(LastMovementWithOutIncommingOutGoingBlock);
                                        }
                                        machineActions.AddRange(compensatedActions.GetRange(EmbeddedDataReader.ReadInt32(1884), compensatedMovements.Count - EmbeddedDataReader.ReadInt32(1888)));
                                    }
                                    else
                                    {
                                        machineActions.AddRange(compensatedActions.GetRange(EmbeddedDataReader.ReadInt32(1892), compensatedMovements.Count));
                                    }

                                    // A new buffer is started. A compensated movement, taken at an
                                    // offset from the end read through EmbeddedDataReader, becomes
                                    // the lead-in that the next run can put at its front.
                                    Movements = new List<Movement>();
                                    LastMovementWithOutIncommingOutGoingBlock = compensatedMovements[compensatedMovements.Count - EmbeddedDataReader.ReadInt32(1896)];
                                    ParallelAction = null;

                                    // This walk covers all emitted movements in block order. Each
                                    // movement listed in MovementList gets both plane segments set
                                    // to start and end at the previous movement's end point, which
                                    // leaves it zero length in that plane. The previous movement
                                    // must have a segment wherever the current one does.
                                    Movement previousMovement = null;
                                    foreach (MachineAction orderedAction in machineActions.Where(x => x is Movement || x is ParallelMachineActions).OrderBy(x => x.GlobalBlockIndex))
                                    {
                                        Movement currentMovement = orderedAction as Movement;
                                        if (currentMovement == null)
                                        {
                                            currentMovement = (orderedAction as ParallelMachineActions).MachineActions.FirstOrDefault(x => x is Movement) as Movement;
                                        }

                                        var currentSegments = SelectPlaneSegments(currentMovement, currentMovement.Plane);
                                        if (MovementList.Contains(currentMovement) && previousMovement != null)
                                        {
                                            var previousSegments = SelectPlaneSegments(previousMovement, previousMovement.Plane);
                                            if (currentSegments.Item1 != null)
                                            {
                                                currentSegments.Item1.StartPoint.X = previousSegments.Item1.EndPoint.X;
                                                currentSegments.Item1.StartPoint.Y = previousSegments.Item1.EndPoint.Y;
                                                currentSegments.Item1.EndPoint.X = currentSegments.Item1.StartPoint.X;
                                                currentSegments.Item1.EndPoint.Y = currentSegments.Item1.StartPoint.Y;
                                            }
                                            if (currentSegments.Item2 != null)
                                            {
                                                currentSegments.Item2.StartPoint.X = previousSegments.Item2.EndPoint.X;
                                                currentSegments.Item2.StartPoint.Y = previousSegments.Item2.EndPoint.Y;
                                                currentSegments.Item2.EndPoint.X = currentSegments.Item2.StartPoint.X;
                                                currentSegments.Item2.EndPoint.Y = currentSegments.Item2.StartPoint.Y;
                                            }
                                        }
                                        previousMovement = currentMovement;
                                    }

                                    // Clearing this stops later runs from snapping the same
                                    // movements again.
                                    MovementList.Clear();
                                }
                                catch (InterpolatorException interpolatorException)
                                {
                                    // On an interpolator failure the error is recorded and the
                                    // buffer is emitted uncompensated, via each movement's
                                    // parallel group where it has one. When MovementList is above
                                    // a count read through EmbeddedDataReader, its entries are
                                    // first removed from the buffer, so they are not emitted.
                                    Exceptions.Add(interpolatorException);
                                    if (MovementList.Count > EmbeddedDataReader.ReadInt32(1900))
                                    {
                                        foreach (Movement ele in MovementList)
                                        {
                                            if (Movements.Contains(ele))
                                            {
                                                Movements.Remove(ele);
                                            }
                                        }
                                    }
                                    AddBufferedMovements(Movements, paralelasToAdd, machineActions);
                                    Movements = new List<Movement>();
                                }
                                catch (Exception ex)
                                {
                                    // Only an exception whose message equals a resource string is
                                    // converted into an InterpolatorException positioned at a
                                    // buffered movement's starting line. Any other exception is
                                    // rethrown with `throw`, which keeps its stack trace.
                                    if (ex.Message == StringResources.ReadString(1939))
                                    {
                                        InterpolatorException interpolatorError = new InterpolatorException(StringResources.ReadString(1958), null);
                                        interpolatorError.Position = new Position(Movements[EmbeddedDataReader.ReadInt32(1904)].GlobalNumerationOfBlockStartingLine);
                                        Exceptions.Add(interpolatorError);
                                        AddBufferedMovements(Movements, paralelasToAdd, machineActions);
                                        Movements = new List<Movement>();
                                    }
                                    else
                                        throw;
                                }
                            }

                            // The counter advances by a step read through EmbeddedDataReader once
                            // per movement, whatever branch ran, keeping it aligned with the first
                            // pass's flags.
                            ToolcompensationAxisFlagCounter = ToolcompensationAxisFlagCounter + EmbeddedDataReader.ReadInt32(1908);
                        }
                        else
                        {
                            // A non-movement action, or a parallel group with no Movement, passes
                            // through unchanged.
                            machineActions.Add(action);
                        }
                    }
                }
            }

            // Valors maps increasing group numbers to the actions computed together, and
            // noveacciones is the flat output in the same order. MovementsToCheck is the pending
            // run of straight movements. A run is closed by calling ComputeTrajectory on it with
            // the tool number of one of its members.
            Dictionary<int, List<MachineAction>> Valors = new Dictionary<int, List<MachineAction>>();
            List<Movement> MovementsToCheck = new List<Movement>();

            int DictionaryNum = EmbeddedDataReader.ReadInt32(1912);
            MachineAction lastAction = null;
            List<MachineAction> noveacciones = new List<MachineAction>();
            // Actions are walked in GlobalBlockIndex order. Each branch looks at the current
            // action together with the one before it.
            foreach (MachineAction action in machineActions.OrderBy(x => x.GlobalBlockIndex))
            {
                if (action is Movement)
                {
                    Movement ActionAsMovement = action as Movement;
                    // If the first action is a Movement, an arc becomes a group of its own, and
                    // any other movement starts the pending run.
                    if (lastAction == null)
                    {
                        if (ActionAsMovement.IsArcMovement)
                        {
                            noveacciones.Add(ActionAsMovement);
                            Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                            DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1916);
                        }
                        else
                        {
                            MovementsToCheck.Add(ActionAsMovement);
                        }
                    }
                    else if (lastAction is Movement)
                    {
                        Movement prevActionAsMovement = lastAction as Movement;
                        // Consecutive arcs are never joined; each arc forms its own one-member
                        // group.
                        if (prevActionAsMovement.IsArcMovement && ActionAsMovement.IsArcMovement)
                        {
                            noveacciones.Add(ActionAsMovement);
                            Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                            DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1920);
                        }
                        else if (!prevActionAsMovement.IsArcMovement && (ActionAsMovement.IsArcMovement || ActionAsMovement.IsHaltConstant))
                        {
                            // When a straight movement is followed by an arc or a constant halt
                            // with the same rapid state and plane, the current movement joins the
                            // run and the whole run is computed as one group. On a mismatch, the
                            // run is computed alone and the current movement becomes its own
                            // group.
                            if (prevActionAsMovement.IsRapid == ActionAsMovement.IsRapid && prevActionAsMovement.Plane == ActionAsMovement.Plane)
                            {
                                MovementsToCheck.Add(ActionAsMovement);
                                Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(1924)].ToolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                                noveacciones.AddRange(Valors[DictionaryNum]);
                                DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1928);
                                MovementsToCheck = new List<Movement>();
                            }
                            else
                            {
                                // The tool number starts from a default read through
                                // EmbeddedDataReader. It is taken from a run member only when the
                                // run exceeds a count read the same way, which avoids indexing
                                // into an empty run.
                                int toolNumber = EmbeddedDataReader.ReadInt32(1932);
                                if (MovementsToCheck.Count > EmbeddedDataReader.ReadInt32(1936))
                                {
                                    toolNumber = MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(1940)].ToolNumber;
                                }
                                Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, toolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                                noveacciones.AddRange(Valors[DictionaryNum]);
                                DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1944);
                                MovementsToCheck = new List<Movement>();

                                Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                                noveacciones.Add(ActionAsMovement);
                                DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1948);
                            }
                        }
                        else if (prevActionAsMovement.IsArcMovement)
                        {
                            // A straight movement after an arc is added to the current run without
                            // closing anything.
                            MovementsToCheck.Add(ActionAsMovement);
                        }
                        else if (prevActionAsMovement.IsRapid == ActionAsMovement.IsRapid && prevActionAsMovement.Plane == ActionAsMovement.Plane
                            && prevActionAsMovement.Direction == ActionAsMovement.Direction && prevActionAsMovement.ToolNumber == ActionAsMovement.ToolNumber)
                        {
                            // Both calls run before the test, so AdjustMovementPair always changes
                            // the pair, even when there is no connecting segment. The run
                            // continues only when both results are true.
                            bool hasConnectingSegment = HasConnectingSegment(ActionAsMovement);
                            bool adjusted = AdjustMovementPair(ActionAsMovement, prevActionAsMovement);
                            if (hasConnectingSegment && adjusted)
                            {
                                MovementsToCheck.Add(ActionAsMovement);
                            }
                            else
                            {
                                // The run is closed. The current movement then either stands
                                // alone, when it has no connecting segment, or seeds the next run.
                                int toolNumber = EmbeddedDataReader.ReadInt32(1952);
                                if (MovementsToCheck.Count > EmbeddedDataReader.ReadInt32(1956))
                                {
                                    toolNumber = MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(1960)].ToolNumber;
                                }
                                Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, toolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                                noveacciones.AddRange(Valors[DictionaryNum]);
                                DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1964);

                                if (!hasConnectingSegment)
                                {
                                    MovementsToCheck = new List<Movement>();
                                    Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                                    noveacciones.AddRange(Valors[DictionaryNum]);
                                    DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1968);
                                }
                                else
                                {
                                    MovementsToCheck = new List<Movement>() { ActionAsMovement };
                                }
                            }
                        }
                        else
                        {
                            // A change of rapid state, plane, direction or tool closes the run.
                            // The current movement then seeds a new run, or, without a connecting
                            // segment, gets IncommingOutgoingBlockFlag set and forms its own
                            // group.
                            int toolNumber = EmbeddedDataReader.ReadInt32(1972);
                            if (MovementsToCheck.Count > EmbeddedDataReader.ReadInt32(1976))
                            {
                                toolNumber = MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(1980)].ToolNumber;
                            }
                            Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, toolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                            noveacciones.AddRange(Valors[DictionaryNum]);
                            DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1984);

                            if (HasConnectingSegment(ActionAsMovement))
                            {
                                MovementsToCheck = new List<Movement>() { ActionAsMovement };
                            }
                            else
                            {
                                ActionAsMovement.IncommingOutgoingBlockFlag = EmbeddedDataReader.ReadInt32(1988) != 0;
                                MovementsToCheck = new List<Movement>();
                                Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                                noveacciones.AddRange(Valors[DictionaryNum]);
                                DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1992);
                            }
                        }
                    }
                    else if (ActionAsMovement.IsArcMovement)
                    {
                        // When the previous action was not a Movement, an arc forms its own group.
                        Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                        noveacciones.Add(ActionAsMovement);
                        DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(1996);
                    }
                    else if (HasConnectingSegment(ActionAsMovement))
                    {
                        // After a non-movement action, a movement with a connecting segment starts
                        // a new run.
                        MovementsToCheck = new List<Movement>() { ActionAsMovement };
                    }
                    else
                    {
                        // A movement with no connecting segment after a non-movement action is
                        // flagged and forms its own group.
                        ActionAsMovement.IncommingOutgoingBlockFlag = EmbeddedDataReader.ReadInt32(2000) != 0;
                        MovementsToCheck = new List<Movement>();
                        Valors.Add(DictionaryNum, new List<MachineAction>() { ActionAsMovement });
                        noveacciones.AddRange(Valors[DictionaryNum]);
                        DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(2004);
                    }
                }
                else
                {
                    // A parallel group containing a Movement closes the pending run first, when
                    // the run exceeds a count read through EmbeddedDataReader. The group then
                    // forms its own group, and noveacciones receives it below.
                    if (action is ParallelMachineActions)
                    {
                        ParallelMachineActions parallelAction = (ParallelMachineActions)action;
                        if (parallelAction.MachineActions.Any(x => x is Movement))
                        {
                            if (MovementsToCheck.Count > EmbeddedDataReader.ReadInt32(2008))
                            {
                                Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(2012)].ToolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                                noveacciones.AddRange(Valors[DictionaryNum]);
                                DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(2016);
                                MovementsToCheck = new List<Movement>();
                            }

                            Valors.Add(DictionaryNum, new List<MachineAction>() { parallelAction });
                            DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(2020);
                        }
                    }
                    else if (lastAction is Movement && !(lastAction as Movement).IsArcMovement)
                    {
                        int toolNumber = EmbeddedDataReader.ReadInt32(2024);
                        if (MovementsToCheck.Count > EmbeddedDataReader.ReadInt32(2028))
                        {
                            toolNumber = MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(2032)].ToolNumber;
                        }
                        Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, toolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                        noveacciones.AddRange(Valors[DictionaryNum]);
                        DictionaryNum = DictionaryNum + EmbeddedDataReader.ReadInt32(2036);
                        MovementsToCheck = new List<Movement>();
                    }

                    // Every non-Movement action is appended after any run it closed. Parallel
                    // groups without a Movement therefore reach the output even though they get no
                    // group number.
                    noveacciones.Add(action);
                }
                // lastAction follows the sorted order, not the order the actions were gathered in.
                lastAction = action;
            }

            // A run still pending at the end is computed when it reaches a count read through
            // EmbeddedDataReader.
            if (MovementsToCheck.Count >= EmbeddedDataReader.ReadInt32(2040))
            {
                Valors.Add(DictionaryNum, ComputeTrajectory(MovementsToCheck, MovementsToCheck[MovementsToCheck.Count - EmbeddedDataReader.ReadInt32(2044)].ToolNumber, _MachineDefinition.GetUnitsValue(), _MachineDefinition.GetDecimalsValue(), _MachineDefinition.GetMachineActionProperties().DecimalPrecision).ToList<MachineAction>());
                noveacciones.AddRange(Valors[DictionaryNum]);
            }

            // PrepareTrajectoryGroups runs before ComputeTrajectory2 on the same dictionary. The
            // collected errors and the open-compensation warning are attached to the new result
            // before ComputeTrajectory(_IsoSynchroStep) reads the step.
            if (Valors.Count > EmbeddedDataReader.ReadInt32(2048))
            {
                PrepareTrajectoryGroups(Valors);
                TrajectoryComputerResult result = ComputeTrajectory2(Valors);
                foreach (ISOAnalyzerException exception in Exceptions)
                {
                    result.Errors.Add((InterpolatorException)exception);
                }
                _IsoSynchroStep.TrajectoryComputerResult = result;

                if (CompensationLeftOpen)
                {
                    // The cast holds because the property was just assigned a
                    // TrajectoryComputerResult.
                    List<InterpolatorException> warnings = (_IsoSynchroStep.TrajectoryComputerResult as TrajectoryComputerResult).Warnings;
                    InterpolatorException compensationWarning = new InterpolatorException(StringResources.ReadString(2051), null);
                    compensationWarning.Position = new Position(LastToolCompensationMovement.GlobalNumerationOfBlockStartingLine);
                    warnings.Add(compensationWarning);
                }

                ComputeTrajectory(_IsoSynchroStep);
            }

            // Each threading block is computed alone. The one-entry dictionary is cleared after
            // each call because Dictionary.Add throws on a duplicate key, and every block uses the
            // same key. Positions are concatenated in the order the blocks were met.
            if (Thread.Count > EmbeddedDataReader.ReadInt32(2052))
            {
                Dictionary<int, List<Movement>> threadingGroups = new Dictionary<int, List<Movement>>();
                List<InterpolatedPosition> threadingPositions = new List<InterpolatedPosition>();
                foreach (ThreadingBlockAction threading in Thread)
                {
                    threadingGroups.Add(EmbeddedDataReader.ReadInt32(2056), threading.Movements);
                    TrajectoryComputerResult threadingResult = ComputeTrajectory3(threadingGroups);
                    threadingPositions.AddRange(threadingResult.InterpolatedPositions);
                    threadingGroups.Clear();
                }
                // The positions go onto whichever result the step holds: the computed one, or the
                // fresh one from the start when no groups formed.
                _IsoSynchroStep.TrajectoryComputerResult.ThreadingPositions = threadingPositions;
            }

            // Start times are chained in block order, with each action starting where the previous
            // one ended. For example, starting at s with durations 2 and 3, the actions start at s
            // and s+2, and the next one at s+5. OrderBy is stable, so actions with equal indices
            // keep their list order.
            double startTime = EmbeddedDataReader.ReadDouble(2060);
            foreach (MachineAction action in noveacciones.OrderBy(x => x.GlobalBlockIndex))
            {
                action.StartTime = startTime;
                startTime += action.Duration;
                if (action is ParallelMachineActions)
                {
                    // Members of a parallel group share the group's start time, and only the
                    // group's own Duration advances the clock.
                    foreach (MachineAction parallelMember in (action as ParallelMachineActions).MachineActions)
                    {
                        parallelMember.StartTime = action.StartTime;
                    }
                }
            }

            // In each group larger than a count read through EmbeddedDataReader, every member is
            // given the start time of the member at an index read the same way. This overrides the
            // chained times above.
            foreach (KeyValuePair<int, List<MachineAction>> group in Valors.OrderBy(x => x.Key))
            {
                if (group.Value.Count > EmbeddedDataReader.ReadInt32(2068))
                {
                    double groupStartTime = group.Value[EmbeddedDataReader.ReadInt32(2072)].StartTime;
                    foreach (MachineAction member in group.Value)
                    {
                        member.StartTime = groupStartTime;
                    }
                }
            }

            // ToList gives TrajectorySteps its own list, separate from noveacciones.
            _IsoSynchroStep.TrajectorySteps = noveacciones.ToList();
        }

        /// <summary>
        /// Emits buffered movements uncompensated, in buffer order. Each movement is replaced by
        /// the first listed parallel group that contains it, so the group's other members are kept.
        /// The parallel list is cleared, but the movement list is not, so callers start a new
        /// buffer themselves.
        /// </summary>
        private void AddBufferedMovements(List<Movement> bufferedMovements, List<ParallelMachineActions> bufferedParallels, List<MachineAction> target)
        {
            foreach (Movement buffered in bufferedMovements)
            {
                ParallelMachineActions owner = bufferedParallels.FirstOrDefault(x => x.MachineActions.Contains(buffered));
                target.Add(owner != null ? owner : buffered);
            }
            bufferedParallels.Clear();
        }

    }
}
