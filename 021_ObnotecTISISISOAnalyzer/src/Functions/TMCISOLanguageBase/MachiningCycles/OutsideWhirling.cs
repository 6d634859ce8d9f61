/*
 * Turns one G954 block into a single interpreter result that lists the machine actions of a
 * whirling cycle. It first checks the mandatory parameters and reads the optional ones with their
 * defaults. It derives the end radius, the withdrawal offset, the thread length and the total
 * spindle angle from the parameters and from axis values of the current channel. It then runs a
 * fixed chain of other interpretable functions in order: tool spindle start, spindle stop, pause,
 * shift, spindle-axis activation, two rapid moves, the threading move, the withdrawal move, a
 * rapid return, shift removal and an optional tool-spindle stop. It merges their actions into its
 * own result. The channel's feed mode and transversal flag are overridden for the moves and
 * restored before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode.SpindleAxisActivation;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Shifting;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using StartSpindleLeft = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedCounterClockWise;
using StartSpindleRight = Obnotec.TISIS.ISOAnalyzer.Functions.Spindle.SetSpindleRotationSpeedClockWise;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles
{
    [Function(HelpIdent = "G954", Name = "ISOAnalyzerG954_ExternalThreadWhirling")]
    public partial class OutsideWhirling : SimpleFunction
    {
        private int _InversingFactor;

        public int InversingFactor
        {
            get
            {
                return _InversingFactor;
            }

            set
            {
                _InversingFactor = value;
            }
        }

        /// <summary>
        /// Optional and 0 when absent. A value of 0 makes the cycle look up the POSITIVE axis and
        /// drive the end position on the end-diameter key as a diameter. Any other value looks up
        /// the NEGATIVE axis and drives the second radial key with a radius.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingDirectionName", Description = "ISOAnalyzerOutsideWhirlingDirectionDescription", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_A_ALL.png", LineOrder = 1)]
        public FunctionParameter<int> Direction { get; set; }
        /// <summary>
        /// Mandatory. It is multiplied by 360 to give the feed for both feed moves.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingMaterialSpindleSpeedName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_B_ALL.png", LineOrder = 2, UnitType = EnumUnitType.SpindleSpeed)]
        public FunctionParameter<double> SpindleSpeed { get; set; }
        /// <summary>
        /// Optional and 0 when absent. It is applied as an additive shift before the moves, and a
        /// second shift call with 0 sets it back afterwards.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingDephasingName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_C_ALL.png", IsOptional = true, LineOrder = 3, UnitType = EnumUnitType.Angle)]
        public FunctionParameter<double> Dephasing { get; set; }
        /// <summary>
        /// Mandatory. Only its magnitude is used; its sign is replaced by the sign of the looked-up
        /// axis value.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingWithdrawalToolName", Description = "ISOAnalyzerOutsideWhirlingWithdrawalToolDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_D_ALL.png", LineOrder = 4, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> WithdrawalTool { get; set; }
        /// <summary>
        /// Optional and 1 when absent. Only 0 and 1 are kept. The value is used as a multiplier on
        /// one extra turn and one extra pitch in the withdrawal move.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingWithdrawalToolTypeName", Description = "ISOAnalyzerOutsideWhirlingWithdrawalToolTypeDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_E_ALL.png", IsOptional = true, LineOrder = 5)]
        public FunctionParameter<int> WithdrawalType { get; set; }
        /// <summary>
        /// Mandatory. Its magnitude sets how many turns cover the thread length, and its sign sets
        /// the sign of the spindle angle.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingThreadPitchName", Description = "ISOAnalyzerOutsideWhirlingThreadPitchDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_F_ALL.png", LineOrder = 6, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> ThreadPitch { get; set; }
        /// <summary>
        /// Optional and 0 when absent. Any non-zero value adds a tool-spindle stop at the end, but
        /// only if ToolSpeedDirection is also defined.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingStopToolSpeedName", Description = "ISOAnalyzerOutsideWhirlingStopToolSpeedDescription", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_H_ALL.png", IsOptional = true, LineOrder = 7)]
        public FunctionParameter<int> StopToolSpeed { get; set; }
        /// <summary>
        /// Optional in its attribute, yet Interprete rejects the block when both this and ToolSpeed
        /// are missing. The units digit selects the rotation and the tens digit selects the
        /// spindle.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingToolSpeedDirectionName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_M_ALL.png", IsOptional = true, LineOrder = 8)]
        public FunctionParameter<int> ToolSpeedDirection { get; set; }
        /// <summary>
        /// Read as a double and truncated to int before it is passed on. For example, 1500.9
        /// becomes 1500.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingToolSpeedName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_S_ALL.png", IsOptional = true, LineOrder = 9, UnitType = EnumUnitType.SpindleSpeed)]
        public FunctionParameter<double> ToolSpeed { get; set; }
        /// <summary>
        /// Optional. When given, it is halved to a radius. When absent, the end position is the raw
        /// axis value.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingEndDiameterName", IsOptional = true, Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_X_ALL.png", LineOrder = 10, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> EndDiameter { get; set; }
        /// <summary>
        /// Mandatory. Its magnitude is used as the thread length in the moves, while its signed
        /// value enters the total distance when the axis value is negative.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerOutsideWhirlingEndThreadingName", Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G954_Z_ALL.png", LineOrder = 11, UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> EndThreading { get; set; }

        /// <summary>
        /// Creates every parameter object up front, so each property is non-null when Interprete
        /// queries it with IsFunctionParameterDefined.
        /// </summary>
        public OutsideWhirling()
        {
            Direction = new FunctionParameter<int>(Strings.ISOAnalyzerOutsideWhirlingDirectionName);
            SpindleSpeed = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingMaterialSpindleSpeedName);
            Dephasing = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingDephasingName);
            WithdrawalTool = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingWithdrawalToolName);
            WithdrawalType = new FunctionParameter<int>(Strings.ISOAnalyzerOutsideWhirlingWithdrawalToolTypeName);
            ThreadPitch = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingThreadPitchName);
            StopToolSpeed = new FunctionParameter<int>(Strings.ISOAnalyzerOutsideWhirlingStopToolSpeedName);
            ToolSpeedDirection = new FunctionParameter<int>(Strings.ISOAnalyzerOutsideWhirlingToolSpeedDirectionName);
            ToolSpeed = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingToolSpeedName);
            EndDiameter = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndDiameterName);
            EndThreading = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndThreadingName);
            InversingFactor = 0;
        }

        public override IEnumerable<Interpreter.Data.Results.InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Picks the per-channel data for the active channel. Its feed mode and transversal
            // flag are changed temporarily further down, and the sub-functions run while those
            // overrides are in place.
            var L_E_InterpretationData = _InterpretationData.Channels.FirstOrDefault(aux => aux.Key == _InterpretationData.ChannelIndex).Value;

            InterpreterResult L_Result = new InterpreterResult();

            // This function is registered as father before any sub-result is merged, and
            // CodeElement ties every later action and exception to the source block.
            L_Result.AddFatherFunction(this);
            L_Result.CodeElement = _InterpretationData.CurrentCodeElement;

            // SpindleSpeed, WithdrawalTool, ThreadPitch and EndThreading are required. Of
            // ToolSpeedDirection and ToolSpeed, at least one is required. Any miss returns a
            // single result that carries one exception and no actions, before any channel state is
            // touched.
            if ((!IsFunctionParameterDefined(SpindleSpeed)) || (!IsFunctionParameterDefined(WithdrawalTool)) ||
                (!IsFunctionParameterDefined(ThreadPitch)) ||
                ((!IsFunctionParameterDefined(ToolSpeedDirection)) && (!IsFunctionParameterDefined(ToolSpeed))) ||
                (!IsFunctionParameterDefined(EndThreading)))
            {
                List<InterpreterException> L_Exceptions = L_Result.Exceptions;
                var L_Error = new InterpreterException(Strings.ISOAnalyzerG954_ApplicationErrorNotDefinedMandatoryParameters, null);
                L_Error.AddFatherFunction(this);
                L_Exceptions.Add(L_Error);
                // The early return also registers the code element as father, as the normal path
                // does at its end, so both paths produce results of the same shape.
                L_Result.AddFatherFunction(_InterpretationData.CurrentCodeElement);

                var L_Results = new List<InterpreterResult>();
                L_Results.Add(L_Result);
                return L_Results;
            }


            // Defaults to 0, so a missing Direction takes the POSITIVE-axis branch below.
            int L_Direction = 0;
            if (IsFunctionParameterDefined(Direction))
            {
                L_Direction = GetFunctionParameterValue<int>(Direction, _InterpretationData, L_Result);
            }

            double L_SpindleSpeed = GetFunctionParameterValue<double>(SpindleSpeed, _InterpretationData, L_Result);

            double L_Dephasing = 0;
            if (IsFunctionParameterDefined(Dephasing))
            {
                L_Dephasing = GetFunctionParameterValue<double>(Dephasing, _InterpretationData, L_Result);
            }

            double L_WithdrawalTool = GetFunctionParameterValue<double>(WithdrawalTool, _InterpretationData, L_Result);

            int L_WithdrawalType = 1;
            if (IsFunctionParameterDefined(WithdrawalType))
            {
                L_WithdrawalType = GetFunctionParameterValue<int>(WithdrawalType, _InterpretationData, L_Result);
            }

            // Any other value, for example 2 or -1, is forced to 1, so the multiplications in the
            // withdrawal move only ever see 0 or 1.
            if ((L_WithdrawalType != 0) && (L_WithdrawalType != 1))
            {
                L_WithdrawalType = 1;
            }

            double L_ThreadPitch = GetFunctionParameterValue<double>(ThreadPitch, _InterpretationData, L_Result);

            // A zero default means that no tool-spindle stop is added after the cycle.
            int L_StopToolSpeed = 0;
            if (IsFunctionParameterDefined(StopToolSpeed))
            {
                L_StopToolSpeed = GetFunctionParameterValue<int>(StopToolSpeed, _InterpretationData, L_Result);
            }

            double L_MovRegister;
            AxisRegister L_Eje;
            double L_EndPosition;
            L_EndPosition = 0;

            // The two branches differ only in which axis direction they look up. The sign of that
            // axis value drives the sign of both the end position and the withdrawal.
            if (L_Direction == 0)
            {
                L_MovRegister = 0;
                // The axis value read is MachineAxis.SpeedLimitAbs. When no axis is found, it
                // stays 0, and Math.Sign(0) then turns both the end position and the withdrawal
                // into 0.
                L_Eje = AxisFunctions.GetAxis(_InterpretationData, _InterpretationData.ChannelIndex, EnumAxisDirection.POSITIVE);
                if (!(L_Eje == null))
                {
                    L_MovRegister = (double)L_Eje.MachineAxis.SpeedLimitAbs;
                }
                if (IsFunctionParameterDefined(EndDiameter))
                {
                    // The end diameter is halved and takes the sign of the axis value. For
                    // example, a diameter of 20 with an axis value of -5 gives -10.
                    L_EndPosition = Math.Abs(GetFunctionParameterValue<double>(EndDiameter, _InterpretationData, L_Result) / 2) * Math.Sign(L_MovRegister);
                }
                else
                {
                    L_EndPosition = L_MovRegister;
                }

                // For example, a withdrawal of -0.5 with a positive axis value becomes 0.5, and
                // with a negative axis value becomes -0.5.
                L_WithdrawalTool = Math.Abs(L_WithdrawalTool) * Math.Sign(L_MovRegister);
            }
            else
            {
                // This mirrors the Direction 0 branch, but it takes its sign from the axis found
                // with EnumAxisDirection.NEGATIVE.
                L_MovRegister = 0;
                L_Eje = AxisFunctions.GetAxis(_InterpretationData, _InterpretationData.ChannelIndex, EnumAxisDirection.NEGATIVE);
                if (!(L_Eje == null))
                {
                    L_MovRegister = (double)L_Eje.MachineAxis.SpeedLimitAbs;
                }
                if (IsFunctionParameterDefined(EndDiameter))
                {
                    // In this branch the diameter is halved, and the radius is passed to the
                    // move unchanged.
                    L_EndPosition = Math.Abs(GetFunctionParameterValue<double>(EndDiameter, _InterpretationData, L_Result) / 2) * Math.Sign(L_MovRegister);
                }
                else
                {
                    L_EndPosition = L_MovRegister;
                }

                L_WithdrawalTool = Math.Abs(L_WithdrawalTool) * Math.Sign(L_MovRegister);
            }

            double L_EndDistance;
            L_EndDistance = 0;
            // Read as a signed value. The moves below mostly use its magnitude.
            double L_EndThreading = GetFunctionParameterValue<double>(EndThreading, _InterpretationData, L_Result);

            // The POSITIVE axis value is read again, independently of Direction, to serve as the
            // start distance. It is also the target of the rapid return after withdrawal, and it
            // is 0 when no axis is found.
            var L_RadiusAxis = AxisFunctions.GetAxis(_InterpretationData, _InterpretationData.ChannelIndex, EnumAxisDirection.POSITIVE);
            if (L_RadiusAxis != null)
            {
                L_EndDistance = (double)L_RadiusAxis.MachineAxis.SpeedLimitAbs;
            }

            double L_TotalDistance;
            // A non-negative start adds the thread length's magnitude. For example, 2 and -40 give
            // 42. A negative start subtracts the signed length, so -2 and 40 give -42, while -2
            // and -40 give 38.
            if (L_EndDistance >= 0)
            {
                L_TotalDistance = L_EndDistance + Math.Abs(L_EndThreading);
            }
            else
            {
                L_TotalDistance = L_EndDistance - L_EndThreading;
            }

            // This counts pitches over the total distance, takes the sign from the pitch and
            // converts to degrees. For example, 42 over a pitch of 1.5 gives 28 turns, which is
            // 10080, or -10080 for a pitch of -1.5. A pitch of 0 gives an infinite quotient times
            // Math.Sign 0, which is NaN.
            double L_SpindleAngle = ((L_TotalDistance / Math.Abs(L_ThreadPitch)) * Math.Sign(L_ThreadPitch)) * 360;

            // The speed is scaled by 360 in the same way as the angle, so feed and angle share the
            // same per-turn factor. For example, 100 gives 36000.
            double L_Feed = L_SpindleSpeed * 360;

            // The tool spindle is started only when ToolSpeedDirection is given. A block with only
            // ToolSpeed passes the mandatory check but starts no tool spindle here.
            if (IsFunctionParameterDefined(ToolSpeedDirection))
            {
                var L_ToolSpeedDirection = GetFunctionParameterValue<int>(ToolSpeedDirection, _InterpretationData, L_Result);
                // The code is split into digits. For example, 13 gives rotation digit 3 and
                // spindle 1. Integer division and modulo keep the sign, so -13 gives -3 and -1.
                int L_DirectionToolNumber = L_ToolSpeedDirection % 10;
                int L_DirectionToolAction = L_ToolSpeedDirection / 10;
                int L_ToolSpeed = (int)GetFunctionParameterValue<double>(ToolSpeed, _InterpretationData, L_Result);

                int L_ToolDirection;
                // Reads the current tool mode from spindle-axis information as an int, and that
                // value decides which start path is taken below.
                L_ToolDirection = (int)SpindleAxisInfoFunctions.LeerInformacion(_InterpretationData, 1, 0, false, false);

                // A mode strictly between UNDEFINED and STOP_AXIS is handled by SetToolRotation
                // with the raw code and speed. Any other mode, including either bound, falls
                // through to a direct spindle start.
                if ((L_ToolDirection > EnumToolMode.UNDEFINED) && (L_ToolDirection < EnumToolMode.STOP_AXIS))
                {
                    var L_ToolModeCorrect = new SetToolRotation();
                    L_ToolModeCorrect.AddFatherFunction(this);
                    L_ToolModeCorrect.ToolSpeedDirection = new FunctionParameter<int>(Strings.ISOAnalyzerOutsideWhirlingToolSpeedDirectionName, L_ToolSpeedDirection, null);
                    L_ToolModeCorrect.ToolSpeed = new FunctionParameter<int>(Strings.ISOAnalyzerOutsideWhirlingToolSpeedName, L_ToolSpeed, null);
                    IEnumerable<InterpreterResult> L_ResultsMoveTool = L_ToolModeCorrect.Interprete(_InterpretationData);
                    // Both actions and exceptions of the sub-function are copied into this result,
                    // so errors in the tool start surface on the G954 block.
                    foreach (var _Action in L_ResultsMoveTool.SelectMany(_Result => _Result.Actions))
                    {
                        L_Result.Actions.Add(_Action);
                    }

                    foreach (InterpreterException InterpreterException in L_ResultsMoveTool.SelectMany(_ResultException => _ResultException.Exceptions))
                    {
                        L_Result.Exceptions.Add(InterpreterException);
                    }
                }
                else
                {
                    // Only a units digit equal to LEFT_ROTATION starts the spindle
                    // counter-clockwise. Every other digit starts it clockwise.
                    SetSpindleRotationSpeed L_MoveTool = null;
                    if (L_DirectionToolNumber == EnumToolMode.LEFT_ROTATION)
                    {
                        L_MoveTool = new StartSpindleLeft();
                    }
                    else
                    {
                        L_MoveTool = new StartSpindleRight();
                    }
                    L_MoveTool.AddFatherFunction(this);

                    L_MoveTool.IsToolSpindle = true;
                    // The tens digit picks the spindle, and the same digit is formatted into the
                    // spindle text, so the stop at the end can name the same spindle.
                    L_MoveTool.SpindleNumber = L_DirectionToolAction;
                    L_MoveTool.Speed = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingToolSpeedName, L_ToolSpeed, null);
                    L_MoveTool.SpindleText = string.Format(Strings.ISOAnalyzerG954_SpindleToolRemovetTool, L_DirectionToolAction);
                    IEnumerable<InterpreterResult> L_ResultsMoveTool = L_MoveTool.Interprete(_InterpretationData);
                    foreach (var _Action in L_ResultsMoveTool.SelectMany(_Result => _Result.Actions))
                    {
                        L_Result.Actions.Add(_Action);
                    }

                    foreach (InterpreterException InterpreterException in L_ResultsMoveTool.SelectMany(_ResultException => _ResultException.Exceptions))
                    {
                        L_Result.Exceptions.Add(InterpreterException);
                    }
                }
            }

            // The stop text depends on whether the channel index is 1. That same text is later
            // handed to the spindle-axis activation, so this object must exist before the
            // activation is built.
            var L_StopToolModeCorrect = new StopSpindle();
            L_StopToolModeCorrect.AddFatherFunction(this);
            if (_InterpretationData.ChannelIndex == 1)
            {
                L_StopToolModeCorrect.SpindleText = Strings.ISOAnalyzerG954_StopSpindleFirstChannel;
            }
            else
            {
                L_StopToolModeCorrect.SpindleText = Strings.ISOAnalyzerG954_StopSpindleOtherChannel;
            }

            IEnumerable<InterpreterResult> L_ResultsStopTool = L_StopToolModeCorrect.Interprete(_InterpretationData);
            // Only actions are copied from this call and from the pause, shift, activation and
            // move calls that follow. Exceptions they return are not added to the result.
            foreach (var _Action in L_ResultsStopTool.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            var L_PauseTimeLock = new PauseFunctionIsoC();
            L_PauseTimeLock.AddFatherFunction(this);

            // The pause length is a fixed 0.5 in whatever unit PauseFunctionIsoC uses, and it is
            // independent of every parameter.
            L_PauseTimeLock.PauseTime = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndDiameterName, 0.5, null);

            IEnumerable<InterpreterResult> L_ResultsTimeout = L_PauseTimeLock.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsTimeout.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            var L_AddingShifting = new AddingShiftingG52();
            L_AddingShifting.AddFatherFunction(this);

            // The dephasing value becomes the shift here. The shift call after the rapid return
            // uses 0 to take it off again.
            L_AddingShifting.Shift = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingDephasingName, L_Dephasing, null);

            IEnumerable<InterpreterResult> L_ResultsStartPoint = L_AddingShifting.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsStartPoint.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            // The previous transversal flag and feed mode are saved before the override and
            // written back after the last sub-function. Every move below is interpreted under
            // transversal mode and the LengthByTime feed mode.
            bool L_TransversalMovementMode = L_E_InterpretationData.ModerUTransversal;
            L_E_InterpretationData.ModerUTransversal = true;

            EnumFeedMode L_FeedMode = L_E_InterpretationData.CurrentFeedMode;
            L_E_InterpretationData.CurrentFeedMode = EnumFeedMode.LengthByTime;

            var L_SpindleActivationModeIso = new ActivationModeSpindleAxisIso();
            L_SpindleActivationModeIso.AddFatherFunction(this);
            // Reusing the stop's text makes the activation address the spindle that was just
            // stopped.
            L_SpindleActivationModeIso.SpindleText = L_StopToolModeCorrect.SpindleText;
            IEnumerable<InterpreterResult> L_ResultsSpindleActivationModeIso = L_SpindleActivationModeIso.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsSpindleActivationModeIso.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            var L_RapidMoveFunction = new RapidMoveFunction();
            L_RapidMoveFunction.AddFatherFunction(this);
            // The first rapid move sets only the coordinate keyed by the dephasing name to 0.
            L_RapidMoveFunction.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingDephasingName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingDephasingName, 0, null);
            IEnumerable<InterpreterResult> L_ResultsRadialAdvance1 = L_RapidMoveFunction.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsRadialAdvance1.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            L_RapidMoveFunction = new RapidMoveFunction();
            L_RapidMoveFunction.AddFatherFunction(this);
            // The second rapid move zeroes the radial key that the threading move will not drive:
            // the second radial key for Direction 0, and the end-diameter key otherwise.
            if (L_Direction == 0)
            {
                L_RapidMoveFunction.LinearFunctionParameters[Strings.ISOAnalyzerG954_SecondRadialAxisName] = new FunctionParameter<double>(Strings.ISOAnalyzerG954_SecondRadialAxisName, 0, null);
            }
            else
            {
                L_RapidMoveFunction.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingEndDiameterName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndDiameterName, 0, null);
            }

            IEnumerable<InterpreterResult> L_ResultsThreadStartPoint = L_RapidMoveFunction.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsThreadStartPoint.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            var L_NormalLinearMove = new NormalLinearMove();
            L_NormalLinearMove.AddFatherFunction(this);
            // The threading move runs the full spindle angle together with the thread length,
            // always as a negative value, at the derived feed. The radial target is added below
            // according to Direction.
            L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingDephasingName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingDephasingName, L_SpindleAngle, null);
            L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingEndThreadingName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndThreadingName, -Math.Abs(L_EndThreading), null);
            L_NormalLinearMove.Feed = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingThreadPitchName, L_Feed, null);
            if (L_Direction == 0)
            {
                // The signed radius is doubled back to a diameter for this key. For example, an
                // end position of -10 gives -20, and the else branch passes the radius as it is.
                L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingEndDiameterName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndDiameterName, L_EndPosition * 2, null);
            }
            else
            {
                L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerG954_SecondRadialAxisName] = new FunctionParameter<double>(Strings.ISOAnalyzerG954_SecondRadialAxisName, L_EndPosition, null);
            }

            IEnumerable<InterpreterResult> L_ResultsThreading = L_NormalLinearMove.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsThreading.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            L_NormalLinearMove = new NormalLinearMove();
            L_NormalLinearMove.AddFatherFunction(this);
            // Withdrawal type 1 adds one full turn and one pitch of travel beyond the thread end.
            // For example, end 40 and pitch 1.5 give -41.5. Type 0 keeps the thread angle and
            // keeps Z at the thread end.
            L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingDephasingName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingDephasingName, L_SpindleAngle + L_WithdrawalType * 360, null);
            L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingEndThreadingName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndThreadingName, -(Math.Abs(L_EndThreading) + Math.Abs(L_ThreadPitch) * L_WithdrawalType), null);
            L_NormalLinearMove.Feed = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingThreadPitchName, L_Feed, null);
            // As with the end position, Direction 0 sends the signed withdrawal doubled on the
            // withdrawal key, so 0.5 gives 1.0. Otherwise it sends the undoubled value on the
            // second withdrawal key.
            if (L_Direction == 0)
            {
                L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerG954_WithdrawalAxisName] = new FunctionParameter<double>(Strings.ISOAnalyzerG954_WithdrawalAxisName, L_WithdrawalTool * 2, null);
            }
            else
            {
                L_NormalLinearMove.LinearFunctionParameters[Strings.ISOAnalyzerG954_SecondWithdrawalAxisName] = new FunctionParameter<double>(Strings.ISOAnalyzerG954_SecondWithdrawalAxisName, L_WithdrawalTool, null);
            }

            IEnumerable<InterpreterResult> L_ResultsWithdrawal = L_NormalLinearMove.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsWithdrawal.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            L_RapidMoveFunction = new RapidMoveFunction();
            L_RapidMoveFunction.AddFatherFunction(this);
            // The rapid return drives the thread key back to the start distance read from the
            // POSITIVE axis, which is 0 when no axis was found.
            L_RapidMoveFunction.LinearFunctionParameters[Strings.ISOAnalyzerOutsideWhirlingEndThreadingName] = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingEndThreadingName, L_EndDistance, null);
            IEnumerable<InterpreterResult> L_ResultsHitTheEnd = L_RapidMoveFunction.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsHitTheEnd.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            // A fresh shift function with 0 takes off the dephasing shift that was applied before
            // the moves.
            var L_RemoveShifting = new AddingShiftingG52();
            L_RemoveShifting.AddFatherFunction(this);
            L_RemoveShifting.Shift = new FunctionParameter<double>(Strings.ISOAnalyzerOutsideWhirlingDephasingName, 0, null);
            IEnumerable<InterpreterResult> L_ResultsRemoveShifting = L_RemoveShifting.Interprete(_InterpretationData);
            foreach (var _Action in L_ResultsRemoveShifting.SelectMany(_Result => _Result.Actions))
            {
                L_Result.Actions.Add(_Action);
            }

            // The tool-spindle stop needs both a non-zero StopToolSpeed and a defined
            // ToolSpeedDirection. It is skipped silently when either is missing.
            if (L_StopToolSpeed != 0)
            {
                if (IsFunctionParameterDefined(ToolSpeedDirection))
                {
                    var L_ToolSpeedDirection = GetFunctionParameterValue<int>(ToolSpeedDirection, _InterpretationData, L_Result);
                    // It uses the same tens digit as the start, so the formatted text names the
                    // spindle that was started.
                    int L_DirectionToolAction = L_ToolSpeedDirection / 10;

                    var L_StopSpindle = new StopSpindle();
                    L_StopSpindle.AddFatherFunction(this);
                    L_StopSpindle.SpindleText = string.Format(Strings.ISOAnalyzerG954_SpindleToolRemovetTool, L_DirectionToolAction);
                    IEnumerable<InterpreterResult> L_ResultsStopSpindle = L_StopSpindle.Interprete(_InterpretationData);
                    foreach (var _Action in L_ResultsStopSpindle.SelectMany(_Result => _Result.Actions))
                    {
                        L_Result.Actions.Add(_Action);
                    }

                    foreach (InterpreterException InterpreterException in L_ResultsStopSpindle.SelectMany(_ResultException => _ResultException.Exceptions))
                    {
                        L_Result.Exceptions.Add(InterpreterException);
                    }
                }
            }

            // These restores must stay after the last interpreted sub-function, because every move
            // above relies on the overridden values.
            L_E_InterpretationData.CurrentFeedMode = L_FeedMode;
            L_E_InterpretationData.ModerUTransversal = L_TransversalMovementMode;

            // The code element is registered as father only after all actions have been merged, as
            // on the early-error return.
            L_Result.AddFatherFunction(_InterpretationData.CurrentCodeElement);

            var L_ResultsSpindleAxisIsoC = new List<InterpreterResult>();
            L_ResultsSpindleAxisIsoC.Add(L_Result);

            return L_ResultsSpindleAxisIsoC;
        }

        /// <summary>
        /// Each call builds a new, independent instance bound to the given code element's tokens,
        /// so parameter values are not shared between blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(Obnotec.ISIS.ISOAnalyzer.Data.Tokens.CodeElement _FunctionCodeElement)
        {
            var L_Result = new Obnotec.TISIS.ISOAnalyzer.Functions.TMCISOLanguageBase.MachiningCycles.OutsideWhirling();
            L_Result.AssignTokenGroup(_FunctionCodeElement);
            return L_Result;
        }
    }
}
