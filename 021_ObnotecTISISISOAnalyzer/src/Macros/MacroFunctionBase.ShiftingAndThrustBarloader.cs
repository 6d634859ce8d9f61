/*
 * Works out shift values for the G54 and G55 work offsets, splits a packed number into two integer
 * M-code parts at several scales, and issues bar-loader thrust, spindle-rotation and bar-loader
 * check commands. Every method reads its inputs from m_Evaluator.ParametersValues and acts through
 * m_Machine, so the evaluator's parameters must already hold the current command's values before
 * any of these is called. The thrust routine does nothing when the thrust case equals the
 * machine's push value, while the two check routines act only in that case, so for one thrust case
 * only one of the two sides issues commands.
 */
using System;
using Obnotec.TISIS.ISOAnalyzer.Functions;

namespace Obnotec.TISIS.ISOAnalyzer.Macros
{
    public abstract partial class MacroFunctionBase : SimpleFunction
    {
        /// <summary>
        /// Returns the G54 shift as one angle from m_Machine.c_OrthonormalAngleDegreesFromXToB, fed
        /// by the sum of the programmed angle and the converted start and end coordinates; with the
        /// turning tool, thermal compensation is also added.
        /// </summary>
        protected double ShiftingG54()
        {
            double l_AngleInOrthoFrame, l_RelativeAngle;
            double l_RelativeInitX_OrthoFrame, l_RelativeFinalX_OrthoFrame;
            double l_RelativeInitY_OrthoFrame, l_RelativeFinalY_OrthoFrame;

            // Reads Q_0 through the machine's degree conversion so it can be summed with the other
            // terms.
            l_AngleInOrthoFrame = this.m_Machine.c_AngleDegrees(this.m_Evaluator.ParametersValues[VariableKeys.c_Q_0]);
            // The start point is converted with both X and Y as inputs, because the interpolation
            // takes a coordinate pair; the two case flags are nonzero tests on evaluator
            // parameters.
            l_RelativeInitX_OrthoFrame = this.m_Machine.c_InterpolationX(this.m_Evaluator.ParametersValues[VariableKeys.c_XInitAbs],
                this.m_Evaluator.ParametersValues[VariableKeys.c_YInitAbs],
                this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            // The end point is converted twice: first the X/Y pair, then that result together with
            // the X thickness, with the same case flags both times.
            l_RelativeFinalX_OrthoFrame = this.m_Machine.c_InterpolationX(this.m_Machine.c_InterpolationX(this.m_Evaluator.ParametersValues[VariableKeys.c_XFinalAbs],
                                                                                             this.m_Evaluator.ParametersValues[VariableKeys.c_YFinalAbs],
                                                                                            this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                                                             this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0),
                                                                                             this.m_Evaluator.ParametersValues[VariableKeys.c_XThicknessAbs],
                                                                                             this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                                                             this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            // Y terms mirror the X terms above, with the start point converted once.
            l_RelativeInitY_OrthoFrame = this.m_Machine.c_InterpolationY(this.m_Evaluator.ParametersValues[VariableKeys.c_XInitAbs],
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_YInitAbs],
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            // The end Y term nests the same way, with the Y thickness instead of the X one.
            l_RelativeFinalY_OrthoFrame = this.m_Machine.c_InterpolationY(this.m_Machine.c_InterpolationY(this.m_Evaluator.ParametersValues[VariableKeys.c_XFinalAbs],
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_YFinalAbs],
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0),
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_YThicknessAbs],
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                        this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            // The current tool number is asked for here and again inside the branch, so both calls
            // see the same tool only if nothing changes it in between.
            if (this.m_Machine.c_CurrentToolNumber() == VariableValues.c_TurningToolNumber)
            {
                // With the turning tool, the compensation derived from the tool height goes inside
                // the angle conversion, while the X-axis compensation is added after it. So a
                // change to one term is scaled by the conversion and a change to the other is not.
                l_RelativeAngle = this.m_Machine.c_OrthonormalAngleDegreesFromXToB(l_AngleInOrthoFrame +
                                                                       l_RelativeInitX_OrthoFrame +
                                                                       l_RelativeInitY_OrthoFrame +
                                                                       l_RelativeFinalX_OrthoFrame +
                                                                       l_RelativeFinalY_OrthoFrame +
                                                                       this.m_Machine.c_NeutralizeThermalExpansionTurning(this.m_Machine.c_ToolData.c_ToolHeight(this.m_Machine.c_CurrentToolNumber()))) +
                                                                       this.m_Machine.c_NeutralizeThermalExpansionXAxis();
            }
            else
            {
                // Any other tool gets the same sum with no thermal terms.
                l_RelativeAngle = this.m_Machine.c_OrthonormalAngleDegreesFromXToB(l_AngleInOrthoFrame +
                                                                       l_RelativeInitX_OrthoFrame +
                                                                       l_RelativeInitY_OrthoFrame +
                                                                       l_RelativeFinalX_OrthoFrame +
                                                                       l_RelativeFinalY_OrthoFrame);
            }
            return l_RelativeAngle;

        }
        /// <summary>
        /// Gives the Z shift used with G54 as nothing but the machine's workspace thermal
        /// compensation.
        /// </summary>
        protected double ShiftingG54ForIndependentZ()
        {
            // The shift keeps whatever sign the compensation returns.
            return this.m_Machine.c_NeutralizeThermalExpansionWokspaceCoordinateSystem();
        }
        /// <summary>
        /// Returns the G55 shift: start Y minus clamping Y plus the machine's C1/C2 G55 angle,
        /// passed through the angle conversion. The end Y is added afterwards only when the C
        /// interpolation of the start point reports absolute mode.
        /// </summary>
        protected double ShiftingG55()
        {
            double l_YInitAbs = this.m_Machine.c_InterpolationY(this.m_Evaluator.ParametersValues[VariableKeys.c_XInitAbs],
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_YInitAbs],
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            double l_YFinalAbs = this.m_Machine.c_InterpolationY(this.m_Evaluator.ParametersValues[VariableKeys.c_XFinalAbs],
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_YFinalAbs],
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            double l_XClampingAbs = this.m_Machine.c_InterpolationX(this.m_Evaluator.ParametersValues[VariableKeys.c_XClampingAbs],
                                                       this.m_Evaluator.ParametersValues[VariableKeys.c_YClampingAbs],
                                                       this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                       this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            double l_YClampingAbs = this.m_Machine.c_InterpolationY(this.m_Evaluator.ParametersValues[VariableKeys.c_XClampingAbs],
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_YClampingAbs],
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                    this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            double l_RCAbs = this.m_Machine.c_InterpolationC(this.m_Evaluator.ParametersValues[VariableKeys.c_XInitAbs],
                                                  this.m_Evaluator.ParametersValues[VariableKeys.c_YInitAbs],
                                                  this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainProgram] != 0,
                                                  this.m_Evaluator.ParametersValues[VariableKeys.c_CaseMainSSP] != 0);
            // Only the start and clamping Y values and the C1/C2 angle go through the conversion.
            double l_Value = this.m_Machine.c_OrthonormalAngleDegreesFromXToB(l_YInitAbs - l_YClampingAbs + this.m_Machine.c_RelativeC1C2AngleG55());
            // The mode is taken from the start coordinates, not the end ones. If it is not
            // absolute, the end Y has no effect on the result.
            if (l_RCAbs == VariableValues.c_AbsoluteCoordinateMode)
            {
                l_Value += l_YFinalAbs;
            }
            return l_Value;

        }
        /// <summary>
        /// Splits a packed value at 1000. For example, 123456 gives 123 here, and ThirdMCode gives
        /// 456 * 100 = 45600.
        /// </summary>
        protected int SecondMCode(double _Value)
        {
            // Math.Floor rounds toward negative infinity, so -1500 gives -2 rather than -1.
            return (int)Math.Floor(_Value / 1000);
        }
        /// <summary>
        /// For non-negative input the remainder is below 1000, so after scaling by 100 the result
        /// stays within 0..99999. A negative input keeps its sign through the C# % operator.
        /// </summary>
        protected int ThirdMCode(double _Value)
        {
            return (int)Math.Floor(_Value % 1000 * 100);
        }
        /// <summary>
        /// Same split at 10000. For example, 123456 gives 12, and ThirdMCodeInDixiem gives 3456 *
        /// 10 = 34560.
        /// </summary>
        protected int SecondMCodeInDixiem(double _Value)
        {
            return (int)Math.Floor(_Value / 10000);
        }
        /// <summary>
        /// In every pair in this group the divisor times the scale factor equals 100000, so the
        /// third code stays within 0..99999 for non-negative input.
        /// </summary>
        protected int ThirdMCodeInDixiem(double _Value)
        {
            return (int)Math.Floor(_Value % 10000 * 10);
        }

        /// <summary>
        /// Split at 100000. For example, 123456 gives 1, and ThirdMCodeInCentiem gives 23456
        /// unscaled.
        /// </summary>
        protected int SecondMCodeInCentiem(double _Value)
        {
            return (int)Math.Floor(_Value / 100000);
        }
        /// <summary>
        /// The factor of 1 leaves the remainder as it is, which keeps the same 0..99999 range as
        /// the other pairs.
        /// </summary>
        protected int ThirdMCodeInCentiem(double _Value)
        {
            return ((int)Math.Floor(_Value % 100000 * 1));
        }
        /// <summary>
        /// Split at 1000000. For example, 1234567 gives 1, and ThirdMCodeInMilliem gives
        /// floor(234567 * 0.1) = 23456, dropping the last digit.
        /// </summary>
        protected int SecondMCodeInMilliem(double _Value)
        {
            return (int)Math.Floor(_Value / 1000000);
        }
        /// <summary>
        /// Scaling down by 0.1 discards the lowest digit of the remainder instead of shifting
        /// digits in.
        /// </summary>
        protected int ThirdMCodeInMilliem(double _Value)
        {
            return (int)Math.Floor(_Value % 1000000 * 0.1);
        }
        /// <summary>
        /// Split at 10000000. For example, 12345678 gives 1, and ThirdMCodeInTenMilliem gives
        /// floor(2345678 * 0.01) = 23456.
        /// </summary>
        protected int SecondMCodeInTenMilliem(double _Value)
        {
            return (int)Math.Floor(_Value / 10000000);
        }
        /// <summary>
        /// The lowest two digits of the remainder are dropped by the 0.01 factor and the floor.
        /// </summary>
        protected int ThirdMCodeInTenMilliem(double _Value)
        {
            return (int)Math.Floor(_Value % 10000000 * 0.01);
        }
        /// <summary>
        /// Commands the bar loader when the thrust case is not the push value. A thrusting request
        /// within the thrust count limit configures torque, feed, the REQ2T position and the axis
        /// distance. A non-request in the pull case returns the loader to its zero and last
        /// positions, and every other path asks for a cancel with the bar-loader error. A dwell
        /// command then follows whichever branch ran.
        /// </summary>
        protected void ManagementThrustBarloader(int _StartStopThrust = 0, double _DistanceThrust = 0, int _FeedThrust = 0, int _TorqueThrust = 0, double _DwellForStartStopThrust = 0, bool _MechanicalSynchronizationAuthorized = false)
        {
            // In the push case the whole method is skipped, including the closing dwell; push is
            // handled by the two check methods below instead.
            if ((int)this.m_Evaluator.ParametersValues[VariableKeys.c_ThrustCase] != this.m_Machine.c_MQRValues[MiscellaneousMQR.ThrustCasePush])
            {
                if (_StartStopThrust == VariableValues.c_ThrustingRequest)
                {
                    // The limit is inclusive: a count equal to c_MaximumThrust still thrusts, and
                    // one more raises the cancel.
                    if (this.m_Machine.c_CountThrust <= VariableValues.c_MaximumThrust)
                    {
                        // Zero torque means no torque configuration is sent to the axis address.
                        if (_TorqueThrust != 0)
                        {
                            this.m_Machine.c_ManagementConfigurationThrust<DeviceCollectTool>(this, VariableKeys.c_BarLoaderAxisAddress, _TorqueThrust);
                        }

                        // With a nonzero feed, the pushbar position is sent first, split into
                        // angle and incremental parts, and then its speed is configured. With zero
                        // feed only the speed configuration is sent.
                        if (_FeedThrust != 0)
                        {
                            this.m_Machine.c_ManagementPositionThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderPushbarAddress, this.m_Machine.c_AngleValueOfgcodeThrustPosition(_FeedThrust), this.m_Machine.c_IncrementalValueOfgcodeThrustPosition(_FeedThrust));
                            this.m_Machine.c_ManagementConfigurationThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderPushbarAddress, VariableValues.c_DefaultSpeedPercentageBarLoader);
                        }
                        else
                        {
                            this.m_Machine.c_ManagementConfigurationThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderPushbarAddress, VariableValues.c_DefaultSpeedPercentageBarLoader);
                        }
                        // Moves REQ2T to the machine's zero-or-last bar-loader position, split
                        // into the two values the move needs, and then sets its speed.
                        this.m_Machine.c_ManagementPositionThrust<SynchronizedProposalMoveBase>(this, VariableKeys.c_BarLoaderREQ2TAddress, this.m_Machine.c_FirstValueItemPositionTwoValueArgument(this.m_Machine.c_ZeroOrLastPositionBarloader), this.m_Machine.c_SecondValueItemPositionTwoValueArgument(this.m_Machine.c_ZeroOrLastPositionBarloader));
                        this.m_Machine.c_ManagementConfigurationThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderREQ2TAddress, VariableValues.c_DefaultSpeedPercentageBarLoader);
                        // Mechanical synchronization adds a second configuration on the same
                        // address, issued after the rapid-traverse one.
                        if (_MechanicalSynchronizationAuthorized == true)
                        {
                            this.m_Machine.c_ManagementConfigurationThrust<DeviceCollectTool>(this, VariableKeys.c_BarLoaderREQ2TAddress, VariableValues.c_DefaultSpeedPercentageBarLoader);
                        }

                        // Moves the axis by the requested distance, split into two values. It
                        // always follows the REQ2T move, so the two commands are emitted in that
                        // order.
                        this.m_Machine.c_ManagementPositionThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderAxisAddress, this.m_Machine.c_FirstValueItemPositionTwoValueArgument(_DistanceThrust), this.m_Machine.c_SecondValueItemPositionTwoValueArgument(_DistanceThrust));
                        this.m_Machine.c_ManagementConfigurationThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderAxisAddress, VariableValues.c_DefaultSpeedPercentageBarLoader);
                        if (_MechanicalSynchronizationAuthorized == true)
                        {
                            this.m_Machine.c_ManagementConfigurationThrust<DeviceCollectTool>(this, VariableKeys.c_BarLoaderAxisAddress, VariableValues.c_DefaultSpeedPercentageBarLoader);
                        }
                    }
                    else { this.m_Machine.c_RequestCancelRise(VariableValues.c_ErrorInMoveBarloader); }
                }
                else if ((int)this.m_Evaluator.ParametersValues[VariableKeys.c_ThrustCase] == this.m_Machine.c_MQRValues[MiscellaneousMQR.ThrustCasePull])
                {
                    // For pull, the axis is sent to zero for both position values, REQ2T is
                    // configured to zero and the pushbar to the last bar-loader position.
                    this.m_Machine.c_ManagementPositionThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderAxisAddress, this.m_Machine.c_ZeroPositionBarloader, this.m_Machine.c_ZeroPositionBarloader);
                    this.m_Machine.c_ManagementConfigurationThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderREQ2TAddress, this.m_Machine.c_ZeroPositionBarloader);
                    this.m_Machine.c_ManagementConfigurationThrust<PTPDeviceRapidTraverse>(this, VariableKeys.c_BarLoaderPushbarAddress, this.m_Machine.c_LastPositionBarloader);
                }
                else { this.m_Machine.c_RequestCancelRise(VariableValues.c_ErrorInMoveBarloader); }

                // Reached after every non-push branch, including the ones that request a cancel,
                // so a dwell of _DwellForStartStopThrust is always emitted there; it is 0 by
                // default.
                this.m_Machine.c_ManagementManualCommandInProcess(this, new double?(_DwellForStartStopThrust));
            }
        }
        /// <summary>
        /// Allows to managed a begin / end procedure when one command code is used
        /// </summary>
        protected void SpindleRotationAccordingToG801()
        {
            // The double parameters are cast to int, which truncates toward zero.
            int l_Speed = (int)this.m_Evaluator.ParametersValues[VariableKeys.c_Speed];
            // The first marked spindle wins unless it is exactly 0, in which case the second one
            // is used.
            int l_MarkedSpindle = (this.m_Evaluator.ParametersValues[VariableKeys.c_FirstMarkedSpindle] == 0) ? (int)this.m_Evaluator.ParametersValues[VariableKeys.c_SecondMarkedSpindle] : (int)this.m_Evaluator.ParametersValues[VariableKeys.c_FirstMarkedSpindle];
            double l_NeutralRPM = this.m_Evaluator.ParametersValues[VariableKeys.c_NeutralRPM];
            int l_InNeutral = (int)this.m_Evaluator.ParametersValues[VariableKeys.c_InNeutral];
            //We need to use this condition because l_InNeutral take the rising edge only in the first command code after G31
            if (l_InNeutral != 0)
            {
                // The marker is recorded in m_ResultValue only when the neutral flag is set and
                // the machine reports the start of machining. Otherwise nothing is added, and
                // rotation still proceeds below.
                if (this.m_Machine.c_BeginMachining() == true)
                {
                    //No M-code is associated with "inNeutral" since it is only used internally
                    this.m_ResultValue.Add(VariableKeys.c_InNeutral, 1);
                }
            }
            // A spindle number equal to the default value means no machining spindle has been
            // chosen yet.
            if (l_MarkedSpindle == VariableValues.c_DefaultSpindleNumber)
            {
                //Initialisation of the machining spindle number at the first use
                this.m_Machine.c_ManagementTurningOptionneels(this, null, null);
            }
            // Rotation is always requested with the selected spindle, the truncated speed and the
            // neutral RPM, after any initialisation above.
            this.m_Machine.c_ManagementRotationSpindle(this, l_MarkedSpindle, l_Speed, l_NeutralRPM);

        }
        /// <summary>
        /// Internally managed and only use for the confirmation of axis displacement and integrated bar loader
        /// </summary>
        protected void CheckMoveOnIntegretedBarloader(double _DwellForTest)
        {
            // Acts only in the push case, which ManagementThrustBarloader skips. The order is: a
            // move check on REQ2T at the default machine position, a dwell of _DwellForTest, then
            // the command type set on the pushbar address.
            if ((int)this.m_Evaluator.ParametersValues[VariableKeys.c_ThrustCase] == this.m_Machine.c_MQRValues[MiscellaneousMQR.ThrustCasePush])
            {
                this.m_Machine.c_ManagementPositionThrust<ResponseMoveCheck>(this, VariableKeys.c_BarLoaderREQ2TAddress, VariableValues.c_DefaultMachinePosition, VariableValues.c_DefaultMachinePosition);
                this.m_Machine.c_ManagementManualCommandInProcess(this, new double?(_DwellForTest));
                this.m_Machine.c_ManagementTypeOfCommand<ResponseMoveCheck>(this, VariableKeys.c_BarLoaderPushbarAddress, VariableValues.c_InternallyGenerate);
            }
        }
        /// <summary>
        /// Internally managed only for the confirmation of integrated bar loader and axis position
        /// </summary>
        protected void CheckPositionAxisBarloader(double _DwellForTest)
        {
            // Same push-only sequence as the move check, but with a position check on the axis
            // address instead of REQ2T, followed by the dwell and the pushbar command type.
            if ((int)this.m_Evaluator.ParametersValues[VariableKeys.c_ThrustCase] == this.m_Machine.c_MQRValues[MiscellaneousMQR.ThrustCasePush])
            {
                this.m_Machine.c_ManagementPositionThrust<ResponsePositionCheck>(this, VariableKeys.c_BarLoaderAxisAddress, VariableValues.c_DefaultMachinePosition, VariableValues.c_DefaultMachinePosition);
                this.m_Machine.c_ManagementManualCommandInProcess(this, new double?(_DwellForTest));
                this.m_Machine.c_ManagementTypeOfCommand<ResponsePositionCheck>(this, VariableKeys.c_BarLoaderPushbarAddress, VariableValues.c_InternallyGenerate);
            }
        }
    }
}
