/*
 * Expands one macro call into a fixed sequence of other functions and merges the action blocks
 * they produce into a single interpreter result. The sequence is: close the collet, pause, set up
 * spindle speed, switch to feed per rotation, select the tool correctors, make two rapid moves and
 * finish with one linear move. Its values come from extended options, variables, embedded defaults
 * and the optional EndCuttingDiameter parameter. Every sub-function gets this function's code
 * element and the same interpretation data, so each one is interpreted against the state left by
 * the one before it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineActions;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Functions.Devices;
using Obnotec.TISIS.ISOAnalyzer.Functions.Mode;
using Obnotec.TISIS.ISOAnalyzer.Functions.Moves.Linear;
using Obnotec.TISIS.ISOAnalyzer.Functions.Pause;
using Obnotec.TISIS.ISOAnalyzer.Functions.Spindle;
using Obnotec.TISIS.ISOAnalyzer.Functions.Tool.SwissSt26;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Macros.SwissSt26Cycle
{
    [Function(Name = "ISOAnalyzerSwissST26InitialCuttingName")]
    public partial class InitialCutting : SimpleFunction
    {
        /// <summary>
        /// Each instance gets its own EndCuttingDiameter parameter object. CreateInstance relies on
        /// this, so copies never share parameter state.
        /// </summary>
        public InitialCutting()
        {
            this.EndCuttingDiameter = new FunctionParameter<double>(StringResources.ReadString(4855));
        }

        /// <summary>
        /// Optional length parameter. When it has no value, Interprete reads the end position of
        /// the final linear move from a variable instead.
        /// </summary>
        [FunctionParameter(UnitType = EnumUnitType.Length, Name = "ISOAnalyzerSwissST26InitialCuttingEndCuttingDiameterName")]
        public FunctionParameter<double> EndCuttingDiameter { get; set; }

        /// <summary>
        /// Returns a list holding exactly one result. Only the ActionBlocks of each sub-function's
        /// results are kept, and their other result fields are dropped. Blocks are appended in call
        /// order, so reordering the calls below reorders the machine actions.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Looks up the per-channel data for the active channel. It is used only to adjust
            // constant surface speed data in the spindle-speed branch.
            var _ChannelDataToolRefresentation = _InterpretationData.InterpretationDataChannels.FirstOrDefault(_Channel => _Channel.Key == _InterpretationData.ActualChannel).Value;
            List<InterpreterResult> _Results = new List<InterpreterResult>();
            InterpreterResult _Result = new InterpreterResult();
            double _XActual;

            // The single result is registered in the list before it is filled. Blocks added later
            // still appear in it because the list holds the same object.
            _Results.Add(_Result);
            _Result.InterpretableFunction = this;
            // Captured before any sub-function runs, so it records the state on entry to the
            // macro.
            _Result.InitialState = _InterpretationData.ActualState;

            CloseColletFunction _CloseColletFunction = new CloseColletFunction();
            _CloseColletFunction.FunctionCodeElement = this.FunctionCodeElement;

            foreach (ActionBlock _ActionBlock in _CloseColletFunction.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
            {
                _Result.ActionBlocks.Add(_ActionBlock);
            }

            PauseFunctionIsoC _PauseFunctionIsoC = new PauseFunctionIsoC();
            _PauseFunctionIsoC.FunctionCodeElement = this.FunctionCodeElement;
            // The pause length comes from an extended option, with an embedded value as the
            // fallback when the option is not set.
            _PauseFunctionIsoC.Period.ComputedValue = _InterpretationData.GetExtendedOptionValue(StringResources.ReadString(11985), EmbeddedDataReader.ReadDouble(126624));

            foreach (ActionBlock _ActionBlock in _PauseFunctionIsoC.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
            {
                _Result.ActionBlocks.Add(_ActionBlock);
            }

            // The option value is floored before the comparison, so 1.7 becomes 1. When the option
            // is absent, Invert is used, which sends execution into the plain spindle-speed
            // branch.
            int _VelocityCorrectorSense = (int)Math.Floor(_InterpretationData.GetExtendedOptionValue(StringResources.ReadString(12055),
                (int)InitialCuttingVelocityCorrectorSenseValues.Invert));

            // The sign of this value selects the function variant in both branches, and only its
            // magnitude is passed on. The default of 0 counts as non-negative.
            double _RotationSpeed = _InterpretationData.GetExtendedOptionValue(StringResources.ReadString(35169), 0);

            // Any sense other than Normal uses a plain spindle speed command. Normal uses the
            // constant surface speed function instead.
            if (_VelocityCorrectorSense != (int)InitialCuttingVelocityCorrectorSenseValues.Normal)
            {
                // It is the simple problem (not a macro)
                SetSpindleRotationSpeed _SetSpindleRotationSpeed = null;

                // Example: a value of -1200 selects SetSpindleRotationSpeedM42 with 1200, while
                // 1200 or 0 selects InitialCuttingSpindleRotationSpeed.
                if (_RotationSpeed >= 0)
                {
                    _SetSpindleRotationSpeed = new InitialCuttingSpindleRotationSpeed();
                }
                else
                {
                    _SetSpindleRotationSpeed = new SetSpindleRotationSpeedM42();
                    _RotationSpeed = Math.Abs(_RotationSpeed);
                }

                // DoContants is changed only when the channel already holds
                // ConstantSurfaceSpeedParameter data. Nothing is created here.
                if (_ChannelDataToolRefresentation.FunctionData.ContainsKey(typeof(ConstantSurfaceSpeedParameter)))
                {
                    _ChannelDataToolRefresentation.GetFunctionData<ConstantSurfaceSpeedParameter>().DoContants = EmbeddedDataReader.ReadInt32(126660) != 0;
                }

                _SetSpindleRotationSpeed.FunctionCodeElement = this.FunctionCodeElement;
                // The speed is applied to the spindle that is currently active on the active
                // channel.
                _SetSpindleRotationSpeed.Spindle = _InterpretationData.Machine.Channels[_InterpretationData.ActualChannel].ActualSpindle;
                _SetSpindleRotationSpeed.VelocitySpindle = new FunctionParameter<double>(StringResources.ReadString(9003), _RotationSpeed, null);

                foreach (ActionBlock _ActionBlock in _SetSpindleRotationSpeed.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
                {
                    _Result.ActionBlocks.Add(_ActionBlock);
                }
            }
            else
            {
                // It is the constant velocity macro.
                ConstantSurfaceSpeedFunctionON _ConstantSurfaceSpeedFunctionON = new ConstantSurfaceSpeedFunctionON();
                _ConstantSurfaceSpeedFunctionON.Spindle = _InterpretationData.Machine.Channels[_InterpretationData.ActualChannel].ActualSpindle;

                // As in the other branch, the sign picks the mode: non-negative gives G96,
                // negative gives G97 with the absolute value, so -800 becomes G97 with S = 800.
                if (_RotationSpeed >= 0)
                {
                    _ConstantSurfaceSpeedFunctionON.e_DirectionG96 = EnumCircularDirectionG96.G96;
                }
                else
                {
                    _ConstantSurfaceSpeedFunctionON.e_DirectionG96 = EnumCircularDirectionG96.G97;
                    _RotationSpeed = Math.Abs(_RotationSpeed);
                }

                _ConstantSurfaceSpeedFunctionON.S = new FunctionParameter<double>(StringResources.ReadString(9003), _RotationSpeed, null);
                _ConstantSurfaceSpeedFunctionON.FunctionCodeElement = this.FunctionCodeElement;

                foreach (ActionBlock _ActionBlock in _ConstantSurfaceSpeedFunctionON.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
                {
                    _Result.ActionBlocks.Add(_ActionBlock);
                }
            }

            // Runs before the moves, so their feeds are interpreted in per-rotation mode.
            SetFeedModeLengthByRotation _SetFeedModeLengthByRotation = new SetFeedModeLengthByRotation();
            _SetFeedModeLengthByRotation.FunctionCodeElement = this.FunctionCodeElement;
            foreach (ActionBlock _ActionBlock in _SetFeedModeLengthByRotation.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
            {
                _Result.ActionBlocks.Add(_ActionBlock);
            }

            // Both corrector numbers are read from variables. Corrector1 and Corrector300 are the
            // fallbacks, and embedded values supply the variable ids and the two boolean flags.
            Int32 _NumeroCorrectorPieza = (Int32)_InterpretationData.GetVariableValue(EmbeddedDataReader.ReadInt32(126680), (int)InitialCuttingPartCorrectorValues.Corrector1,
                            EmbeddedDataReader.ReadInt32(126692) != 0, EmbeddedDataReader.ReadInt32(126696) != 0);
            Int32 _HerramientaNoChip = (Int32)_InterpretationData.GetVariableValue(EmbeddedDataReader.ReadInt32(126700), (int)InitialCuttingNoChipBlockCorrectorValues.Corrector300,
                            EmbeddedDataReader.ReadInt32(126712) != 0, EmbeddedDataReader.ReadInt32(126716) != 0);

            // Name selec, basic lenght
            ToolSetFunction _ToolSetFunction = new ToolSetFunction();
            _ToolSetFunction.FunctionCodeElement = this.FunctionCodeElement;
            // _NumeroCorrectorPieza becomes the tool selection, and _HerramientaNoChip becomes the
            // length corrector.
            _ToolSetFunction.Selection = new FunctionParameter<int>(StringResources.ReadString(1480), _NumeroCorrectorPieza, null);
            _ToolSetFunction.LengthCorrector = new FunctionParameter<int>(StringResources.ReadString(9000), _HerramientaNoChip, null);

            foreach (ActionBlock _ActionBlock in _ToolSetFunction.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
            {
                _Result.ActionBlocks.Add(_ActionBlock);
            }

            RapidMoveFunction _G0MoveFunction = new RapidMoveFunction();
            _G0MoveFunction.FunctionCodeElement = this.FunctionCodeElement;
            // Only one named axis parameter is set, to an embedded constant. Any other axis is
            // left to RapidMoveFunction's own handling of parameters it was not given.
            _G0MoveFunction.Parameters[StringResources.ReadString(2873)] = new FunctionParameter<double>(StringResources.ReadString(2873), EmbeddedDataReader.ReadDouble(126720), null);

            foreach (ActionBlock _ActionBlock in _G0MoveFunction.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
            {
                _Result.ActionBlocks.Add(_ActionBlock);
            }

            double _PartSafeZ = _InterpretationData.GetExtendedOptionValue(StringResources.ReadString(19550), EmbeddedDataReader.ReadDouble(126728));

            RapidMoveFunction _G0MoveFunction2 = new RapidMoveFunction();
            _G0MoveFunction2.FunctionCodeElement = this.FunctionCodeElement;
            // An embedded offset that is added to the part safe position for the second rapid
            // move.
            _XActual = EmbeddedDataReader.ReadDouble(126736);

            // On machines whose precision type is pulgadas the offset is halved. For example, with
            // _PartSafeZ = 10 and an offset of 4, the target is 10 + 2 = 12 instead of 14.
            if (_InterpretationData.MachineDefinition.TypePrecisionMachine == (int)EnumTypePrecisionMachine.pulgadas)
            {
                _XActual /= 2;
            }

            // This uses the same parameter name that the final linear move sets from _ZInput.
            _G0MoveFunction2.Parameters[StringResources.ReadString(2879)] = new FunctionParameter<double>(StringResources.ReadString(2879), _PartSafeZ + _XActual, null);

            foreach (ActionBlock _ActionBlock in _G0MoveFunction2.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
            {
                _Result.ActionBlocks.Add(_ActionBlock);
            }

            // The Z target of the final linear move comes from an extended option, with an
            // embedded default.
            double _ZActual = _InterpretationData.GetExtendedOptionValue(StringResources.ReadString(35202), EmbeddedDataReader.ReadDouble(126756));

            // Both branches build the same linear move with Z = _ZActual. They differ only in
            // where the other axis value comes from: the resolved EndCuttingDiameter here, or a
            // variable with an embedded default below.
            if (this.EndCuttingDiameter.HasValue)
            {
                // Resolves the parameter against the interpretation data. The result is passed so
                // resolution can record against it.
                double _ZInput = this.GetFunctionParameterValue<double>(this.EndCuttingDiameter, _InterpretationData, _Result);

                NormalLinearMove _G1MoveFunction = new NormalLinearMove();
                _G1MoveFunction.FunctionCodeElement = this.FunctionCodeElement;
                _G1MoveFunction.Z = new FunctionParameter<double>(StringResources.ReadString(8338), _ZActual, null);
                _G1MoveFunction.Parameters[StringResources.ReadString(2879)] = new FunctionParameter<double>(StringResources.ReadString(2879), _ZInput, null);

                foreach (ActionBlock _ActionBlock in _G1MoveFunction.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
                {
                    _Result.ActionBlocks.Add(_ActionBlock);
                }
            }
            else
            {
                // Fallback used when no EndCuttingDiameter was written in the call. The variable
                // id, default value and flags are all embedded values.
                double _ZInput = _InterpretationData.GetVariableValue(EmbeddedDataReader.ReadInt32(126764), EmbeddedDataReader.ReadDouble(126768),
                    EmbeddedDataReader.ReadInt32(126776) != 0, EmbeddedDataReader.ReadInt32(126780) != 0);

                NormalLinearMove _G1MoveFunction = new NormalLinearMove();
                _G1MoveFunction.FunctionCodeElement = this.FunctionCodeElement;
                _G1MoveFunction.Parameters[StringResources.ReadString(2879)] = new FunctionParameter<double>(StringResources.ReadString(2879), _ZInput, null);
                _G1MoveFunction.Z = new FunctionParameter<double>(StringResources.ReadString(8338), _ZActual, null);

                foreach (ActionBlock _ActionBlock in _G1MoveFunction.Interprete(_InterpretationData).SelectMany(_InterpreterResult => _InterpreterResult.ActionBlocks))
                {
                    _Result.ActionBlocks.Add(_ActionBlock);
                }
            }

            // Read only after every sub-function has been interpreted, so it reflects whatever
            // changes they made to ActualState.
            _Result.FinalState = _InterpretationData.ActualState;
            return _Results;
        }

        /// <summary>
        /// Builds a new, unconfigured instance bound to the given code element. Parameter values
        /// are not copied from this instance.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            InitialCutting _InitialCutting = new InitialCutting();
            _InitialCutting.SetFunctionCodeElement(_FunctionCodeElement);
            return _InitialCutting;
        }
    }
}
