/*
 * Rotates programmed axis positions for a rotary move and builds rotated movements whose segment
 * operands come from per-direction values kept on the channel. CalculateNewGeometry takes a rotary
 * axis, its target position and a partner linear register, turns the (K, V) offset pair by the
 * change in that axis' angle, and splits each register's G-code position into an RTCP part and an
 * MCS part. CalculateRtcpMovement prepares the segment operands, has a ProgramGenerator build
 * movements from a clone, and fills channel.MCSValues once when it is null. SetSegmentDirection
 * then copies those stored values into the first segment for each direction. Because MCSValues
 * stays on the channel, later calls reuse the values from the first fill.
 */
using MeldeRix;
using Singletons;
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements;
using Obnotec.ISIS.ISOAnalyzer.Data.Movements.Segments;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer.Geometry;
using Obnotec.TISIS.ISOAnalyzer.TrajectoryComputer;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    public abstract partial class MoveFunction : MoveFunctionBase
    {
        /// <summary>
        /// Each nested check is a guard, and if any one fails the method returns null and leaves
        /// every register unchanged. It needs a matching or zero direction, a known moving axis
        /// with a parameter that has operands, a stored tool, and a position calculator for that
        /// tool. On success it returns a clone of the partner register.
        /// </summary>
        protected internal AxisRegister CalculateNewGeometry(InterpretationDataGeneral _InterpretationData, AxisRegister _AxisRegister, InterpreterResult _Result)
        {
            var channel = _InterpretationData.GetInterpretationChannel(_InterpretationData.CurrentInterpretationChannelIndex, _InterpretationData.CurrentInterpretationMachineStructureIndex);
            AxisRegister axisOperand2 = null;
            // A direction of 0 passes this check as well as the one configured value.
            if ((int)_AxisRegister.DirectionMachineAxis == EmbeddedDataReader.ReadInt32(118624) || _AxisRegister.DirectionMachineAxis == 0)
            {
                if (channel.MovingAxesWithDirection.Any())
                {
                    var movingAxisGeometry2D = channel.MovingAxesWithDirection.FirstOrDefault(DelegateCache.Instance.IsAxisTupleKnown);
                    // When no entry passes IsAxisTupleKnown, FirstOrDefault returns the default
                    // entry, whose Value is null, so this check stops the method there.
                    if (movingAxisGeometry2D.Value != null)
                    {
                        if (this.Parameters.ContainsKey(movingAxisGeometry2D.Value.Item2.Name))
                        {
                            if (this.Parameters[movingAxisGeometry2D.Value.Item2.Name].Operands.Count > 0)
                            {
                                // The tool key is the number times a configured multiplier plus
                                // the index, so different (number, index) pairs get different keys
                                // only while Index stays below that multiplier.
                                int FullSubIndex = channel.ActiveTool.Number * EmbeddedDataReader.ReadInt32(118628) + channel.ActiveTool.Index;
                                Channel machineChannel = _InterpretationData.CurrentMachineStructure.Machine.GetChannel(_InterpretationData.CurrentInterpretationMachineStructureIndex);
                                if (_InterpretationData.CurrentMachineStructure.Tools.ContainsKey(FullSubIndex))
                                {
                                    var calculatorFilter = new CalculatorFilter();
                                    calculatorFilter.Tool = _InterpretationData.CurrentMachineStructure.Tools[FullSubIndex];
                                    if (machineChannel.PositionCalculators.Any(calculatorFilter.MatchesToolPosition))
                                    {
                                        // The value passed for the rotary axis' name is used as
                                        // the target position in GetAxisPosition below.
                                        double Feed = this.GetFunctionParameterValue<double>(this.Parameters[movingAxisGeometry2D.Value.Item2.Name], _InterpretationData, _Result);
                                        AxisRegister axisOperand = _InterpretationData.GetAxisRegister(movingAxisGeometry2D.Value.Item1, movingAxisGeometry2D.Value.Item2.Direction);
                                        if (axisOperand != null)
                                        {
                                            var axisPosition = axisOperand.GetAxisPosition(Feed, channel, EmbeddedDataReader.ReadInt32(118632) != 0);
                                            AxisRegister axis2Reg = this.GetFunctionParameterReg<AxisRegister>(_InterpretationData, _AxisRegister);
                                            if (axis2Reg != null)
                                            {
                                                // The clone is taken before axis2Reg gets its RTCP
                                                // and MCS positions, so the returned register does
                                                // not include that update.
                                                axisOperand2 = (AxisRegister)axis2Reg.Clone();
                                                var posActiveKInter = axisOperand.Offsets.AccumulatedActiveK;
                                                var posActiveVInter = axisOperand.Offsets.AccumulatedActiveV;
                                                // The angle is the stored accumulated offset minus
                                                // the new axis position, scaled by the ratio of two
                                                // configured constants, because Math.Sin and
                                                // Math.Cos take radians.
                                                var alpha = (axisOperand.Offsets.AccumulatedActive - axisPosition) * EmbeddedDataReader.ReadDouble(118636) / EmbeddedDataReader.ReadDouble(118644);
                                                var sinAlpha = Math.Sin(alpha);
                                                var cosAlpha = Math.Cos(alpha);
                                                double posGCodekInterRotated;
                                                // The register's direction decides whether the K
                                                // offset is measured against the partner's G-code
                                                // position or its own.
                                                if ((int)_AxisRegister.DirectionMachineAxis != EmbeddedDataReader.ReadInt32(118652))
                                                {
                                                    posGCodekInterRotated = posActiveKInter - axisOperand2.GCodePosition;
                                                }
                                                else
                                                {
                                                    posGCodekInterRotated = posActiveKInter - _AxisRegister.GCodePosition;
                                                }
                                                // The V offset uses the same choice. It is measured
                                                // against the partner only for one configured
                                                // direction.
                                                var posGCodevInterRotated = (int)_AxisRegister.DirectionMachineAxis == EmbeddedDataReader.ReadInt32(118656) ? posActiveVInter - axis2Reg.GCodePosition : posActiveVInter - _AxisRegister.GCodePosition;

                                                // This is a plane rotation of (k, v) by alpha. For
                                                // example, with alpha = π/2, k = 1 and v = 0, deltaK
                                                // = 1·0 + 0·1 = 0 and deltaV = −1·1 + 0·0 = −1.
                                                var deltaKInter = posGCodekInterRotated * cosAlpha + posGCodevInterRotated * sinAlpha;
                                                var deltaVInter = -(posGCodekInterRotated * sinAlpha) + posGCodevInterRotated * cosAlpha;

                                                // The register takes the K result or the V result
                                                // depending on its direction. Its RTCP part is the
                                                // active offset minus the rotated delta.
                                                var deltaKInterReg = (int)_AxisRegister.DirectionMachineAxis == EmbeddedDataReader.ReadInt32(118660) ? posActiveKInter - deltaKInter : posActiveVInter - deltaVInter;

                                                _AxisRegister.SetGCodeRcpcPosition(deltaKInterReg);
                                                // The MCS part is whatever the RTCP part leaves, so
                                                // RTCP plus MCS always equals GCodePosition.
                                                _AxisRegister.SetGCodeMcsPosition(_AxisRegister.GCodePosition - deltaKInterReg);

                                                // The partner register picks K or V by its own
                                                // direction, so the two registers normally end up
                                                // with different components.
                                                var deltaVInterReg = (int)axis2Reg.DirectionMachineAxis == EmbeddedDataReader.ReadInt32(118664) ? posActiveKInter - deltaKInter : posActiveVInter - deltaVInter;

                                                axis2Reg.SetGCodeRcpcPosition(deltaVInterReg);
                                                axis2Reg.SetGCodeMcsPosition(axis2Reg.GCodePosition - deltaVInterReg);

                                                // Storing the new position as the accumulated offset
                                                // means the next call's alpha covers only the
                                                // rotation made after this one.
                                                axisOperand.Offsets.AccumulatedActive = axisPosition;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return axisOperand2;
        }

        /// <summary>
        /// An invalid movement comes back alone in a one-item list with its segments untouched.
        /// Otherwise the result is the generator's output, with segment directions applied if
        /// MCSValues is set.
        /// </summary>
        protected internal List<Movement> CalculateRtcpMovement(InterpretationDataGeneral _InterpretationData, Movement _Movement)
        {
            var channel = _InterpretationData.GetInterpretationChannel(_InterpretationData.CurrentInterpretationChannelIndex, _InterpretationData.CurrentInterpretationMachineStructureIndex);
            var rotatedMovements = new List<Movement>();
            rotatedMovements.Add(_Movement);
            if (!_Movement.IsValid) { return rotatedMovements; }
            foreach (var segment in _Movement.Geometry)
            {
                // Each point's operands are reassigned to themselves and copied onto the segment's
                // start and end operands. Then one configured constant is appended, with a
                // different constant for Geometry and GeometryRotated.
                segment.StartPoint.SetOperands(segment.StartPoint.Operands);
                segment.SetStartOperands(segment.StartPoint.Operands);
                segment.EndPoint.SetOperands(segment.EndPoint.Operands);
                segment.SetEndOperands(segment.EndPoint.Operands);
                segment.AddOperand(EmbeddedDataReader.ReadDouble(118668));
            }
            foreach (var segment in _Movement.GeometryRotated)
            {
                segment.StartPoint.SetOperands(segment.StartPoint.Operands);
                segment.SetStartOperands(segment.StartPoint.Operands);
                segment.EndPoint.SetOperands(segment.EndPoint.Operands);
                segment.SetEndOperands(segment.EndPoint.Operands);
                segment.AddOperand(EmbeddedDataReader.ReadDouble(118676));
            }
            // The header is set only on the clone, so the caller's movement keeps its own header.
            var movement = (Movement)_Movement.Clone();
            var generator = new ProgramGenerator();
            movement.Header = StringResources.ReadString(27426);
            // The programs must be loaded for this header and machine structure before
            // BuildMovements is called.
            generator.LoadPrograms(movement.Header, _InterpretationData.CurrentMachineStructure.Name);
            AxisVector axisVector = movement.AxisVector;
            // X and Y are read here, but the call below passes Y before X.
            double speedAngle = axisVector.X;
            double speedAngle2 = axisVector.Y;
            double speedAngleCY = EmbeddedDataReader.ReadDouble(118684);
            Vector normal = new Vector(EmbeddedDataReader.ReadDouble(118692), EmbeddedDataReader.ReadDouble(118700), EmbeddedDataReader.ReadDouble(118708));
            List<Movement> tempList = new List<Movement>();
            tempList.Add(movement);
            // The list is replaced by the generator's output, so the input movement is no longer
            // in it.
            rotatedMovements = generator.BuildMovements(tempList, (Unit)EmbeddedDataReader.ReadInt32(118716), speedAngleCY, normal, speedAngle2, speedAngle, EmbeddedDataReader.ReadDouble(118720));
            // MCSValues is created only when it is null and the generator returned more movements
            // than a configured minimum. Three chosen movements are then applied, each for its own
            // direction. Otherwise MCSValues stays null and the loop below is skipped.
            if (channel.MCSValues == null)
            {
                if (rotatedMovements.Count > EmbeddedDataReader.ReadInt32(118728))
                {
                    channel.MCSValues = new Dictionary<EnumAxisDirection, List<double>>();
                    ApplyAxisMovement(_InterpretationData, rotatedMovements[EmbeddedDataReader.ReadInt32(118732)], (EnumAxisDirection)EmbeddedDataReader.ReadInt32(118736));
                    ApplyAxisMovement(_InterpretationData, rotatedMovements[EmbeddedDataReader.ReadInt32(118740)], (EnumAxisDirection)EmbeddedDataReader.ReadInt32(118744));
                    ApplyAxisMovement(_InterpretationData, rotatedMovements[EmbeddedDataReader.ReadInt32(118748)], (EnumAxisDirection)EmbeddedDataReader.ReadInt32(118752));
                }
            }
            // This unbraced if controls the whole foreach.
            if (channel.MCSValues != null)
            foreach (var move in rotatedMovements)
            {
                SetSegmentDirection(_InterpretationData, move, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(118756));
                SetSegmentDirection(_InterpretationData, move, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(118760));
                SetSegmentDirection(_InterpretationData, move, (EnumAxisDirection)EmbeddedDataReader.ReadInt32(118764));
            }
            return rotatedMovements;
        }

        /// <summary>
        /// The first segment whose direction matches gets its operands replaced by the channel's
        /// stored list for that direction. A movement with no such segment is left as it is.
        /// </summary>
        private void SetSegmentDirection(InterpretationDataGeneral _InterpretationData, Movement _rotatedMovement, EnumAxisDirection _DirectionAngle)
        {
            var directionFilter = new DirectionFilter();
            directionFilter.Direction = _DirectionAngle;
            var channel = _InterpretationData.GetInterpretationChannel(_InterpretationData.CurrentInterpretationChannelIndex, _InterpretationData.CurrentInterpretationMachineStructureIndex);

            var rotationMovement = _rotatedMovement.Geometry.FirstOrDefault(directionFilter.MatchesSegmentDirection);

            if (rotationMovement != null)
            {
                // This lookup expects an entry for the direction, which was stored when MCSValues
                // was filled.
                rotationMovement.SetOperands(channel.MCSValues[directionFilter.Direction]);
                // Trailing zeroes are trimmed only for the start point's coordinates. The end
                // point is not changed.
                rotationMovement.StartPoint.RemoveTrailingZeroesFromOperands(rotationMovement.StartPoint.Coordinates);
            }
        }
    }
}
