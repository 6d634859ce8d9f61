/*
 * Turns the synchronized steps of every open program into time-stamped positions for each machine
 * axis, together with side results stored on the GeneratorResult. Steps are merged across programs
 * and ordered, and locks are computed first. Each error-free step then converts its interpolated
 * points into AxisPosition entries, shifts its threading and SLO activation times, and, for
 * threading, fills per-block position tables. When no error occurs, the collected lists go to
 * BuildAxisPositions and are then sorted by time and thinned. A missing axis segment stops the
 * whole pass and returns an empty dictionary with the error recorded.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data.InterpolatorResult;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using TISIS.Generator.Data;
using TISIS.Generator.Exception;
using Obnotec.TISIS.Database.CoordinateChangeData;
using ISOTextEditor;
using Obnotec.ISIS.ISOAnalyzer.Data.Exceptions;
using App.Holders;

namespace TISIS.Generator
{
    public partial class Generator
    {
        /// <summary>
        /// Returns one AxisPosition list per axis; generatorResult is filled along the way with
        /// execution information, lockings, SLO activations, threading positions and errors.
        /// </summary>
        private Dictionary<Axis, List<AxisPosition>> GenerateAxisPositions(ObservableCollection<ProgramEditor> programs, GeneratorResult generatorResult)
        {
            // Filled lazily: an axis gets a list the first time a position is produced for it, so
            // axes that never move have no key.
            Dictionary<Axis, List<AxisPosition>> axisDatas = new Dictionary<Axis, List<AxisPosition>>();
            // Replaced on every call, so information from an earlier generation run is not carried
            // over.
            generatorResult.ProgramExecutionInformation = new ProgramInformation();

            // Steps of all programs are merged into one timeline, ordered by ExecutionIndex with
            // StepGlobalNumber breaking ties, so later steps append after earlier ones in each
            // axis list.
            List<ProgramEditor.SynchronizedStep> synchronizedSteps = programs.SelectMany(p => p.SynchronizedSteps).OrderBy(s => s.ExecutionIndex).ThenBy(s => s.StepGlobalNumber).ToList();

            // Group counter; it is raised each time the interpolated points switch to a different
            // Movement object, so points of one movement share a group number.
            int groupNumber = EmbeddedResourceReader.ReadInt32(1808);
            // Locks are computed over the full ordered list, including steps marked with an error,
            // and before any positions exist.
            generatorResult.Lockings = ComputeLockings(synchronizedSteps, generatorResult);

            // Stays null unless a coordinate change is active and actually alters the geometry; a
            // null list later means no step needs device movement.
            List<Axis> devicesModifyingPartPath = null;
            if (ActiveChannel.CoordinateSystemsChanges != null)
            {
                ChangeSystemCoordinate changeSystemCoordinate = ActiveChannel.CoordinateSystemsChanges;
                Matrix3D matrix = changeSystemCoordinate.ApplyLength();
                // An identity matrix means the coordinate change moves nothing, so no device axes
                // are collected.
                if (!matrix.IsIdentity)
                {
                    devicesModifyingPartPath = new List<Axis>();
                    foreach (string devName in changeSystemCoordinate.DevicesModified)
                    {
                        // Adds the axes belonging to each named device to the shared list.
                        AppendAxisGroup(devName, devicesModifyingPartPath);
                    }
                }
            }

            // Steps flagged with Error produce no positions, actions or threading data.
            foreach (ProgramEditor.SynchronizedStep synchronizedStep in synchronizedSteps.Where(s => !s.Error))
            {
                // Default flag for this step; it is switched to a second resource-read value as
                // soon as one of the step's axes belongs to a device that modifies the part path.
                bool requireDeviceMovement = (byte)EmbeddedResourceReader.ReadInt32(1812) != 0;
                foreach (Axis axis in synchronizedStep.Step.Axes)
                {
                    // One matching axis is enough, so the scan stops at the first hit.
                    if (devicesModifyingPartPath != null && devicesModifyingPartPath.Contains(axis))
                    {
                        requireDeviceMovement = (byte)EmbeddedResourceReader.ReadInt32(1816) != 0;
                        break;
                    }
                }

                // Start of the step on the global timeline; every relative time inside the step is
                // offset by it.
                double initialTime = synchronizedStep.StartTime.Round(EmbeddedResourceReader.ReadInt32(1820)).Value;

                Movement previousMovement = null;
                Movement previousInterpolatorMovement = null;
                // Threading actions carry times relative to their step; adding initialTime changes
                // the action objects themselves to absolute times.
                IEnumerable<ThreadingActionBase> threadingStart = synchronizedStep.Step.MachineActions.Where(a => a is ThreadingActionBase).Cast<ThreadingActionBase>();
                foreach (ThreadingActionBase threading in threadingStart)
                {
                    threading.Time = initialTime + threading.Time;
                }

                // SLO activations are shifted to absolute time, moved onto the time grid and then
                // recorded under both their start and stop action keys.
                IEnumerable<SLOActivationAction> sLOActivationActions = synchronizedStep.Step.MachineActions.Where(a => a is SLOActivationAction).Cast<SLOActivationAction>();
                foreach (SLOActivationAction sloActivationAction in sLOActivationActions)
                {
                    if (sloActivationAction != null)
                    {
                        sloActivationAction.Time = Math.Round(sloActivationAction.Time + EmbeddedResourceReader.ReadDouble(1824) + initialTime + EmbeddedResourceReader.ReadDouble(1832), EmbeddedResourceReader.ReadInt32(1840));

                        // The modulo test leaves a time untouched when it already falls on the
                        // grid; only off-grid times are moved.
                        if ((int)(sloActivationAction.Time * EmbeddedResourceReader.ReadDouble(1844)) % EmbeddedResourceReader.ReadInt32(1852) != 0)
                        {
                            // Integer division by the scaled TimeStep truncates the scaled time to
                            // a whole number of steps; multiplying back, rescaling and adding one
                            // TimeStep places the activation on the grid past the truncated point.
                            sloActivationAction.Time = (int)(sloActivationAction.Time * EmbeddedResourceReader.ReadDouble(1856)) / (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(1864)) * (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(1872)) / EmbeddedResourceReader.ReadDouble(1880) + ActiveChannel.TimeStep;
                        }

                        // A new list is created the first time a given start action set is seen,
                        // so several activations can share one key.
                        if (sloActivationAction.StartActions != null)
                        {
                            if (!generatorResult.SloActivations.ContainsKey(sloActivationAction.StartActions))
                            {
                                generatorResult.SloActivations.Add(sloActivationAction.StartActions, new List<SLOActivationAction>());
                            }

                            // A clone is stored so the entries under the start key and the stop
                            // key are separate objects from the step's own action.
                            generatorResult.SloActivations[sloActivationAction.StartActions].Add((SLOActivationAction)sloActivationAction.Clone());
                        }

                        if (sloActivationAction.StopActions != null)
                        {
                            if (!generatorResult.SloActivations.ContainsKey(sloActivationAction.StopActions))
                            {
                                generatorResult.SloActivations.Add(sloActivationAction.StopActions, new List<SLOActivationAction>());
                            }

                            generatorResult.SloActivations[sloActivationAction.StopActions].Add((SLOActivationAction)sloActivationAction.Clone());
                        }
                    }
                }

                // Steps without a movement only contribute the action handling above.
                if (synchronizedStep.Step.Movement != null)
                {
                    // Points are processed in Index order; the dedup check and group counter below
                    // depend on this order.
                    foreach (InterpolatedPosition interpolatorResult in synchronizedStep.Step.Movement.InterpolatorResult.OrderBy(p => p.Index))
                    {
                        double time = interpolatorResult.Movement.Time;

                        // For a fixed-time movement whose time was not modified, the time of the
                        // programmed movement replaces the interpolated movement's time.
                        if (interpolatorResult.Movement.IsTimeFixed)
                        {
                            if (!interpolatorResult.Movement.IsTimeModified)
                            {
                                time = interpolatorResult.MovementProgram.Time;
                            }
                        }

                        // Reference comparison: a new group starts only when a different Movement
                        // instance appears, even if two movements hold equal data.
                        if ((object)interpolatorResult.Movement != previousMovement)
                        {
                            previousMovement = interpolatorResult.Movement;
                            groupNumber += EmbeddedResourceReader.ReadInt32(1888);
                        }

                        // Built once per interpolated point and given to every AxisPosition of
                        // that point, so they all share one dictionary.
                        Dictionary<Axis, AxisPosition> dictToModify = null;

                        // Keys are the device axes named Z1, Z2 and Z7 from the collected device
                        // list, each starting with a null position that the generic branch below
                        // fills in.
                        if (requireDeviceMovement)
                        {
                            dictToModify = new Dictionary<Axis, AxisPosition>();
                            dictToModify.Add(devicesModifyingPartPath.FirstOrDefault(a => a.Name == "Z1"), null);
                            dictToModify.Add(devicesModifyingPartPath.FirstOrDefault(a => a.Name == "Z2"), null);
                            dictToModify.Add(devicesModifyingPartPath.FirstOrDefault(a => a.Name == "Z7"), null);
                        }

                        foreach (var axisResult in interpolatorResult.ProgrammedPosition)
                        {
                            // The key of each programmed position is parsed as an axis direction
                            // name; Enum.Parse throws when the text matches no member.
                            EnumAxisDirection direction = (EnumAxisDirection)Enum.Parse(typeof(EnumAxisDirection), axisResult.Key);
                            // The segment is looked up in the current Movement, which
                            // previousMovement was set to just above.
                            AxisSegment segment = FindSegmentByDirection(previousMovement, direction);
                            // A missing segment is fatal for the whole generation: the error
                            // carries the block's line number and step block, and everything
                            // collected so far for axes is dropped.
                            if (segment == null)
                            {
                                List<object> param = new List<object>();
                                param.Add(direction);
                                GeneratorException generatorException = new GeneratorException(GenGeneratorCoreTexts.ErrorFindingAxisSegment, param.ToArray());
                                generatorException.LineNumber = interpolatorResult.MovementProgram.Block.LineNumber;
                                generatorException.Block = synchronizedStep.Step.Block;

                                generatorResult.Errors.Add(generatorException);

                                axisDatas = new Dictionary<Axis, List<AxisPosition>>();
                                return axisDatas;
                            }

                            // Movement-end points and S-curve starts on a matching axis type use
                            // the interpolated value as is instead of adding the segment start.
                            bool isMovementEnding = interpolatorResult.MovementProgram.IsMovementEnd;
                            // Axes of this resource-selected type take the two branches below;
                            // every other axis type goes to the generic branch with offset,
                            // correction and dedup handling.
                            if ((int)segment.Axis.Type == EmbeddedResourceReader.ReadInt32(1892))
                            {
                                // For this value type only one position per programmed movement is
                                // produced; previousInterpolatorMovement makes later points of the
                                // same programmed movement skip this branch.
                                if ((int)segment.Axis.ValueType == EmbeddedResourceReader.ReadInt32(1896) && (object)interpolatorResult.MovementProgram != previousInterpolatorMovement)
                                {
                                    var axisCoordinate = new AxisPosition();

                                    // Stores the segment's displacement, not an absolute position:
                                    // from (10, 2) to (25, 7) gives Value 15 and SecondaryValue 5.
                                    axisCoordinate.Value = segment.EndPosition.X - segment.InitialPosition.X;
                                    axisCoordinate.SecondaryValue = segment.EndPosition.Y - segment.InitialPosition.Y;
                                    axisCoordinate.ProgrammedValue = axisCoordinate.SecondaryValue;
                                    axisCoordinate.Movement = interpolatorResult.MovementProgram;
                                    // Unlike the other branches, AccumulatedTime is not added, so
                                    // the position is stamped at the movement's time from the step
                                    // start.
                                    axisCoordinate.Time = Math.Round(time + initialTime, EmbeddedResourceReader.ReadInt32(1900));
                                    if (!axisCoordinate.Movement.IsTimeFixed)
                                    {
                                        // For movements without fixed time the grid snap is
                                        // applied without first testing whether the time is
                                        // already on the grid.
                                        axisCoordinate.Time = (int)(axisCoordinate.Time * EmbeddedResourceReader.ReadDouble(1904)) / (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(1912)) * (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(1920)) / EmbeddedResourceReader.ReadDouble(1928) + ActiveChannel.TimeStep;
                                    }

                                    axisCoordinate.Step = synchronizedStep.Step;
                                    axisCoordinate.Group = groupNumber;
                                    axisCoordinate.Speed = axisResult.Value.Speed;
                                    axisCoordinate.DevicePositions = dictToModify;

                                    if (!axisDatas.ContainsKey(segment.Axis))
                                    {
                                        axisDatas.Add(segment.Axis, new List<AxisPosition>());
                                    }

                                    axisDatas[segment.Axis].Add(axisCoordinate);

                                    // Remembered only after the position is stored, so the next
                                    // point of the same programmed movement is skipped.
                                    previousInterpolatorMovement = interpolatorResult.MovementProgram;
                                }
                                else if (segment.Axis.ValueType == default(EnumAxisValueType))
                                {
                                    // Positions here are stored without offset or corrector and
                                    // without the dedup check of the generic branch.
                                    var axisCoordinate = new AxisPosition();
                                    // Otherwise the value is relative to the segment start:
                                    // interpolated 4 with InitialPosition.X 10 gives 14.
                                    axisCoordinate.Value = (isMovementEnding || (interpolatorResult.Movement.IsSCurveStart && (int)segment.Axis.Type == EmbeddedResourceReader.ReadInt32(1936)))
                                        ? axisResult.Value.InterpolatedPosition
                                        : axisResult.Value.InterpolatedPosition + segment.InitialPosition.X;
                                    axisCoordinate.SecondaryValue = (isMovementEnding || (interpolatorResult.Movement.IsSCurveStart && (int)segment.Axis.Type == EmbeddedResourceReader.ReadInt32(1940)))
                                        ? axisResult.Value.InterpolatedPosition
                                        : axisResult.Value.InterpolatedPosition + segment.InitialPosition.Y;
                                    axisCoordinate.ProgrammedValue = axisCoordinate.SecondaryValue;
                                    axisCoordinate.Movement = interpolatorResult.MovementProgram;
                                    // AccumulatedTime places each interpolated point at its own
                                    // time within the movement.
                                    axisCoordinate.Time = Math.Round(interpolatorResult.AccumulatedTime + time + initialTime, EmbeddedResourceReader.ReadInt32(1944));
                                    if (!axisCoordinate.Movement.IsTimeFixed)
                                    {
                                        axisCoordinate.Time = (int)(axisCoordinate.Time * EmbeddedResourceReader.ReadDouble(1948)) / (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(1956)) * (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(1964)) / EmbeddedResourceReader.ReadDouble(1972) + ActiveChannel.TimeStep;
                                    }

                                    axisCoordinate.Step = synchronizedStep.Step;
                                    axisCoordinate.Group = groupNumber;
                                    axisCoordinate.Speed = axisResult.Value.Speed;
                                    axisCoordinate.DevicePositions = dictToModify;

                                    if (!axisDatas.ContainsKey(segment.Axis))
                                    {
                                        axisDatas.Add(segment.Axis, new List<AxisPosition>());
                                    }

                                    axisDatas[segment.Axis].Add(axisCoordinate);
                                }
                            }
                            else
                            {
                                // Generic branch: absolute position including the segment offset
                                // on the primary value, plus corrector data and a check against
                                // the last stored point.
                                var axisCoordinate = new AxisPosition();
                                // The segment Offset is added only to Value; SecondaryValue adds
                                // the start Y without any offset.
                                axisCoordinate.Value = (isMovementEnding || (interpolatorResult.Movement.IsSCurveStart && (int)segment.Axis.Type == EmbeddedResourceReader.ReadInt32(1980)))
                                    ? axisResult.Value.InterpolatedPosition
                                    : axisResult.Value.InterpolatedPosition + segment.InitialPosition.X + segment.Offset;
                                axisCoordinate.SecondaryValue = (isMovementEnding || (interpolatorResult.Movement.IsSCurveStart && (int)segment.Axis.Type == EmbeddedResourceReader.ReadInt32(1984)))
                                    ? axisResult.Value.InterpolatedPosition
                                    : axisResult.Value.InterpolatedPosition + segment.InitialPosition.Y;
                                axisCoordinate.ProgrammedValue = axisCoordinate.SecondaryValue;
                                axisCoordinate.Movement = interpolatorResult.MovementProgram;
                                // A further resource-read amount is added to the time here, which
                                // the other two branches do not add.
                                axisCoordinate.Time = Math.Round(interpolatorResult.AccumulatedTime + time + initialTime + EmbeddedResourceReader.ReadDouble(1988), EmbeddedResourceReader.ReadInt32(1996));
                                if (!axisCoordinate.Movement.IsTimeFixed)
                                {
                                    // Same grid snap as for SLO activations, but the scaled time
                                    // is rounded rather than truncated before the modulo test and
                                    // the division.
                                    if ((int)Math.Round(axisCoordinate.Time * EmbeddedResourceReader.ReadDouble(2000)) % (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(2008)) != 0)
                                    {
                                        axisCoordinate.Time = (int)Math.Round(axisCoordinate.Time * EmbeddedResourceReader.ReadDouble(2016)) / (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(2024)) * (int)(ActiveChannel.TimeStep * EmbeddedResourceReader.ReadDouble(2032)) / EmbeddedResourceReader.ReadDouble(2040) + ActiveChannel.TimeStep;
                                    }
                                }

                                axisCoordinate.Step = synchronizedStep.Step;
                                axisCoordinate.Group = groupNumber;
                                axisCoordinate.Speed = axisResult.Value.Speed;
                                axisCoordinate.DevicePositions = dictToModify;

                                // The shared device dictionary receives this position when the
                                // axis is one of its keys; this happens before the dedup check, so
                                // it can hold a position that is not added to the list.
                                if (requireDeviceMovement)
                                {
                                    if (dictToModify.ContainsKey(segment.Axis))
                                    {
                                        dictToModify[segment.Axis] = axisCoordinate;
                                    }
                                }

                                // When the programmed movement has a corrector for this axis, its
                                // value, number and tool are copied onto the position.
                                if (interpolatorResult.MovementProgram.Correctors.ContainsKey(segment.Axis))
                                {
                                    axisCoordinate.Correction = interpolatorResult.MovementProgram.Correctors[segment.Axis].Value;
                                    CorrectorInformation correctorInformation = new CorrectorInformation();
                                    correctorInformation.Axis = segment.Axis;
                                    correctorInformation.Number = interpolatorResult.MovementProgram.Correctors[segment.Axis].Number;
                                    correctorInformation.Correction = axisCoordinate.Correction;
                                    correctorInformation.Tool = interpolatorResult.MovementProgram.Correctors[segment.Axis].Tool;
                                    axisCoordinate.Corrector = correctorInformation;
                                }

                                if (!axisDatas.ContainsKey(segment.Axis))
                                {
                                    axisDatas.Add(segment.Axis, new List<AxisPosition>());
                                }

                                // Consecutive points whose Value differs by less than the
                                // threshold and whose Correction is equal are collapsed, keeping
                                // the earlier one.
                                AxisPosition lastAxisCoordinate = axisDatas[segment.Axis].LastOrDefault();
                                if (lastAxisCoordinate != null
                                    && !(Math.Abs(lastAxisCoordinate.Value - axisCoordinate.Value) >= EmbeddedResourceReader.ReadDouble(2048))
                                    && lastAxisCoordinate.Correction == axisCoordinate.Correction)
                                {
                                    continue;
                                }

                                axisDatas[segment.Axis].Add(axisCoordinate);
                            }
                        }
                    }

                    // Threading positions are collected only when the channel's time decimal
                    // setting equals the resource-read value.
                    if ((int)ActiveChannel.TimeDecimals == EmbeddedResourceReader.ReadInt32(2056))
                    {
                        // Threading block actions of this step, in their original order, which
                        // decides the block lookup below.
                        List<MachineAction> threadingBlocks = synchronizedStep.Step.MachineActions.Where(a => a is ThreadingBlockAction).ToList();
                        foreach (InterpolatedPosition threadingPosition in synchronizedStep.Step.Movement.SynchronizedPositions)
                        {
                            var threadingDepth = threadingPosition.MovementProgram.ThreadingDepth;
                            // The first block whose Depth does not exceed the point's threading
                            // depth wins; a point matching no block is ignored.
                            ThreadingBlockAction threadingBlock = (ThreadingBlockAction)threadingBlocks.FirstOrDefault(a => ((ThreadingBlockAction)a).Depth <= threadingDepth);
                            if (threadingBlock != null)
                            {
                                if (!generatorResult.ThreadingAxisPositions.ContainsKey(threadingBlock))
                                {
                                    generatorResult.ThreadingAxisPositions.Add(threadingBlock, new Dictionary<Axis, List<AxisPosition>>());
                                }

                                // Positions are kept per threading block and per axis, separately
                                // from the main axis lists.
                                Dictionary<Axis, List<AxisPosition>> threadingDatas = generatorResult.ThreadingAxisPositions[threadingBlock];
                                foreach (var axisResult in threadingPosition.ProgrammedPosition)
                                {
                                    EnumAxisDirection direction = (EnumAxisDirection)Enum.Parse(typeof(EnumAxisDirection), axisResult.Key);
                                    // Here the segment is looked up in the programmed movement of
                                    // the synchronized point, not in the interpolated Movement.
                                    AxisSegment segment = FindSegmentByDirection(threadingPosition.MovementProgram, direction);
                                    if (segment == null)
                                    {
                                        List<object> param = new List<object>();
                                        param.Add(direction);
                                        GeneratorException generatorException = new GeneratorException(GenGeneratorCoreTexts.ErrorFindingAxisSegment, param.ToArray());
                                        generatorException.LineNumber = threadingPosition.MovementProgram.Block.LineNumber;
                                        generatorException.Block = synchronizedStep.Step.Block;

                                        generatorResult.Errors.Add(generatorException);

                                        // Same fatal handling as in the main loop: the error is
                                        // recorded and an empty dictionary returned, while
                                        // generatorResult keeps the data already written.
                                        axisDatas = new Dictionary<Axis, List<AxisPosition>>();
                                        return axisDatas;
                                    }

                                    // Threading positions keep the raw interpolated value with no
                                    // segment start or offset added.
                                    AxisPosition threadingAxisPosition = new AxisPosition();
                                    threadingAxisPosition.Value = axisResult.Value.InterpolatedPosition;
                                    threadingAxisPosition.Movement = threadingPosition.MovementProgram;
                                    // AccumulatedTime is stored as is, without initialTime or grid
                                    // snapping, so these times stay relative to the step.
                                    threadingAxisPosition.Time = threadingPosition.AccumulatedTime;
                                    threadingAxisPosition.Step = synchronizedStep.Step;

                                    if (!threadingDatas.ContainsKey(segment.Axis))
                                    {
                                        threadingDatas.Add(segment.Axis, new List<AxisPosition>());
                                    }

                                    threadingDatas[segment.Axis].Add(threadingAxisPosition);

                                    // With a coupling, each value of the master axis direction is
                                    // mirrored onto the slave axis.
                                    if (threadingBlock.Coupling != null)
                                    {
                                        if (threadingBlock.Coupling.MasterAxis.Direction == direction)
                                        {
                                            AxisPosition coupledAxisPosition = new AxisPosition();
                                            // The slave copies the master value or its negation:
                                            // master 3.5 gives -3.5 when IsSameDirection is false.
                                            coupledAxisPosition.Value = threadingBlock.Coupling.IsSameDirection ? threadingAxisPosition.Value : -threadingAxisPosition.Value;
                                            coupledAxisPosition.Movement = threadingPosition.MovementProgram;
                                            coupledAxisPosition.Time = threadingPosition.AccumulatedTime;
                                            coupledAxisPosition.Step = synchronizedStep.Step;

                                            if (!threadingDatas.ContainsKey(threadingBlock.Coupling.SlaveAxis))
                                            {
                                                threadingDatas.Add(threadingBlock.Coupling.SlaveAxis, new List<AxisPosition>());
                                            }

                                            threadingDatas[threadingBlock.Coupling.SlaveAxis].Add(coupledAxisPosition);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Receives the collected lists before they are sorted by time and thinned below.
            BuildAxisPositions(generatorResult, axisDatas);

            // The loop reads a copy of the dictionary because each entry of the original is
            // replaced inside it.
            foreach (var keyValuePair in new Dictionary<Axis, List<AxisPosition>>(axisDatas))
            {
                // Lists were filled in step and point order; sorting by Time brings positions from
                // all steps into time order before thinning.
                var orderedAndFilteredAxisCoordinates = keyValuePair.Value.OrderBy(a => a.Time).ToList();
                // Axes of the resource-selected type keep every point; other axes are thinned.
                if ((int)keyValuePair.Key.Type != EmbeddedResourceReader.ReadInt32(2060))
                {
                    int j = EmbeddedResourceReader.ReadInt32(2064);
                    // Both the minimum count and the upper bound on j come from resource-read
                    // values, so the three-point window stays inside the list.
                    while (orderedAndFilteredAxisCoordinates.Count > EmbeddedResourceReader.ReadInt32(2100) && j < orderedAndFilteredAxisCoordinates.Count - EmbeddedResourceReader.ReadInt32(2104))
                    {
                        AxisPosition axisPrevious = orderedAndFilteredAxisCoordinates[j];
                        AxisPosition axisCoordinate = orderedAndFilteredAxisCoordinates[j + EmbeddedResourceReader.ReadInt32(2068)];
                        AxisPosition axisPosNext = orderedAndFilteredAxisCoordinates[j + EmbeddedResourceReader.ReadInt32(2072)];
                        // A middle point is dropped only when it lies within the threshold of both
                        // neighbours and all three share the same correction, so correction
                        // changes are always preserved.
                        if (Math.Abs(axisPrevious.Value - axisCoordinate.Value) < EmbeddedResourceReader.ReadDouble(2076) && Math.Abs(axisCoordinate.Value - axisPosNext.Value) < EmbeddedResourceReader.ReadDouble(2084)
                            && axisPrevious.Correction == axisCoordinate.Correction && axisCoordinate.Correction == axisPosNext.Correction)
                        {
                            // After a removal j is moved back by a resource-read amount, so the
                            // window around the removed point is checked again with the new
                            // neighbour.
                            orderedAndFilteredAxisCoordinates.Remove(axisCoordinate);
                            j = j - EmbeddedResourceReader.ReadInt32(2092);
                        }

                        j = j + EmbeddedResourceReader.ReadInt32(2096);
                    }
                }

                // The sorted and thinned list replaces the original list object for the axis.
                axisDatas[keyValuePair.Key] = orderedAndFilteredAxisCoordinates.ToList();
            }

            // Positions of every axis now in time order; the threading data and the other side
            // results stay on generatorResult.
            return axisDatas;
        }
    }
}
