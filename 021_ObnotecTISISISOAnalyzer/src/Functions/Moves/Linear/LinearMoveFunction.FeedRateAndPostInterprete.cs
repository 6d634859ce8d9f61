/*
 * Turns a linear move's feed into a per-revolution feed scaled by its spindle. After
 * interpretation, it also re-runs the next linear move when results carrying actions sit between
 * the current block and that move. PostInterprete first interprets this block's movement using the
 * code-stack length of the master channel. It then finds the next result in the shared results
 * list that collected a Movement. If results in between carry actions, the origin function of the
 * next move is interpreted again with this block's original data, and its first result replaces
 * the current one in the list. The start points of the next move's segments are then set to where
 * that new movement ends, and in every failing case an interpreter exception is recorded instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
    public abstract partial class LinearMoveFunction : MoveFunction
    {
        /// <summary>
        /// Scales the movement's feed rate by spindle speed factor times a ratio, switching the
        /// feed to per-revolution mode; a product of exactly 120 is reported as an exception
        /// instead.
        /// </summary>
        private void ApplyFeedRate(Movement _Movement, InterpretationDataGeneral _Data, InterpreterResult _Result)
        {
            Spindle Spindle = _Movement.SpindleState.Spindle;
            // Default ratio, kept unless the definition has axes and reports an axis orientation
            // on this spindle.
            double FeedRatio = 120d;

            if (Spindle != null)
            {
                if (_Result.Data.Definition.Count > 0 && _Result.Data.Definition.GetAxisOrientationOnSpindle(Spindle))
                {
                    // The absolute value is taken, so a negative orientation gives the same ratio
                    // as a positive one.
                    FeedRatio = Math.Abs(_Result.Data.Definition.GetAxisDefinition(Spindle).Orientation);
                }
            }

            if (Spindle != null)
            {
                // Example: speed factor 2 with the default ratio gives 240, so a feed of 0.5
                // becomes 120 per revolution; a factor of 1 gives 120 and falls to the exception
                // branch.
                double NewSpindleSpeed = _Movement.SpindleState.SpeedFactor * FeedRatio;

                if (NewSpindleSpeed != 120)
                {
                    _Movement.SetFeedRate(Math.Abs(_Movement.FeedRate * NewSpindleSpeed));
                    _Movement.SetFeedMode(EnumFeedMode.Revolution);
                }
                else
                {
                    // Message 26904 is recorded with the movement definition, and the feed rate
                    // and feed mode are left untouched.
                    List<InterpreterException> Exs = _Result.Exceptions;
                    InterpreterException ItpEx = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Language.Language.GetInstance().GetMessage(26904), null);
                    ItpEx.Add(_Movement.Definition.ToString());
                    Exs.Add(ItpEx);
                }
            }
        }
        /// <summary>
        /// Does nothing unless the function has a body; the code may reorder and replace entries in
        /// _Results, which all results of the program share.
        /// </summary>
        public override void PostInterprete(InterpreterResult _Result, List<InterpreterResult> _Results)
        {
            if (this.HasBody)
            {
                InterpretationDataGeneral OriginalData = _Result.Data;

                // FirstOrDefault on a dictionary yields a default pair when no channel is master,
                // leaving Value null.
                KeyValuePair<int, InterpretationDataChannel> Kvp = OriginalData.Channels.FirstOrDefault(o => o.Value.IsMaster);
                InterpretationDataChannel Channel = Kvp.Value;

                Kvp = _Result.CurrentData.Channels.FirstOrDefault(o => o.Value.IsMaster);
                InterpretationDataChannel DataChannel = Kvp.Value;

                // The current data's master channel takes precedence; the original data's master
                // channel is the fallback.
                double CodesStackLenght = DataChannel != null ? DataChannel.GetCodesStackLenght() : Channel.GetCodesStackLenght();

                InterpreteMovement(OriginalData, _Result, CodesStackLenght);

                if (Channel.PreparatoryFunctions != null)
                {
                    // After this loop, ResultLenght is the position of _Result in _Results, or the
                    // list count if _Result is not in the list.
                    int ResultLenght = 0;

                    foreach (InterpreterResult Res in _Results)
                    {
                        if (Res == _Result)
                        {
                            break;
                        }

                        ResultLenght += 1;
                    }

                    // Picks the first result after the current one whose collected object is a
                    // Movement; IndexOf returns the first matching position, so duplicated entries
                    // resolve to their first index.
                    InterpreterResult LastCodeOfResult = _Results.FirstOrDefault(o => _Results.IndexOf(o) > ResultLenght && o.Collected is Movement);

                    if (LastCodeOfResult != null)
                    {
                        int LastCodeOfResultIndex = 0;

                        foreach (InterpreterResult Res in _Results)
                        {
                            if (Res == LastCodeOfResult)
                            {
                                break;
                            }

                            LastCodeOfResultIndex += 1;
                        }

                        // Only results strictly between the current result and the next movement
                        // are checked for actions; adjacent results leave the loop empty.
                        bool AnyPC = false;

                        for (int Index = ResultLenght + 1; Index < LastCodeOfResultIndex; Index += 1)
                        {
                            if (_Results[Index].Actions.Count() > 0)
                            {
                                AnyPC = true;
                                break;
                            }
                        }

                        if (AnyPC)
                        {
                            // Get the movement of the next code.
                            MachineAction MvntToClone = null;
                            LinearMoveFunction MoveFunction;

                            // Takes the first Movement action found across the next result's
                            // action blocks, in block order.
                            foreach (ActionBlock Blk in LastCodeOfResult.Actions)
                            {
                                MvntToClone = Blk.Actions.FirstOrDefault(o => o.ActionType == EnumActionType.Movement);

                                if (MvntToClone != null)
                                {
                                    break;
                                }
                            }

                            // Get it function.
                            MoveFunction = (MvntToClone != null ? MvntToClone.Origin : null) as LinearMoveFunction;

                            // The next move must originate from a LinearMoveFunction to be
                            // re-interpreted; otherwise message 16409 is recorded with the current
                            // code and processing stops.
                            if (MoveFunction == null)
                            {
                                // Generates an exception
                                List<InterpreterException> Exs = _Result.Exceptions;
                                InterpreterException ItpEx = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Language.Language.GetInstance().GetMessage(16409), null);
                                ItpEx.Add(_Result.Code.ToString());
                                Exs.Add(ItpEx);
                                return;
                            }
                            else
                            {
                                // Reinterprete ----------------------------------------------
                                Channel.RepeatedDataAction.Add(MoveFunction);

                                // Get de new movement
                                IEnumerable<InterpreterResult> MovementResult = MoveFunction?.Interprete(OriginalData, LastCodeOfResult.Data);

                                // RepeatedDataAction holds the function only while its results are
                                // materialised by ToList, and is cleared right after.
                                if (MovementResult != null)
                                {
                                    List<InterpreterResult> MovementResultList = MovementResult.ToList();
                                    Channel.RepeatedDataAction.Clear();

                                    // The current result is removed here, and the first
                                    // re-interpreted result is inserted at the same position
                                    // below, so the indices of later results are unchanged.
                                    _Results.RemoveAt(ResultLenght);

                                    InterpreterResult FirstElementOfMovementResultList = MovementResultList.FirstOrDefault();

                                    if (FirstElementOfMovementResultList != null)
                                    {
                                        // Exceptions and expressions already gathered on the
                                        // current result are carried onto its replacement.
                                        FirstElementOfMovementResultList.Exceptions.AddRange(_Result.Exceptions);
                                        FirstElementOfMovementResultList.Expressions.AddRange(_Result.Expressions);
                                        _Results.Insert(ResultLenght, FirstElementOfMovementResultList);
                                        // The next movement's result is given this block's
                                        // original interpretation data.
                                        LastCodeOfResult.Data = OriginalData;

                                        // The end point comes from the last action of the last
                                        // block of the new result.
                                        ActionBlock LastMovementBlock = FirstElementOfMovementResultList?.Actions.LastOrDefault();
                                        Movement LastMovement = LastMovementBlock == null ? null : LastMovementBlock.Actions.LastOrDefault() as Movement;

                                        if (LastMovement is Movement)
                                        {
                                            // Each axis segment of the new last movement passes
                                            // its target on to the cloned next movement, so that
                                            // movement starts where this one ends.
                                            foreach (AxisSegment Seg in LastMovement.Segments)
                                            {
                                                Movement MovementToClone = MvntToClone as Movement;

                                                if (MovementToClone != null)
                                                {
                                                    AxisSegment ag = MovementToClone.Segments.FirstOrDefault(o => o.Axis == Seg.Axis);

                                                    if (ag != null)
                                                    {
                                                        // For a moving axis, only the start is moved and the
                                                        // segment keeps its own target.
                                                        ag.Start.SetPoint(Seg.Target.Point);
                                                        ag.Start.SetGlobalPoint(Seg.Target.GlobalPoint);
                                                    }
                                                    else
                                                    {
                                                        // An axis that does not move in the next movement is
                                                        // looked up among its fixed segments. Both its start
                                                        // and its target are set to the new end point, and
                                                        // its expressions are copied as well.
                                                        if ((ag = MovementToClone.FixedSegments.FirstOrDefault(o => o.Axis == Seg.Axis)) != null)
                                                        {
                                                            ag.Start.SetPoint(Seg.Target.Point);
                                                            ag.Start.SetGlobalPoint(Seg.Target.GlobalPoint);

                                                            ag.Target.SetPoint(Seg.Target.Point);
                                                            ag.Target.SetGlobalPoint(Seg.Target.GlobalPoint);

                                                            ag.ExpressionPoint = Seg.ExpressionPoint;
                                                            ag.ExpressionGlobalPoint = Seg.ExpressionGlobalPoint;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When no intermediate result carries actions, message 16409 is
                            // recorded with the current code and nothing is re-interpreted.
                            List<InterpreterException> Exs = _Result.Exceptions;
                            InterpreterException ItpEx = new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Interpreter.Language.Language.GetInstance().GetMessage(16409), null);
                            ItpEx.Add(_Result.Code.ToString());
                            Exs.Add(ItpEx);
                            return;
                        }
                    }
                }
            }
        }
    }
}
