/*
 * Interprets a command that exchanges the Z axes between the two channels of a two-channel machine
 * and records that exchange as an axis-switch action. Interprete first reads an optional channel
 * parameter. When there are exactly two channels and both Z axes are found, it swaps the absolute
 * positions of the part-zero and part-one Z registers. Depending on `_first` and the active part,
 * it then moves the axis objects between channels, writes a corrected value through
 * SetAxisPositionWithStrictConditions, runs an OriginShiftingG56 and a ToolSetFunction against the
 * same interpretation data, and keeps the tool's blocks. It ends by appending a Get switch action
 * and calling UpdateSwitchingAxes. `_first` also decides the synchronization constraint.
 */
namespace Obnotec.TISIS.ISOAnalyzer.Functions.SwitchingAxes
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using Obnotec.TISIS.ISOAnalyzer.Resources;

    /// <summary>
    /// Activates the switching of the Z axes.
    /// </summary>
    public partial class ActivateSwitchingAxesZ : SimpleFunction
    {
        // ReSharper disable once ArrangeAccessorOwnerBody
        /// <summary>
        /// Gets or sets the channel number.
        /// </summary>
        /// <value>
        /// The channel number.
        /// </value>
        [FunctionParameter(Name = nameof(IsoAnalyzerFunctionsLocalization.ISOAnalyzerSwitchingZAxesChannelParameter))]
        public FunctionParameter<int> ChannelNumber { get; set; }

        /// <summary>
        /// Holds the result of comparing Activate with zero. It picks between the two swap branches
        /// in Interprete and between Before and After in SynchronizationConstraint.
        /// </summary>
        private bool _first;

        /// <summary>
        /// Initializes a new instance of the <see cref="ActivateSwitchingAxesZ"/> class.
        /// </summary>
        public ActivateSwitchingAxesZ()
        {
            // `_first` is computed right after this assignment, so SynchronizationConstraint
            // already has a value before Interprete is ever called.
            this.ChannelNumber = new FunctionParameter<int>(IsoAnalyzerFunctionsLocalization.ISOAnalyzerChannelParameter);

            // ReSharper disable once ArrangeRedundantParentheses
            this._first = Activate == 0;
        }

        /// <summary>
        /// Interprets the specified information.
        /// </summary>
        /// <param name="_InterpretationData">The interpretation data.</param>
        /// <returns>
        /// The <see cref="InterpreterResult" /> describing the interpreting progresses.
        /// </returns>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Only one result is added to this list, so the returned sequence always holds exactly
            // one InterpreterResult.
            List<InterpreterResult> frameExecutedList = new List<InterpreterResult>();
            InterpreterResult frameResult = new InterpreterResult();

            frameResult.SetCurrentFunction(this);
            // Snapshot taken before any register swap. The call near the end records the positions
            // after it, so the result carries both states.
            frameResult.SetCurrentAxisPositions(_InterpretationData.GetForInterpreterResultCloned());

            #region Update Parameters

            // The parameter is optional. When it is not used, `_first` keeps the value set in the
            // constructor.
            if (this.ChannelNumber.IsUsed)
            {
                int channelNumber = GetFunctionParameterValue(this.ChannelNumber, _InterpretationData, frameResult);
                // Only channel zero is accepted, and it re-evaluates `_first` with the same rule
                // as the constructor. Any other value, such as 2, adds an invalid-parameter
                // exception to the result, but interpretation goes on and the swap below still
                // runs.
                if (channelNumber == Others.Zero)
                {
                    // ReSharper disable once ArrangeRedundantParentheses
                    this._first = Activate == Others.Zero;
                }
                else
                {
                    var parameters = new List<object>
                    {
                        new ProvidedParameter(IsoAnalyzerFunctionsLocalization.ISOAnalyzerChannelParameter, channelNumber.ToString())
                    };

                    // The exception is collected in the frame result rather than thrown, carrying
                    // the rejected channel value as a provided parameter.
                    var additionalParamsForException = new InterpreterException(IsoAnalyzerFunctionsLocalization.ISOAnalyzerInvalidParameterTitle, parameters.ToArray());
                    additionalParamsForException.SetCurrentProgram(this.CurrentProgram);
                    frameResult.Exceptions.Add(additionalParamsForException);
                }
            }

            #endregion Update Parameters

            // The exchange needs exactly two channels. With any other count, only the switch
            // action at the end is produced.
            if (_InterpretationData.GetCurrent().ChannelCount == Others.NumberTwo)
            {
                InterpretationDataChannel channelZero = _InterpretationData.GetCurrent().GetChannelByIndex(Others.Zero);
                InterpretationDataChannel channelOne = _InterpretationData.GetCurrent().GetChannelByIndex(Others.NumberOne);

                // Takes the Z center axis from channel zero and the Z bottom axis from channel
                // one. If either lookup returns null, no position, axis or tool is changed.
                Tuple<int, Axis> axisZero = channelZero.GetAxisByChannelIndex(AxisLatheMachiningCenter.Zcenter);
                Tuple<int, Axis> axisOne = channelOne.GetAxisByChannelIndex(AxisLatheMachiningCenter.Zbottom);

                if (axisZero != null && axisOne != null)
                {
                    // Registers are looked up by part number 0 and 1 in the Z direction. Their
                    // positions are swapped whenever both axes were found, whatever `_first` or
                    // the active part are.
                    AxisRegister frontAxis = _InterpretationData.GetAxisRegisterByPartNumberAndDirection(Others.Zero, EnumAxisDirection.Z);
                    AxisRegister backAxis = _InterpretationData.GetAxisRegisterByPartNumberAndDirection(Others.NumberOne, EnumAxisDirection.Z);
                    // Three-step swap through a temporary: front 10.0 and back 25.0 become front
                    // 25.0 and back 10.0.
                    double frontPosition = frontAxis.AbsolutPosition;
                    frontAxis.AbsolutPosition = backAxis.AbsolutPosition;
                    backAxis.AbsolutPosition = frontPosition;

                    // With `_first` set, the axis objects move only while part one is active. With
                    // `_first` set and part zero active, only the register positions above are
                    // exchanged.
                    if (_first && _InterpretationData.ActivePart == Others.NumberOne)
                    {
                        // Removing Z from both channels before adding leaves each channel with one
                        // Z axis. The axis found in channel one now belongs to channel zero, and
                        // the reverse.
                        channelZero.RemoveAxis(EnumAxisDirection.Z);
                        channelOne.RemoveAxis(EnumAxisDirection.Z);
                        channelZero.AddAxis(axisOne.Item2);
                        channelOne.AddAxis(axisZero.Item2);

                        // The tool number is read from slot zero and truncated to int. It then
                        // selects the slot of that tool's parameter: LP1 plus (toolZero minus T1)
                        // times Q_32.
                        int toolZero = (int)_InterpretationData.GetActiveToolNumberAndParameterFromPartProgram(Others.Zero, 0.0, false, false);
                        double parameterZero = _InterpretationData.GetActiveToolNumberAndParameterFromPartProgram(IsoAnalyzerResourceSelectionLocalization.LP1 + ((toolZero - IsoAnalyzerResourceSelectionLocalization.T1) * IsoAnalyzerResourceSelectionLocalization.Q_32), 0.0, false, false);

                        // Writes to LP1 for part zero the tool parameter plus the front register's
                        // origin shift minus the back register's origin shift.
                        _InterpretationData.SetAxisPositionWithStrictConditions(new StrictAxisPositionWithStrictConditions(IsoAnalyzerResourceSelectionLocalization.LP1, Others.Zero, parameterZero + frontAxis.OriginShifting - backAxis.OriginShifting), false);

                        // The G56 origin shift is interpreted only after LP1 has been written, so
                        // it runs on the updated data. Its return value is not used.
                        OriginShiftingG56 origin = new OriginShiftingG56();
                        origin.SetCurrentProgram(this.CurrentProgram);
                        origin.InterpretingCall(_InterpretationData);

                        ToolSetFunction tool = new ToolSetFunction();
                        tool.SetCurrentProgram(this.CurrentProgram);
                        // Uses channel one's active tool number and parameter, read after the axes
                        // moved. The resulting blocks are copied into this frame ahead of the
                        // switch action block.
                        tool.SetToolValue(new CodeElement(IsoAnalyzerResourceCustomStaticFunctionsLocalization.G1480, channelOne.GetActiveTool().ToolNumber, null));
                        tool.SetFunctionParameter(new CodeElement(IsoAnalyzerResourceSelectionLocalization.R9000, channelOne.GetActiveTool().ToolParameter, null));
                        foreach (ActionBlock actionBlock in tool.InterpretingCall(_InterpretationData).SelectMany(cc => cc.Blocks))
                        {
                            frameResult.Blocks.Add(actionBlock);
                        }
                    }
                    else if (!_first)
                    {
                        // When `_first` is not set, the axes move whatever part is active. The
                        // LP1, origin and tool update that follows runs only for part zero.
                        channelZero.RemoveAxis(EnumAxisDirection.Z);
                        channelOne.RemoveAxis(EnumAxisDirection.Z);
                        channelZero.AddAxis(axisOne.Item2);
                        channelOne.AddAxis(axisZero.Item2);

                        if (_InterpretationData.ActivePart == Others.NumberZero)
                        {
                            int toolZero = (int)_InterpretationData.GetActiveToolNumberAndParameterFromPartProgram(Others.Zero, 0.0, false, false);
                            double parameterZero = _InterpretationData.GetActiveToolNumberAndParameterFromPartProgram(IsoAnalyzerResourceSelectionLocalization.LP1 + ((toolZero - IsoAnalyzerResourceSelectionLocalization.T1) * IsoAnalyzerResourceSelectionLocalization.Q_32), 0.0, false, false);

                            _InterpretationData.SetAxisPositionWithStrictConditions(new StrictAxisPositionWithStrictConditions(IsoAnalyzerResourceSelectionLocalization.LP1, Others.Zero, parameterZero + frontAxis.OriginShifting - backAxis.OriginShifting), false);

                            OriginShiftingG56 origin = new OriginShiftingG56();
                            origin.SetCurrentProgram(this.CurrentProgram);
                            origin.InterpretingCall(_InterpretationData);

                            ToolSetFunction tool = new ToolSetFunction();
                            tool.SetCurrentProgram(this.CurrentProgram);
                            tool.SetToolValue(new CodeElement(IsoAnalyzerResourceCustomStaticFunctionsLocalization.G1480, channelOne.GetActiveTool().ToolNumber, null));
                            tool.SetFunctionParameter(new CodeElement(IsoAnalyzerResourceSelectionLocalization.R9000, channelOne.GetActiveTool().ToolParameter, null));
                            foreach (ActionBlock actionBlock in tool.InterpretingCall(_InterpretationData).SelectMany(cc => cc.Blocks))
                            {
                                frameResult.Blocks.Add(actionBlock);
                            }
                        }
                    }
                }
            }

            // Appended on every call, even when nothing was swapped or an invalid channel was
            // reported. It marks a Get switch for the current active part.
            AxisSwitchAction switchingAction = new AxisSwitchAction();
            switchingAction.SetSwitchingNumber(1.0);
            switchingAction.SetCurrentProgram(this);
            switchingAction.SetActivePart(_InterpretationData.ActivePart);
            switchingAction.SetUpdateKinematic(IsoAnalyzerResourceSelectionLocalization.IX_32);
            switchingAction.SetSwitchAction(AxisSwitchAction.EnumSwitchAction.Get);
            IList<ActionBlock> frameActions = frameResult.Blocks;
            var actionBlockGetSwitchingAction = new ActionBlock();
            var switchActionList = new List<MachineAction>();
            switchActionList.Add(switchingAction);
            actionBlockGetSwitchingAction.AddActions(switchActionList);
            frameActions.Add(actionBlockGetSwitchingAction);
            // Called only after the block list is complete, so the interpretation data learns of
            // the switch after this frame's own updates.
            _InterpretationData.UpdateSwitchingAxes(switchingAction);

            frameResult.SetAxisPositions(_InterpretationData.GetForInterpreterResultCloned());
            frameExecutedList.Add(frameResult);
            return frameExecutedList;
        }

        /// <summary>
        /// Creates a new instance for a given interpretable function.
        /// </summary>
        /// <param name="_FunctionCodeElement">The function code element to create an instance for.</param>
        /// <returns>
        /// The newly created instance.
        /// </returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // Each code element gets a fresh instance, so `_first` is recomputed from Activate
            // when the instance is created.
            ActivateSwitchingAxesZ frameFunction = new ActivateSwitchingAxesZ();
            frameFunction.SetCodeElement(_FunctionCodeElement);
            return frameFunction;
        }

        /// <summary>
        /// Gets the synchronization constraint.
        /// </summary>
        /// <value>
        /// The synchronization constraint.
        /// </value>
        public override EnumSynchronizationConstraint SynchronizationConstraint
        {
            // A set `_first` yields Before, otherwise After. The channel parameter can change this
            // during Interprete.
            get { return this._first ? EnumSynchronizationConstraint.Before : EnumSynchronizationConstraint.After; }
        }
    }
}
