/*
 * Interprets a threading linear move for the active channel and turns it into a single
 * LinearMovement. Interprete first runs the shared linear-move processing and stops if that
 * reported errors. Otherwise it builds the movement with threading and per-revolution feed
 * settings, ensures a spindle is set, creates one axis segment per computed axis value and
 * zero-length segments for the other channel axes. The movement goes either into the pending
 * C-axis interpolation result or into a new action block. The channel's feed mode is switched to
 * mm per revolution only while the feed is initialized, and it is restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;

using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear
{
    [Function(Name = "ISOAnalyzerThreadingLinearMoveName")]
    public partial class ThreadingLinearMovePto : LinearMoveFunction
    {
        public ThreadingLinearMovePto()
        {
        }

        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets its own instance, so parsed parameters from one block never
            // leak into another.
            ThreadingLinearMovePto result = new ThreadingLinearMovePto();
            result.SetLexicalElements(_FunctionCodeElement);
            return result;
        }

        /// <summary>
        /// Always returns a list with exactly one InterpreterResult; errors are reported through
        /// its Exceptions rather than thrown.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel data for the active channel index; if no entry matches,
            // FirstOrDefault yields a default pair and intData is null.
            InterpretationDataChannel intData = _InterpretationData.InterpretationChannels.FirstOrDefault(x => x.Key == _InterpretationData.ActualChannelIndex).Value;

            InterpreterResult result = new InterpreterResult();
            List<InterpreterResult> list = new List<InterpreterResult>();

            result.Function = this;
            // ProcessLinearMove fills the computed axis values consumed by the segment loop below,
            // so it must run before any movement is built.
            ProcessLinearMove(_InterpretationData, result);

            // Errors from the shared processing end interpretation here: the result carries the
            // current action block but no movement or continuation state.
            if (result.Exceptions.Count > 0)
            {
                result.ActionBlock = _InterpretationData.ActualActionBlock;
                list.Add(result);
                return list;
            }

            if (SynchronizedAxes.IsSet)
            {
                IEnumerable<InterpreterResult> syncAxYesResults = base.ProcessSynchronizedAxes(_InterpretationData, result);
            }

            result.StartActionBlock = _InterpretationData.ActualActionBlock;

            if (_InterpretationData.ActualMachineChannel.IsActive)
            {
                // The C-axis result collects several movements; initial positions are recorded
                // only while it is still empty, i.e. for the first movement after interpolation
                // was switched on.
                if (intData.IsCAxisInterpolationActive && intData.CAxisMovementResult != null)
                {
                    if (intData.CAxisMovementResult.Movements.Count == 0)
                    {
                        foreach (var oAxis in intData.AxisDirectionDictionary)
                        {
                            AxisRegister axRg = _InterpretationData.GetAxisRegister(_InterpretationData.ActualChannelIndex, oAxis.Value.Item2.Acronym);
                            Dictionary<Axis, AxisCoordinateValue> startPositions = intData.CAxisMovementResult.InitialPositions;
                            Axis ax = axRg.Axis;
                            AxisCoordinateValue startValue = new AxisCoordinateValue();
                            startValue.Value = axRg.MachineStatusValue.Value;
                            startValue.Unit = axRg.MachineStatusValue.Unit;
                            // Dictionary.Add throws if the axis is already a key, so each axis
                            // must appear only once in AxisDirectionDictionary.
                            startPositions.Add(ax, startValue);
                        }
                    }
                }
                else if (intData.IsCAxisInterpolationActive)
                {
                    // If C-axis interpolation is active but has no result, an
                    // error is logged but interpretation continues. The movement is still built in
                    // that case.
                    var exGImt = result.Exceptions;
                    var exImt = new InterpreterException(GlobalConstants.errRotationSpindlesErr1, null);
                    exImt.CodeElement = CodeElement;
                    exGImt.Add(exImt);
                }

                LinearMovement movement = new LinearMovement();
                movement.Function = this;
                // A movement counts as synchronized whenever any synchronization mark is pending,
                // regardless of which axes it moves.
                movement.IsSynchronized = _InterpretationData.SynchronizationMarks.Count > 0;
                movement.ToolCompensation = EnumToolCompensation.No;
                movement.IsFeedModeRevolutionLinked = true;
                movement.XAxisExecutionPrecedence = intData.XAxisExecutionPrecedence;
                movement.ActualTool = intData.ActualTool;
                movement.SpindleData.Spindle = intData.ActualSpindle;
                if (intData.ActualSpindle != null && _InterpretationData.SpindleInterpretationData.ContainsKey(intData.ActualSpindle))
                {
                    movement.SpindleData.Speed = _InterpretationData.SpindleInterpretationData[intData.ActualSpindle].CurrentSpindleSpeed;
                }
                // MovementIndex is a program-wide counter; the movement takes the current value
                // and the counter advances, so indices stay unique and ordered.
                movement.Index = _InterpretationData.MovementIndex;
                _InterpretationData.MovementIndex += 1;
                movement.InterpolationPlane = intData.ActualPlane;

                // These flags are left set after the call and are not reset when the function
                // returns.
                intData.IsThreadingActive = true;
                intData.IsFeedOverrideLocked = true;

                InitializeMovement(_InterpretationData, movement, result);

                // The previous feed mode is saved so it can be restored on both the no-spindle
                // exit and the normal end; InitializeFeed reads ActualFeedType, which must already
                // be per revolution.
                EnumFeedMode previousFeedMode = intData.ActualFeedType;
                intData.ActualFeedType = EnumFeedMode.FeedModeMmPerRevolution;

                InitializeFeed(movement, _InterpretationData, result);

                // Spindle data is set again after feed initialization because the spindle may have
                // been null earlier; with no spindle, the channel's active spindle is looked up
                // and stored as the channel's current spindle.
                if (intData.ActualSpindle != null)
                {
                    movement.SpindleData.Spindle = intData.ActualSpindle;
                    if (_InterpretationData.SpindleInterpretationData.ContainsKey(intData.ActualSpindle))
                    {
                        movement.SpindleData.Speed = _InterpretationData.SpindleInterpretationData[intData.ActualSpindle].CurrentSpindleSpeed;
                    }
                }
                else
                {
                    intData.ActualSpindle = GetActiveSpindle(_InterpretationData, _InterpretationData.ActualMachineChannel);

                    if (intData.ActualSpindle == null)
                    {
                        var exGImt = result.Exceptions;
                        var exImt = new InterpreterException(GlobalConstants.errNoActiveSpindleErr1, null);
                        exImt.CodeElement = CodeElement;
                        exGImt.Add(exImt);
                        intData.ActualFeedType = previousFeedMode;

                        result.ActionBlock = _InterpretationData.ActualActionBlock;
                        list.Add(result);
                        return list;
                    }

                    movement.SpindleData.Spindle = intData.ActualSpindle;
                    // Here the spindle register is indexed directly, so an active spindle missing
                    // from SpindleInterpretationData would throw.
                    movement.SpindleData.Speed = _InterpretationData.SpindleInterpretationData[intData.ActualSpindle].CurrentSpindleSpeed;
                }

                // The register is matched by spindle name rather than by reference; a spindle
                // still waiting for a speed only produces an error, and the movement is still
                // built.
                SpindleRegister firstSpindle = _InterpretationData.SpindleInterpretationData.FirstOrDefault(x => x.Key.Name == intData.ActualSpindle.Name).Value;

                if (_InterpretationData.SpindlesWithoutSpeed.Contains(firstSpindle))
                {
                    var exGImt = result.Exceptions;
                    var exImt = new InterpreterException(GlobalConstants.errNotSettingSpindleSpeedYetErr1, null);
                    exImt.CodeElement = CodeElement;
                    exGImt.Add(exImt);
                }

                movement.IsThreading = true;

                foreach (var fParam in m_ComputedAxisValues)
                {
                    AxisSegment axSegment = new AxisSegment();
                    axSegment.Movement = movement;
                    axSegment.Parameter = fParam.Value;
                    // By default an axis uses polar distance only when polar interpolation is
                    // active; the X/Y/Z keys with the SR suffix force polar distance.
                    bool calc = intData.IsPolarInterpolationActive;
                    string axisLetter;

                    if (fParam.Key == GlobalConstants.addressX + "SR") // StraightLineDialPlaneXAxis
                    {
                        axisLetter = GlobalConstants.addressX;
                        calc = true;
                    }
                    else if (fParam.Key == GlobalConstants.addressY + "SR") // StraightLineDialPlaneYAxis
                    {
                        axisLetter = GlobalConstants.addressY;
                        calc = true;
                    }
                    else if (fParam.Key == GlobalConstants.addressZ + "SR") // StraightLineDialPlaneZAxis
                    {
                        axisLetter = GlobalConstants.addressZ;
                        calc = true;
                    }
                    else
                    {
                        axisLetter = fParam.Key;
                    }

                    Tuple<int, Axis> axis = intData.GetAxisByLetter(axisLetter);

                    if (axis != null)
                    {
                        Axis ax = axis.Item2;

                        axSegment.Axis = ax;

                        // Both primary and secondary X axes are treated as diameter axes: without
                        // radius programming the value is halved, e.g. X40 becomes a radius move
                        // of 20.
                        if (intData.XAxes.Contains(ax) || intData.SecondXAxes.Contains(ax))
                        {
                            if (!intData.IsRadiusProgramming)
                            {
                                FunctionParameter<double> xParam = fParam.Value;
                                xParam.Value = xParam.Value * 0.5;
                            }
                        }

                        AxisRegister axRg = _InterpretationData.GetAxisRegister(_InterpretationData.ActualChannelIndex, ax.Acronym);

                        // Start and end positions are cloned from the register around the distance
                        // update, so the segment keeps both snapshots while the register moves on.
                        axSegment.StartPosition = (AxisCoordinateValue)axRg.MachineStatusValue.Clone();

                        if (!calc)
                        {
                            // Micrometer axes are converted before updating the register, e.g. 500
                            // becomes 0.5.
                            if (ax.IsInMicrometers)
                            {
                                axRg.SetDistanceToGo(fParam.Value.Value / 1000.0, intData);
                            }
                            else
                            {
                                axRg.SetDistanceToGo(fParam.Value.Value, intData);
                            }
                        }
                        else
                        {
                            if (ax.IsInMicrometers)
                            {
                                axRg.SetPolarDistanceToGo(fParam.Value.Value / 1000.0, intData);
                            }
                            else
                            {
                                axRg.SetPolarDistanceToGo(fParam.Value.Value, intData);
                            }
                        }

                        axSegment.EndPosition = (AxisCoordinateValue)axRg.MachineStatusValue.Clone();
                        movement.AxisSegments.Add(axSegment);
                    }
                    else
                    {
                        // An unknown axis letter only adds an error with the parameter name; the
                        // remaining axes are still processed.
                        var exGImt = result.Exceptions;
                        var exImt = new InterpreterException(GlobalConstants.errAxisNotFoundErr1, null);
                        exImt.AdditionalInformation = fParam.Value.Name;
                        exGImt.Add(exImt);
                    }
                }

                foreach (var oAxis in intData.AxisDirectionDictionary)
                {
                    AxisRegister axRg = _InterpretationData.GetAxisRegister(_InterpretationData.ActualChannelIndex, oAxis.Value.Item2.Acronym);

                    // Every channel axis without a segment gets a zero-length segment at its
                    // current position, so the movement describes the state of all channel axes.
                    if (movement.AxisSegments.FirstOrDefault(x => ReferenceEquals(x.Axis, oAxis.Value.Item2)) == null)
                    {
                        AxisSegment axSegment = new AxisSegment();
                        axSegment.Movement = movement;
                        axSegment.Axis = axRg.Axis;
                        axSegment.StartValue = axRg.MachineStatusValue.Value;
                        axSegment.EndValue = axRg.MachineStatusValue.Value;
                        axSegment.StartPosition.Value = axRg.MachineStatusValue.Value;
                        axSegment.StartPosition.Unit = axRg.MachineStatusValue.Unit;
                        axSegment.EndPosition.Value = axRg.MachineStatusValue.Value;
                        axSegment.EndPosition.Unit = axRg.MachineStatusValue.Unit;
                        movement.UnmovedAxisSegments.Add(axSegment);
                    }

                    // UsedAxes gathers each channel axis once, whether or not it moved.
                    if (!_InterpretationData.UsedAxes.Contains(oAxis.Value.Item2))
                    {
                        _InterpretationData.UsedAxes.Add(oAxis.Value.Item2);
                    }
                }

                // Under active C-axis interpolation with a result, the movement is deferred to
                // that result and no action block is created here.
                if (intData.IsCAxisInterpolationActive && intData.CAxisMovementResult != null)
                {
                    intData.CAxisMovementResult.Movements.Add(movement);
                }
                else
                {
                    ActionBlock ab = new ActionBlock(movement);
                    result.ActionBlocks.Add(ab);
                }

                // Marks this function as the one that continues path generation for the channel on
                // later blocks.
                intData.ContinuePathGenerationFunction = this;
                intData.ContinueInterpretation = true;
                intData.ActualFeedType = previousFeedMode;
            }
            else
            {
                // A threading move on an inactive channel produces only an error and no movement.
                var exGImt = result.Exceptions;
                var exImt = new InterpreterException(GlobalConstants.errThreadingLinearMoveErr1, null);
                exImt.CodeElement = CodeElement;
                exGImt.Add(exImt);
            }

            result.ActionBlock = _InterpretationData.ActualActionBlock;
            list.Add(result);

            return list;
        }

        /// <summary>
        /// A chamfer is present whenever the block contains the K address.
        /// </summary>
        public override Boolean IsChamferExist()
        {
            return ContainsAddress(GlobalConstants.addressK);
        }

        /// <summary>
        /// Empty override: no auxiliary parameters such as a chamfer feed are processed for this
        /// move.
        /// </summary>
        public override void ProcessAuxiliaryParameters(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result,
            Double _DefaultChamferFeed)
        {
        }

        public override void InitializeFeed(Movement _Movement, InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            var intData = _InterpretationData.InterpretationChannels.FirstOrDefault(x => x.Key == _InterpretationData.ActualChannelIndex).Value;

            // A programmed feed is modal: it is used for this movement and also stored as the
            // channel's current feed; without one, the last stored feed is reused.
            if (this.Feed.IsSet)
            {
                _Movement.Feed = this.GetFunctionParameterValue<double>(this.Feed, _InterpretationData, _Result);
                intData.ActualFeedValue = this.GetFunctionParameterValue<double>(this.Feed, _InterpretationData, _Result);
            }
            else
            {
                _Movement.Feed = intData.ActualFeedValue;
            }

            // The feed type passed here is the per-revolution mode that Interprete sets before
            // calling this method.
            _Movement.SetPlaneTransformationFeed(intData.ActualFeedType);
        }

        /// <summary>
        /// Cylindrical C-axis interpolation is not computed for this move; the call only adds an
        /// error to the result.
        /// </summary>
        public override void ComputeCAxisCylindricInterpolation(InterpretationDataGeneral _InterpretationData, InterpreterResult _Result)
        {
            var exGImt = _Result.Exceptions;
            var exImt = new InterpreterException(GlobalConstants.errThreadingGenericErr1, null);
            exImt.CodeElement = CodeElement;
            exGImt.Add(exImt);
        }
    }
}
