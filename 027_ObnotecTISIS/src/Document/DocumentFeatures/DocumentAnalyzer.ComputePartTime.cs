/*
 * Derives part timing from an analysed critical path and pushes the results into the program
 * editors, the program view model and, for the project's own editors, the document view model. A
 * first pass walks the critical path between the first timer-start and the next timer-stop to
 * measure cycle, overall and per-machine times. Later passes run per editor: they flag steps
 * inside the timed window, copy timing data from the fresh operation lists into the new steps, and
 * merge the new steps with the editor's existing ones. They then rebuild each editor's
 * time-ordered operation groups.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using ISOTextEditor;
using Obnotec.DNCLib.Part.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.NodePath;
using Obnotec.TISIS.Common.Data;
using Obnotec.TISIS.Document.ViewModel;
using Obnotec.TISIS.Views.EditionView;

namespace Obnotec.TISIS.Document.DocumentFeatures
{
    public partial class DocumentAnalyzer
    {
        /// <summary>
        /// When `_ProgramEditors` is omitted the project's editors are used, and only then are the
        /// view-model totals at the end published; `_SynchronizedSteps` and `_Operations` need an
        /// entry for every editor processed.
        /// </summary>
        protected void ComputePartTime(List<NodeBase> _CriticalPath, Dictionary<ProgramEditor, ObservableCollection<ProgramEditor.SynchronizedStep>> _SynchronizedSteps, Dictionary<ProgramEditor, ObservableCollection<Operation>> _Operations, ProgramViewModel _ProgramViewModel, ObservableCollection<ProgramEditor> _ProgramEditors = null)
        {
            if (_ProgramEditors == null)
            {
                _ProgramEditors = ViewModel.Project.ProgramEditors;
            }
            double timeInBarFeeder = 0;
            double overallTime = 0;
            double cycleTime = 0;
            double clampingTime = 0;
            int spindleIndex = 0;
            int robotCount = 0;
            bool computePartTime = false;
            // Only display nodes carry a synchronized step, so other critical-path nodes are
            // skipped entirely.
            foreach (var node in _CriticalPath.Where(n => n is CriticalPathNode.DisplayNode))
            {
                var step = (node as CriticalPathNode.DisplayNode).SynchronizedStep;
                // Until a step whose machine holds a StartTimerAction is reached, a step
                // contributes only to `clampingTime` below; that start step itself is not added to
                // `timeInBarFeeder`.
                if (!computePartTime)
                {
                    if (step.Machine != null)
                    {
                        if (step.Machine.MachineActions.Any(action => action is StartTimerAction))
                        {
                            computePartTime = true;
                            // The cycle time is the first operation's remaining time plus the
                            // durations of the actions before the start timer, e.g. 20 plus
                            // actions of 2 and 3 gives 25.
                            cycleTime = step.Operations.Count > 0 ? step.Operations.FirstOrDefault().TotalRemainingTime : 0;
                            spindleIndex = step.Machine.MachineId;
                            foreach (var current in step.Machine.MachineActions)
                            {
                                if (current is StartTimerAction)
                                {
                                    break;
                                }

                                cycleTime += current.GetTime();
                            }
                        }
                    }
                }
                else
                {
                    // Each timed step with positive machine time is added, including the stop
                    // step, but the sum is replaced at the stop step.
                    if (step.Machine != null)
                    {
                        if (step.Machine.GetTime() > 0)
                        {
                            timeInBarFeeder += step.Machine.GetTime();
                        }
                    }

                    if (step.Machine != null)
                    {
                        // At the stop step the overall time is the first operation's remaining
                        // time plus every action up to and including the StopTimerAction.
                        if (step.Machine.MachineActions.Any(action => action is StopTimerAction))
                        {
                            computePartTime = false;
                            overallTime = step.Operations.FirstOrDefault().TotalRemainingTime;
                            robotCount = step.Machine.MachineId;
                            foreach (var action in step.Machine.MachineActions)
                            {
                                overallTime += action.GetTime();
                                if (action is StopTimerAction)
                                {
                                    break;
                                }
                            }

                            // The result overwrites the running sum, e.g. overall 40 minus cycle
                            // 25 gives 15.
                            timeInBarFeeder = overallTime - cycleTime;
                        }
                    }
                }

                // Every display node with non-negative machine time adds to `clampingTime`,
                // whether or not it lies inside the timer window.
                var height = clampingTime;
                if (step.Machine != null)
                {
                    if (step.Machine.GetTime() >= 0)
                    {
                        height += step.Machine.GetTime();
                    }
                }

                clampingTime = height;
            }

            foreach (ProgramEditor programEditor in _ProgramEditors)
            {
                ObservableCollection<ProgramEditor.SynchronizedStep> steps = _SynchronizedSteps[programEditor];
                bool isInPartTime = false;
                foreach (var step in steps)
                {
                    // The flag is assigned before the step is checked. A start step is therefore
                    // itself outside part time, while a stop step is still inside it.
                    step.IsInPartTime = isInPartTime;
                    if (step.Machine != null && step.Machine.MachineActions.Any(action => action is StartTimerAction))
                    {
                        isInPartTime = true;
                    }

                    if (step.Machine != null && step.Machine.MachineActions.Any(action => action is StopTimerAction))
                    {
                        isInPartTime = false;
                    }
                }
            }

            foreach (ProgramEditor programEditor in _ProgramEditors)
            {
                ObservableCollection<ProgramEditor.SynchronizedStep> steps = _SynchronizedSteps[programEditor];
                // Post-processor data is rebuilt from scratch in step order; each step's machine
                // is dereferenced here, so steps reaching this point need a machine.
                programEditor.PostProcessorDatas.Clear();
                foreach (var step in steps)
                {
                    foreach (var op in step.Operations)
                    {
                        var index = 0;
                        // Operations are matched by type and name. The matched entry is replaced
                        // in place, so the list keeps its order and now holds the step's own
                        // operation. A later operation with the same type and name finds that
                        // inserted object first.
                        var toChange = _Operations[programEditor].FirstOrDefault(path_op => path_op.OperationType == op.OperationType && path_op.OperationName == op.OperationName);
                        if (toChange != null)
                        {
                            index = _Operations[programEditor].IndexOf(toChange);
                            op.TotalRemainingTime = toChange.TotalRemainingTime;
                            op.OperationTime = toChange.OperationTime;
                            op.IsInfoChanged = StepCompare(op, programEditor, step);
                            op.Index = toChange.Index;
                            _Operations[programEditor].Remove(toChange);
                            _Operations[programEditor].Insert(index, op);
                        }
                    }

                    foreach (var postProcessorData in step.Machine.PostProcessorDatas)
                    {
                        programEditor.PostProcessorDatas.Add(postProcessorData);
                    }
                }

                // Steps and their operations are paired with the editor's existing ones by
                // position. The existing collections must be at least as long as the new ones, or
                // the indexer throws.
                for (int stepIndex = 0; stepIndex < _SynchronizedSteps[programEditor].Count; stepIndex++)
                {
                    ProgramEditor.SynchronizedStep newStep = _SynchronizedSteps[programEditor][stepIndex];
                    ProgramEditor.SynchronizedStep oldStep = programEditor.SynchronizedSteps[stepIndex];
                    newStep.MergeWith(oldStep);
                    for (int operationIndex = 0; operationIndex < newStep.Operations.Count; operationIndex++)
                    {
                        Operation newOperation = newStep.Operations[operationIndex];
                        Operation oldOperation = oldStep.Operations[operationIndex];
                        newOperation.MergeWith(oldOperation, true);
                    }
                }
            }

            foreach (ProgramEditor programEditor in _ProgramEditors)
            {
                programEditor.OperationGroups.Clear();
                Dictionary<ProgramEditor.LineTime, int> opTimes = new Dictionary<ProgramEditor.LineTime, int>();
                // Groups are built from the editor's stored steps, and steps without operations
                // are skipped.
                foreach (var step in programEditor.SynchronizedSteps.Where(s => s.Operations.Any()))
                {
                    Operation first = step.Operations.First();
                    double sumTime = step.Operations.Sum(op => op.OperationTime);
                    double lastPartTime = first.TotalRemainingTime;
                    // The step's start is its remaining time plus all its operation times, e.g. 10
                    // + 3 + 2 = 15, unless a recorded start time exists for its end line.
                    double startPartTime = lastPartTime + sumTime;
                    if (programEditor.LineStartTimes.ContainsKey(step.EndLine.LineNumber))
                    {
                        startPartTime = programEditor.LineStartTimes[step.EndLine.LineNumber].Time;
                    }

                    // The step entry maps to the line before its end line; the +1 applied when
                    // sorting restores the end line number itself.
                    opTimes[new ProgramEditor.LineTime
                    {
                        Start = 0,
                        Where = startPartTime,
                        End = startPartTime,
                        Operation = step
                    }] = step.EndLine.LineNumber - 1;
                    // Actions are laid out back to back from the first operation's remaining time.
                    // For example, from 10, actions of 4 and 1 give entries at 14 (ending 10) and
                    // 15 (ending 14).
                    foreach (var action in step.Machine.MachineActions)
                    {
                        opTimes[new ProgramEditor.LineTime
                        {
                            Start = action.GetTime(),
                            Where = lastPartTime + action.GetTime(),
                            End = lastPartTime,
                            Operation = step
                        }] = action.Node.Line.LineNumber;
                        lastPartTime += action.GetTime();
                    }
                }

                // Entries are sorted by time and then by line, and every stored line number is
                // shifted up by one.
                programEditor.OperationGroups = opTimes.OrderBy(kvp => kvp.Key.Where).ThenBy(kvp => kvp.Value).ToDictionary(kvp => kvp.Key, kvp => kvp.Value + 1);
            }

            // If no stop timer raised the overall time above or below the cycle time, both result
            // fields fall back to `clampingTime`. Otherwise ClampingTime takes the measured
            // difference.
            if (overallTime != cycleTime)
            {
                var program = _ProgramViewModel;
                var result = new ProgramResult();
                result.ClampingTime = timeInBarFeeder;
                result.RobotTime = clampingTime;
                program.ProgramResult = result;
            }
            else
            {
                var program = _ProgramViewModel;
                var result = new ProgramResult();
                result.ClampingTime = clampingTime;
                result.RobotTime = clampingTime;
                program.ProgramResult = result;
            }

            // This is a reference comparison, so these totals are published only when the
            // project's own editor collection was used.
            if (_ProgramEditors == ViewModel.Project.ProgramEditors)
            {
                ViewModel.CycleTime = cycleTime;
                ViewModel.OverallTime = overallTime;
                analyzeCounter = spindleIndex;
                revisionCounter = robotCount;
                ViewModel.SpindleIndex = ViewModel.Project.PartSettings.SpindleIndex;
                ViewModel.RobotIndex = ViewModel.Project.PartSettings.RobotIndex;
                ViewModel.Project.NotifyPropertyChanged("ProgramElements_5");
            }
        }
    }
}
