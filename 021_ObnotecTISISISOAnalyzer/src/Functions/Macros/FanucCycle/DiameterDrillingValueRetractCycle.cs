/*
 * Interprets a drilling cycle with stepped retracts on the channel's perpendicular axis, turning
 * the channel's drilling parameters into one InterpreterResult that holds the generated
 * positioning and drilling coordinates. The parameters live in the channel's FunctionData and are
 * replaced with a fresh DrillingParameter unless a DiameterDrillingCycle is already current.
 * Setting CurrentCycle at the end lets the next block of the same cycle keep them. A missing end
 * point, a zero retract increment or a feed of zero or less each add an advisory exception instead
 * of moves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    public partial class DiameterDrillingValueRetractCycle : DiameterDrillingCycle
    {
        public DiameterDrillingValueRetractCycle()
        {
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The channel keyed by ChannelNumber must exist; otherwise FirstOrDefault yields a
            // default pair whose Value is null.
            var interpretationDataChannel =
                _InterpretationData.InterpretationDataChannels.FirstOrDefault(w => w.Key == _InterpretationData.ChannelNumber)
                    .Value;
            var result = new List<InterpreterResult>();
            var lastResult = new InterpreterResult();
            result.Add(lastResult);
            lastResult.Function = this;
            lastResult.StartPosition = _InterpretationData.CurrentPosition;
            // Only a block that starts a new cycle gets a fresh DrillingParameter; within a
            // running diameter drilling cycle the stored values carry over.
            if (!(interpretationDataChannel.CurrentCycle is DiameterDrillingCycle))
            {
                if (!interpretationDataChannel.FunctionData.ContainsKey(typeof(DrillingParameter)))
                {
                    interpretationDataChannel.FunctionData.Add(typeof(DrillingParameter), new DrillingParameter());
                }
                else
                {
                    interpretationDataChannel.FunctionData[typeof(DrillingParameter)] = new DrillingParameter();
                }
            }

            VerifyIsNotInCycle(this,_InterpretationData, lastResult);
            var parameters = interpretationDataChannel.GetFunctionData<DrillingParameter>();
            CheckLastInterpretationCompletedPosition(this, _InterpretationData, lastResult);
            var retractAxis =
                interpretationDataChannel.GetChannelAxis(EnumAxisDirection.Perpendicular).Axis;
            // On an aximetric axis the factor of 2 halves an absolute R when it is read and
            // doubles every emitted distance.
            var factor = 1.0;
            if (retractAxis.IsAximetric)
            {
                factor = 2.0;
            }
            // Captured before any move is added, so the final rewrite starts from the pre-cycle
            // position.
            var originPerpendicularAxis = GetLastCoordinatePositionValueForAxis(this, _InterpretationData, EnumAxisDirection.Perpendicular);
            CheckRetractValue(this, _InterpretationData, parameters, lastResult);
            // double.MaxValue marks an end point that was never programmed; any other R, of either
            // sign, proceeds to drilling, and the loop takes its direction from the sign.
            if (parameters.R < double.MaxValue)
            {
                if (Math.Abs(parameters.RetractIncrement) > 0)
                {
                    // The increment is read in thousandths of the unit for MM and ten-thousandths
                    // otherwise, so 500 in MM gives a step of 0.5; its sign is dropped because
                    // direction comes from R.
                    var fullRetract = Math.Abs(_InterpretationData.Config.Unit == EnumUnit.MM ? parameters.RetractIncrement / 1000.0 : parameters.RetractIncrement / 10000.0);
                    if (parameters.F > 0.0)
                    {
                        var increment = 0.0;
                        var drilledDepth = 0.0;
                        // Example: an absolute R of 20 on an aximetric axis standing at 4 gives
                        // 20/2 - 4 = 6, direction +1. A relative R is taken unchanged.
                        var finalPerpendicularValue = parameters.IsRelativeR ? parameters.R : parameters.R / factor - GetLastCoordinatePositionValueForAxis(this, _InterpretationData, EnumAxisDirection.Perpendicular);
                        var direction = Math.Sign(finalPerpendicularValue);
                        // A zero distance skips the loop entirely, and only the final rewrite
                        // runs.
                        while(drilledDepth < Math.Abs(finalPerpendicularValue))
                        {
                            // Example with distance 2.5, step 1.0 and factor 1: the passes send
                            // (0, 1.0), (1, 2.0) and (1, 1.5) as the general value and drilling
                            // value. On the last pass the drilling value is clamped so
                            // drilledDepth lands exactly on the end distance.
                            AddGeneralPositionCoordinateToInterpretationResult(this, _InterpretationData, increment*factor, direction, lastResult);
                            var temp = fullRetract + increment;
                            if(drilledDepth + fullRetract > Math.Abs(finalPerpendicularValue))
                            {
                                temp = Math.Abs(finalPerpendicularValue) - drilledDepth + increment;
                                drilledDepth = Math.Abs(finalPerpendicularValue);
                            }
                            else
                            {
                                drilledDepth += fullRetract;
                            }
                            AddDrillingPositionCoordinateToInterpretationResult(
                                this, _InterpretationData,parameters,
                                direction,temp * factor,
                                lastResult);
                            // Only the first pass uses a general value of 0; every later pass adds
                            // 1.0 to both the general value and the drilling value.
                            increment = 1.0;
                        }

                        // Runs after the loop, with the direction, the captured origin and the
                        // factor.
                        ReescriveFromPreviousValueUpdatedPerpendicularValue(this, _InterpretationData, parameters,
                            lastResult,direction,originPerpendicularAxis,factor);
                    }
                    else
                    {
                        // Reached when the feed F is zero or negative.
                        var exception = lastResult.Exceptions;
                        var interpreterException = InterpreterException.Create("AdviceFeedNull", null);
                        interpreterException.SetInterpretationPartIndexIfIsSetException(GetNumberInSequence(this));
                        exception.Add(interpreterException);
                    }
                }
                else
                {
                    var exception = lastResult.Exceptions;
                    var interpreterException = InterpreterException.Create("AdviceRetractionIncrementNull", null);
                    interpreterException.SetInterpretationPartIndexIfIsSetException(GetNumberInSequence(this));
                    exception.Add(interpreterException);
                }
            }
            else
            {
                var exception = lastResult.Exceptions;
                var interpreterException = InterpreterException.Create("AdviceDwellTime", null);
                interpreterException.SetInterpretationPartIndexIfIsSetException(GetNumberInSequence(this));
                exception.Add(interpreterException);
            }

            // Marks this cycle as current, so the next interpretation on the channel keeps the
            // stored DrillingParameter.
            interpretationDataChannel.CurrentCycle = this;
            lastResult.EndPosition = _InterpretationData.CurrentPosition;
            return result;
        }

        /// <summary>
        /// Each code element gets its own instance bound to that element.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var result = new DiameterDrillingValueRetractCycle();
            result.SetFunctionCodeElement(_FunctionCodeElement);
            return result;
        }
    }
}
