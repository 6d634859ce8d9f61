/*
 * Interprets one cylindrical interpolation mode command for the active channel and returns a
 * single InterpreterResult that carries action blocks, BadModeArgument exceptions, or both.
 * Interprete reads the optional part radius and picks the rotary axis that matches the channel's
 * stored spindle direction, or direction 1 when none is stored. It then branches on the state of
 * that spindle's register. From Off it validates the radius and, for a rotary axis, sets the
 * register On, resets the channel's linear increment and emits a pause and a spindle action; from
 * an unlisted state it rescales the axis resolutions to the radius, snaps the B and C datum shifts
 * and sets ParkingOn. The method changes shared channel state (LinearIncrement,
 * CylindricalInterpolationSpindle, datum shifts, axis and spindle registers) and the
 * ActionBlocksCreated counter, so later commands see the mode it leaves behind; CreateInstance
 * builds a fresh instance for each code element.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    [global::Obnotec.ISIS.ISOAnalyzer.Data.Functions.Function(Name = "ISOAnalyzerCylindricalInterpolationFunctionName", HelpIdent = "G007")]
    public partial class CylindricalInterpolationFunction : SimpleFunction
    {
        /// <summary>
        /// Creates the PartRadius parameter with its default display name from the resources;
        /// Interprete reads it only through GetFunctionParameterValue and falls back to
        /// Constants.DefaultPartRadius when no value is present.
        /// </summary>
        public CylindricalInterpolationFunction()
        {
            this.PartRadius = new FunctionParameter<double>(Properties.Resources.ISOAnalyzerCylindricalInterpolationFunctionPartRadiusNameDefault);
        }
        #region Function parameters

        #region PartRadius

        private FunctionParameter<double> _PartRadius;
        /// <summary>
        /// Exposes the radius to the function framework as a parameter measured in length units.
        /// </summary>
        [FunctionParameter(Name = "ISOAnalyzerCylindricalInterpolationFunctionPartRadiusName", UnitType = EnumUnitType.Length)]
        public FunctionParameter<double> PartRadius
        {
            get { return this._PartRadius; }
            set { this._PartRadius = value; }
        } 

        #endregion
        #endregion

        public override IEnumerable<global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.InterpreterResult> Interprete(global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            // Picks the channel whose configured number equals the active one; every later read
            // and write goes through this channel object, so its changes persist for the following
            // commands.
            var _InterpretationDataChannel = _InterpretationData.Channels.FirstOrDefault(c => c.Value.ConfiguredNumber == _InterpretationData.ActualConfiguredChannel).Value;
            var _InterpreterResult = new InterpreterResult();
            _InterpreterResult.AttachToFunction(this);
            // Starts from the default radius and replaces it only when the parameter has a value;
            // the same presence test recurs later to decide on errors and on resolution rescaling,
            // whatever number the radius resolves to.
            double _PartRadius = Constants.DefaultPartRadius;
            if (this.GetFunctionParameterValue(MethodBase.GetCurrentMethod()).HasValue)
            {
                _PartRadius = this.GetFunctionParameterValue(MethodBase.GetCurrentMethod(), _InterpretationData, _InterpreterResult);
            }

            List<InterpreterResult> _Results = new List<InterpreterResult>();
            // The result takes the channel's current execution mode, which the ParkingOn branch
            // also reads to decide the linear increment.
            _InterpreterResult.SetActionBlockExecutionMode(_InterpretationDataChannel.ActualActionBlockExecutionMode);
            // Uses the direction stored by an earlier activation, or 1 when none is stored, to
            // find the rotary axis; a null return skips all state handling and only adds an error.
            var _RotaryAxisBySpindle = _InterpretationDataChannel.SelectRotaryAxisBySpindleDirection((EnumAxisDirection)(_InterpretationDataChannel.CylindricalInterpolationSpindle.HasValue ? _InterpretationDataChannel.CylindricalInterpolationSpindle.Value : 1));
            if (_RotaryAxisBySpindle != null)
            {
                // Maps the axis to a machine spindle by number and then to this channel's register
                // for that spindle, whose State selects the branch below.
                var Spindle = _InterpretationData.Machine.Spindles.FirstOrDefault(s => s.Number == _RotaryAxisBySpindle.Item1.Value.Number).Value;
                var _SpindleRegister = _InterpretationDataChannel.Spindles.FirstOrDefault(s => s.Key == Spindle).Value;
                switch (_SpindleRegister.State)
                {
                    // Off, the first activation: radius errors are added but do not stop
                    // processing, so a bad radius still switches a rotary axis on. Example: a
                    // radius equal to MinPartRadius triggers the first test (<=), while a radius
                    // equal to MaxPartRadius passes the second (>).
                    case RotaryAxisStates.Off:
                        if (_PartRadius <= Constants.MinPartRadius)
                        {
                            var _Exceptions = _InterpreterResult.GetExceptions();
                            var _RadiusSizeExceededException = global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException.BadModeArgument(Properties.Resources.ApplicationNameSpace.GetResource("ISOAnalyzerCylindricalInterpolationFunctionRadiusSizeWasExceededError"), null);
                            _RadiusSizeExceededException.AttachDataSource(this.GetUserFriendlyName());
                            _Exceptions.Add(_RadiusSizeExceededException);
                        }
                        if (_PartRadius > Constants.MaxPartRadius)
                        {
                            var _Exceptions = _InterpreterResult.GetExceptions();
                            var _RadiusSizeCircunferenceExceededException = global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException.BadModeArgument(Properties.Resources.ApplicationNameSpace.GetResource("ISOAnalyzerCylindricalInterpolationFunctionRadiusMaxSizeWasExceededError"), null);
                            _RadiusSizeCircunferenceExceededException.AttachDataSource(this.GetUserFriendlyName());
                            _Exceptions.Add(_RadiusSizeCircunferenceExceededException);
                        }
                        // Only a rotary axis is switched on; for any other axis type the only
                        // possible outcome is the missing-radius error below.
                        if (_RotaryAxisBySpindle.Item1.Value.Type == EnumAxisType.Rotary)
                        {
                            var Axis = _InterpretationDataChannel.AxisRegisters.FirstOrDefault(a => a.Key.Letter == _RotaryAxisBySpindle.Item1.Value.Letter).Value;
                            if (Axis != null)
                            {
                                // The old resolutions are captured before the first pair of
                                // setters so the second pair can reapply them with the false flag.
                                Object _OldConfiguratedResolution = Axis.ConfiguredResolution;
                                Object _OldRealResolution = Axis.RealResolution;
                                Axis.SetConfiguredResolution(_InterpretationDataChannel.LinearIncrement.Value, true, EnumUnitType.Angle);
                                Axis.SetRealResolution(_InterpretationDataChannel.LinearIncrement.Value, true, EnumUnitType.Length);
                                Axis.SetConfiguredResolution(_OldConfiguratedResolution, false, EnumUnitType.Angle);
                                Axis.SetRealResolution(_OldRealResolution, false, EnumUnitType.Angle);
                            }
                            else
                            {
                                // Repeats the lookup by the same letter; if a register is
                                // returned, both resolutions and the ratio are set from the linear
                                // increment with the true flag.
                                var _RotaryAxisBySpindleTemp = _InterpretationDataChannel.AxisRegisters.FirstOrDefault(a => a.Key.Letter == _RotaryAxisBySpindle.Item1.Value.Letter);
                                global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister _Axis = _RotaryAxisBySpindleTemp.Value != null ? _RotaryAxisBySpindleTemp.Value : null;
                                if (_Axis != null)
                                {
                                    _Axis.SetConfiguredResolution(_InterpretationDataChannel.LinearIncrement.Value, true);
                                    _Axis.SetRealResolution(_InterpretationDataChannel.LinearIncrement.Value, true);
                                    _Axis.SetResolutionRatio(_InterpretationDataChannel, true);
                                }
                            }
                            // Reset after the resolution setters above, which read
                            // LinearIncrement.Value; swapping the order would feed them the
                            // default instead of the channel's own increment.
                            _InterpretationDataChannel.LinearIncrement = (Decimal?)Constants.DefaultLinearIncrement;
                            // Marking the register On sends a repeated command to the empty On
                            // case, and storing the direction makes the next call select the same
                            // axis.
                            _SpindleRegister.State = EnumRotaryAxisState.On;
                            _SpindleRegister.RadiusSize = _PartRadius;
                            _InterpretationDataChannel.CylindricalInterpolationSpindle = new Int32?((Int32)_RotaryAxisBySpindle.Item1.Value.Direction);
                            // A pause action comes before the spindle action only in this
                            // activation path; the ParkingOn path emits only the spindle action.
                            var _ActionBlock = _InterpreterResult.GetActionBlock();
                            _ActionBlock.AttachToFunction(this);
                            _ActionBlock.AttachAction(new MachinePause
                            {
                                Number = Constants.CylindricalPauseActionNumber,
                                DateTime = _InterpretationDataChannel.CreateContextDateTime()
                            }.AttachToParent(_InterpreterResult).AttachTimingReference(this));

                            // The spindle action is linked to the result through AttachToParent
                            // rather than AttachAction; it starts at the channel's last action
                            // position and its control value is 1 with no unit.
                            ActionBlock _ActionBlockSpindle = new SpindleFunction
                            {
                                Number = Constants.CylindricalSpindleActionNumber,
                                StartPosition = _InterpretationDataChannel.GetLastActionPosition(),
                                Control = new Tuple<String, Numeric>(Constants.SpindleControl, new Numeric(1.0d, EnumUnitType.None.TypeNumericUnitDefinition())),
                                DateTime = _InterpretationDataChannel.CreateContextDateTime(),
                                ExtendedOption = long.Parse(ApplicationConfiguration.ExtendedOptionToneDigitalControlId),
                                State = EnumSpindleState.On
                            }.AttachToParent(_InterpreterResult).AttachTimingReference(this);
                            // The counter advances by NumberSpindlesActions, not by the number of
                            // blocks built here.
                            _InterpretationData.ActionBlocksCreated = _InterpretationData.ActionBlocksCreated + Constants.NumberSpindlesActions;
                        }
                        else
                        {
                            // A non-rotary axis is reported only when no radius was supplied; with
                            // a radius present the call ends with only the radius checks above.
                            if (!this.GetFunctionParameterValue(MethodBase.GetCurrentMethod()).HasValue)
                            {
                                var _Exceptions = _InterpreterResult.GetExceptions();
                                var _NotConfiguredPartRadiusException = global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException.BadModeArgument(Properties.Resources.ApplicationNameSpace.GetResource("ISOAnalyzerCylindricalInterpolationFunctionPartRadiusNotConfigured"), null);
                                _NotConfiguredPartRadiusException.AttachDataSource(this.GetUserFriendlyName());
                                _Exceptions.Add(_NotConfiguredPartRadiusException);
                            }
                        }
                        break;
                    // Already active or parking: nothing changes and the result holds no actions
                    // or exceptions of its own.
                    case RotaryAxisStates.ParkingOn:
                    case RotaryAxisStates.On:
                    case RotaryAxisStates.ParkingOff:
                        break;
                    default:
                        // Any other state needs a direction stored by an earlier activation;
                        // without one an error is added and nothing changes.
                        if (!(_InterpretationDataChannel.CylindricalInterpolationSpindle.HasValue))
                        {
                            var _Exceptions = _InterpreterResult.GetExceptions();
                            var _CylindricalInterpolationSpindleNotActivatedException = global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException.BadModeArgument(Properties.Resources.ApplicationNameSpace.GetResource("ISOAnalyzerCylindricalInterpolationFunctionSpindleNotActivatedError"), null);
                            _CylindricalInterpolationSpindleNotActivatedException.AttachDataSource(this.GetUserFriendlyName());
                            _Exceptions.Add(_CylindricalInterpolationSpindleNotActivatedException);
                        }
                        else if (_PartRadius > Constants.MinPartRadius)
                        {
                            // Stores the radius and direction before switching to ParkingOn, then
                            // has the register set its radius/diameter mode.
                            _SpindleRegister.RadiusSize = _PartRadius;
                            _InterpretationDataChannel.CylindricalInterpolationSpindle = new Int32?((Int32)_RotaryAxisBySpindle.Item1.Value.Direction);
                            _SpindleRegister.State = EnumRotaryAxisState.ParkingOn;
                            _SpindleRegister.SetRadiusDiameterMode();

                            // Axis resolutions are rescaled only when a radius was given
                            // explicitly; with the default radius the axis keeps its resolutions
                            // and the datum shifts stay as they are.
                            if (this.GetFunctionParameterValue(MethodBase.GetCurrentMethod()).HasValue)
                            {
                                var _RotaryAxisBySpindleTemp = _InterpretationDataChannel.AxisRegisters.FirstOrDefault(a => a.Key.Letter == _RotaryAxisBySpindle.Item1.Value.Letter);
                                global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.AxisRegister _Axis = _RotaryAxisBySpindleTemp.Value != null ? _RotaryAxisBySpindleTemp.Value : null;
                                // True for every execution mode except STRICT and SAFETY; in those
                                // two modes the linear increment is forced to 1.0 below.
                                Boolean _NotStrictMode = _InterpretationDataChannel.ActualActionBlockExecutionMode != global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.EnumActionBlockExecutionMode.STRICT && _InterpretationDataChannel.ActualActionBlockExecutionMode != global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results.EnumActionBlockExecutionMode.SAFETY;
                                InterpretationDataChannel _InterpretationDataChannelTemp = _InterpretationDataChannel;
                                // The two outer branches differ only in how the ratio is updated:
                                // a single SetResolutionRatio call when no configured resolution
                                // exists, and separate configured and real ratio setters
                                // otherwise.
                                if (_Axis.NotExistConfiguratedResolution())
                                {
                                    // With no rotary resolution, the new value is
                                    // DefaultPartRadius divided by the current resolution in
                                    // radians. Example: a current resolution of 1 gives 1·π/180 ≈
                                    // 0.01745, so the result is about 57.3 times
                                    // DefaultPartRadius.
                                    if (_Axis.RotaryConfiguredResolution.GetValueOrDefault() == 0)
                                    {
                                        _Axis.SetConfiguredResolution(Constants.DefaultPartRadius / (((Double)_Axis.ConfiguredResolution.GetValueOrDefault() * Math.PI / 180.0d)), false);
                                        _Axis.SetRealResolution(Constants.DefaultPartRadius / (((Double)_Axis.RealResolution.GetValueOrDefault() * Math.PI / 180.0d)), false);
                                        _Axis.SetResolutionRatio(_InterpretationDataChannel, false);
                                    }
                                    else
                                    {
                                        // Otherwise the current resolution is converted to radians
                                        // and scaled by PartRadius over DefaultPartRadius times
                                        // the quotient of rotary resolution and ratio. Example:
                                        // resolution 1, PartRadius twice the default and a
                                        // quotient of 1 give 0.01745 × 2 ≈ 0.0349.
                                        var _Resolution = (((Double)_Axis.ConfiguredResolution.GetValueOrDefault() * Math.PI / 180) * (_PartRadius / (Constants.DefaultPartRadius * (_Axis.RotaryConfiguredResolution.GetValueOrDefault() / _Axis.ConfiguredResolutionRatio.GetValueOrDefault()))));
                                        _Axis.SetConfiguredResolution(_Resolution, false);
                                        var _Resolution1 = (((Double)_Axis.RealResolution.GetValueOrDefault() * Math.PI / 180) * (_PartRadius / (Constants.DefaultPartRadius * (_Axis.RotaryRealResolution.GetValueOrDefault() / _Axis.RealResolutionRatio.GetValueOrDefault()))));
                                        _Axis.SetRealResolution(_Resolution1, false);
                                        _Axis.SetResolutionRatio(_InterpretationDataChannel, false);
                                    }
                                }
                                else
                                {
                                    if (_Axis.RotaryConfiguredResolution.GetValueOrDefault() == 0)
                                    {
                                        // Same default-radius conversion as above; each ratio is
                                        // then recomputed from the value just stored, with the
                                        // true flag.
                                        _Axis.SetConfiguredResolution(Constants.DefaultPartRadius / (((Double)_Axis.ConfiguredResolution.GetValueOrDefault() * Math.PI / 180.0d)), false);
                                        _Axis.SetRealResolution(Constants.DefaultPartRadius / (((Double)_Axis.RealResolution.GetValueOrDefault() * Math.PI / 180.0d)), false);
                                        _Axis.SetConfiguredResolutionRatio(_InterpretationDataChannel, true, _Axis.ConfiguredResolution.GetValueOrDefault());
                                        _Axis.SetRealResolutionRatio(_InterpretationDataChannel, true, _Axis.RealResolution.GetValueOrDefault());
                                    }
                                    else
                                    {
                                        // Same radius scaling as above; the computed values go
                                        // straight to the ratio setters with the false flag.
                                        var _Resolution = (((Double)_Axis.ConfiguredResolution.GetValueOrDefault() * Math.PI / 180) * (_PartRadius / (Constants.DefaultPartRadius * (_Axis.RotaryConfiguredResolution.GetValueOrDefault() / _Axis.ConfiguredResolutionRatio.GetValueOrDefault()))));
                                        _Axis.SetConfiguredResolution(_Resolution, false);
                                        var _Resolution1 = (((Double)_Axis.RealResolution.GetValueOrDefault() * Math.PI / 180) * (_PartRadius / (Constants.DefaultPartRadius * (_Axis.RotaryRealResolution.GetValueOrDefault() / _Axis.RealResolutionRatio.GetValueOrDefault()))));
                                        _Axis.SetRealResolution(_Resolution1, false);
                                        _Axis.SetConfiguredResolutionRatio(_InterpretationDataChannel, false, _Resolution);
                                        _Axis.SetRealResolutionRatio(_InterpretationDataChannel, false, _Resolution1);
                                    }
                                }

                                _InterpretationDataChannel.LinearIncrement = _NotStrictMode ? _InterpretationDataChannel.LinearIncrement : 1.0m;
                                // The configured-ratio test takes precedence, and the real-ratio
                                // test is reached only when the configured ratio is not 1; when
                                // neither ratio is 1 the real resolution keeps its rescaled value.
                                if (_Axis.ConfiguredResolutionRatio == 1) // milimetros
                                {
                                    _Axis.SetRealResolution(1, false);
                                }
                                else if (_Axis.RealResolutionRatio == 1) //micras
                                {
                                    _Axis.SetRealResolution(0.1m, false);
                                }
                                // Snaps each datum shift to the axis's minimum real movement m
                                // using B − ((B − m) % m). Example: B = 10.37 and m = 0.1 give
                                // 10.27 % 0.1 = 0.07, so B becomes 10.30; B = 0.05 gives −0.05 %
                                // 0.1 = −0.05, because the decimal remainder keeps the dividend's
                                // sign, so B becomes 0.10.
                                _InterpretationDataChannel.DatumShiftB = new Decimal?(_InterpretationDataChannel.DatumShiftB.GetValueOrDefault() - ((Decimal?)(_InterpretationDataChannel.DatumShiftB.GetValueOrDefault() - _Axis.MinimumRealResolutionMovement.GetValueOrDefault())).GetValueOrDefault() % _Axis.MinimumRealResolutionMovement.GetValueOrDefault());
                                _InterpretationDataChannel.DatumShiftC = new Decimal?(_InterpretationDataChannel.DatumShiftC.GetValueOrDefault() - ((Decimal?)(_InterpretationDataChannel.DatumShiftC.GetValueOrDefault() - _Axis.MinimumRealResolutionMovement.GetValueOrDefault())).GetValueOrDefault() % _Axis.MinimumRealResolutionMovement.GetValueOrDefault());
                            }
                            // The spindle action is built as in the Off path, but without a pause
                            // before it.
                            var _ActionBlock = _InterpreterResult.GetActionBlock();
                            _ActionBlock.AttachToFunction(this);
                            ActionBlock _ActionBlockSpindle = new SpindleFunction
                            {
                                Number = Constants.CylindricalSpindleActionNumber,
                                StartPosition = _InterpretationDataChannel.GetLastActionPosition(),
                                Control = new Tuple<String, Numeric>(Constants.SpindleControl, new Numeric(1.0d, EnumUnitType.None.TypeNumericUnitDefinition())),
                                DateTime = _InterpretationDataChannel.CreateContextDateTime(),
                                ExtendedOption = long.Parse(ApplicationConfiguration.ExtendedOptionToneDigitalControlId),
                                State = EnumSpindleState.On
                            }.AttachToParent(_InterpreterResult).AttachTimingReference(this);
                            _InterpretationData.ActionBlocksCreated = _InterpretationData.ActionBlocksCreated + Constants.NumberSpindlesActions;
                        }
                        else
                        {
                            // A radius that does not exceed the minimum in this state is reported
                            // as less than the configured radius.
                            var _Exceptions = _InterpreterResult.GetExceptions();
                            var _RadiusSizeExceededException = global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException.BadModeArgument(Properties.Resources.ApplicationNameSpace.GetResource("ISOAnalyzerCylindricalInterpolationFunctionRadiusLessThanConfiguredRadiusError"), null);
                            _RadiusSizeExceededException.AttachDataSource(this.GetUserFriendlyName());
                            _Exceptions.Add(_RadiusSizeExceededException);
                        }
                        break;
                }
            }
            else
            {
                // No rotary axis matched the direction, so only this error is added and no channel
                // state is changed.
                var _Exceptions = _InterpreterResult.GetExceptions();
                var _NoValidRotaryAxisSpindleException = global::Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions.InterpreterException.BadModeArgument(Properties.Resources.ApplicationNameSpace.GetResource("ISOAnalyzerCylindricalInterpolationFunctionReadOnlyModeNotImplementedError"), null);
                _NoValidRotaryAxisSpindleException.AttachDataSource(this.GetUserFriendlyName());
                _Exceptions.Add(_NoValidRotaryAxisSpindleException);
            }

            // Runs for every branch, including those that only add errors, before the single
            // result is wrapped in the returned list.
            _InterpreterResult.CleanActionBlock(_InterpretationData.GetLinearIncrementStartPosition(this));
            _Results.Add(_InterpreterResult);
            return _Results;
        }

        /// <summary>
        /// Each code element gets its own instance, so the data set from that element stays with
        /// that instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            var _InterpretableFunction = new CylindricalInterpolationFunction();
            _InterpretableFunction.SetCodeElementData(_FunctionCodeElement);

            return _InterpretableFunction;
        }
    }
}
