/*
 * Turns one grooving-cycle block into a single InterpreterResult. That result carries the moves
 * the block generates and any errors found, which are recorded as InterpreterExceptions rather
 * than thrown. When an X or Z end value is given, Interprete reads the current axis registers to
 * get a signed step and a total depth for each axis, then runs a series of passes with the channel
 * set to incremental. MachinePass pecks each pass out along W, and rapid step-overs come between
 * the passes. When only DisengagementValue is given, the block just stores it as the channel's
 * CycleReturnValue, which later cycle blocks use as their retract distance. Each move is built as
 * a NormalLinearMove or RapidMoveFunction, interpreted against the same interpretation data, and
 * its action blocks are copied into the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Properties;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.FanucCycle
{
    using Resources = Obnotec.TISIS.ISOAnalyzer.Properties.Resources;
    [ISIS.ISOAnalyzer.Data.Functions.Function(ShortName = "ISOAnalyzerDiameterGrooveCycleFunctionShortName", Name = "ISOAnalyzerDiameterGrooveCycleFunctionName", Description = "ISOAnalyzerDiameterGrooveCycleFunctionDescription")]
    public partial class DiameterGrooveCycle : SimpleFunction
    {
        /// <summary>
        /// Backing field for InversingFactor; the constructor sets it to 1.
        /// </summary>
        private int m_InversingFactor;
        #region Public members
        /// <summary>
        /// Each parameter gets its resource-based display name here, so every instance, including
        /// those made by CreateInstance, starts with all six parameters present but not yet defined
        /// for a block.
        /// </summary>
        public DiameterGrooveCycle()
        {
            DisengagementValue = new FunctionParameter<double>(Resources.ISOAnalyzerDiameterGrooveCycleDisengagementValueName);

            EndValueZAxis = new FunctionParameter<double>(Resources.ISOAnalyzerDiameterGrooveCycleEndValueZAxisName);
            EndValueXAxis = new FunctionParameter<double>(Resources.ISOAnalyzerDiameterGrooveCycleEndValueXAxisName);
            
            AbsoluteValueOfEachPass = new FunctionParameter<int>(Resources.ISOAnalyzerDiameterGrooveCycleAbsoluteValueOfEachPassName);
            MovingDistanceZAxis = new FunctionParameter<int>(Resources.ISOAnalyzerDiameterGrooveCycleMovingDistanceZAxisName);
            Feed = new FunctionParameter<double>(Resources.ISOAnalyzerDiameterGrooveCycleFeedName);
            InversingFactor = 1;
        }

        #endregion

        public int InversingFactor
        {
            get => m_InversingFactor;
            set => m_InversingFactor = value;
        }

        /// <summary>
        /// Used in two ways: alone in a block it becomes the channel's modal CycleReturnValue, and
        /// alongside end values it is the Z-parameter offset that MachinePass applies around the
        /// return move of each pass.
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerDiameterGrooveCycleDisengagementValueName", Description = "ISOAnalyzerDiameterGrooveCycleDisengagementValueDescription", IsOptional = true, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> DisengagementValue { get; set; }

        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerDiameterGrooveCycleEndValueZAxisName", Description = "ISOAnalyzerDiameterGrooveCycleEndValueZAxisDescription", IsOptional = true, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> EndValueZAxis { get; set; }

        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerDiameterGrooveCycleEndValueXAxisName", Description = "ISOAnalyzerDiameterGrooveCycleEndValueXAxisDescription", IsOptional = true, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> EndValueXAxis { get; set; }

        /// <summary>
        /// Integer step between passes, scaled by the unit divider in Interprete; e.g. 2500 becomes
        /// 2.5 in metric or 0.25 with INCH.
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerDiameterGrooveCycleAbsoluteValueOfEachPassName", Description = "ISOAnalyzerDiameterGrooveCycleAbsoluteValueOfEachPassDescription", IsOptional = true, UnitType = EnumUnitType.None)]
        public FunctionParameter<int> AbsoluteValueOfEachPass { get; set; }

        /// <summary>
        /// Integer peck length along the pass, scaled the same way as AbsoluteValueOfEachPass;
        /// without it the pass has no step and no retract sign.
        /// </summary>
        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerDiameterGrooveCycleMovingDistanceZAxisName", Description = "ISOAnalyzerDiameterGrooveCycleMovingDistanceZAxisDescription", IsOptional = true, UnitType = EnumUnitType.None)]
        public FunctionParameter<int> MovingDistanceZAxis { get; set; }

        [ISIS.ISOAnalyzer.Data.Functions.FunctionParameter(Name = "ISOAnalyzerDiameterGrooveCycleFeedName", Description = "ISOAnalyzerDiameterGrooveCycleFeedDescription", IsOptional = true, UnitType = EnumUnitType.Feed)]
        public FunctionParameter<double> Feed { get; set; }
        
        #region Private methods
        /// <summary>
        /// Returns a one-element list, so callers always get exactly one result whose StartPosition
        /// and EndPosition frame all moves generated for this block.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Selects the channel whose key equals DefaultChannel; its feed, incremental flag and
            // CycleReturnValue are read and changed below.
            var currentChannel = _InterpretationData.Channels.FirstOrDefault(_Variable => _Variable.Key == _InterpretationData.DefaultChannel).Value;

            var lst = new List<InterpreterResult>();
            var res = new InterpreterResult();
            lst.Add(res);
            res.Function = this;
            res.StartPosition = _InterpretationData.CurrentPosition;

            // Converts the integer step parameters to length: divide by 1000, or by 10000 when the
            // config unit is INCH.
            var unitDivider = 1000.0;
            if (_InterpretationData.Config.Unit == EnumUnit.INCH)
            {
                unitDivider = 10000.0;
            }

            // Either end value puts the block in cutting mode; DisengagementValue alone is only
            // considered when both are absent.
            if (ISIS.ISOAnalyzer.Global.IsMemberDefined(EndValueXAxis) || ISIS.ISOAnalyzer.Global.IsMemberDefined(EndValueZAxis))
            {
                var stepZ = 0.0;
                var depthZ = 0.0;
                var stepX = 0.0;
                var depthX = 0.0;
                // Feed defaults to the channel's current feed and is replaced only if the block
                // defines Feed.
                var feed = currentChannel.CurrentFeed;
                var currentXValue = 0.0;
                var currentZValue = 0.0;

                if (ISIS.ISOAnalyzer.Global.IsMemberDefined(EndValueXAxis))
                {
                    // XAxisParameterUnitFactor scales the X end value before it is compared with
                    // the X register value.
                    var endValueX = GetFunctionParameterValue<double>(EndValueXAxis, _InterpretationData, res) * XAxisParameterUnitFactor;
                    var axisRegister = ISIS.ISOAnalyzer.Global.FindAxisRegister(_InterpretationData, _InterpretationData.DefaultChannel, EnumAxisDirection.X);
                    if (axisRegister != null)
                    {
                        // An axis register with no value counts as position 0.
                        currentXValue = axisRegister.AxisValue.Value.GetValueOrDefault();
                        if (ISIS.ISOAnalyzer.Global.IsMemberDefined(AbsoluteValueOfEachPass))
                        {
                            stepX = Math.Abs(GetFunctionParameterValue<int>(AbsoluteValueOfEachPass, _InterpretationData, res)) / unitDivider;
                            // The step sign points from the current position toward the end value;
                            // e.g. current 20, end 10, 2000 per pass gives stepX -2.0 and depthX
                            // 10.
                            if (currentXValue > endValueX)
                            {
                                stepX *= -1.0;
                            }
                            depthX = Math.Abs(endValueX - currentXValue);
                        }
                        else if (Math.Abs(endValueX - currentXValue) > 2)
                        {
                            // No step given and the X target lies more than 2 away from the
                            // current value: the error is recorded and stepX stays 0, so no passes
                            // run.
                            var lst2 = res.Exceptions;
                            var ex = new InterpreterException(Resources.InterpreterExceptionsUnexpectedParameterValue, null);
                            ISIS.ISOAnalyzer.Global.AddCallStackInformation(ex, FunctionCodeElement);
                            lst2.Add(ex);
                        }
                    }
                    else
                    {
                        // No X axis register found in the default channel: an error is recorded
                        // and X stays at zero step.
                        var lst2 = res.Exceptions;
                        var ex = new InterpreterException(Resources.InterpreterExceptionIncorrectDeclarationOfLongitudinalAxis, null);
                        ISIS.ISOAnalyzer.Global.AddCallStackInformation(ex, FunctionCodeElement);
                        lst2.Add(ex);
                    }
                }

                if (ISIS.ISOAnalyzer.Global.IsMemberDefined(EndValueZAxis))
                {
                    // Unlike X, the Z end value is used as given, with no unit factor.
                    var endValueZ = GetFunctionParameterValue<double>(EndValueZAxis, _InterpretationData, res) / 1.0;
                    var axisRegister = ISIS.ISOAnalyzer.Global.FindAxisRegister(_InterpretationData, _InterpretationData.DefaultChannel, EnumAxisDirection.Z);
                    if (axisRegister != null)
                    {
                        currentZValue = axisRegister.AxisValue.Value.GetValueOrDefault();
                        if (ISIS.ISOAnalyzer.Global.IsMemberDefined(MovingDistanceZAxis))
                        {
                            // Same sign rule as X; e.g. current 0, end -3, 500 per peck gives
                            // stepZ -0.5 and depthZ 3.
                            stepZ = Math.Abs(GetFunctionParameterValue<int>(MovingDistanceZAxis, _InterpretationData, res)) / unitDivider;
                            if (currentZValue > endValueZ)
                            {
                                stepZ *= -1.0;
                            }
                            depthZ = Math.Abs(endValueZ - currentZValue);
                        }
                        else if (Math.Abs(endValueZ - currentZValue) > 2)
                        {
                            var lst2 = res.Exceptions;
                            var ex = new InterpreterException(Resources.InterpreterExceptionsUnexpectedParameterValue, null);
                            ISIS.ISOAnalyzer.Global.AddCallStackInformation(ex, FunctionCodeElement);
                            lst2.Add(ex);
                        }
                    }
                    else
                    {
                        var lst2 = res.Exceptions;
                        var ex = new InterpreterException(Resources.InterpreterExceptionIncorrectDeclarationOfLongitudinalAxis, null);
                        ISIS.ISOAnalyzer.Global.AddCallStackInformation(ex, FunctionCodeElement);
                        lst2.Add(ex);
                    }
                }
                else
                {
                    var lst2 = res.Exceptions;
                    // Cutting mode needs a Z end value; without it depthZ and stepZ stay 0, the
                    // error is recorded, and processing still continues.
                    var ex = new InterpreterException(Resources.ISOAnalyzerDiameterGrooveCycleEndValueZAxisMissing, null);
                    ISIS.ISOAnalyzer.Global.AddCallStackInformation(ex, FunctionCodeElement);
                    lst2.Add(ex);
                }

                if (ISIS.ISOAnalyzer.Global.IsMemberDefined(Feed))
                {
                    // The block's feed applies only to the feed moves generated below; the
                    // channel's CurrentFeed is not written here.
                    feed = GetFunctionParameterValue<double>(Feed, _InterpretationData, res);
                }

                var iterationCount = 0;
                var lastIterationDepth = 0.0;

                if (Math.Abs(stepX) > 0.0)
                {
                    // Number of full step-overs on the other axis, truncated, plus the starting
                    // pass; e.g. depth 7.0 with step 2.0 gives 4 passes and lastIterationDepth 1.0,
                    // signed like stepX. With no step the count stays 0 and no pass is run.
                    iterationCount = (int)(depthX / Math.Abs(stepX));
                    // Math.Sign keeps the remainder on the same side as the steps, so the final
                    // step-over below moves the same way.
                    lastIterationDepth = Math.Sign(stepX) * (depthX - iterationCount * Math.Abs(stepX));
                    iterationCount += 1;
                }

                // Signed like stepZ so that the -2 * retractValue rapid in MachinePass always
                // backs away against the feed direction; stepZ of 0 makes the retract 0.
                var retractValue = Math.Sign(stepZ) * currentChannel.CycleReturnValue;
                var wasIncremental = currentChannel.IsIncremental;
                // Every generated move gives relative distances, so incremental mode must be on
                // while they are interpreted; the previous mode is restored after the passes.
                currentChannel.IsIncremental = true;
                // Counts down so the step-over after a pass is skipped when iterationCount reaches
                // 1; with depth 7 and step 2 this gives 4 passes joined by 3 step-overs of 2.0.
                for (; iterationCount >= 1; iterationCount -= 1)
                {
                    MachinePass(_InterpretationData, depthZ, stepZ, feed, res, retractValue);

                    if (iterationCount > 1)
                    {
                        var moveFunction = new RapidMoveFunction();
                        moveFunction.FunctionCodeElement = FunctionCodeElement;
                        // The step-over amount stepX is passed under
                        // MoveFunctionBase.ZAxisParameterName, while the pecks inside MachinePass
                        // use W.
                        moveFunction.ParameterValues[MoveFunctionBase.ZAxisParameterName] = MoveFunctionBase.CreateNewFunctionParameterValue(MoveFunctionBase.ZAxisParameterName, stepX, null);

                        foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);
                    }
                }

                // Covers the leftover depth that is smaller than one step: one more step-over of
                // that size, then a full pass; in the 7-by-2 example this is a move of 1.0 and a
                // fifth pass.
                if (Math.Abs(lastIterationDepth) > 0.0)
                {
                    var moveFunction = new RapidMoveFunction();
                    moveFunction.FunctionCodeElement = FunctionCodeElement;
                    moveFunction.ParameterValues[MoveFunctionBase.ZAxisParameterName] = MoveFunctionBase.CreateNewFunctionParameterValue(MoveFunctionBase.ZAxisParameterName, lastIterationDepth, null);

                    foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);

                    MachinePass(_InterpretationData, depthZ, stepZ, feed, res, retractValue);
                }

                // Restores the mode the channel had before the cycle, so later blocks keep their
                // own absolute or incremental setting.
                currentChannel.IsIncremental = wasIncremental;
            }
            else if (ISIS.ISOAnalyzer.Global.IsMemberDefined(DisengagementValue))
            {
                // Only stores the value; no moves are generated and StartPosition equals
                // EndPosition for this block.
                currentChannel.CycleReturnValue = GetFunctionParameterValue<double>(DisengagementValue, _InterpretationData, res);
            }
            else
            {
                // Neither end values nor DisengagementValue: nothing to do, so an error is
                // recorded on the result.
                var lst2 = res.Exceptions;
                var ex = new InterpreterException(Resources.ISOAnalyzerDiameterGrooveCycleParametersMissing, null);
                ISIS.ISOAnalyzer.Global.AddCallStackInformation(ex, FunctionCodeElement);
                lst2.Add(ex);
            }

            // Read after all nested moves have been interpreted against the same data, so it
            // reflects where the generated moves ended.
            res.EndPosition = _InterpretationData.CurrentPosition;
            return lst;
        }

        /// <summary>
        /// Cuts one pass of the given depth as feed pecks along W, each followed by a rapid
        /// retract, then returns W to where the pass began, wrapped in the optional Z-parameter
        /// offset. All W values are doubled. z holds the retract still to be made up by the next
        /// peck.
        /// </summary>
        private void MachinePass(InterpretationDataGeneral _InterpretationData, double depth, double step, double feed,
            InterpreterResult res, double retractValue)
        {
            // Number of full pecks, truncated; the remainder keeps the sign of step.
            var iterationCountForG = (int) (depth / Math.Abs(step));
            var lastIterationDepthForG = Math.Sign(step) * (depth - iterationCountForG * Math.Abs(step));
            var z = 0.0;
            for (; iterationCountForG > 0; iterationCountForG -= 1)
            {
                var moveFunction = new NormalLinearMove();
                moveFunction.FunctionCodeElement = FunctionCodeElement;
                moveFunction.FeedValue = MoveFunctionBase.CreateNewFunctionParameterValue(Resources.ISOAnalyzerDiameterGrooveCycleFeedName, feed, null);
                // The first peck is 2*step; later pecks add the previous retract back. E.g. step
                // 0.5, retract 0.1, depth 1.2 gives W 1.0, -0.2, 1.2, -0.2, then remainder 0.6,
                // netting 2.4 = 2*depth.
                moveFunction.ParameterValues["W"] = MoveFunctionBase.CreateNewFunctionParameterValue("W", (step + z) * 2, null);

                foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);

                var moveFunction2 = new RapidMoveFunction();
                moveFunction2.FunctionCodeElement = FunctionCodeElement;
                // Rapid back-off of twice retractValue, opposite to the peck direction because
                // both share the sign of step.
                moveFunction2.ParameterValues["W"] = MoveFunctionBase.CreateNewFunctionParameterValue("W", -2.0 * retractValue, null);

                foreach (var item in moveFunction2.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);

                // Remembers the retract so the next peck, or the return move below, accounts for
                // it.
                z = retractValue;
            }

            if (Math.Abs(lastIterationDepthForG) > 0)
            {
                var moveFunction = new NormalLinearMove();
                moveFunction.FunctionCodeElement = FunctionCodeElement;
                moveFunction.FeedValue = MoveFunctionBase.CreateNewFunctionParameterValue(Resources.ISOAnalyzerDiameterGrooveCycleFeedName, feed, null);
                // Remainder peck also makes up the last retract, if any full peck preceded it;
                // z is zero when there were no full pecks.
                moveFunction.ParameterValues["W"] = MoveFunctionBase.CreateNewFunctionParameterValue("W", (lastIterationDepthForG + z) * 2, null);
                // The remainder peck already absorbed the retract, so the return below must not
                // subtract it again.
                z = 0.0;

                foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);
            }

            // Read from this block's parameter, not from the channel's CycleReturnValue.
            var unmachiningOfFullyMachinedPart = 0.0;
            if (ISIS.ISOAnalyzer.Global.IsMemberDefined(DisengagementValue))
            {
                unmachiningOfFullyMachinedPart = GetFunctionParameterValue<double>(DisengagementValue, _InterpretationData, res);
            }

            // When non-zero, the tool is offset before the return move and the offset is undone
            // after it, so the return travels clear of the cut.
            if (Math.Abs(unmachiningOfFullyMachinedPart) > 0)
            {
                var moveFunction = new RapidMoveFunction();
                moveFunction.FunctionCodeElement = FunctionCodeElement;
                moveFunction.ParameterValues[MoveFunctionBase.ZAxisParameterName] = MoveFunctionBase.CreateNewFunctionParameterValue(MoveFunctionBase.ZAxisParameterName, unmachiningOfFullyMachinedPart, null);

                foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);
            }

            // A zero depth, as when Z had no step parameter, skips the return move.
            if (depth > 0.0)
            {
                var moveFunction = new RapidMoveFunction();
                moveFunction.FunctionCodeElement = FunctionCodeElement;
                // Returns along W by the whole pass depth, doubled like the pecks and opposite to
                // the sign of step, less the last retract when the pass ended on one (z), bringing
                // W back to where the pass began.
                moveFunction.ParameterValues["W"] = MoveFunctionBase.CreateNewFunctionParameterValue("W", (-Math.Sign(step) * depth + z) * 2, null);

                foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);
            }

            // Reverses the earlier offset so the next pass or step-over starts from the same
            // Z-parameter position.
            if (Math.Abs(unmachiningOfFullyMachinedPart) > 0)
            {
                var moveFunction = new RapidMoveFunction();
                moveFunction.FunctionCodeElement = FunctionCodeElement;
                moveFunction.ParameterValues[MoveFunctionBase.ZAxisParameterName] = MoveFunctionBase.CreateNewFunctionParameterValue(MoveFunctionBase.ZAxisParameterName, -unmachiningOfFullyMachinedPart, null);

                foreach (var item in moveFunction.Interprete(_InterpretationData).SelectMany(x => x.ActionBlocks)) res.ActionBlocks.Add(item);
            }
        }
        #endregion

        /// <summary>
        /// Each block gets its own instance, so parameter values and InversingFactor are not shared
        /// between blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var function = new DiameterGrooveCycle();
            function.Initialize(_FunctionCodeElement);
            return function;
        }
    }
}
