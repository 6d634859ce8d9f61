/*
 * Applies a change of the inclined-plane rotation angle to the X, Y and Z axis registers. It
 * validates the computed axis values first. It then rotates the registers' stored positions
 * through the angle difference and writes back the rotated positions, offsets, distance and speed.
 * Failures are reported by adding an InterpreterException to the result rather than by throwing.
 * The method reads and writes shared interpreter state: the channel's axis registers and the
 * inclined-plane parameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Singletons;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    public abstract partial class MoveFunction : MoveFunctionBase
    {
        /// <summary>
        /// Uses m_ComputedAxisValues, keyed by axis id, and CurrentBlock from the surrounding
        /// class; both must be set for the current block before this call.
        /// </summary>
        public void ChangeInclinedPlane(InterpretationDataGeneral _InterpretationData, Interpreter.Data.Results.InterpreterResult _Result)
        {
            InterpretationDataChannel interpretationDataChannel = _InterpretationData.CurrentChannelData;

            // Rejects the block when any computed axis id is absent from the current channel's
            // axis list, because the rotation-axis lookup below indexes m_ComputedAxisValues and
            // relies on its ids being valid channel axes.
            if (m_ComputedAxisValues.Any(_Item => _InterpretationData.CurrentChannelData.AxisGeometryConfiguration.AxesList.All(_Axis => _Axis.Id != _Item.Key)))
            {
                List<InterpreterException> interpreterExceptions = _Result.InterpreterExceptions;
                InterpreterException interpreterException = new InterpreterException(StringResources.ReadString(26999), null);
                interpreterException.Block = CurrentBlock;
                interpreterExceptions.Add(interpreterException);
                return;
            }

            InclinedPlaneParameter rotationCenterParameter = _InterpretationData.InclinedPlaneParameter;
            double rotationCenterOriginalValue = rotationCenterParameter.AngleOpen;
            // The old angle comes from the stored plane parameter and the new one from the
            // computed value of the plane's rotation axis. For example, a stored 30 and a computed
            // 45 give a rotation of 15.
            double rotationCenterFinalValue = m_ComputedAxisValues[_InterpretationData.InclinedPlaneParameter.Method.RotationAxis.Id].FieldValue;

            // Angle changes within the embedded tolerance leave the plane and every register
            // untouched.
            if (Math.Abs(rotationCenterFinalValue - rotationCenterOriginalValue) > EmbeddedDataReader.ReadDouble(118352))
            {
                // The new angle is stored here, before the register lookups below, so it remains
                // set even if those lookups fail.
                rotationCenterParameter.ChangeAngleOpen(rotationCenterFinalValue);

                // GetAxisByDirection yields the owning channel index (Item1) and the axis (Item2).
                // The register is searched in that channel, which need not be the current one.
                var axisX = interpretationDataChannel.GetAxisByDirection(EnumAxisDirection.X);
                AxisRegister preactionFinalPositionAxisXaxisRegister = null;
                if (axisX != null)
                {
                    // FirstOrDefault on a dictionary returns a default pair when nothing matches,
                    // so the register stays null in that case.
                    KeyValuePair<Axis, AxisRegister> preactionFinalPositionAxisXPair = _InterpretationData.Channels[axisX.Item1].AxisRegisters.FirstOrDefault(_Pair => _Pair.Key.Id == axisX.Item2.Id);
                    preactionFinalPositionAxisXaxisRegister = preactionFinalPositionAxisXPair.Value;
                }
                var axisY = interpretationDataChannel.GetAxisByDirection(EnumAxisDirection.Y);
                AxisRegister preactionFinalPositionAxisYaxisRegister = null;
                if (axisY != null)
                {
                    KeyValuePair<Axis, AxisRegister> preactionFinalPositionAxisYPair = _InterpretationData.Channels[axisY.Item1].AxisRegisters.FirstOrDefault(_Pair => _Pair.Key.Id == axisY.Item2.Id);
                    preactionFinalPositionAxisYaxisRegister = preactionFinalPositionAxisYPair.Value;
                }
                var axisZ = interpretationDataChannel.GetAxisByDirection(EnumAxisDirection.Z);
                AxisRegister preactionFinalPositionAxisZaxisRegister = null;
                if (axisZ != null)
                {
                    KeyValuePair<Axis, AxisRegister> preactionFinalPositionAxisZPair = _InterpretationData.Channels[axisZ.Item1].AxisRegisters.FirstOrDefault(_Pair => _Pair.Key.Id == axisZ.Item2.Id);
                    preactionFinalPositionAxisZaxisRegister = preactionFinalPositionAxisZPair.Value;
                }

                if (preactionFinalPositionAxisXaxisRegister == null || preactionFinalPositionAxisYaxisRegister == null ||
                    preactionFinalPositionAxisZaxisRegister == null)
                {
                    List<InterpreterException> interpreterExceptions = _Result.InterpreterExceptions;
                    string interpreterExceptionMessage = StringResources.ReadString(27098);
                    // The assignment inside the argument list also stores CurrentBlock in
                    // ErrorBlock as a side effect.
                    interpreterExceptions.Add(new InterpreterException(interpreterExceptionMessage, ErrorBlock = CurrentBlock, null));
                    // Marks the current channel for an immediate run together with the reported
                    // error.
                    _Result.ImmediateRun = _InterpretationData.CurrentChannel;
                    return;
                }

                // Pivot is the registers' current field values, end is their final positions, and
                // initialPoints is their initial positions, each gathered as an X/Y/Z vector.
                Vector3D pivot = new Vector3D();
                (pivot.X, pivot.Y, pivot.Z) = (preactionFinalPositionAxisXaxisRegister.FieldValue, preactionFinalPositionAxisYaxisRegister.FieldValue, preactionFinalPositionAxisZaxisRegister.FieldValue);
                Vector3D end = new Vector3D();
                (end.X, end.Y, end.Z) = (preactionFinalPositionAxisXaxisRegister.AxisPosition.FinalValue, preactionFinalPositionAxisYaxisRegister.AxisPosition.FinalValue,
                    preactionFinalPositionAxisZaxisRegister.AxisPosition.FinalValue);
                Vector3D initialPoints = new Vector3D();
                (initialPoints.X, initialPoints.Y, initialPoints.Z) = (preactionFinalPositionAxisXaxisRegister.AxisPosition.InitialValue, preactionFinalPositionAxisYaxisRegister.AxisPosition.InitialValue,
                    preactionFinalPositionAxisZaxisRegister.AxisPosition.InitialValue);

                // The matrix rotates about the rotation axis's direction by the angle difference
                // only, not by the absolute angle.
                Matrix3D rotationMatrix = rotationCenterParameter.GetRotationMatrix(rotationCenterParameter.Method.RotationAxis.Direction, rotationCenterFinalValue - rotationCenterOriginalValue);

                // All three vectors are transformed by the same matrix, so they stay consistent
                // with one another in the rotated frame.
                Vector3D pivotStart = Vector3D.Multiply(pivot, rotationMatrix);
                Vector3D oldEnd = Vector3D.Multiply(initialPoints, rotationMatrix);
                Vector3D newEnd = Vector3D.Multiply(end, rotationMatrix);
                // delta = (oldEnd − newEnd) − pivotStart. For example, oldEnd (10,0,5), newEnd
                // (8,0,5) and pivotStart (1,0,0) give delta (1,0,0).
                Vector3D delta = Vector3D.Subtract(Vector3D.Subtract(oldEnd, newEnd), pivotStart);

                // Each axis receives the same call sequence: value offset from delta, position
                // from pivotStart, distance and speed from embedded constants, then the final
                // position from newEnd in the axis's own channel.
                preactionFinalPositionAxisXaxisRegister.UpdateAxisPositionValue(delta.X);
                preactionFinalPositionAxisXaxisRegister.UpdateAxisPosition(pivotStart.X);
                preactionFinalPositionAxisXaxisRegister.ModifyMovementDistance(EmbeddedDataReader.ReadDouble(118372));
                preactionFinalPositionAxisXaxisRegister.ModifyMovementSpeed(EmbeddedDataReader.ReadDouble(118380));
                preactionFinalPositionAxisXaxisRegister.UpdateFinalPosition(newEnd.X, _InterpretationData.Channels[axisX.Item1]);
                preactionFinalPositionAxisYaxisRegister.UpdateAxisPositionValue(delta.Y);
                preactionFinalPositionAxisYaxisRegister.UpdateAxisPosition(pivotStart.Y);
                preactionFinalPositionAxisYaxisRegister.ModifyMovementDistance(EmbeddedDataReader.ReadDouble(118388));
                preactionFinalPositionAxisYaxisRegister.ModifyMovementSpeed(EmbeddedDataReader.ReadDouble(118396));
                preactionFinalPositionAxisYaxisRegister.UpdateFinalPosition(newEnd.Y, _InterpretationData.Channels[axisY.Item1]);
                preactionFinalPositionAxisZaxisRegister.UpdateAxisPositionValue(delta.Z);
                preactionFinalPositionAxisZaxisRegister.UpdateAxisPosition(pivotStart.Z);
                preactionFinalPositionAxisZaxisRegister.ModifyMovementDistance(EmbeddedDataReader.ReadDouble(118404));
                preactionFinalPositionAxisZaxisRegister.ModifyMovementSpeed(EmbeddedDataReader.ReadDouble(118412));
                // Z is updated last; none of the three axes depends on another's updated register.
                preactionFinalPositionAxisZaxisRegister.UpdateFinalPosition(newEnd.Z, _InterpretationData.Channels[axisZ.Item1]);
            }
        }
    }
}
