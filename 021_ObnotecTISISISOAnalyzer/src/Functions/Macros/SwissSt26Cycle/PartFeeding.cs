/*
 * Expands a part-feeding macro for a lathe channel into a sequence of sub-functions and collects
 * their action blocks into one interpreter result. It first stores the open-chuck and
 * after-close-chuck dwell times as channel variables, taken either from the explicit parameters or
 * from the last non-zero value in the channel history. It can then set an explicit spindle speed,
 * and it opens the collet, dwells, and moves X, either at a computed feed inside a length-by-time
 * feed mode or as a rapid move. After that it can dwell again, then closes the collet, dwells and
 * restores the spindle speed, using a constant-surface-speed command when one was active and valid
 * on entry. CreateInstance builds new instances whose parameters are filled from a code element.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    [FunctionAttribute(Name = "ISOAnalyzerSwissST26PartFeedingName")]
    public partial class PartFeeding : SimpleFunction
    {
        #region Construction d'une instance de type de fonction.

        /// <summary>
        /// The feed and spindle-speed parameters are bound to the X and S address letters. Each
        /// dwell parameter is created with the string form of an interpreter-message enum value
        /// instead of a letter.
        /// </summary>
        public PartFeeding()
        {
            PartFeedingFeed = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_X);
            PartFeedingSpindleSpeed = new FunctionParameter<double>(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_S);
            DwellSpindleOpenChuck = new FunctionParameter<double>($"{EnumInterpreterMessage.ISOAnalyzerSwissST26PartFeedingDwellSpindleOpenChuckProblem}");
            DwellSpindleBeforeCloseChuck = new FunctionParameter<double>($"{EnumInterpreterMessage.ISOAnalyzerSwissST26PartFeedingDwellSpindleBeforeCloseChuckProblem}");
            DwellSpindleAfterCloseChuck = new FunctionParameter<double>($"{EnumInterpreterMessage.ISOAnalyzerSwissST26PartFeedingDwellSpindleAfterCloseChuckProblem}");
        }

        #endregion Construction d'une instance de type de fonction.

        #region Attributs.

        /// <summary>
        /// Optional. When present, Interprete uses its evaluated value as the X word of a linear
        /// move, and the F word of that move is computed separately. When absent, a rapid move is
        /// issued instead.
        /// </summary>
        [FunctionParameterAttribute(
            IsOptional = true,
            LineOrder = 1,
            UnitType = EnumUnitType.Feed,
            Name = "ISOAnalyzerSwissST26PartFeedingFeedName"
        )]
        public FunctionParameter<double> PartFeedingFeed
        { get; set; }

        /// <summary>
        /// Optional. When present, this speed is applied before the collet opens. It is never used
        /// for the speed restored at the end of the macro.
        /// </summary>
        [FunctionParameterAttribute(
            IsOptional = true,
            LineOrder = 2,
            UnitType = EnumUnitType.SpindleSpeed,
            Name = "ISOAnalyzerSwissST26PartFeedingSpindleSpeedName"
        )]
        public FunctionParameter<double> PartFeedingSpindleSpeed
        { get; set; }

        /// <summary>
        /// Optional dwell after the collet opens. Interprete stores it, or a value from history, as
        /// the channel variable "DwellSpindleOpenChuck" and then reads that variable for the pause.
        /// </summary>
        [FunctionParameterAttribute(
            IsOptional = true,
            LineOrder = 3,
            UnitType = EnumUnitType.Time,
            Name = "ISOAnalyzerSwissST26PartFeedingDwellSpindleOpenChuckName"
        )]
        public FunctionParameter<double> DwellSpindleOpenChuck
        { get; set; }

        /// <summary>
        /// Optional dwell before the collet closes. Unlike the other two dwells, it is neither
        /// stored nor taken from history, so the pause is skipped when no value is given.
        /// </summary>
        [FunctionParameterAttribute(
            IsOptional = true,
            LineOrder = 4,
            UnitType = EnumUnitType.Time,
            Name = "ISOAnalyzerSwissST26PartFeedingDwellSpindleBeforeCloseChuckName"
        )]
        public FunctionParameter<double> DwellSpindleBeforeCloseChuck
        { get; set; }

        /// <summary>
        /// Optional dwell after the collet closes. It is stored like the open-chuck dwell under
        /// "DwellSpindleAfterCloseChuck" and read back for the final pause.
        /// </summary>
        [FunctionParameterAttribute(
            IsOptional = true,
            LineOrder = 5,
            UnitType = EnumUnitType.Time,
            Name = "ISOAnalyzerSwissST26PartFeedingDwellSpindleAfterCloseChuckName"
        )]
        public FunctionParameter<double> DwellSpindleAfterCloseChuck
        { get; set; }

        #endregion Attributs.

        #region Méthodes.

        #region Méthodes virtuelles et abstraites surchargées de base.

        /// <summary>
        /// Returns a list holding exactly one InterpreterResult. Every sub-function is given this
        /// macro's FunctionCodeElement. The action blocks of each sub-function are appended in call
        /// order, so the order of the steps below is the order of the machine actions.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the first machine run whose channel matches the buffer's channel. With no
            // match, FirstOrDefault yields a default pair whose Value is null, and the variable,
            // history and coordinate calls below depend on this channel object.
            InterpretationDataChannel linterpretationDataChannel = _InterpretationData.InterpreterRun.Translation.MachineRuns
                                                                        .FirstOrDefault(lKeyValuePair => lKeyValuePair.Value.Channel == _InterpretationData.Buffer.Channel)
                                                                        .Value;
            List<InterpreterResult> lInterpreterResults = new List<InterpreterResult>();
            InterpreterResult lInterpreterResult = new InterpreterResult();

            lInterpreterResults.Add(lInterpreterResult);

            lInterpreterResult.Function = this;
            // Records the tool at entry; EndActualTool is set at the end for comparison.
            lInterpreterResult.StartActualTool = _InterpretationData.ActualTool;

            // An explicit value is evaluated through GetFunctionParameterValue. Both the null
            // parameter and the parameter without a value fall back to the last non-zero history
            // value for the current external workpiece number. The last argument is true only when
            // that workpiece number is 0.
            if (DwellSpindleOpenChuck != null)
            {
                if (DwellSpindleOpenChuck.HasValue)
                {
                    VariableValue lDwellOpenChuckVariableValue = new VariableValue("DwellSpindleOpenChuck", GetFunctionParameterValue(DwellSpindleOpenChuck, _InterpretationData, lInterpreterResult), $"{EnumUnitType.Time}");
                    linterpretationDataChannel.VariableValues.SetVariableValue(lDwellOpenChuckVariableValue, _InterpretationData.Buffer.ExternalWorkPieceNumber == 0);
                }
                else
                {
                    VariableValue lDwellOpenChuckVariableValue = new VariableValue("DwellSpindleOpenChuck", linterpretationDataChannel.HistoryData.GetLastNotZeroVariable("DwellSpindleOpenChuck", _InterpretationData.Buffer.ExternalWorkPieceNumber), $"{EnumUnitType.Time}");
                    linterpretationDataChannel.VariableValues.SetVariableValue(lDwellOpenChuckVariableValue, _InterpretationData.Buffer.ExternalWorkPieceNumber == 0);
                }
            }
            else
            {
                VariableValue lDwellOpenChuckVariableValue = new VariableValue("DwellSpindleOpenChuck", linterpretationDataChannel.HistoryData.GetLastNotZeroVariable("DwellSpindleOpenChuck", _InterpretationData.Buffer.ExternalWorkPieceNumber), $"{EnumUnitType.Time}");
                linterpretationDataChannel.VariableValues.SetVariableValue(lDwellOpenChuckVariableValue, _InterpretationData.Buffer.ExternalWorkPieceNumber == 0);
            }

            // Same store-or-fallback logic as the open-chuck dwell, under the variable name
            // "DwellSpindleAfterCloseChuck".
            if (DwellSpindleAfterCloseChuck != null)
            {
                if (DwellSpindleAfterCloseChuck.HasValue)
                {
                    VariableValue lDwellAfterCloseChuckVariableValue = new VariableValue("DwellSpindleAfterCloseChuck", GetFunctionParameterValue(DwellSpindleAfterCloseChuck, _InterpretationData, lInterpreterResult), $"{EnumUnitType.Time}");
                    linterpretationDataChannel.VariableValues.SetVariableValue(lDwellAfterCloseChuckVariableValue, _InterpretationData.Buffer.ExternalWorkPieceNumber == 0);
                }
                else
                {
                    VariableValue lDwellAfterCloseChuckVariableValue = new VariableValue("DwellSpindleAfterCloseChuck", linterpretationDataChannel.HistoryData.GetLastNotZeroVariable("DwellSpindleAfterCloseChuck", _InterpretationData.Buffer.ExternalWorkPieceNumber), $"{EnumUnitType.Time}");
                    linterpretationDataChannel.VariableValues.SetVariableValue(lDwellAfterCloseChuckVariableValue, _InterpretationData.Buffer.ExternalWorkPieceNumber == 0);
                }
            }
            else
            {
                VariableValue lDwellAfterCloseChuckVariableValue = new VariableValue("DwellSpindleAfterCloseChuck", linterpretationDataChannel.HistoryData.GetLastNotZeroVariable("DwellSpindleAfterCloseChuck", _InterpretationData.Buffer.ExternalWorkPieceNumber), $"{EnumUnitType.Time}");
                linterpretationDataChannel.VariableValues.SetVariableValue(lDwellAfterCloseChuckVariableValue, _InterpretationData.Buffer.ExternalWorkPieceNumber == 0);
            }

            // Decides at the end whether speed is restored through constant surface speed or
            // through a plain spindle-speed function.
            bool lG96Actived = false;

            ConstantSurfaceSpeedParameter lConstantSurfaceSpeedParameter = null;
            // The current Cs machine coordinate, used only as a factor in the F value of the X
            // move.
            double ladjustMaxSpeed = linterpretationDataChannel.GetMachineCoordinateNumber(EnumAxisType.Cs, _InterpretationData.Buffer);
            // G96 counts as active only when the channel's current additional function is a
            // ConstantSurfaceSpeedParameter that reports IsValid. Its IsPartFeeding flag is then
            // set on the channel's parameter data.
            if (linterpretationDataChannel.ActualAdditionalFunction is ConstantSurfaceSpeedParameter)
            {
                lConstantSurfaceSpeedParameter = linterpretationDataChannel.GetFunctionData<ConstantSurfaceSpeedParameter>();
                if (lConstantSurfaceSpeedParameter.IsValid)
                {
                    lG96Actived = true;
                    lConstantSurfaceSpeedParameter.IsPartFeeding = true;
                }
            }

            if (PartFeedingSpindleSpeed != null)
            {
                if (PartFeedingSpindleSpeed.HasValue)
                {
                    // The evaluated speed is truncated to int by the cast before the threshold
                    // test, for example 2999.9 becomes 2999.
                    int lSpin0ExplicitValue = (int)GetFunctionParameterValue(PartFeedingSpindleSpeed, _InterpretationData, lInterpreterResult);
                    SetSpindleRotationSpeed lSetSpindleRotationSpeed = null;
                    // Speeds of 3000 or more go to SetS3000SpindleRotationSpeed unchanged. Lower
                    // speeds go to S3000SpindleRotationSpeedIsOFF after passing through its
                    // RoundS, so 3500 is sent as 3500 while 2999 is rounded first.
                    if (lSpin0ExplicitValue >= 3000)
                        lSetSpindleRotationSpeed = new SetS3000SpindleRotationSpeed();
                    else
                    {
                        lSetSpindleRotationSpeed = new S3000SpindleRotationSpeedIsOFF();
                        lSpin0ExplicitValue = S3000SpindleRotationSpeedIsOFF.RoundS(lSpin0ExplicitValue);    
                    }

                    lSetSpindleRotationSpeed.FunctionCodeElement = FunctionCodeElement;
                    // Gives the speed function an end position for the Cs axis at its current
                    // coordinate, with rapid interpolation and no axis definition.
                    lSetSpindleRotationSpeed.NextAxisEndPosition(Tuple.Create(linterpretationDataChannel.GetMachineCoordinateNumber(EnumAxisType.Cs, _InterpretationData.Buffer), EnumAxisInterpolationType.Rapid, (AxisDefinition)null));
                    lSetSpindleRotationSpeed.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_S, lSpin0ExplicitValue));

                    // Flattens the action blocks of every result returned by the sub-function into
                    // this macro's single result.
                    foreach (ActionBlock lActionBlock in lSetSpindleRotationSpeed.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }
                }
            }

            {
                // The open-collet call carries the last non-zero spindle speed from history as its
                // S word. It is followed by M64 and then M62, added in that order.
                int lLastNotZeroSpindleSpeed = linterpretationDataChannel.HistoryData.GetLastNotZeroSpindleRotationSpeed(_InterpretationData.Buffer.ExternalWorkPieceNumber);
                OpenColletFunction lOpenColletFunction = new OpenColletFunction();
                lOpenColletFunction.FunctionCodeElement = FunctionCodeElement;
                lOpenColletFunction.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_S, lLastNotZeroSpindleSpeed));
                lOpenColletFunction.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_M, 64));
                lOpenColletFunction.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_M, 62));

                foreach (ActionBlock lActionBlock in lOpenColletFunction.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                {
                    lInterpreterResult.ActionBlocks.Add(lActionBlock);
                }

                // The pause reads the variable stored at the start, so it uses either the explicit
                // open-chuck dwell or the history fallback.
                PauseFunctionIsoC lPauseFunction = new PauseFunctionIsoC();
                lPauseFunction.FunctionCodeElement = FunctionCodeElement;
                lPauseFunction.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_P, linterpretationDataChannel.GetVariableData("DwellSpindleOpenChuck", _InterpretationData.Buffer.ExternalWorkPieceNumber)));

                foreach (ActionBlock lActionBlock in lPauseFunction.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                {
                    lInterpreterResult.ActionBlocks.Add(lActionBlock);
                }

                // These two channel variables are read for the current workpiece number, and only
                // their sum is used in the F formula below.
                double lX81130 = linterpretationDataChannel.GetVariableData("V.A.X81130", _InterpretationData.Buffer.ExternalWorkPieceNumber);
                double lX81250 = linterpretationDataChannel.GetVariableData("V.A.X81250", _InterpretationData.Buffer.ExternalWorkPieceNumber);

                // The feed branch wraps the move in a length-by-time feed mode and returns to
                // length-by-rotation mode afterwards. A G54 origin shift comes before the move.
                if (PartFeedingFeed != null && PartFeedingFeed.HasValue)
                {
                    SetFeedModeLengthByTime lSetFeedModeLengthByTime = new SetFeedModeLengthByTime();

                    lSetFeedModeLengthByTime.FunctionCodeElement = FunctionCodeElement;

                    foreach (ActionBlock lActionBlock in lSetFeedModeLengthByTime.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }
                    OriginShiftingG54 lOriginShiftingG54 = new OriginShiftingG54();
                    lOriginShiftingG54.FunctionCodeElement = FunctionCodeElement;

                    foreach (ActionBlock lActionBlock in lOriginShiftingG54.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }

                    NormalLinearMove lNormalLinearMove = new NormalLinearMove();
                    lNormalLinearMove.FunctionCodeElement = FunctionCodeElement;
                    // X is the evaluated PartFeedingFeed value.
                    lNormalLinearMove.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_X, GetFunctionParameterValue(PartFeedingFeed, _InterpretationData, lInterpreterResult)));

                    // F is written straight into ExplicitValues and computed as 31657 × Cs
                    // coordinate × (X81130 + X81250). For example, with Cs 2, X81130 0.5 and
                    // X81250 0.25, F = 31657 × 2 × 0.75 = 47485.5.
                    lNormalLinearMove.ExplicitValues[Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_F] = new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_F, 31657 * ladjustMaxSpeed * (lX81130 + lX81250));

                    foreach (ActionBlock lActionBlock in lNormalLinearMove.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }
                    SetFeedModeLengthByRotation lSetFeedModeLengthByRotation = new SetFeedModeLengthByRotation();

                    lSetFeedModeLengthByRotation.FunctionCodeElement = FunctionCodeElement;

                    foreach (ActionBlock lActionBlock in lSetFeedModeLengthByRotation.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }
                }
                else
                {
                    // Without a feed value there is no feed-mode switch. A G54 shift is followed
                    // by a rapid move that has no X word and the same computed F.
                    OriginShiftingG54 lOriginShiftingG54 = new OriginShiftingG54();
                    lOriginShiftingG54.FunctionCodeElement = FunctionCodeElement;

                    foreach (ActionBlock lActionBlock in lOriginShiftingG54.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }

                    RapidMoveFunction lRapidMove = new RapidMoveFunction();
                    lRapidMove.FunctionCodeElement = FunctionCodeElement;

                    lRapidMove.ExplicitValues[Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_F] = new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_F, 31657 * ladjustMaxSpeed * (lX81130 + lX81250));

                    foreach (ActionBlock lActionBlock in lRapidMove.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }
                }

                // Interpreted only when DwellSpindleBeforeCloseChuck is non-null and has a value.
                // Otherwise no pause block is produced between the move and the collet closing.
                if (DwellSpindleBeforeCloseChuck != null)
                {
                    if (DwellSpindleBeforeCloseChuck.HasValue)
                    {
                        PauseFunctionIsoC lPauseFunctionAfterMove = new PauseFunctionIsoC();
                        lPauseFunctionAfterMove.FunctionCodeElement = FunctionCodeElement;
                        lPauseFunctionAfterMove.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_P, GetFunctionParameterValue(DwellSpindleBeforeCloseChuck, _InterpretationData, lInterpreterResult)));

                        foreach (ActionBlock lActionBlock in lPauseFunctionAfterMove.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                        {
                            lInterpreterResult.ActionBlocks.Add(lActionBlock);
                        }
                    }
                }

                // The close-collet function gets no explicit values, only the shared code element.
                CloseColletFunction lCloseColletFunction = new CloseColletFunction();
                lCloseColletFunction.FunctionCodeElement = FunctionCodeElement;
                foreach (ActionBlock lActionBlock in lCloseColletFunction.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                {
                    lInterpreterResult.ActionBlocks.Add(lActionBlock);
                }

                PauseFunctionIsoC lPauseFunctionAfterClose = new PauseFunctionIsoC();
                lPauseFunctionAfterClose.FunctionCodeElement = FunctionCodeElement;
                // Reads the stored after-close dwell, which is either explicit or from history,
                // for the final pause.
                lPauseFunctionAfterClose.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_P, linterpretationDataChannel.GetVariableData("DwellSpindleAfterCloseChuck", _InterpretationData.Buffer.ExternalWorkPieceNumber)));

                foreach (ActionBlock lActionBlock in lPauseFunctionAfterClose.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                {
                    lInterpreterResult.ActionBlocks.Add(lActionBlock);
                }

                // The restore speed is queried from history again at this point, after the
                // sub-functions above have been interpreted.
                int lSpin0NiceValue = linterpretationDataChannel.HistoryData.GetLastNotZeroSpindleRotationSpeed(_InterpretationData.Buffer.ExternalWorkPieceNumber);

                // Without G96 the speed is restored with the same 3000 threshold and RoundS rule
                // used for the explicit speed.
                if (!lG96Actived)
                {
                    SetSpindleRotationSpeed lSetSpindleRotationSpeed = null;
                    if (lSpin0NiceValue >= 3000)
                        lSetSpindleRotationSpeed = new SetS3000SpindleRotationSpeed();
                    else
                    {
                        lSetSpindleRotationSpeed = new S3000SpindleRotationSpeedIsOFF();
                        lSpin0NiceValue = S3000SpindleRotationSpeedIsOFF.RoundS(lSpin0NiceValue);                   
                    }

                    // Clears the part-feeding flag on a valid parameter if it is still set. On
                    // this path the flag was not set by the check at the start of Interprete.
                    if (lConstantSurfaceSpeedParameter != null && lConstantSurfaceSpeedParameter.IsValid && lConstantSurfaceSpeedParameter.IsPartFeeding)
                    {
                        lConstantSurfaceSpeedParameter.IsPartFeeding = false;
                    }
                    lSetSpindleRotationSpeed.FunctionCodeElement = FunctionCodeElement;
                    lSetSpindleRotationSpeed.NextAxisEndPosition(Tuple.Create(linterpretationDataChannel.GetMachineCoordinateNumber(EnumAxisType.Cs, _InterpretationData.Buffer), EnumAxisInterpolationType.Rapid, (AxisDefinition)null));
                    lSetSpindleRotationSpeed.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_S, lSpin0NiceValue));

                    foreach (ActionBlock lActionBlock in lSetSpindleRotationSpeed.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                    {
                        lInterpreterResult.ActionBlocks.Add(lActionBlock);
                    }
                }
                else
                {
                    {
                        // With G96 active, a constant-surface-speed-on function restores the
                        // speed, with a Cs end position at the current coordinate. The
                        // IsPartFeeding flag set at the start is not cleared on this path.
                        ConstantSurfaceSpeedFunctionON lConstantSurfaceSpeedFunctionSON = new ConstantSurfaceSpeedFunctionON();
                        lConstantSurfaceSpeedFunctionSON.NextAxisEndPosition(Tuple.Create(linterpretationDataChannel.GetMachineCoordinateNumber(EnumAxisType.Cs, _InterpretationData.Buffer), EnumAxisInterpolationType.Rapid, (AxisDefinition)null));

                        // At 3000 or more the direction is M3 and the value is kept. Below 3000
                        // the direction is M4 and the value goes through RoundS before being used
                        // as the S word.
                        if (lSpin0NiceValue >= 3000)
                            lConstantSurfaceSpeedFunctionSON.CircularDirection = EnumCircularDirectionG96.M3;
                        else
                        {
                            lConstantSurfaceSpeedFunctionSON.CircularDirection = EnumCircularDirectionG96.M4;
                            lSpin0NiceValue = S3000SpindleRotationSpeedIsOFF.RoundS(lSpin0NiceValue);
                        }                      
                        
                        lConstantSurfaceSpeedFunctionSON.NextExplicitValue(new ExplicitValue(Obnotec.ISIS.ISOAnalyzer.Data.Mathematic.Variable.Char_S, lSpin0NiceValue));
                        lConstantSurfaceSpeedFunctionSON.FunctionCodeElement = FunctionCodeElement;

                        foreach (ActionBlock lActionBlock in lConstantSurfaceSpeedFunctionSON.Interprete(_InterpretationData).SelectMany((lSubInterpreterResult) => lSubInterpreterResult.ActionBlocks))
                        {
                            lInterpreterResult.ActionBlocks.Add(lActionBlock);
                        }
                    }
                }

                // Records the tool after all sub-functions have been interpreted.
                lInterpreterResult.EndActualTool = _InterpretationData.ActualTool;

            }

            return lInterpreterResults;
        }

        /// <summary>
        /// Builds a fresh PartFeeding for each code element. FillAttributes fills the new
        /// instance's parameters from that element, so the instance this is called on keeps its own
        /// values.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            PartFeeding lPartFeeding = new PartFeeding();
            lPartFeeding.FillAttributes(typeof(PartFeeding), _FunctionCodeElement);
            return lPartFeeding;
        }

        #endregion Méthodes virtuelles et abstraites surchargées de base.

        #endregion Méthodes.
    }
}
