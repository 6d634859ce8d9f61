/*
 * For each program editor, this slides a window over the synchronized steps, pairing each step
 * with the step 105 places later. It collects the step's long rapid linear movements, both direct
 * ones and those inside parallel action groups. When the idle gap before the later step's
 * operation exceeds a resource-read threshold, the gap is spread evenly over the step's
 * interpolated positions. The step is then re-timed in a fixed order: movements, operations,
 * action abscissas, line times and finally the step's total duration, each pass using durations
 * the previous one wrote.
 */
using StateMachineTools;
using Obnotec.DNCLib;
using Obnotec.DNCLib.Interface;
using Obnotec.DNCLib.Part;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineNotification;
using Obnotec.ISIS.ISOAnalyzer.Data.MachinePage;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.Service.Common.DSO.DocumentEntity;
using RFIDDatabase.TransponderInformation;
using ISOTextEditor;
using Singletons;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Printing;

namespace Obnotec.TISIS.Document.DocumentFeatures {
    public partial class DocumentAnalyzer {
        #region Movement functions
        protected void EnergyOptimization(ObservableCollection<ProgramEditor> _ProgrammEditors) {
            foreach (var program in _ProgrammEditors) {
                // Running start offset carried across the steps of one program; it begins at 20
                // for each program and is advanced only at the end of the branch below.
                double spindleLoad = 20;
                // Stopping at Count - 105 keeps start + 105 a valid index; a program with 105 or
                // fewer steps is skipped entirely.
                for (int start = 0; start < program.SynchronizedSteps.Count - 105; start++) {
                    var context = new LineTimeFilterContext();
                    context.TargetStep = program.SynchronizedSteps[start];
                    var end = program.SynchronizedSteps[start + 105];
                    List<MachineAction> actions = new List<MachineAction>();
                    // A direct movement qualifies only if it is rapid, linear, longer than 600 and
                    // has an element matching IsAxisSegmentLong; continue then skips the
                    // parallel-group check for it.
                    foreach (var action in context.TargetStep.TranslationResult.Actions) {
                        Movement movement = action as Movement;
                        if (movement != null)
                            if (movement.IsRapid && movement.IsLinear && movement.Duration > 600)
                                if (movement.Elements.Any(DelegateCache.CachedPredicates.IsAxisSegmentLong)) {
                                    actions.Add(movement);
                                    continue;
                                }
                        // Members of a parallel group are tested one by one with the same rapid,
                        // linear and duration rules, but against IsAxisSegmentShort.
                        if (action is ParallelMachineActions)
                            foreach (var parallelAction in (action as ParallelMachineActions).Actions) {
                                Movement parallelMovement = parallelAction as Movement;
                                if (parallelMovement != null)
                                    if (parallelMovement.IsRapid && parallelMovement.IsLinear && parallelMovement.Duration > 600)
                                        if (parallelMovement.Elements.Any(DelegateCache.CachedPredicates.IsAxisSegmentShort))
                                            actions.Add(parallelAction);
                            }
                    }
                    if (!actions.Any(DelegateCache.CachedPredicates.IsMovementAction)) {
                        if (actions.Any()) {
                            // Idle time is the later step's indexed operation start minus the
                            // offset and this step's duration, e.g. 500 - 20 - 300 = 180; without
                            // enough operations the expression cancels to zero.
                            double idleTime = (end.Operations.Count > ResourceReader.ReadInt32(22076)
                                    ? end.Operations[ResourceReader.ReadInt32(22080)].Start
                                    : spindleLoad + context.TargetStep.TranslationResult.Duration)
                                - spindleLoad - context.TargetStep.TranslationResult.Duration;
                            if (idleTime > ResourceReader.ReadDouble(22084)) {
                                // Only positions matching HasLongAxisSegment receive the new
                                // timing, and their count divides the idle time below.
                                List<InterpolatedPosition> positions = context.TargetStep.TranslationResult.InterpolationResult.Positions
                                    .Where(DelegateCache.CachedPredicates.HasLongAxisSegment).ToList();
                                if (positions.Any()) {
                                    positions[ResourceReader.ReadInt32(22092)].Reset();
                                    Movement optimizedMovement = positions[ResourceReader.ReadInt32(22096)].Movement;
                                    optimizedMovement.IsOptimized = ResourceReader.ReadInt32(22100) != 0;
                                    //Calculate new optimized time
                                    double newTime = idleTime * ResourceReader.ReadDouble(22104) / positions.Count + Settings.EnergySaving.AdditionalTime;
                                    newTime = Math.Round(newTime * ResourceReader.ReadDouble(22112)) / ResourceReader.ReadDouble(22120);
                                    var elapsed = newTime;
                                    optimizedMovement.StepTime = newTime;
                                    // Abscissas restart for each movement. With newTime 0.5 and
                                    // positions A, A, B, the abscissas are A 0.5 and 1.0, then B
                                    // 0.5. A.Duration becomes 1.0 when B starts, and B.Duration
                                    // becomes 0.5 after the loop.
                                    foreach (var position in positions) {
                                        if (position.Movement != optimizedMovement) {
                                            optimizedMovement.Duration = elapsed - newTime;
                                            elapsed = newTime;
                                            optimizedMovement = position.Movement;
                                            optimizedMovement.IsOptimized = ResourceReader.ReadInt32(22128) != 0;
                                            optimizedMovement.StepTime = newTime;
                                        }
                                        position.Abscissa = elapsed;
                                        elapsed += newTime;
                                    }
                                    optimizedMovement.Duration = elapsed - newTime;
                                    //Update the operations
                                    double operationStart = context.TargetStep.Operations.Count > ResourceReader.ReadInt32(22132)
                                        ? context.TargetStep.Operations[ResourceReader.ReadInt32(22136)].Start
                                        : spindleLoad;
                                    foreach (var operation in context.TargetStep.Operations) {
                                        double operationTime = ResourceReader.ReadDouble(22140);
                                        // An action counts toward an operation only when its whole
                                        // source range lies inside the operation's lines, so an
                                        // action spanning two operations adds to neither.
                                        foreach (var stepAction in context.TargetStep.TranslationResult.Actions) {
                                            if (stepAction.Source.Range.Start >= operation.FirstLine && stepAction.Source.Range.End <= operation.LastLine)
                                                operationTime += stepAction.Duration;
                                        }
                                        operation.Duration = operationTime;
                                        operation.Start = operationStart;
                                        operationStart += operation.Duration;
                                    }
                                    //Update other movements
                                    double abscissa = ResourceReader.ReadDouble(22148);
                                    // Top-level actions are placed consecutively by the durations
                                    // just recomputed. Parallel members share their group's
                                    // abscissa, so they do not advance the position.
                                    foreach (var stepAction in context.TargetStep.TranslationResult.Actions) {
                                        stepAction.Abscissa = abscissa;
                                        abscissa += stepAction.Duration;
                                        if (stepAction is ParallelMachineActions)
                                            foreach (var parallelAction in (stepAction as ParallelMachineActions).Actions)
                                                parallelAction.Abscissa = stepAction.Abscissa;
                                    }
                                    //Update the line times
                                    double stepStart = context.TargetStep.Operations.Count > ResourceReader.ReadInt32(22156)
                                        ? context.TargetStep.Operations[ResourceReader.ReadInt32(22160)].Start
                                        : spindleLoad;
                                    // Holds the end of the last line that had actions, so lines
                                    // without actions become zero-length marks at that point.
                                    double lineEnd = stepStart;
                                    foreach (var line in program.LinesTimes.Where(context.HasLineTimeForStep)) {
                                        var lineGroup = new LineTimeGroup();
                                        lineGroup.TargetLine = line;
                                        List<MachineAction> lineActions = context.TargetStep.TranslationResult.Actions
                                            .Where(lineGroup.MatchesMachineAction).ToList();
                                        if (lineActions.Any()) {
                                            // Line start is the first matching action's
                                            // step-relative abscissa shifted by the step start;
                                            // the duration is the sum of the matching actions'
                                            // durations.
                                            lineGroup.TargetLine.Value.Start = lineActions.First().Abscissa + stepStart;
                                            lineGroup.TargetLine.Value.Duration = lineActions.Sum(lineAction => DelegateCache.CachedPredicates.GetActionDuration(lineAction));
                                            lineGroup.TargetLine.Value.End = lineGroup.TargetLine.Value.Start + lineGroup.TargetLine.Value.Duration;
                                            lineEnd = lineGroup.TargetLine.Value.End;
                                        } else {
                                            lineGroup.TargetLine.Value.Start = lineEnd;
                                            lineGroup.TargetLine.Value.End = lineEnd;
                                        }
                                    }
                                    // The step's total duration is rebuilt from the operation
                                    // lengths, which feeds the next iteration's idle-time
                                    // calculation when this step is the current target.
                                    context.TargetStep.TranslationResult.Duration = context.TargetStep.Operations.Sum(operation => DelegateCache.CachedPredicates.GetOperationLength(operation));
                                }
                            }
                        }
                        // The offset advances to the later step's indexed operation start; it is
                        // left unchanged when that step has too few operations, and it is only
                        // updated when the IsMovementAction check above passes.
                        spindleLoad = end.Operations.Count > ResourceReader.ReadInt32(22164)
                            ? end.Operations[ResourceReader.ReadInt32(22168)].Start
                            : spindleLoad;
                    }
                }
            }
        }
        #endregion
    }
}
