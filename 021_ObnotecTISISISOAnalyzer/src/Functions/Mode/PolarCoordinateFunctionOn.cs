/*
 * Switches the current channel into polar coordinate mode, with the C axis as the rotation axis
 * and the Z axis as the linear axis. Before changing anything, Interprete checks in turn that the
 * channel has a C axis, that the spindle driving C is not off, that polar mode is not already
 * active, and that the spindle speed is zero. On success it saves the previous plane and clones of
 * the Z and Y axis registers, neutralises both registers, marks the spindle as a rotary axis,
 * fills in the channel's polar data and adds a zero-duration spindle action to the result. Each
 * failed check adds an interpreter exception to the result instead of throwing, and exactly one
 * result is returned on every path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Properties;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;
using ISOAnalyzerStaticResources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Mode
{
    using Spindle = Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure.Spindle;
    using Resources = Obnotec.TISIS.ISOAnalyzer.Functions.Resources.Resources;
    /// <summary>
    /// Polar coordinate interpolation ON.
    /// </summary>
    [FunctionAttribute(Name = nameof(ISOAnalyzerStaticResources.ISOAnalyzerPolarCoordinateFunctionOnName))]
    public class PolarCoordinateFunctionOn : SimpleFunction
    {
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // If no channel matches the current index, FirstOrDefault yields a default pair, so
            // _Channel is null.
            KeyValuePair<int, InterpretationDataChannel> _ChannelData = _InterpretationData.Channels.FirstOrDefault(kvp => kvp.Key == _InterpretationData.CurrentChannelIndex);
            InterpretationDataChannel _Channel = _ChannelData.Value;

            List<InterpreterResult> _Results = new List<InterpreterResult>();

            InterpreterResult _Result = new InterpreterResult();
            _Result.ResourceFunction = this;
            _Result.SourceCodeElement = _InterpretationData.FunctionCodeElement;

            // Without a C axis nothing in the channel is changed; only exception 15 is recorded.
            if (!_Channel.HasAxis(EnumAxisDirection.C))
            {
                List<InterpreterException> _Exceptions = _Result.Exceptions;
                InterpreterException _Exception = new InterpreterException(Resources.Standard_Module_Function_Exception_15, null);
                _Exception.SetValues(this);
                _Exceptions.Add(_Exception);
            }
            else
            {
                // The current plane is saved before it is overwritten with PZ, so the earlier
                // plane stays available.
                _Channel.SetPreviousPlane(_Channel.CurrentPlane);
                _Channel.SetPlane(EnumISOPlane.PZ);
                Tuple<int, Axis> _RotationAxisData = _Channel.GetLinearAxis(EnumAxisDirection.C);
                Spindle _TargetSpindle = _RotationAxisData.Item2.Spindle;
                // The spindle register is found by matching the name of the spindle attached to
                // the C axis.
                SpindleRegister _SpindleRegister = _InterpretationData.SpindleRegisters.FirstOrDefault(kvp => kvp.Key.Name == _TargetSpindle.Name).Value;
                // Exception 26 covers two cases: the spindle is off, or polar mode is already
                // active in this channel.
                if (_SpindleRegister.SpindleState == EnumSpindleState.Off || _Channel.IsPolarCoordinateActive)
                {
                    List<InterpreterException> _Exceptions = _Result.Exceptions;
                    InterpreterException _Exception = new InterpreterException(Resources.Standard_Module_Function_Exception_26, null);
                    _Exception.SetValues(this);
                    _Exceptions.Add(_Exception);
                }
                else if (Math.Abs(_SpindleRegister.Speed) > 0.0)
                {
                    // Math.Abs means any nonzero speed is rejected, so -5.0 fails the same way as
                    // 5.0.
                    List<InterpreterException> _Exceptions = _Result.Exceptions;
                    InterpreterException _Exception = new InterpreterException(Resources.Standard_Module_Function_Exception_29, null);
                    _Exception.SetValues(this);
                    _Exceptions.Add(_Exception);
                }
                else
                {
                    Tuple<int, Axis> _LinearRegisterAxisData = _Channel.GetLinearAxis(EnumAxisDirection.Z);
                    if (_LinearRegisterAxisData != null)
                    {
                        // The Z register is created on demand in the channel given by Item1, then
                        // cloned before any field is changed, so the backup holds the original
                        // values.
                        AxisRegister _LinearAxisRegister = _InterpretationData.AddAxisRegisterIfNotExists(_LinearRegisterAxisData.Item1, _LinearRegisterAxisData.Item2.Name);
                        _Channel.SetLinearAxisRegisterBackup((AxisRegister)_LinearAxisRegister.Clone());

                        Tuple<int, Axis> _LinearLearningAxisData = _Channel.GetLinearAxis(EnumAxisDirection.Y);

                        if (_LinearLearningAxisData != null)
                        {
                            // The Y register is only read from the existing AxisRegisters table
                            // here, not created, and it is backed up before being reset.
                            AxisRegister _LinearLearningAxisRegister = _InterpretationData.Channels[_LinearLearningAxisData.Item1].AxisRegisters[_LinearLearningAxisData.Item2];
                            _Channel.SetLearningAxisRegisterBackup((AxisRegister)_LinearLearningAxisRegister.Clone());
                            _LinearLearningAxisRegister.SetPositionReference(0.0, _Channel);
                            _LinearLearningAxisRegister.OriginShifting = 0.0;
                            _LinearLearningAxisRegister.Scale = 1.0;
                        }

                        // Origin shift, scale and rotation offset are cleared before the position
                        // reference is set. The reference is set to 0.0 first and then to the
                        // register's current value.
                        _LinearAxisRegister.OriginShifting = 0.0;
                        _LinearAxisRegister.Scale = 1.0;
                        _LinearAxisRegister.RotationOffset = 0.0;
                        _LinearAxisRegister.SetPositionReference(0.0, _Channel);
                        _LinearAxisRegister.SetPositionReference(_LinearAxisRegister.Register.Value, _Channel);

                        // The Contains check keeps the same spindle register from being listed
                        // twice when polar mode is switched on again.
                        if (!_InterpretationData.RotarySpindleRegisters.Contains(_SpindleRegister))
                        {
                            _InterpretationData.RotarySpindleRegisters.Add(_SpindleRegister);
                        }

                        _Channel.SetSpindle(_SpindleRegister.Spindle);
                        _SpindleRegister.RotaryAxisState = EnumRotaryAxisState.On;
                        _SpindleRegister.Speed = 0.0;

                        // A new PolarCoordinateData replaces any earlier one, and it starts at
                        // angle 0 with C as the rotation axis and Z as the linear axis.
                        _Channel.PolarCoordinate = new PolarCoordinateData();
                        _Channel.PolarCoordinate.StartAngle = 0.0;
                        _Channel.PolarCoordinate.State = EnumRotaryAxisState.On;
                        _Channel.PolarCoordinate.RotationAxis = _RotationAxisData.Item2;
                        _Channel.PolarCoordinate.LinearAxis = _LinearRegisterAxisData.Item2;
                        _Channel.PolarCoordinateLevel++;

                        // The spindle action has zero duration and zero speed and puts the spindle
                        // into the Main state.
                        SpindleFunction _SpindleFunction = new SpindleFunction();

                        _SpindleFunction.SetDuration(0.0);
                        _SpindleFunction.SetMaster(this);
                        // The action takes the current ActionIndex, and the counter is then
                        // advanced, so the next action gets the following index. For example,
                        // index 7 is used here and 8 is left for the next action.
                        _SpindleFunction.SetActionIndex(_InterpretationData.ActionIndex);
                        _SpindleFunction.SetSpindle(_TargetSpindle);
                        _SpindleFunction.SetSpindleState(EnumSpindleState.Main);
                        _SpindleFunction.SetSpindleSpeed(0.0);

                        ActionBlock _Action = new ActionBlock(_SpindleFunction);
                        _InterpretationData.ActionIndex++;

                        _Result.ExtendedResults.Add(_Action);
                    }
                    else
                    {
                        // Exception 37 is raised when the channel has no Z axis, after the plane
                        // has already been switched to PZ.
                        List<InterpreterException> _Exceptions = _Result.Exceptions;
                        InterpreterException _Exception = new InterpreterException(Resources.Standard_Module_Function_Exception_37, null);
                        _Exception.SetValues(this);
                        _Exceptions.Add(_Exception);
                    }
                }
            }

            // SetNextChannel runs on both the success and the error paths, so interpretation moves
            // on either way.
            _Result.SetNextChannel(_InterpretationData.FunctionCodeElement);
            _Results.Add(_Result);
            return _Results;
        }

        /// <summary>
        /// Each call returns a fresh instance bound to the given code element, so no interpretation
        /// state is shared between code elements.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            PolarCoordinateFunctionOn _Function = new PolarCoordinateFunctionOn();

            _Function.SetFunctionCodeElement(_FunctionCodeElement);

            return _Function;
        }
    }
}
