/*
 * Writes threading data for one machining operation into per-spindle program text. A first pass
 * turns each enabled axis group of every constant-threading block into a numbered table in the
 * spindle's Header, and records for each axis which table number belongs to which threading block.
 * A second pass walks each valid axis's positions in sorted order and writes time/value lines into
 * the Body. Positions that fall inside a recorded threading window are wrapped between
 * thread-begin and thread-end lines, and the next table is chained by a call or jump line. Written
 * lines are reported to the spindle's entry in Channels, and each corrector line passes its
 * corrector to RegisterCorrector, which fills programControlInformation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Holders;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions.Threading;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.DNCLib.Part.Data;
using Obnotec.TISIS.Database;
using TISIS.Generator.Data;

namespace TISIS.Generator
{
    public partial class Generator
    {
        private void WriteThreadingBlocks(Program machiningOperation, GeneratorResult machiningOperationPositions, PostProcessorResult programResult, Dictionary<int, Dictionary<int, List<CorrectorInformation>>> programControlInformation)
        {
            // Holds, per axis, the ordered (table number, threading block) pairs written in the
            // first pass; the second pass reads it by threadIndex to choose which table to
            // reference and which time window counts as inside the thread.
            Dictionary<Axis, List<Tuple<int, ThreadingBlockAction>>> threadingControl = new Dictionary<Axis, List<Tuple<int, ThreadingBlockAction>>>();
            foreach (var threadingBlock in machiningOperationPositions.ConstantThreading)
            {
                foreach (var axis in threadingBlock.Value.Where(DelegateCache.Instance.IsAxisGroupEnabled))
                {
                    // A group gets a table only when at least one of its positions passes
                    // IsAxisPositionBelowLimit; once it qualifies, every position of the group is
                    // written as a row.
                    if (axis.Value.Any(DelegateCache.Instance.IsAxisPositionBelowLimit))
                    {
                        if (!threadingControl.ContainsKey(axis.Key))
                        {
                            threadingControl.Add(axis.Key, new List<Tuple<int, ThreadingBlockAction>>());
                        }
                        // The table number is captured before it is advanced at the end of this
                        // block, so Item1 matches the number printed in the header just below.
                        threadingControl[axis.Key].Add(new Tuple<int, ThreadingBlockAction>(programResult.ThreadTableNumber, threadingBlock.Key));
                        string tableHeaderFormat = EmbeddedStringReader.ReadString(1139);
                        string tableRowFormat = EmbeddedStringReader.ReadString(803);
                        // Output is created lazily and keyed by spindle, so several axes on the
                        // same spindle append to one ProgramOutput.
                        if (!programResult.ProgramOut.ContainsKey(axis.Key.Spindle))
                        {
                            programResult.ProgramOut.Add(axis.Key.Spindle, new ProgramOutput());
                        }
                        programResult.ProgramOut[axis.Key.Spindle].Header.AppendFormat(tableHeaderFormat, programResult.ThreadTableNumber, axis.Key.Name, threadingBlock.Key.Block.ToString());
                        this.Channels[axis.Key.Spindle].AddHeaderLine();
                        programResult.ThreadingIndex = (short)(programResult.ThreadingIndex + EmbeddedResourceReader.ReadInt32(1200));
                        // Rows carry a running total: each row prints the accumulated value plus
                        // this position's AxisValue, then adds that value in. With a starting
                        // total a and values 1, 2, 3, the rows read a+1, a+3, a+6.
                        double accumulatedValue = EmbeddedResourceReader.ReadDouble(1204);
                        foreach (AxisPosition position in axis.Value)
                        {
                            // Times are floored, so a position at 12.9 is listed at 12.
                            double positionTime = Math.Floor(position.FromBlockTotalTime);
                            programResult.ProgramOut[axis.Key.Spindle].Header.AppendFormat(tableRowFormat, positionTime, position.AxisValue + accumulatedValue);
                            this.Channels[axis.Key.Spindle].AddLine();
                            accumulatedValue += position.AxisValue;
                        }
                        programResult.ProgramOut[axis.Key.Spindle].Header.AppendLine(EmbeddedStringReader.ReadString(727));
                        // The table number advances only after a table is written, so groups that
                        // fail the limit check consume no number.
                        programResult.ThreadTableNumber = programResult.ThreadTableNumber + EmbeddedResourceReader.ReadInt32(1212);
                    }
                }
            }

            // Format strings are loaded once and shared by all axes; positionFormat is the same
            // entry used for table rows, and blockEnd the same as the table terminator.
            string threadStartFormat = EmbeddedStringReader.ReadString(738);
            string threadJumpFormat = EmbeddedStringReader.ReadString(1222);
            string threadCallFormat = EmbeddedStringReader.ReadString(1305);
            string blockEnd = EmbeddedStringReader.ReadString(727);
            string positionFormat = EmbeddedStringReader.ReadString(803);
            string timeFormat = EmbeddedStringReader.ReadString(1406);
            string correctorFormat = EmbeddedStringReader.ReadString(1433);
            string threadBeginFormat = EmbeddedStringReader.ReadString(1468);
            string threadEndFormat = EmbeddedStringReader.ReadString(1489);
            // Both values come from the machine settings cast to MachinePtoBase; below, chamfer
            // bounds the skip window in time and maxChamfer bounds it in value.
            double chamfer = (this.MachinePto as MachinePtoBase).JeveThread;
            double maxChamfer = (this.MachinePto as MachinePtoBase).JeveThreadDynamicMax;
            foreach (var spindle in machiningOperationPositions.SpindleCorrectors.Where(DelegateCache.Instance.IsAxisGroupValid))
            {
                // Block numbering for each axis starts from the operation's BaseLineId scaled and
                // offset by resource values, and grows only when a call line reserves further
                // numbers.
                int baseBlockNumber = machiningOperation.BaseLineId * EmbeddedResourceReader.ReadInt32(1216) + EmbeddedResourceReader.ReadInt32(1220);
                double threadStart = EmbeddedResourceReader.ReadDouble(1224);
                double threadEnd = EmbeddedResourceReader.ReadDouble(1232);
                int threadIndex = EmbeddedResourceReader.ReadInt32(1240);
                if (!programResult.ProgramOut.ContainsKey(spindle.Key.Spindle))
                {
                    programResult.ProgramOut.Add(spindle.Key.Spindle, new ProgramOutput());
                }

                // Axes with recorded tables reference the entry at threadIndex and take its thread
                // window from the block's StartAction.Position to its own Position; axes without
                // tables get a plain start line and keep the window loaded from resources.
                if (threadingControl.ContainsKey(spindle.Key))
                {
                    // When the axis lists more tables than a resource threshold, a call line also
                    // names a follow-on block number and baseBlockNumber moves past it; otherwise
                    // a jump line names only the table.
                    if (threadingControl[spindle.Key].Count > EmbeddedResourceReader.ReadInt32(1244))
                    {
                        programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadCallFormat, baseBlockNumber, spindle.Key.Name, threadingControl[spindle.Key][threadIndex].Item1, baseBlockNumber + EmbeddedResourceReader.ReadInt32(1268));
                        this.Channels[spindle.Key.Spindle].AddHeaderLine();
                        baseBlockNumber += EmbeddedResourceReader.ReadInt32(1272);
                    }
                    else
                    {
                        programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadJumpFormat, baseBlockNumber, spindle.Key.Name, threadingControl[spindle.Key][threadIndex].Item1);
                        this.Channels[spindle.Key.Spindle].AddHeaderLine();
                    }
                    ThreadingBlockAction currentThreadingBlock = threadingControl[spindle.Key][threadIndex].Item2;
                    threadStart = currentThreadingBlock.StartAction.Position;
                    threadEnd = currentThreadingBlock.Position;
                }
                else
                {
                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadStartFormat, baseBlockNumber, spindle.Key.Name);
                    this.Channels[spindle.Key.Spindle].AddHeaderLine();
                }

                // ThreadingIndex is advanced once for this opening reference line, on top of the
                // advance per table in the first pass and per chained table further down.
                programResult.ThreadingIndex = (short)(programResult.ThreadingIndex + EmbeddedResourceReader.ReadInt32(1276));
                // The reference segment is looked up on the movement of one position chosen by a
                // resource index in the unsorted list; when found, its end position seeds
                // lastValue and may be written as an opening line for axes whose type differs from
                // a resource value.
                AxisSegment referenceSegment = FindSegmentByDirection(spindle.Value[EmbeddedResourceReader.ReadInt32(1280)].Movement, spindle.Key.Direction);
                if (referenceSegment != null && (int)spindle.Key.AxisType != EmbeddedResourceReader.ReadInt32(1284))
                {
                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(positionFormat, EmbeddedResourceReader.ReadInt32(1288), referenceSegment.End.Position);
                    this.Channels[spindle.Key.Spindle].AddLine();
                }

                int lastBlockNumber = EmbeddedResourceReader.ReadInt32(1292);
                double lastTime = EmbeddedResourceReader.ReadDouble(1296);
                double lastValue = referenceSegment != null ? referenceSegment.End.Position : spindle.Value[EmbeddedResourceReader.ReadInt32(1280)].AxisValue;
                int lastCorrector = EmbeddedResourceReader.ReadInt32(1304);
                // Positions are sorted by GetAxisPositionValueC before the walk; previousTime
                // starts at the first sorted position's movement start, and previousValue sits
                // maxChamfer below lastValue, so the first candidate is compared against that
                // shifted value.
                List<AxisPosition> positions = spindle.Value.OrderBy(DelegateCache.Instance.GetAxisPositionValueC).ToList();
                double previousTime = positions.FirstOrDefault().Movement.StartTime;
                double previousValue = lastValue - maxChamfer;
                // The index is shared with the thread loop below, which advances it itself, so
                // positions consumed inside a thread are not revisited by this loop.
                for (int index = EmbeddedResourceReader.ReadInt32(1308); index < positions.Count; index += EmbeddedResourceReader.ReadInt32(1540))
                {
                    MovementCursor cursor = new MovementCursor();
                    cursor.ActivationPosition = positions[index];
                    // The first SLO action that IsBeforeSloActivation matches for this cursor is
                    // written verbatim and switches the channel's SLO state; its Position is then
                    // overwritten on the shared action object, which changes it for later
                    // positions and for any other holder of that action.
                    if (machiningOperationPositions.SloActivations.ContainsKey(spindle.Key))
                    {
                        SLOActivationAction sloActivation = machiningOperationPositions.SloActivations[spindle.Key].FirstOrDefault(cursor.IsBeforeSloActivation);
                        if (sloActivation != null)
                        {
                            programResult.ProgramOut[spindle.Key.Spindle].Body.AppendLine(sloActivation.ToCode(spindle.Key));
                            if (sloActivation.Activated)
                            {
                                this.Channels[spindle.Key.Spindle].ActivateSlo();
                            }
                            else
                            {
                                this.Channels[spindle.Key.Spindle].DeactivateSlo();
                            }
                            sloActivation.Position = EmbeddedResourceReader.ReadDouble(1312);
                        }
                    }

                    // Time-based axes get two lines per position: one at its start time with a
                    // resource value, and one at start plus movement duration with the axis value.
                    // Times are scaled by resource factors and rounded to whole numbers, and no
                    // skipping, thread windows or correctors apply here.
                    if (spindle.Key.IsTimeBased)
                    {
                        programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(timeFormat, (int)Math.Round(cursor.ActivationPosition.FromBlockTotalTime * EmbeddedResourceReader.ReadDouble(1320)), EmbeddedResourceReader.ReadDouble(1328));
                        this.Channels[spindle.Key.Spindle].AddLine();
                        programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(timeFormat, (int)Math.Round((cursor.ActivationPosition.FromBlockTotalTime + cursor.ActivationPosition.Movement.Duration) * EmbeddedResourceReader.ReadDouble(1336)), cursor.ActivationPosition.AxisValue);
                        this.Channels[spindle.Key.Spindle].AddLine();
                    }
                    else
                    {
                        // A point in the middle of a linear movement is dropped when it stays
                        // close to the last kept point in both value and time and the next
                        // position belongs to the same movement. With maxChamfer 0.05 and chamfer
                        // 0.2, a point at time 5.1 and value 10.02 after a kept point at 5.0 and
                        // 10.0 is skipped. Skipped points leave previousValue and previousTime
                        // unchanged, so the window is measured from the last kept point.
                        if (cursor.ActivationPosition.Movement is LinearMovement && !cursor.ActivationPosition.IsMovementEnd
                            && (int)cursor.ActivationPosition.PositionType == EmbeddedResourceReader.ReadInt32(1344)
                            && Math.Abs(cursor.ActivationPosition.AxisValue - previousValue) < maxChamfer
                            && cursor.ActivationPosition.FromBlockTotalTime < previousTime + chamfer
                            && index + EmbeddedResourceReader.ReadInt32(1348) < positions.Count
                            && ReferenceEquals(positions[index + EmbeddedResourceReader.ReadInt32(1352)].Movement, cursor.ActivationPosition.Movement))
                        {
                            continue;
                        }

                        previousValue = cursor.ActivationPosition.AxisValue;
                        previousTime = cursor.ActivationPosition.FromBlockTotalTime;
                        // A thread block opens while the current point lies past the thread start;
                        // the loop repeats after each thread, so one point can open several
                        // consecutive windows if it lies past each next start.
                        while (cursor.ActivationPosition.FromBlockTotalTime > threadStart)
                        {
                            programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadBeginFormat, (int)Math.Round(threadStart * EmbeddedResourceReader.ReadDouble(1356)));
                            this.Channels[spindle.Key.Spindle].BeginThread();
                            // Inside the window every point is written regardless of spacing, and
                            // the cursor advances through the positions here rather than in the
                            // for loop.
                            while (cursor.ActivationPosition.FromBlockTotalTime < threadEnd)
                            {
                                // On a block change, if the gap since the last written point
                                // exceeds DistanceBetweenStartEndThread, the last value is
                                // repeated at that distance before the new point. For example,
                                // with the last point at time 2.0 and value 7, a new block at time
                                // 5.0 and a distance of 0.5, a line at 4.5 with value 7 precedes
                                // the new point.
                                if (lastBlockNumber != cursor.ActivationPosition.BlockNumber)
                                {
                                    if (Math.Round(cursor.ActivationPosition.FromBlockTotalTime - lastTime, EmbeddedResourceReader.ReadInt32(1364)) > this.MachinePto.DistanceBetweenStartEndThread)
                                    {
                                        // A corrector change goes on the first line that carries
                                        // it and is registered in programControlInformation;
                                        // lastCorrector keeps the same corrector from being
                                        // written twice in a row.
                                        if (lastCorrector != cursor.ActivationPosition.CorrectorNumber)
                                        {
                                            programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(correctorFormat, (int)Math.Round((cursor.ActivationPosition.FromBlockTotalTime - this.MachinePto.DistanceBetweenStartEndThread) * EmbeddedResourceReader.ReadDouble(1368)), lastValue, cursor.ActivationPosition.CorrectorNumber);
                                            this.Channels[spindle.Key.Spindle].AddLine();
                                            RegisterCorrector(programControlInformation, cursor.ActivationPosition.Corrector);
                                            lastCorrector = cursor.ActivationPosition.CorrectorNumber;
                                        }
                                        else
                                        {
                                            programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(positionFormat, (int)Math.Round((cursor.ActivationPosition.FromBlockTotalTime - this.MachinePto.DistanceBetweenStartEndThread) * EmbeddedResourceReader.ReadDouble(1376)), lastValue);
                                            this.Channels[spindle.Key.Spindle].AddLine();
                                        }
                                    }
                                    lastBlockNumber = cursor.ActivationPosition.BlockNumber;
                                }

                                if (lastCorrector != cursor.ActivationPosition.CorrectorNumber)
                                {
                                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(correctorFormat, (int)Math.Round(cursor.ActivationPosition.FromBlockTotalTime * EmbeddedResourceReader.ReadDouble(1384)), cursor.ActivationPosition.AxisValue, cursor.ActivationPosition.CorrectorNumber);
                                    this.Channels[spindle.Key.Spindle].AddLine();
                                    RegisterCorrector(programControlInformation, cursor.ActivationPosition.Corrector);
                                    lastCorrector = cursor.ActivationPosition.CorrectorNumber;
                                }
                                else
                                {
                                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(positionFormat, (int)Math.Round(cursor.ActivationPosition.FromBlockTotalTime * EmbeddedResourceReader.ReadDouble(1392)), cursor.ActivationPosition.AxisValue);
                                    this.Channels[spindle.Key.Spindle].AddLine();
                                }
                                lastValue = cursor.ActivationPosition.AxisValue;
                                lastTime = cursor.ActivationPosition.FromBlockTotalTime;
                                // Past the end of the list, the cursor keeps the last position and
                                // the window is reset from resources, so only these reset values
                                // can then end the inner and outer while loops.
                                index += EmbeddedResourceReader.ReadInt32(1400);
                                if (index < positions.Count)
                                {
                                    cursor.ActivationPosition = positions[index];
                                }
                                else
                                {
                                    threadStart = EmbeddedResourceReader.ReadDouble(1404);
                                    threadEnd = EmbeddedResourceReader.ReadDouble(1412);
                                }
                            }

                            // The end line is stamped with the window's threadEnd, not with the
                            // time of the point that left it.
                            programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadEndFormat, (int)Math.Round(threadEnd * EmbeddedResourceReader.ReadDouble(1420)));
                            this.Channels[spindle.Key.Spindle].EndThread();
                            threadIndex += EmbeddedResourceReader.ReadInt32(1428);
                            // If another table is listed for this axis, a closing position line is
                            // written at a resource multiple of the start-end distance before the
                            // current point. The block is then ended, and the next table is called
                            // or jumped to by a threshold on the tables remaining; that block's
                            // window then applies.
                            if (threadIndex < threadingControl[spindle.Key].Count)
                            {
                                programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(positionFormat, (int)Math.Round((cursor.ActivationPosition.FromBlockTotalTime - EmbeddedResourceReader.ReadDouble(1432) * this.MachinePto.DistanceBetweenStartEndThread) * EmbeddedResourceReader.ReadDouble(1440)), lastValue);
                                this.Channels[spindle.Key.Spindle].AddLine();
                                if (threadingControl[spindle.Key].Count - threadIndex > EmbeddedResourceReader.ReadInt32(1448))
                                {
                                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendLine(blockEnd);
                                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadCallFormat, baseBlockNumber, spindle.Key.Name, threadingControl[spindle.Key][threadIndex].Item1, baseBlockNumber + EmbeddedResourceReader.ReadInt32(1472));
                                    this.Channels[spindle.Key.Spindle].AddHeaderLine();
                                    baseBlockNumber += EmbeddedResourceReader.ReadInt32(1476);
                                }
                                else
                                {
                                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendLine(blockEnd);
                                    programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(threadJumpFormat, baseBlockNumber, spindle.Key.Name, threadingControl[spindle.Key][threadIndex].Item1);
                                    this.Channels[spindle.Key.Spindle].AddHeaderLine();
                                }
                                programResult.ThreadingIndex = (short)(programResult.ThreadingIndex + EmbeddedResourceReader.ReadInt32(1480));
                                ThreadingBlockAction nextThreadingBlock = threadingControl[spindle.Key][threadIndex].Item2;
                                threadStart = nextThreadingBlock.StartAction.Position;
                                threadEnd = nextThreadingBlock.Position;
                            }
                            else
                            {
                                // With no tables left for the axis, the window is reset from
                                // resources.
                                threadStart = EmbeddedResourceReader.ReadDouble(1484);
                                threadEnd = EmbeddedResourceReader.ReadDouble(1492);
                            }
                        }

                        // Outside a thread, a point is written only if, after rounding to a
                        // resource number of digits, it is at least DistanceBetweenStartEndThread
                        // after the last written point. A point 0.4 after the last one, with a
                        // distance of 0.5, is dropped and leaves lastValue and lastTime unchanged.
                        // The point that ended a thread also passes through this check.
                        if (!(Math.Round(cursor.ActivationPosition.FromBlockTotalTime - lastTime, EmbeddedResourceReader.ReadInt32(1500)) < this.MachinePto.DistanceBetweenStartEndThread))
                        {
                            if (lastBlockNumber != cursor.ActivationPosition.BlockNumber)
                            {
                                double elapsedTime = Math.Round(cursor.ActivationPosition.FromBlockTotalTime - lastTime, EmbeddedResourceReader.ReadInt32(1504));
                                // A movement's own StartOffset, when it has one, replaces the
                                // machine distance both as the gap threshold and as the lead for
                                // the hold line written before a new block.
                                double startOffset = cursor.ActivationPosition.Movement.HasStartOffset ? cursor.ActivationPosition.Movement.StartOffset : this.MachinePto.DistanceBetweenStartEndThread;
                                if (elapsedTime > startOffset)
                                {
                                    if (lastCorrector != cursor.ActivationPosition.CorrectorNumber)
                                    {
                                        programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(correctorFormat, (int)Math.Round((cursor.ActivationPosition.FromBlockTotalTime - startOffset) * EmbeddedResourceReader.ReadDouble(1508)), lastValue, cursor.ActivationPosition.CorrectorNumber);
                                        this.Channels[spindle.Key.Spindle].AddLine();
                                        RegisterCorrector(programControlInformation, cursor.ActivationPosition.Corrector);
                                        lastCorrector = cursor.ActivationPosition.CorrectorNumber;
                                    }
                                    else
                                    {
                                        programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(positionFormat, (int)Math.Round((cursor.ActivationPosition.FromBlockTotalTime - startOffset) * EmbeddedResourceReader.ReadDouble(1516)), lastValue);
                                        this.Channels[spindle.Key.Spindle].AddLine();
                                    }
                                }
                                lastBlockNumber = cursor.ActivationPosition.BlockNumber;
                            }

                            if (lastCorrector != cursor.ActivationPosition.CorrectorNumber)
                            {
                                programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(correctorFormat, (int)Math.Round(cursor.ActivationPosition.FromBlockTotalTime * EmbeddedResourceReader.ReadDouble(1524)), cursor.ActivationPosition.AxisValue, cursor.ActivationPosition.CorrectorNumber);
                                this.Channels[spindle.Key.Spindle].AddLine();
                                RegisterCorrector(programControlInformation, cursor.ActivationPosition.Corrector);
                                lastCorrector = cursor.ActivationPosition.CorrectorNumber;
                            }
                            else
                            {
                                programResult.ProgramOut[spindle.Key.Spindle].Body.AppendFormat(positionFormat, (int)Math.Round(cursor.ActivationPosition.FromBlockTotalTime * EmbeddedResourceReader.ReadDouble(1532)), cursor.ActivationPosition.AxisValue);
                                this.Channels[spindle.Key.Spindle].AddLine();
                            }
                            lastValue = cursor.ActivationPosition.AxisValue;
                            lastTime = cursor.ActivationPosition.FromBlockTotalTime;
                        }
                    }
                }
                // Each axis's body closes with the block-end line, whether or not it wrote a
                // thread.
                programResult.ProgramOut[spindle.Key.Spindle].Body.AppendLine(blockEnd);
            }
        }
    }
}
