/*
 * Turns off timed threading for the current channel, closes the channel's open block and appends a
 * pause whose length is an estimated threading cycle time. Interprete rejects the call when tool
 * compensation is active and flags any tracked axis that is not at the block's end position. It
 * then calls GetValueOrDefault while CurrentBlock is still set, because the estimate reads that
 * block's movements and spindle. The block is emitted as a zero-duration action, CurrentBlock is
 * cleared, and the actions of a PauseFunctionIsoC interpreted on the same data follow it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Interpreter;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Threading
{
    [Function(Name = "ISOAnalyzerDisableThreading")]
    public partial class DisableThreading : SimpleFunction
    {
        #region Parámetros

        private FunctionParameter<double> threadingCycleTimeValue;
        [FunctionParameter(IsOptional = true, LineOrder = 1, UnitType = EnumUnitType.Time, Name = "ISOAnalyzerEnableThreadingCycleTimeName")]
        public FunctionParameter<double> ThreadingCycleTime
        {
            get
            {
                return threadingCycleTimeValue;
            }
            set
            {
                threadingCycleTimeValue = value;
            }
        }


        #endregion

        #region Constructores
        /// <summary>
        /// The text "0" is one of the two values Interprete treats as not given, so a call without
        /// this parameter uses the computed estimate.
        /// </summary>
        public DisableThreading() : base()
        {
            ThreadingCycleTime = new FunctionParameter<double>("0");
        }
        #endregion


        #region Interpretar
        /// <summary>
        /// Always returns exactly one result; errors are collected in it rather than thrown, and
        /// FinalState is the state at the time of return.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel InterpretationData = _InterpretationData.Channels.Where(a => a.Key == _InterpretationData.Channel).FirstOrDefault().Value;
            List<InterpreterResult> Results = new List<InterpreterResult>();

            InterpreterResult Result = new InterpreterResult();
            Results.Add(Result);
            Result.Function = this;
            Result.InitialState = _InterpretationData.State;

            // Cleared before any check, so timed threading stays off even when the call ends with
            // an error.
            InterpretationData.TimedThreading = false;

            EnumToolCompensation argToolCompensationMode = InterpretationData.ToolCompensationMode;

            // Early return: the result carries the error and no actions, and the open block is
            // left untouched.
            if (argToolCompensationMode != EnumToolCompensation.None)
            {
                Result.Exceptions.Add(new InterpreterException(Properties.ISOAnalyzerRes.ThreadingAtMillingChannelError, null) { CodeElement = CodeElement });

                Result.FinalState = _InterpretationData.State;
                return Results;
            }


            ChannelBlock block = InterpretationData.CurrentBlock;
            if (block != null)
            {
                Movement objLastMove = block.Movements.LastOrDefault();

                //Mirar si se ha movido con algún eje en posición es un error
                if (objLastMove != null)
                {
                    // Each axis whose register coordinate differs from the block's end position by
                    // more than Epsilon adds its own error, so two mismatching axes give two
                    // identical errors, both pointing at the last movement's code element.
                    foreach (var itmAxisPosition in InterpretationData.AxesPosition)
                    {
                        if (Math.Abs(_InterpretationData.GetAxisRegister(_InterpretationData.Channel, itmAxisPosition.Value.Item2.Key).Position.Coordinate - block.EndPosition.GetAxisPosition(itmAxisPosition.Value.Item2).Value) > Constants.Epsilon)
                        {
                            Result.Exceptions.Add(new InterpreterException(Properties.ISOAnalyzerRes.NoMoveBeforeThreadingError, null) { CodeElement = objLastMove.Function.CodeElement });
                        }
                    }
                }
                else
                {
                    // A block without movements is reported, but interpretation continues and the
                    // block and pause are still emitted.
                    Result.Exceptions.Add(new InterpreterException(Properties.ISOAnalyzerRes.WrongSegment, null) { CodeElement = CodeElement });
                }


                //Obtener el tiempo de ciclo de roscar
                double dCycleTime = GetValueOrDefault(_InterpretationData);


                // Parameter text other than empty or the constructor's default text "0" replaces
                // the estimate.
                if (ThreadingCycleTime.Parameter != "" && ThreadingCycleTime.Parameter != "0")
                {
                    // Once the parameter is evaluated, the estimate is discarded entirely.
                    dCycleTime = GetFunctionParameterValue(ThreadingCycleTime, _InterpretationData, Result);
                }


                ActionBlock objAction = new ActionBlock();
                objAction.Lines = new List<int>(block.Lines);
                // Duration is zeroed because the pause appended below carries the cycle time.
                block.Duration = 0;
                // Takes the next global block number, and the counter advances before the pause is
                // interpreted.
                block.Number = _InterpretationData.BlockCounter;
                _InterpretationData.BlockCounter++;
                objAction.Blocks.Add(block);

                Result.Actions.Add(objAction);

                // Must come after GetValueOrDefault, which dereferences CurrentBlock.
                InterpretationData.CurrentBlock = null;


                PauseFunctionIsoC activity = new PauseFunctionIsoC();
                activity.CodeElement = CodeElement;
                activity.Time = new FunctionParameter<double>("0", dCycleTime, null);
                // Only the Actions of the pause's results are copied, so any exceptions the pause
                // reports are not passed on.
                foreach (ActionBlock actionBlock in activity.Interprete(_InterpretationData).SelectMany(ir => ir.Actions))
                {
                    Result.Actions.Add(actionBlock);
                }
            }
            else
            {
                // With no open block there is nothing to close or time, so no actions are added.
                Result.Exceptions.Add(new InterpreterException(Properties.ISOAnalyzerRes.WrongSegment, null) { CodeElement = CodeElement });
            }

            Result.FinalState = _InterpretationData.State;
            return Results;
        }


        /// <summary>
        /// Sums a time term per movement of the current block, rescales it with the spindle feed,
        /// and adds fixed offsets; without a matching spindle only IntervalOfTime is returned.
        /// </summary>
        private double GetValueOrDefault(InterpretationDataGeneral _InterpretationData)
        {
            double dCycleTime = 0;

            InterpretationDataChannel InterpretationData = _InterpretationData.Channels.Where(a => a.Key == _InterpretationData.Channel).FirstOrDefault().Value;

            SpindleRegister objSpindle = _InterpretationData.SpindleActive.Where(t => t.Key == InterpretationData.CurrentBlock.Spindle).FirstOrDefault().Value;

            if (objSpindle != null)
            {
                // Per-minute reference scaled by 60, e.g. 1200 becomes 20.
                double dFeedEntryReference = objSpindle.FeedEntryReference / 60;
                // Starts from a fixed base and grows by a constant for each movement that moves Z.
                int iZCounter = Constants.ThousandOneHundredTwentyEight;

                foreach (Movement objMovement in InterpretationData.CurrentBlock.Movements)
                {
                    //Solo se cuenta el Z
                    if (objMovement.IsZAxisMovement)
                    {
                        iZCounter += Constants.OneHundredTwentyFive;
                    }

                    if (objMovement.Function is LinearMoveFunction)
                    {
                        // Euclidean length over Composed axes only, e.g. segments of 3 and 4 give
                        // sqrt(9 + 16) = 5.
                        double dDistance = objMovement.AxisSegments.Where(a => a.Axis.RealFeedRateMode == EnumRealFeedRate.Composed).Sum(a => Math.Pow(a.EndPoint.Value - a.StartPoint.Value, 2));
                        dCycleTime += Math.Sqrt(dDistance) / (objMovement.Duration * dFeedEntryReference);
                    }
                    else
                    {
                        double dDistance = Math.Sqrt(objMovement.AxisSegments.Where(a => a.Axis.RealFeedRateMode == EnumRealFeedRate.Simple).Sum(a => Math.Pow(a.EndPoint.Value - a.StartPoint.Value, 2)));
                        double dEntryRealFeed = objSpindle.RelatedFeedType;

                        // Snaps the scaled length to a whole multiple of RelatedFeedType;
                        // Math.Round rounds halves to even, so a quotient of 2.4 or 2.5 gives 2 ×
                        // RelatedFeedType and 2.6 gives 3 ×.
                        double dRoundedDistance = Math.Round(dDistance / Constants.OneThousand / dEntryRealFeed) * dEntryRealFeed;

                        dCycleTime += dRoundedDistance / (objMovement.Duration * dFeedEntryReference);
                    }
                }

                // Converts the summed terms back to feed units, adds IntervalSecond and the Z
                // counter, rounds to a whole number, then divides by the feed again; Abs keeps the
                // result non-negative.
                dCycleTime = Math.Abs(Math.Round((dCycleTime * dFeedEntryReference) + Constants.IntervalSecond + iZCounter) / dFeedEntryReference);
            }

            return dCycleTime + Constants.IntervalOfTime;
        }
        #endregion


        /// <summary>
        /// Each code element gets a fresh instance initialized from it, so parameters are not
        /// shared between calls.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var oFunctionTmp = new DisableThreading();
            oFunctionTmp.Initialize(_FunctionCodeElement);

            return oFunctionTmp;
        }
    }
}
