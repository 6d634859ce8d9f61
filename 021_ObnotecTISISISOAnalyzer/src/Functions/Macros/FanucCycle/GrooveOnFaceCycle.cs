/*
 * Turns a grooving cycle block into a chain of feed and rapid moves. When the block has no end
 * value but has a disengagement value, it instead stores that value on the channel as the retract
 * for later cycles. In cycle mode, Interprete reads the current X and Z registers and derives a
 * signed X step and a signed Z peck depth from the integer parameters. It then calls
 * GenerateInnerProfileToGrooveOnFaceCycle once per X position, with rapid X shifts in between.
 * Each profile pecks along Z using the channel's retract, can back off in X, returns in Z and
 * restores X. All moves are interpreted in relative mode, their action blocks are collected into
 * one result, and problems found here are added to that result's exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    using Variable = Obnotec.ISIS.ISOAnalyzer.Data.Functions.FunctionParameter<double>;
    [Function(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFunctionName), ShortName = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFunctionShortName),
        Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFunctionDescription))]
    public partial class GrooveOnFaceCycle : SimpleFunction
    {

        public int InversingFactor { get; set; }

        /// <summary>
        /// Read in two ways. Alone on a block, it becomes the channel's GrooveRetractValue.
        /// Together with an end value, it is the X back-off each profile takes around its Z return,
        /// and it is doubled like every other X shift.
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleDisengagementValueName),
            Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleDisengagementValueDescription),
            UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<double> DisengagementValue { get; set; }

        /// <summary>
        /// Target Z, scaled by LinearCoordinatesConversionFactor. A cycle reports its absence even
        /// when only X is given.
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName),
            Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisDescription),
            UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<double> EndValueZAxis { get; set; }

        /// <summary>
        /// Target X. It is halved on reading and compared with the absolute value of the current X
        /// register.
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName),
            Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisDescription),
            UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<double> EndValueXAxis { get; set; }

        /// <summary>
        /// Integer X step, divided by the feed-unit conversion factor. It is negated when the
        /// current X magnitude is beyond the target.
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisName),
            Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisDescription),
            UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<int> MovingDistanceXAxis { get; set; }

        /// <summary>
        /// Integer Z peck depth, converted and signed the same way as the X step. Its sign also
        /// sets the direction of every retract and of the Z return.
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassName),
            Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassDescription),
            UnitType = EnumUnitType.Length, IsOptional = true)]
        public FunctionParameter<int> AbsoluteValueOfEachPass { get; set; }

        /// <summary>
        /// Feed for the cutting moves. Without it, the channel's current feed is used.
        /// </summary>
        [FunctionParameter(Name = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFeedName),
            Description = nameof(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFeedDescription),
            UnitType = EnumUnitType.Feed, IsOptional = true)]
        public FunctionParameter<double> Feed { get; set; }

        public GrooveOnFaceCycle()
        {
            // Every parameter gets its own object named from the resources, so Interprete can test
            // IsDefined on each one without null checks.
            DisengagementValue = new FunctionParameter<double>(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleDisengagementValueName);
            EndValueZAxis = new FunctionParameter<double>(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName);
            EndValueXAxis = new FunctionParameter<double>(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName);
            MovingDistanceXAxis = new FunctionParameter<int>(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingDistanceXAxisName);
            AbsoluteValueOfEachPass = new FunctionParameter<int>(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleAbsoluteValueOfEachPassName);
            Feed = new FunctionParameter<double>(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFeedName);
            InversingFactor = Data.Constants.FEED_UNIT_MM_REVOLUTION;
        }

        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel entry whose key matches the current channel. The feed, retract
            // value and relative-coordinate flag used below are read from it or written to it.
            InterpretationDataChannel wInterpretationChannel = _InterpretationData.channelData.FirstOrDefault(wChannel => wChannel.Key == _InterpretationData.CurrentChannel).Value;
            List<InterpreterResult> wResults = new List<InterpreterResult>();
            InterpreterResult wResult = new InterpreterResult();
            wResults.Add(wResult);
            wResult.Function = this;
            wResult.StartPositions = _InterpretationData.CurrentPositions;
            // Divisor for the integer step and peck parameters. The inch variant is chosen only
            // when the feed unit is inches per minute.
            double wConversionFactor = Data.Constants.DEFAULT_FEED_UNIT;
            if (_InterpretationData.FeedData.UnitType == Data.EnumFeedUnit.inchesPerMinute)
            {
                wConversionFactor = Data.Constants.DEFAULT_FEED_UNIT_INCHES;
            }

            // Cycle mode needs at least one end value. Otherwise the block is either a
            // disengagement setting or invalid.
            if (EndValueZAxis.IsDefined || EndValueXAxis.IsDefined)
            {
                // When an axis cannot be used, its step and distance keep DELTA_ADDEND_VALUE and
                // an exception records why.
                double wDistanceToMove = Data.Constants.DELTA_ADDEND_VALUE;
                double wDistanceXAxis = Data.Constants.DELTA_ADDEND_VALUE;
                double wDepthOfCut = Data.Constants.DELTA_ADDEND_VALUE;
                double wDistanceZAxis = Data.Constants.DELTA_ADDEND_VALUE;
                double wFeed = wInterpretationChannel.CurrentFeed;
                double wModuleZAxis = Data.Constants.DELTA_ADDEND_VALUE;
                double wModuleOfGrooveOnFaceCycle = Data.Constants.DELTA_ADDEND_VALUE;
       
                #region X Axis Handling

                if (EndValueXAxis.IsDefined)
                {
                    // Halved here. The X shifts handed to rapid moves below are doubled, so they
                    // are on the same scale as this input.
                    double wNumericalValueXAxis = GetFunctionParameterValue<double>(EndValueXAxis, _InterpretationData, wResult) / Data.Constants.TWO_VALUE;
                   
                    var wXAxis = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannel, EnumAxisDirection.X);
                    if (wXAxis != null)
                    {
                        // The register's magnitude is used, so the comparison with the target
                        // ignores the sign of X.
                        wModuleOfGrooveOnFaceCycle = Math.Abs(wXAxis.AxisValue.GetValue());
                        if (MovingDistanceXAxis.IsDefined)
                        {
                            // The step's sign follows the direction to the target. For example, a
                            // current X magnitude of 30 and a halved target of 20 give a negative
                            // step, so each pass moves X toward 20.
                            wDistanceToMove = Convert.ToInt32(GetFunctionParameterValue<int>(MovingDistanceXAxis, _InterpretationData, wResult)) / wConversionFactor;
                            if (wModuleOfGrooveOnFaceCycle > wNumericalValueXAxis)
                            {
                                wDistanceToMove *=(-1);
                            }
                            
                            // Unsigned X span. The number of passes is this span divided by the
                            // step size.
                            wDistanceXAxis = Math.Abs(wNumericalValueXAxis - wModuleOfGrooveOnFaceCycle);
                        }
                        else if (Math.Abs(wNumericalValueXAxis - wModuleOfGrooveOnFaceCycle) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
                        {
                            // Without a step, only a gap within the tolerance constant is
                            // accepted. A larger gap cannot be split into passes, so it is
                            // reported.
                            var wListOfException = wResult.Exceptions;
                            InterpreterException wInterpreterException = InterpreterException.Create(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisIntegerNoSpecified, null);
                            wInterpreterException.AddRelatedCodeElement(CodeElement);
                            wListOfException.Add(wInterpreterException);
                            
                        }
                    }
                    else
                    {
                        // No X register on the current channel. The X part is reported and keeps
                        // its defaults.
                        var wListOfException = wResult.Exceptions;
                        InterpreterException wInterpreterException = InterpreterException.Create(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisNoSpecified, null);
                        wInterpreterException.AddRelatedCodeElement(CodeElement);
                        wListOfException.Add(wInterpreterException);
                    }

                }
                #endregion
                #region Z Axis Handling
                if (EndValueZAxis.IsDefined)
                {
                    // Unlike X, Z is not halved. It is scaled by LinearCoordinatesConversionFactor
                    // before the comparison.
                    double wNumericalValueZAxis = GetFunctionParameterValue<double>(EndValueZAxis, _InterpretationData, wResult) * LinearCoordinatesConversionFactor;
                    var zAxis = _InterpretationData.GetAxisRegister(_InterpretationData.CurrentChannel, EnumAxisDirection.Z);
                    if (zAxis != null)
                    {
                        wModuleZAxis = Math.Abs(zAxis.AxisValue.GetValue());
                        if (AbsoluteValueOfEachPass.IsDefined)
                        {
                            // Peck depth, negated when the current Z magnitude exceeds the target.
                            // This sign later fixes the retract and return directions inside each
                            // profile.
                            wDepthOfCut = Convert.ToInt32(GetFunctionParameterValue<int>(AbsoluteValueOfEachPass, _InterpretationData, wResult)) / wConversionFactor;
                            if (wModuleZAxis > wNumericalValueZAxis)
                            {
                                wDepthOfCut *= (-1);
                            }
                            // Unsigned Z span that each profile cuts through in pecks.
                            wDistanceZAxis = Math.Abs(wNumericalValueZAxis - wModuleZAxis);
                        }
                        else if (Math.Abs(wNumericalValueZAxis - wModuleZAxis) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
                        {
                            // Same rule as for X: with no peck depth, only a Z gap within the
                            // tolerance is accepted.
                            var wListOfException = wResult.Exceptions;
                            InterpreterException wInterpreterException = InterpreterException.Create(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisIntegerNoSpecified, null);
                            wInterpreterException.AddRelatedCodeElement(CodeElement);
                            wListOfException.Add(wInterpreterException);

                        }
                    }
                    else
                    {
                        var wListOfException = wResult.Exceptions;
                        InterpreterException wInterpreterException = InterpreterException.Create(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingValueXAxisNoSpecified, null);
                        wInterpreterException.AddRelatedCodeElement(CodeElement);
                        wListOfException.Add(wInterpreterException);
                    }

                }
                else
                {
                    // A cycle with only an X end value still generates its moves, but this
                    // missing-Z error is recorded.
                    var wListOfException = wResult.Exceptions;
                    InterpreterException wInterpreterException = InterpreterException.Create(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleMovingValueZAxisNoSpecified, null);
                    wInterpreterException.AddRelatedCodeElement(CodeElement);
                    wListOfException.Add(wInterpreterException);
                }
                #endregion
                // Overrides the channel feed read above, for this cycle's feed moves.
                if (Feed.IsDefined)
                {
                    wFeed = GetFunctionParameterValue<double>(Feed, _InterpretationData, wResult);
                }
                // One pass by default, with the remainder set exactly to the tolerance. Because
                // the later test is strictly greater, no extra shift or profile is added when
                // there is no usable X step.
                int wNumOfRepetitionOfProfile = Data.Constants.NATURAL_NUMBER_ONE;
                double wRemainderDistanceToMove = Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN;
                if (Math.Abs(wDistanceToMove) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
                {
                    wNumOfRepetitionOfProfile = (int)(wDistanceXAxis / Math.Abs(wDistanceToMove));
                    // The remainder keeps the sign of the step so the final partial shift goes the
                    // same way as the full shifts. Example: distance 10 and step 3 give 3 full
                    // shifts, so 4 passes with the starting one, and a remainder of 1, times the
                    // step's sign.
                    wRemainderDistanceToMove = Math.Sign(wDistanceToMove) * (wDistanceXAxis - wNumOfRepetitionOfProfile * Math.Abs(wDistanceToMove));
                    wNumOfRepetitionOfProfile += Data.Constants.NATURAL_NUMBER_ONE;
                }

                // Retract distance, taken from the channel's GrooveRetractValue (stored by an
                // earlier disengagement-only block) and signed like the peck depth. A zero depth
                // gives a zero sign, so the retract is also zero.
                double wDistanceToMoveAccOfInversingFactor = Math.Sign(wDepthOfCut) * wInterpretationChannel.GrooveRetractValue;
                // Every generated move is given as a delta, so relative mode is forced for them.
                // The caller's mode is restored once all passes are generated.
                bool wStatusRelativeCoordinate = wInterpretationChannel.RelativeCoordinates;
                wInterpretationChannel.RelativeCoordinates = true;
                // With 4 passes, this loop makes 4 profiles and 3 rapid X shifts, one after each
                // profile except the last.
                while (wNumOfRepetitionOfProfile > Data.Constants.NATURAL_NUMBER_ZERO)
                {
                    GenerateInnerProfileToGrooveOnFaceCycle(_InterpretationData, wDistanceZAxis, wDepthOfCut, wFeed, wResult, wDistanceToMoveAccOfInversingFactor);
                    if (wNumOfRepetitionOfProfile > Data.Constants.ONE)
                    {
                        RapidMoveFunction wRapidMove = new RapidMoveFunction();
                        wRapidMove.CalculateGetAbsoluteValues(CodeElement);
                        // The shift is passed under the cycle's X end-value name and doubled to
                        // match the halving of the X input.
                        wRapidMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName
                            , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName, wDistanceToMove * Data.Constants.TWO_VALUE, null));
                        foreach (var wActionBlock in wRapidMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                        {
                            wResult.getActionBlock().Add(wActionBlock);
                        }
                        
                    }
                    wNumOfRepetitionOfProfile -= Data.Constants.NATURAL_NUMBER_ONE;
                }

                // Continuing the example, a remainder of 1 adds one more X shift and a fifth
                // profile at the final X position. A leftover within the tolerance is dropped.
                if (Math.Abs(wRemainderDistanceToMove) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
                {
                    RapidMoveFunction wRapidMove = new RapidMoveFunction();
                    wRapidMove.CalculateGetAbsoluteValues(CodeElement);
                    wRapidMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName
                        , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName, wRemainderDistanceToMove * Data.Constants.TWO_VALUE, null));
                    foreach (var wActionBlock in wRapidMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                    {
                        wResult.getActionBlock().Add(wActionBlock);
                    }
                    
                    GenerateInnerProfileToGrooveOnFaceCycle(_InterpretationData, wDistanceZAxis, wDepthOfCut, wFeed, wResult, wDistanceToMoveAccOfInversingFactor);
                }
                wInterpretationChannel.RelativeCoordinates = wStatusRelativeCoordinate;
            }
            else if (DisengagementValue.IsDefined)
            {
                // Disengagement-only block: nothing moves. The value is stored on the channel and
                // becomes the retract between pecks in later cycle blocks.
                wInterpretationChannel.GrooveRetractValue = GetFunctionParameterValue<double>(DisengagementValue, _InterpretationData, wResult);
            }
            else
            {
                // No end value and no disengagement value: the block is recorded as invalid and
                // produces no moves.
                var wListOfException = wResult.Exceptions;
                InterpreterException wInterpreterException = InterpreterException.Create(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleNoValidParameter, null);
                wInterpreterException.AddRelatedCodeElement(CodeElement);
                wListOfException.Add(wInterpreterException);
            }
        
            // Start and end positions are both read from the shared interpretation data, before
            // and after the moves interpreted against it.
            wResult.EndPositions = _InterpretationData.CurrentPositions;
            return wResults;
        }


        /// <summary>
        /// Cuts one Z profile at the current X. It makes full pecks, an optional partial peck, an
        /// optional X back-off, a Z return, and then restores X. _DistanceToMove is the unsigned Z
        /// span and _DepthOfCut the signed peck.
        /// </summary>
        private void GenerateInnerProfileToGrooveOnFaceCycle(InterpretationDataGeneral _InterpretationData, double _DistanceToMove, double _DepthOfCut,
            double _Feed, InterpreterResult _Result, double _RetractDistance)
        {
            // The truncated quotient gives the full pecks. A span of 5 and a depth of 2 give 2
            // pecks and a remainder of 1, signed like the depth.
            int wNumOfRepetitionOfProfile = (int)(_DistanceToMove / Math.Abs(_DepthOfCut));
            double wRemainderDistanceToMove = Math.Sign(_DepthOfCut) * (_DistanceToMove - wNumOfRepetitionOfProfile * Math.Abs(_DepthOfCut));
            // Holds what the next feed move must win back. After the first peck it equals the
            // retract just made.
            double wRetractOffset = Data.Constants.DELTA_ADDEND_VALUE;
            while (wNumOfRepetitionOfProfile > Data.Constants.NATURAL_NUMBER_ZERO)
            {
                NormalLinearMove _NormalLinearMove = new NormalLinearMove();

                _NormalLinearMove.CalculateGetAbsoluteValues(CodeElement);
                _NormalLinearMove.SetFeed(new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFeedName, _Feed, null));
                // Each feed covers the depth plus the previous retract. With depth 2 and retract
                // 0.5, the second peck feeds 2.5, so the net progress per peck stays 2.
                _NormalLinearMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName, new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName, _DepthOfCut + wRetractOffset, null));
                foreach (var wActionBlock in _NormalLinearMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                {
                    _Result.getActionBlock().Add(wActionBlock);
                }

                RapidMoveFunction wRapidMove = new RapidMoveFunction();
                wRapidMove.CalculateGetAbsoluteValues(CodeElement);
                wRapidMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName
                    , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName, Data.Constants.NATURAL_NUMBER_MINUS_ONE * _RetractDistance, null));
                foreach (var wActionBlock in wRapidMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                {
                    _Result.getActionBlock().Add(wActionBlock);
                }
                wRetractOffset = _RetractDistance;
                wNumOfRepetitionOfProfile -= Data.Constants.NATURAL_NUMBER_ONE;
            }

            // A partial peck finishes the span, winning back any pending retract. A leftover
            // within the tolerance is not cut.
            if (Math.Abs(wRemainderDistanceToMove) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
            {
                NormalLinearMove _NormalLinearMove = new NormalLinearMove();
                _NormalLinearMove.CalculateGetAbsoluteValues(CodeElement);
                _NormalLinearMove.SetFeed(new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleFeedName, _Feed, null));
                _NormalLinearMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName
                    , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName, wRemainderDistanceToMove + wRetractOffset, null));
                // Reset because this move ends at full depth with no retract outstanding, so the Z
                // return below needs no compensation for it.
                wRetractOffset = Data.Constants.DELTA_ADDEND_VALUE;
                foreach (var wActionBlock in _NormalLinearMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                {
                    _Result.getActionBlock().Add(wActionBlock);
                }
              
            }
            // The disengagement here comes from this block's parameter, not from the retract
            // stored on the channel.
            double wDisengagementValue = Data.Constants.DELTA_ADDEND_VALUE;
            if (DisengagementValue.IsDefined)
            {
                wDisengagementValue = GetFunctionParameterValue<double>(DisengagementValue, _InterpretationData, _Result);
            }

            // Backs off in X before the Z return, doubled like the other X shifts. The matching
            // move after the return undoes it.
            if (Math.Abs(wDisengagementValue) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
            {
                RapidMoveFunction wRapidMove = new RapidMoveFunction();
                wRapidMove.CalculateGetAbsoluteValues(CodeElement);
                wRapidMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName
                    , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName, wDisengagementValue * Data.Constants.TWO_VALUE, null));
                foreach (var wActionBlock in wRapidMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                {
                    _Result.getActionBlock().Add(wActionBlock);
                }
            }

            // Returns along Z by the full span against the cut, plus any pending offset. Leaving
            // DELTA_ADDEND_VALUE aside, span 4, depth 2 and retract 0.5 give pecks ending 3.5 in.
            // The return of minus 4 plus the pending 0.5 then brings Z back to where the profile
            // began. A zero span makes no return move.
            if (_DistanceToMove > Data.Constants.NATURAL_NUMBER_ZERO)
            {
                RapidMoveFunction wRapidMove2 = new RapidMoveFunction();
                wRapidMove2.CalculateGetAbsoluteValues(CodeElement);
                wRapidMove2.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName
                 , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueZAxisName, Data.Constants.NATURAL_NUMBER_MINUS_ONE * Math.Sign(_DepthOfCut) * _DistanceToMove + wRetractOffset, null));
                foreach (var wActionBlock in wRapidMove2.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                {
                    _Result.getActionBlock().Add(wActionBlock);
                }
               
            }

            // Undoes the X back-off, so the next X shift in Interprete starts from this profile's
            // X.
            if (Math.Abs(wDisengagementValue) > Data.Constants.NATURAL_NUMBER_ONE_DIVIDED_TEN)
            {
              
                RapidMoveFunction wRapidMove = new RapidMoveFunction();
                wRapidMove.CalculateGetAbsoluteValues(CodeElement);
                wRapidMove.Variables.Add(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName
                    , new Variable(ISOAnalyzerResources.ISOAnalyzerGrooveOnFaceCycleEndValueXAxisName, Data.Constants.NATURAL_NUMBER_MINUS_ONE * wDisengagementValue * Data.Constants.TWO_VALUE, null));
                foreach (var wActionBlock in wRapidMove.Interprete(_InterpretationData).SelectMany(wInterpreterResult => wInterpreterResult.getActionBlock()))
                {
                    _Result.getActionBlock().Add(wActionBlock);
                }
            }


        }

        /// <summary>
        /// Each call returns a new cycle initialised from the given code element. The constructor
        /// gives it its own parameter objects.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            GrooveOnFaceCycle wFunction = new GrooveOnFaceCycle();
            wFunction.Initialize(_FunctionCodeElement);
            return wFunction;
        }
    }
}
