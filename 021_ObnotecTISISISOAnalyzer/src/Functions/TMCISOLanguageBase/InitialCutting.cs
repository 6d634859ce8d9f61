/*
 * Turns one G910 block into a chain of simpler functions and runs each one's Interprete, in order,
 * against the same interpretation data, gathering their actions into a single InterpreterResult.
 * The fixed sequence is: absolute mode, collet close and pause, optional maximal speed, then
 * either spindle rotation or constant surface speed, feed per rotation, tool set, rapid approach,
 * optional guide bush management, the cut, and an optional open-collet sequence that ends with an
 * origin-shift cancel and a pause. Values come from interpreter parameters and variables, with
 * defaults from EmbeddedDataReader; two of the function's own parameters can override the guide
 * bush state and the open-collet spindle speed. The only channel state it changes itself is
 * ConstantSurfaceSpeedParameter.IsModalResult, which is saved on entry and written back before
 * returning.
 */
#pragma warning disable 0168

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Singletons;
    using Obnotec.ISIS.ISOAnalyzer.Data;
    using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
    using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
    using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.AdjustGuidebushMachine;
    using Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles;
    using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.TMCC;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
    using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
    using StopSpindleFunction = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.StopSpindle;
    using StartSpindleClockwise = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedClockWise;
    using StartSpindleCounterClockwise = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWise;

    /// <summary>
    /// Initial cutting.
    /// </summary>
    [Function(HelpIdent = "G910", Name = "ISOAnalyzerG910_InitialCutting")]
    public partial class InitialCutting : SimpleFunction
    {
        /// <summary>
        /// Builds each optional parameter with a display name taken from a resource string, so a
        /// fresh instance has every parameter present but not defined until InitializeFromToken
        /// fills it from the block.
        /// </summary>
        public InitialCutting()
        {
            // The same resource string also names the MoveMode of the rapid and cutting moves and
            // the guide bush state passed to the management functions further down.
            this.AdjustableGuideBush = new FunctionParameter<int>(StringResources.ReadString(4852));
            this.StopSpindle = new FunctionParameter<int>(StringResources.ReadString(4855));
            this.StopOil = new FunctionParameter<int>(StringResources.ReadString(2876));
            this.OpenColletSpindleSpeed = new FunctionParameter<int>(StringResources.ReadString(9000));
            this.DiameterForPartialCutting = new FunctionParameter<double>(StringResources.ReadString(2879));
            // Read once per instance; it multiplies the Z approach target and the parameter term
            // of the expected collet position, so its sign sets the Z direction used by both.
            this.InversingFactor = EmbeddedDataReader.ReadInt32(106508);
        }

        /// <summary>
        /// Sign multiplier applied to Z-related values in Interprete, for example -(2 + 0.5) *
        /// InversingFactor gives -2.5 with a factor of 1 and 2.5 with a factor of -1.
        /// </summary>
        public int InversingFactor { get; set; }

        /// <summary>
        /// When defined, this is the guide bush state used in the partial-cutting branch, but only
        /// if it is one of the two accepted values; any other value is replaced by the default read
        /// from embedded data.
        /// </summary>
        [FunctionParameter(LineOrder = 1, Description = "ISOAnalyzerInitialCuttingAdjustableGuideBushDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G910_A_ALL.png", IsOptional = true, Name = "ISOAnalyzerManagementAjustableGuideBushGuidebushStateName")]
        public FunctionParameter<int> AdjustableGuideBush { get; set; }

        [FunctionParameter(LineOrder = 2, Description = "ISOAnalyzerInitialCuttingStopSpindleDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G910_B_ISO.png", IsOptional = true, Name = "ISOAnalyzerInitialCuttingStopSpindleName")]
        public FunctionParameter<int> StopSpindle { get; set; }

        [FunctionParameter(LineOrder = 3, Description = "ISOAnalyzerInitialCuttingStopOilDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G910_C_ISO.png", IsOptional = true, Name = "ISOAnalyzerInitialCuttingStopOilName")]
        public FunctionParameter<int> StopOil { get; set; }

        /// <summary>
        /// When defined, this overrides the spindle speed used before the collet is opened; a value
        /// of 0 stops the spindle instead of rotating it, and a negative value selects
        /// counter-clockwise rotation.
        /// </summary>
        [FunctionParameter(Description = "ISOAnalyzerInitialCuttingOpenColletSpindleSpeedDescription", LineOrder = 4, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G910_D_ISO.png", UnitType = EnumUnitType.SpindleSpeed, IsOptional = true, Name = "ISOAnalyzerSpindleSpeedFirstPositionningName")]
        public FunctionParameter<int> OpenColletSpindleSpeed { get; set; }

        [FunctionParameter(Description = "ISOAnalyzerDiameterForPartialCuttingDescription", LineOrder = 5, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G910_X_ISO.png", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerDiameterForPartialCuttingName")]
        public FunctionParameter<double> DiameterForPartialCutting { get; set; }

        /// <summary>
        /// Every sub-function gets this block's BlockDescription, so its actions and exceptions
        /// point back to the G910 line, and all actions go into the one InterpreterBlock in the
        /// order the sub-functions run. Only one result is ever returned, even when a step fails.
        /// Exceptions are copied from the moves, the guide bush management, the chip breaker and
        /// the origin-shift cancel; for the other steps only their actions are taken.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // The current channel must have an entry in Bag_Channels, because its FunctionsData is
            // used below without a null check.
            InterpretationDataChannel currentChannelData = _InterpretationData.Bag_Channels.FirstOrDefault(i => i.Key == _InterpretationData.Channel).Value;
            List<InterpreterResult> InterpretationResult = new List<InterpreterResult>();
            // Added to the returned list at once, then filled in place; the list never holds more
            // than this one result.
            InterpreterResult InterpreterBlock = new InterpreterResult();
            InterpretationResult.Add(InterpreterBlock);
            InterpreterBlock.Function = this;
            // StartPosition is taken before any sub-function runs and EndPosition after the last,
            // so the block covers every position change made by the nested moves.
            InterpreterBlock.StartPosition = _InterpretationData.CurrentPosition;

            // Saved value of the channel's modal constant-surface-speed flag. It starts from an
            // embedded default and takes the channel's current value when one exists, and it is
            // written back at the end, undoing the change made in the spindle-rotation branch.
            bool isThreadingCutting = EmbeddedDataReader.ReadInt32(106068) != 0;
            if (currentChannelData.FunctionsData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
            {
                // Captured before the spindle-rotation branch can overwrite IsModalResult, so the
                // value from before G910 is the one restored.
                isThreadingCutting = ((ConstantSurfaceSpeedParameter)currentChannelData.FunctionsData[typeof(ConstantSurfaceSpeedParameter)]).IsModalResult;
            }

            //absolute mode ------------------------------------------------------
            SetDistanceModeAbsoluteFunction Gg90 = new SetDistanceModeAbsoluteFunction();
            // Sub-functions run in sequence on shared interpretation data, so absolute mode is
            // applied first and the rapid and linear targets below are read as absolute positions.
            Gg90.BlockDescription = this.BlockDescription;
            foreach (var action in Gg90.Interprete(_InterpretationData).SelectMany(x => x.Actions))
            {
                InterpreterBlock.Actions.Add(action);
            }

            //close specified devices ------------------------------------------------------
            CloseColletFunction closeDevices = new CloseColletFunction();
            closeDevices.BlockDescription = this.BlockDescription;
            // Device state and both blue-dot selectors come from embedded data, not from the
            // block, so the devices that are closed do not depend on the G910 arguments.
            closeDevices.State = EmbeddedDataReader.ReadInt32(106072);
            closeDevices.FrontBlueDot = EmbeddedDataReader.ReadInt32(106076);
            closeDevices.BackBlueDot = EmbeddedDataReader.ReadInt32(106080);
            foreach (var action in closeDevices.Interprete(_InterpretationData).SelectMany(x => x.Actions))
            {
                InterpreterBlock.Actions.Add(action);
            }

            //close collet ------------------------------------------------------
            PauseFunctionIsoC pauseFunctionIsoC = new PauseFunctionIsoC();
            pauseFunctionIsoC.BlockDescription = this.BlockDescription;
            // Waiting time is the interpreter parameter named by the resource string, or the
            // embedded default when that parameter is absent.
            pauseFunctionIsoC.WaitingTime.Value = _InterpretationData.GetParameterValue(StringResources.ReadString(11936), EmbeddedDataReader.ReadDouble(106084));
            foreach (var action in pauseFunctionIsoC.Interprete(_InterpretationData).SelectMany(x => x.Actions))
            {
                InterpreterBlock.Actions.Add(action);
            }

            //maximal spindle speed ------------------------------------------------------
            double maximalSpeed = _InterpretationData.GetParameterValue(StringResources.ReadString(19459), EmbeddedDataReader.ReadDouble(106092));
            // A maximal spindle speed is emitted only when the parameter value is above the
            // embedded threshold; otherwise no limit function is added.
            if (maximalSpeed > EmbeddedDataReader.ReadDouble(106100))
            {
                SetMaximalSpindleSpeed setMaximalSpindleSpeed = new SetMaximalSpindleSpeed();
                setMaximalSpindleSpeed.BlockDescription = this.BlockDescription;
                // The parameter value is passed on as read, with no rounding or clamping.
                setMaximalSpindleSpeed.MaximalSpindleSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), maximalSpeed, null);
                foreach (var action in setMaximalSpindleSpeed.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
            }

            //spindle rotation ------------------------------------------------------
            double speedMode = _InterpretationData.GetParameterValue(StringResources.ReadString(19490), EmbeddedDataReader.ReadDouble(106108));
            double speedValue = _InterpretationData.GetParameterValue(StringResources.ReadString(19519), EmbeddedDataReader.ReadDouble(106116));
            // The speed-mode parameter is floored to an integer before the comparison, so a mode
            // such as 1.7 is compared as 1. Any mode other than the embedded value selects plain
            // spindle rotation, and that value selects constant surface speed.
            if ((int)Math.Floor(speedMode) != EmbeddedDataReader.ReadInt32(106124))
            {
                SetSpindleRotationSpeed spindleRotation = null;
                // The sign of the speed picks the direction. For example, if -1200 lies below the
                // threshold, counter-clockwise rotation is chosen and 1200 is passed on as the
                // speed.
                if (speedValue >= EmbeddedDataReader.ReadDouble(106128))
                {
                    spindleRotation = new StartSpindleClockwise();
                }
                else
                {
                    spindleRotation = new StartSpindleCounterClockwise();
                    speedValue = Math.Abs(speedValue);
                }
                if (currentChannelData.FunctionsData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
                {
                    // Changes the channel's modal constant-surface-speed flag before the rotation
                    // is interpreted; the value saved at the start is restored at the end of
                    // Interprete.
                    currentChannelData.GetFunctionData<ConstantSurfaceSpeedParameter>().IsModalResult = EmbeddedDataReader.ReadInt32(106136) != 0;
                }
                spindleRotation.BlockDescription = this.BlockDescription;
                // Always drives the main spindle of the current channel, whatever spindle was
                // active before.
                spindleRotation.Spindle = _InterpretationData.MachineData.Channels[_InterpretationData.Channel].MainSpindle;
                spindleRotation.SpindleSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), speedValue, null);
                foreach (var action in spindleRotation.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
            }
            else
            {
                // In constant surface speed mode the same speed value is treated as a surface
                // speed, and its sign selects which G96 direction enum value is used.
                ConstantSurfaceSpeedFunctionON constantSurfaceSpeed = new ConstantSurfaceSpeedFunctionON();
                constantSurfaceSpeed.Spindle = _InterpretationData.MachineData.Channels[_InterpretationData.Channel].MainSpindle;
                if (speedValue >= EmbeddedDataReader.ReadDouble(106140))
                {
                    constantSurfaceSpeed.Direction = (EnumCircularDirectionG96)EmbeddedDataReader.ReadInt32(106148);
                }
                else
                {
                    constantSurfaceSpeed.Direction = (EnumCircularDirectionG96)EmbeddedDataReader.ReadInt32(106152);
                    // The speed is made positive only after the sign has picked the direction, so
                    // the surface speed passed on is never negative in this branch.
                    speedValue = Math.Abs(speedValue);
                }
                constantSurfaceSpeed.SurfaceSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), speedValue, null);
                constantSurfaceSpeed.BlockDescription = this.BlockDescription;
                foreach (var action in constantSurfaceSpeed.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
            }

            //feed by rotation ------------------------------------------------------
            SetFeedModeLengthByRotation feedModeByRotation = new SetFeedModeLengthByRotation();
            // Feed per rotation is set before the cutting move, so the cutting feed read below is
            // applied per spindle revolution.
            feedModeByRotation.BlockDescription = this.BlockDescription;
            foreach (var action in feedModeByRotation.Interprete(_InterpretationData).SelectMany(x => x.Actions))
            {
                InterpreterBlock.Actions.Add(action);
            }

            //tool selection ------------------------------------------------------
            double partialCuttingMode = _InterpretationData.GetParameterValue(StringResources.ReadString(18518), EmbeddedDataReader.ReadDouble(106156));
            // Partial-cutting mode and the X cutting target both come from interpreter parameters
            // with embedded defaults; the mode controls the approach path, the guide bush step and
            // the open-collet step.
            double xCutting = _InterpretationData.GetParameterValue(StringResources.ReadString(19550), EmbeddedDataReader.ReadDouble(106164));
            // Tool number and corrector are read from interpreter variables and truncated to int
            // by the cast, so a variable holding 12.9 selects tool 12.
            int toolNumber = (int)_InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106172), EmbeddedDataReader.ReadDouble(106176), EmbeddedDataReader.ReadInt32(106184) != 0, EmbeddedDataReader.ReadInt32(106188) != 0);
            int toolCorrector = (int)_InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106192), EmbeddedDataReader.ReadDouble(106196), EmbeddedDataReader.ReadInt32(106204) != 0, EmbeddedDataReader.ReadInt32(106208) != 0);
            ToolSetFunction toolSet = new ToolSetFunction();
            toolSet.BlockDescription = this.BlockDescription;
            // The corrector is named with the same resource string as OpenColletSpindleSpeed; only
            // the value passed here matters to ToolSetFunction.
            toolSet.ToolNumber = new FunctionParameter<int>(StringResources.ReadString(1480), toolNumber, null);
            toolSet.ToolCorrector = new FunctionParameter<int>(StringResources.ReadString(9000), toolCorrector, null);
            foreach (var action in toolSet.Interprete(_InterpretationData).SelectMany(x => x.Actions))
            {
                InterpreterBlock.Actions.Add(action);
            }

            //first positioning ------------------------------------------------------
            double xOffset = _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106212), EmbeddedDataReader.ReadDouble(106216), EmbeddedDataReader.ReadInt32(106224) != 0, EmbeddedDataReader.ReadInt32(106228) != 0);
            // The first rapid move goes to a fixed position from embedded data on one axis, before
            // any X approach.
            RapidMoveFunction unloadG0 = new RapidMoveFunction();
            unloadG0.BlockDescription = this.BlockDescription;
            unloadG0.MoveMode = new FunctionParameter<bool>(StringResources.ReadString(4852));
            // The axis name doubles as the AxisValues key and the parameter name, so the two must
            // match for the move to find its target.
            unloadG0.AxisValues.Add(StringResources.ReadString(2873), new FunctionParameter<double>(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(106232), null));
            IEnumerable<InterpreterResult> interpreterResult = unloadG0.Interprete(_InterpretationData);
            // The lazy result is turned into a list once, so the sub-function is not interpreted
            // again when both its actions and its exceptions are read.
            IList<InterpreterResult> moveResults = interpreterResult as IList<InterpreterResult> ?? interpreterResult.ToList();
            foreach (var action in moveResults.SelectMany(x => x.Actions))
            {
                InterpreterBlock.Actions.Add(action);
            }
            // Move exceptions, such as out-of-range targets, are kept on the G910 block so they
            // are reported against this line.
            InterpreterBlock.Exceptions.AddRange(moveResults.SelectMany(x => x.Exceptions));

            // When partial-cutting mode is not the embedded value, X goes directly to the cutting
            // diameter plus offset; when it is that value, Z is positioned first and X afterwards.
            if (partialCuttingMode != EmbeddedDataReader.ReadDouble(106240))
            {
                RapidMoveFunction xMove = new RapidMoveFunction();
                xMove.BlockDescription = this.BlockDescription;
                xMove.MoveMode = new FunctionParameter<bool>(StringResources.ReadString(4852));
                // Target is the sum of the parameter and the variable offset, for example 10 + 0.3
                // gives 10.3.
                xMove.AxisValues.Add(StringResources.ReadString(2879), new FunctionParameter<double>(StringResources.ReadString(2879), xCutting + xOffset, null));
                IEnumerable<InterpreterResult> xMoveInterpretation = xMove.Interprete(_InterpretationData);
                moveResults = xMoveInterpretation as IList<InterpreterResult> ?? xMoveInterpretation.ToList();
                foreach (var action in moveResults.SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
                InterpreterBlock.Exceptions.AddRange(moveResults.SelectMany(x => x.Exceptions));
            }
            else
            {
                // Z origin and approach distance are summed, negated and multiplied by
                // InversingFactor to give the Z target of the rapid approach.
                double zOrigin = _InterpretationData.GetParameterValue(StringResources.ReadString(18918), EmbeddedDataReader.ReadDouble(106248));
                double zApproach = _InterpretationData.GetParameterValue(StringResources.ReadString(12141), EmbeddedDataReader.ReadDouble(106256));
                RapidMoveFunction zMove = new RapidMoveFunction();
                zMove.BlockDescription = this.BlockDescription;
                // This Z move, and the X move that follows it, set no MoveMode, unlike the moves
                // in the other branch.
                zMove.AxisValues.Add(StringResources.ReadString(3165), new FunctionParameter<double>(StringResources.ReadString(3165), -(zOrigin + zApproach) * this.InversingFactor, null));
                IEnumerable<InterpreterResult> zMoveInterpretation = zMove.Interprete(_InterpretationData);
                moveResults = zMoveInterpretation as IList<InterpreterResult> ?? zMoveInterpretation.ToList();
                foreach (var action in moveResults.SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
                InterpreterBlock.Exceptions.AddRange(moveResults.SelectMany(x => x.Exceptions));

                RapidMoveFunction xMove = new RapidMoveFunction();
                xMove.BlockDescription = this.BlockDescription;
                // Runs only after the Z move has been interpreted, so the X approach starts from
                // the new Z position.
                xMove.AxisValues.Add(StringResources.ReadString(2879), new FunctionParameter<double>(StringResources.ReadString(2879), xCutting + xOffset, null));
                IEnumerable<InterpreterResult> xMoveInterpretation = xMove.Interprete(_InterpretationData);
                moveResults = xMoveInterpretation as IList<InterpreterResult> ?? xMoveInterpretation.ToList();
                foreach (var action in moveResults.SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
                InterpreterBlock.Exceptions.AddRange(moveResults.SelectMany(x => x.Exceptions));
            }

            //guide bush ------------------------------------------------------
            if (partialCuttingMode == EmbeddedDataReader.ReadDouble(106264))
            {
                // Default guide bush state, used when AdjustableGuideBush is not defined in the
                // block.
                int guideBushState = EmbeddedDataReader.ReadInt32(106272);
                if (this.AdjustableGuideBush.IsDefined)
                {
                    guideBushState = this.GetFunctionParameterValue<int>(this.AdjustableGuideBush, _InterpretationData, InterpreterBlock);
                }
                // Only two state values are accepted; any other value, whether from the block or
                // from the default, is replaced by the embedded fallback state.
                if (guideBushState != EmbeddedDataReader.ReadInt32(106276) && guideBushState != EmbeddedDataReader.ReadInt32(106280))
                {
                    guideBushState = EmbeddedDataReader.ReadInt32(106284);
                }
                // The guide bush type is an interpreter variable; a value inside the inclusive
                // embedded range selects ManagementAjustableGuideBushType2, and any other value
                // selects the plain ManagementAjustableGuideBush.
                double guideBushType = _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106288), EmbeddedDataReader.ReadDouble(106292), EmbeddedDataReader.ReadInt32(106300) != 0, EmbeddedDataReader.ReadInt32(106304) != 0);
                if (guideBushType >= EmbeddedDataReader.ReadDouble(106308) && guideBushType <= EmbeddedDataReader.ReadDouble(106316))
                {
                    ManagementAjustableGuideBushType2 managementAjustableGuideBushType2 = new ManagementAjustableGuideBushType2();
                    managementAjustableGuideBushType2.BlockDescription = this.BlockDescription;
                    managementAjustableGuideBushType2.GuideBushState = new FunctionParameter<int>(StringResources.ReadString(4852), guideBushState, null);
                    List<InterpreterResult> guideBushResults = managementAjustableGuideBushType2.Interprete(_InterpretationData).ToList();
                    foreach (var action in guideBushResults.SelectMany(x => x.Actions))
                    {
                        InterpreterBlock.Actions.Add(action);
                    }
                    InterpreterBlock.Exceptions.AddRange(guideBushResults.SelectMany(x => x.Exceptions));
                }
                else
                {
                    ManagementAjustableGuideBush managementAjustableGuideBush = new ManagementAjustableGuideBush();
                    managementAjustableGuideBush.BlockDescription = this.BlockDescription;
                    managementAjustableGuideBush.GuideBushState = new FunctionParameter<int>(StringResources.ReadString(4852), guideBushState, null);
                    List<InterpreterResult> guideBushResults = managementAjustableGuideBush.Interprete(_InterpretationData).ToList();
                    foreach (var action in guideBushResults.SelectMany(x => x.Actions))
                    {
                        InterpreterBlock.Actions.Add(action);
                    }
                    InterpreterBlock.Exceptions.AddRange(guideBushResults.SelectMany(x => x.Exceptions));
                }
            }

            //cutting ------------------------------------------------------
            double cuttingFeed = _InterpretationData.GetParameterValue(StringResources.ReadString(19575), EmbeddedDataReader.ReadDouble(106324));
            // The cutting X target and the chip length are both read from interpreter variables,
            // together with the feed from a parameter.
            double cuttingXPosition = _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106332), EmbeddedDataReader.ReadDouble(106336), EmbeddedDataReader.ReadInt32(106344) != 0, EmbeddedDataReader.ReadInt32(106348) != 0);
            double chipLength = _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106352), EmbeddedDataReader.ReadDouble(106356), EmbeddedDataReader.ReadInt32(106364) != 0, EmbeddedDataReader.ReadInt32(106368) != 0);
            // A chip length whose absolute value is below the embedded threshold means one
            // continuous feed move to the target; a longer one, of either sign, uses the chip
            // breaker.
            if (Math.Abs(chipLength) < EmbeddedDataReader.ReadDouble(106372))
            {
                // A single linear feed move to the cutting X position at the cutting feed,
                // interpreted after feed per rotation was set above.
                NormalLinearMove cuttingMove = new NormalLinearMove();
                cuttingMove.BlockDescription = this.BlockDescription;
                cuttingMove.AxisValues.Add(StringResources.ReadString(2879), new FunctionParameter<double>(StringResources.ReadString(2879), cuttingXPosition, null));
                cuttingMove.Feedrate = new FunctionParameter<double>(StringResources.ReadString(8338), cuttingFeed, null);
                cuttingMove.MoveMode = new FunctionParameter<bool>(StringResources.ReadString(4852));
                IEnumerable<InterpreterResult> cuttingInterpretation = cuttingMove.Interprete(_InterpretationData);
                IList<InterpreterResult> cuttingResults = cuttingInterpretation as IList<InterpreterResult> ?? cuttingInterpretation.ToList();
                foreach (var action in cuttingResults.SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
                InterpreterBlock.Exceptions.AddRange(cuttingResults.SelectMany(x => x.Exceptions));
            }
            else
            {
                // The chip breaker receives the same X target and feed as the plain move, plus
                // chip length, retract distance and dwell time, and produces its own cutting and
                // retract actions.
                ChipsBreakerFunction chipsBreaker = new ChipsBreakerFunction();
                chipsBreaker.BlockDescription = this.BlockDescription;
                chipsBreaker.ChipLength = new FunctionParameter<double>(StringResources.ReadString(9077), chipLength, null);
                // Retract distance and dwell time come from interpreter variables, each with its
                // embedded default.
                chipsBreaker.RetractDistance = new FunctionParameter<double>(StringResources.ReadString(9080), _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106380), EmbeddedDataReader.ReadDouble(106384), EmbeddedDataReader.ReadInt32(106392) != 0, EmbeddedDataReader.ReadInt32(106396) != 0), null);
                chipsBreaker.DwellTime = new FunctionParameter<double>(StringResources.ReadString(9083), _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106400), EmbeddedDataReader.ReadDouble(106404), EmbeddedDataReader.ReadInt32(106412) != 0, EmbeddedDataReader.ReadInt32(106416) != 0), null);
                chipsBreaker.XPosition = new FunctionParameter<double>(StringResources.ReadString(2879), cuttingXPosition, null);
                chipsBreaker.Feedrate = new FunctionParameter<double>(StringResources.ReadString(8338), cuttingFeed, null);
                List<InterpreterResult> chipsBreakerResults = chipsBreaker.Interprete(_InterpretationData).ToList();
                foreach (var action in chipsBreakerResults.SelectMany(x => x.Actions))
                {
                    InterpreterBlock.Actions.Add(action);
                }
                InterpreterBlock.Exceptions.AddRange(chipsBreakerResults.SelectMany(x => x.Exceptions));
            }

            //open collet ------------------------------------------------------
            if (partialCuttingMode != EmbeddedDataReader.ReadDouble(106420))
            {
                // Expected axis position equals a variable plus a parameter multiplied by
                // InversingFactor, for example 5 + 1.5 * -1 = 3.5.
                double expectedPosition = _InterpretationData.EvaluateVariable(EmbeddedDataReader.ReadInt32(106428), EmbeddedDataReader.ReadDouble(106432), EmbeddedDataReader.ReadInt32(106440) != 0, EmbeddedDataReader.ReadInt32(106444) != 0) + _InterpretationData.GetParameterValue(StringResources.ReadString(18939), EmbeddedDataReader.ReadDouble(106448)) * this.InversingFactor;
                // The channel axis for the embedded direction is looked up; if the channel has no
                // axis in that direction, an exception is recorded and the collet sequence is
                // skipped.
                Tuple<int, Axis> axisConfiguration = currentChannelData.GetAxis((EnumAxisDirection)EmbeddedDataReader.ReadInt32(106456));
                if (axisConfiguration != null)
                {
                    // The open-collet sequence is emitted only when the axis is farther from the
                    // expected position than the embedded tolerance; within tolerance nothing is
                    // added here.
                    if (Math.Abs(_InterpretationData.GetAxisState(_InterpretationData.Channel, axisConfiguration.Item2.Name).Position.Value - expectedPosition) > EmbeddedDataReader.ReadDouble(106460))
                    {
                        int openColletSpeed = (int)speedValue;
                        // The speed falls back to the embedded default when OpenColletSpindleSpeed
                        // is absent, and the block's own value is used when it is defined.
                        if (!this.OpenColletSpindleSpeed.IsDefined)
                        {
                            openColletSpeed = EmbeddedDataReader.ReadInt32(106468);
                        }
                        if (this.OpenColletSpindleSpeed.IsDefined)
                        {
                            openColletSpeed = this.GetFunctionParameterValue<int>(this.OpenColletSpindleSpeed, _InterpretationData, InterpreterBlock);
                        }

                        //spindle rotation ------------------------------------------------------
                        if (openColletSpeed != 0)
                        {
                            // The same sign rule as the earlier rotation applies: a speed above
                            // one threshold rotates clockwise, and a speed below the other rotates
                            // counter-clockwise at the absolute value.
                            SetSpindleRotationSpeed spindleRotation = null;
                            if (openColletSpeed > EmbeddedDataReader.ReadInt32(106472))
                            {
                                spindleRotation = new StartSpindleClockwise();
                            }
                            else if (openColletSpeed < EmbeddedDataReader.ReadInt32(106476))
                            {
                                spindleRotation = new StartSpindleCounterClockwise();
                                openColletSpeed = Math.Abs(openColletSpeed);
                            }
                            spindleRotation.BlockDescription = this.BlockDescription;
                            spindleRotation.Spindle = _InterpretationData.MachineData.Channels[_InterpretationData.Channel].MainSpindle;
                            spindleRotation.SpindleSpeed = new FunctionParameter<double>(StringResources.ReadString(9003), openColletSpeed, null);
                            foreach (var action in spindleRotation.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                            {
                                InterpreterBlock.Actions.Add(action);
                            }
                        }
                        else
                        {
                            // A speed of exactly 0 stops the main spindle before the collet is
                            // opened instead of rotating it.
                            StopSpindleFunction stopSpindle = new StopSpindleFunction();
                            stopSpindle.BlockDescription = this.BlockDescription;
                            stopSpindle.Spindle = _InterpretationData.MachineData.Channels[_InterpretationData.Channel].MainSpindle;
                            foreach (var action in stopSpindle.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                            {
                                InterpreterBlock.Actions.Add(action);
                            }
                        }

                        //open devices ------------------------------------------------------
                        OpenColletFunction openDevices = new OpenColletFunction();
                        openDevices.BlockDescription = this.BlockDescription;
                        // As with closing, the state and blue-dot selectors of the opened devices
                        // come only from embedded data.
                        openDevices.State = EmbeddedDataReader.ReadInt32(106480);
                        openDevices.FrontBlueDot = EmbeddedDataReader.ReadInt32(106484);
                        openDevices.BackBlueDot = EmbeddedDataReader.ReadInt32(106488);
                        foreach (var action in openDevices.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                        {
                            InterpreterBlock.Actions.Add(action);
                        }

                        //pause ------------------------------------------------------
                        PauseFunctionIsoC pauseFunctionIsoC3 = new PauseFunctionIsoC();
                        pauseFunctionIsoC3.BlockDescription = this.BlockDescription;
                        // This pause follows opening the devices and uses the same waiting-time
                        // parameter as the pause after closing, but with its own embedded default.
                        pauseFunctionIsoC3.WaitingTime.Value = _InterpretationData.GetParameterValue(StringResources.ReadString(11936), EmbeddedDataReader.ReadDouble(106492));
                        foreach (var action in pauseFunctionIsoC3.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                        {
                            InterpreterBlock.Actions.Add(action);
                        }

                        //cancel offset reinit ------------------------------------------------------
                        CancelOriginShifting cancelOriginShifting = new CancelOriginShifting();
                        cancelOriginShifting.BlockDescription = this.BlockDescription;
                        // The origin shifting is cancelled only on this path; exceptions from the
                        // cancel are kept on the block.
                        List<InterpreterResult> interpretationResultOriginShifting = cancelOriginShifting.Interprete(_InterpretationData).ToList();
                        foreach (var action in interpretationResultOriginShifting.SelectMany(x => x.Actions))
                        {
                            InterpreterBlock.Actions.Add(action);
                        }
                        InterpreterBlock.Exceptions.AddRange(interpretationResultOriginShifting.SelectMany(x => x.Exceptions));

                        //pause ------------------------------------------------------
                        PauseFunctionIsoC pauseFunctionIsoC4 = new PauseFunctionIsoC();
                        pauseFunctionIsoC4.BlockDescription = this.BlockDescription;
                        // This last pause sets PauseDuration, whereas the other pauses set
                        // WaitingTime, and its value is a fixed embedded value with no interpreter
                        // parameter.
                        pauseFunctionIsoC4.PauseDuration = new FunctionParameter<double>(StringResources.ReadString(2879), EmbeddedDataReader.ReadDouble(106500), null);
                        foreach (var action in pauseFunctionIsoC4.Interprete(_InterpretationData).SelectMany(x => x.Actions))
                        {
                            InterpreterBlock.Actions.Add(action);
                        }
                    }
                }
                else
                {
                    // A missing axis does not stop interpretation; the message goes on the block's
                    // exception list and the rest of Interprete still runs.
                    List<InterpreterException> unreadableBlockExceptions = InterpreterBlock.Exceptions;
                    InterpreterException unreadableBlockException = new InterpreterException(StringResources.ReadString(13324), null);
                    unreadableBlockException.BlockDescription = this.BlockDescription;
                    unreadableBlockExceptions.Add(unreadableBlockException);
                }
            }

            // Restores the modal constant-surface-speed flag saved at the start, so the
            // spindle-rotation branch does not leave its change in effect after G910.
            if (currentChannelData.FunctionsData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
            {
                ((ConstantSurfaceSpeedParameter)currentChannelData.FunctionsData[typeof(ConstantSurfaceSpeedParameter)]).IsModalResult = isThreadingCutting;
            }

            // Read after every nested move, so EndPosition is the position where the last emitted
            // move leaves the axes.
            InterpreterBlock.EndPosition = _InterpretationData.CurrentPosition;
            return InterpretationResult;
        }

        /// <summary>
        /// Each parsed G910 block gets its own instance, so parameter values filled from one token
        /// are never shared with another block.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            InitialCutting interpretableFunction = new InitialCutting();
            // Fills the optional parameters from the token, which sets which of them report
            // IsDefined in Interprete.
            interpretableFunction.InitializeFromToken(_FunctionCodeElement);
            return interpretableFunction;
        }
    }
}
