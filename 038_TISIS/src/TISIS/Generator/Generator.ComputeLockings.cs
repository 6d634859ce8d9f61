/*
 * Builds axis-locking intervals from the AxesLocking actions of synchronized steps and drops the
 * ones that fail a position check. Steps are sorted, their locking actions are gathered per step
 * in Order, and each action either opens a Locking or updates an earlier one. Earlier entries are
 * found by searching the list built so far by ActionType. Positions come from a StartTime or
 * EndTime in the step's Positions list plus the action's Duration. A final pass removes failing
 * entries and records a GeneratorException for each in result.Exceptions.
 */
using ISOTextEditor;
using ISOTextEditor.ProgramEditor;
using System;
using System.Collections.Generic;
using System.Linq;
using App.Holders;
using Obnotec.ISIS.ISOAnalyzer.AAG.Data;
using Obnotec.ISIS.ISOAnalyzer.AutomaticAttribution;
using Obnotec.ISIS.ISOAnalyzer.AutomaticAttribution.StepArguments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Language.Standard.ISO;
using TISIS.CommandManager.Commands;
using TISIS.Generator.Commands;
using TISIS.Generator.Data;
using TISIS.Generator.Operations;
using static Obnotec.ISIS.ISOAnalyzer.AutomaticAttribution.StepArguments.AxisArguments;

namespace TISIS.Generator
{
    public partial class Generator
    {
        #region Methods

        /// <summary>
        /// Returns the surviving lockings, and adds to result.Exceptions as a side effect. Each
        /// lookup takes the last matching entry, so the order of steps and actions decides which
        /// lock an unlock attaches to.
        /// </summary>
        List<Locking> ComputeLockings(List<SynchronizedStep> steps, GeneratorResult result)
        {
            var lockings = new List<Locking>();

            // Sorting by analysis index, then by start line, fixes which lock counts as the most
            // recent when later actions search the list.
            var orderedSteps = steps.OrderBy(s => s.IsoAnalysisIndex)
                   .ThenBy(s => s.IsoStartStepLineIndex);

            // The ContainsKey guard means a step that appears twice in the input adds its actions
            // to one shared list instead of throwing on a duplicate key.
            var channelSteps = new Dictionary<SynchronizedStep, List<MachineAction>>();

            foreach (var step in orderedSteps)
            {
                if (!channelSteps.ContainsKey(step))
                    channelSteps.Add(step, new List<MachineAction>());

                // Only AxesLocking actions are kept, and they are sorted by Order within each
                // step.
                channelSteps[step].AddRange(step.IsoStep.MachineActions
                    .Where(ma => ma is AxesLocking)
                    .OrderBy(ma => ma.Order));
            }

            foreach (var channelInfo in channelSteps)
            {
                var channel = channelInfo.Key;
                var channelActions = channelInfo.Value;

                // The foreach cast to AxesLocking cannot fail, because the lists hold only actions
                // filtered by that type.
                foreach (AxesLocking axesLockingAction in channelActions)
                {
                    if (axesLockingAction.IsSynchronized)
                    {
                        if (axesLockingAction.IsLock)
                        {
                            // Finds the most recent entry whose IsLocking is set; a synchronized
                            // lock creates a new entry only when there is none.
                            var lastLock = lockings.LastOrDefault(l => l.IsLocking);
                            if (lastLock == null)
                            {
                                var locking = new Locking();

                                locking.Axes = axesLockingAction.Axes;
                                // When Positions holds more entries than a threshold, the
                                // StartTime is taken at an offset from the end of the list;
                                // otherwise a fixed fallback value is used.
                                locking.Position = channel.Positions.Count > EmbeddedResourceReader.ReadInt32(1544) ?
                                    channel.Positions[channel.Positions.Count - EmbeddedResourceReader.ReadInt32(1556)].StartTime :
                                    EmbeddedResourceReader.ReadDouble(1548);
                                // Adding Duration makes the position mark the point where the
                                // locking action has finished.
                                locking.Position = locking.Position + axesLockingAction.Duration;
                                locking.Channel = channel.IsoStep.Channel;
                                locking.Action = axesLockingAction;
                                // ActionType keeps the enum name as text, which the unlock
                                // branches compare against enum ToString values.
                                locking.ActionType = axesLockingAction.MachineFunctionType.ToString().Trim();

                                lockings.Add(locking);
                            }
                            else
                            {
                                var newLockingPosition = channel.Positions.Count > EmbeddedResourceReader.ReadInt32(1560) ?
                                    channel.Positions[channel.Positions.Count - EmbeddedResourceReader.ReadInt32(1572)].StartTime :
                                    EmbeddedResourceReader.ReadDouble(1564);
                                // An existing lock only moves later. For example, with
                                // lastLock.Position 10, a new start of 12 and Duration 2, the
                                // position becomes 14; a new start of 8 leaves it at 10.
                                if (newLockingPosition > lastLock.Position)
                                {
                                    lastLock.Position = newLockingPosition + axesLockingAction.Duration;
                                }
                            }
                        }
                        else
                        {
                            // A synchronized unlock first looks for a counter-spindle lock and
                            // overwrites its unlock position unconditionally.
                            var lastLock = lockings.LastOrDefault(l => l.ActionType == eMachineFunctionType.LOCKING_COUNTER_SPINDLE.ToString());
                            if (lastLock != null)
                            {
                                lastLock.UnlockActionType = axesLockingAction.MachineFunctionType.ToString().Trim();
                                lastLock.UnlockPosition = channel.Positions.Count > EmbeddedResourceReader.ReadInt32(1576) ?
                                    channel.Positions[channel.Positions.Count - EmbeddedResourceReader.ReadInt32(1588)].StartTime :
                                    EmbeddedResourceReader.ReadDouble(1580);
                                lastLock.UnlockPosition = lastLock.UnlockPosition + axesLockingAction.Duration;
                            }
                            else
                            {
                                // A counter-position lock is used only when no counter-spindle
                                // lock exists.
                                lastLock = lockings.LastOrDefault(l => l.ActionType == eMachineFunctionType.LOCKING_COUNTER_POSITION.ToString());
                                if (lastLock != null)
                                {
                                    var newUnlockingPosition = channel.Positions.Count > EmbeddedResourceReader.ReadInt32(1592) ?
                                        channel.Positions[channel.Positions.Count - EmbeddedResourceReader.ReadInt32(1604)].StartTime :
                                        EmbeddedResourceReader.ReadDouble(1596);
                                    // As with locks, the unlock position is only ever pushed
                                    // later, never earlier.
                                    if (newUnlockingPosition > lastLock.UnlockPosition)
                                    {
                                        lastLock.UnlockPosition = newUnlockingPosition + axesLockingAction.Duration;
                                    }
                                }
                            }
                        }
                    }
                    else if (axesLockingAction.IsLock)
                    {
                        // An unsynchronized lock always adds a new interval, whether or not other
                        // locks already exist. Its ActionType is taken from the action's function
                        // type, so the unlock lookups in this method can match it.
                        var locking = new Locking();
                        locking.Axes = axesLockingAction.Axes;
                        // Unlike the synchronized branch, this reads a fixed index into Positions
                        // rather than an offset from the end.
                        locking.Position = channel.Positions.Count > EmbeddedResourceReader.ReadInt32(1608) ?
                            channel.Positions[EmbeddedResourceReader.ReadInt32(1620)].StartTime :
                            EmbeddedResourceReader.ReadDouble(1612);
                        locking.Position = locking.Position + axesLockingAction.Duration;
                        locking.Channel = channel.IsoStep.Channel;
                        locking.Action = axesLockingAction;
                        locking.ActionType = axesLockingAction.MachineFunctionType.ToString().Trim();

                        lockings.Add(locking);
                    }
                    else if (axesLockingAction != null)
                    {
                        // An unsynchronized unlock attaches only to the latest part-locking entry;
                        // if there is none, the action is ignored.
                        var lastLock = lockings.LastOrDefault(l => l.ActionType == eMachineFunctionType.LOCKING_PART.ToString());
                        if (lastLock != null)
                        {
                            // When the count check fails, a second conditional runs. Because +
                            // binds tighter than >, it compares the fallback value plus
                            // Positions.Count against another threshold, then picks either a
                            // position's EndTime or another fallback constant.
                            lastLock.UnlockPosition = channel.Positions.Count > EmbeddedResourceReader.ReadInt32(1624) ?
                                channel.Positions[EmbeddedResourceReader.ReadInt32(1656)].StartTime :
                                EmbeddedResourceReader.ReadDouble(1628) + channel.Positions.Count > EmbeddedResourceReader.ReadDouble(1636) ?
                                channel.Positions[EmbeddedResourceReader.ReadInt32(1652)].EndTime :
                                EmbeddedResourceReader.ReadDouble(1644);
                            lastLock.UnlockPosition = lastLock.UnlockPosition + axesLockingAction.Duration;
                        }
                    }
                }
            }

            // The loop adjusts i after each removal because List.Remove shifts later elements
            // down, and the scan must continue over the shortened list.
            for (int i = EmbeddedResourceReader.ReadInt32(1660); i < lockings.Count; i += EmbeddedResourceReader.ReadInt32(1684))
            {
                var currentLock = lockings[i];
                if (currentLock.Position >= EmbeddedResourceReader.ReadDouble(1664))
                {
                    // Only entries that pass the Position check and whose UnlockPosition falls
                    // below the threshold are rejected.
                    if (currentLock.UnlockPosition < EmbeddedResourceReader.ReadDouble(1672))
                    {
                        var exceptionList = result.Exceptions;
                        // The exception carries the action's function type in Details and the
                        // lock's Movement, so the rejected interval can be traced.
                        var exception = new Exception.GeneratorException(EmbeddedStringReader.ReadString(1510), null);
                        exception.Details.Add(currentLock.Action.MachineFunctionType.ToString());
                        exception.Movements.Add(currentLock.Movement);
                        exceptionList.Add(exception);
                        // Remove deletes the first element equal to currentLock.
                        var removed = lockings.Remove(currentLock);
                        i = i - EmbeddedResourceReader.ReadInt32(1680);
                    }
                }
            }

            // Every entry still in the list passed the check above.
            return lockings;
        }
        #endregion
    }
}
