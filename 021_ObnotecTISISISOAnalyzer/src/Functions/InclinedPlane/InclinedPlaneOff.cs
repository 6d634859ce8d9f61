/*
 * Ends an inclined-plane mode for a program channel. After base and position results are added, it
 * takes the previous X, Y and Z positions and maps them through a transformation built from the
 * channel's C rotation axis and the negated inclined-plane angle, then shifts them by the channel
 * origin. The results are written into the channel's own X, Y and Z registers, which also replace
 * the registers for those axes in the channels that own each axis. Axes listed in their owner
 * channel's inclined-plane axis set get one coordinate scaled by an embedded value before the
 * transform. The function returns one combined result in a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Vector3D = System.Windows.Media.Media3D.Vector3D;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.InclinedPlane
{
    /// <summary>
    ///     Clase que representa la función tecnológica de plano inclinado OFF
    /// </summary>
    public partial class InclinedPlaneOff : SimpleFunction
    {
        #region Constructors ************************************************

        /// <summary>
        ///     Constructor por defecto.
        /// </summary>
        public InclinedPlaneOff()
        {
        }

        #endregion

        #region CreateInstance

        /// <summary>
        ///     Creación de una nueva instancia de la función tecnológica.
        /// </summary>
        /// <param name="_FunctionCodeElement">
        ///     Elemento de código que provoca la ejecución de la función tecnológica.
        /// </param>
        /// <returns>
        ///     Nueva instancia de la función tecnológica.
        /// </returns>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            // A fresh instance is built for each code element, and InitializeData loads it from
            // that element before it is interpreted.
            var result = new InclinedPlaneOff();
            result.InitializeData(_FunctionCodeElement);
            return result;
        }

        #endregion

        #region Interprete

        /// <summary>
        ///     Determina el resultado de la función.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(InterpretationDataGeneral _InterpretationData)
        {
            // Base and position results are built before the registers are rewritten below, while
            // the final results at the end are built after the rewrite.
            var result = CreateBaseResult();
            result.AddRange(CreatePositionResults(_InterpretationData));

            // The conversion runs only when the current subchannel is an InterpretationDataChannel
            // whose Channel is the current channel; otherwise only base, position and final
            // results are produced.
            if (_InterpretationData.CurrentSubChannel is InterpretationDataChannel channel)
                if (channel.Channel == _InterpretationData.CurrentChannel)
                {
                    // Each axis may belong to a different channel, found through its ChannelIndex;
                    // the register stored for that axis in its owner channel supplies the previous
                    // position.
                    var xAxis = channel.RegisterX.Axis;
                    var xChannel = _InterpretationData.Channels[xAxis.ChannelIndex];
                    var xRegister = xChannel.AxisRegisters.Where(a => a.Key == xAxis).FirstOrDefault().Value;
                    var yAxis = channel.RegisterY.Axis;
                    var yChannel = _InterpretationData.Channels[yAxis.ChannelIndex];
                    var yRegister = yChannel.AxisRegisters.Where(a => a.Key == yAxis).FirstOrDefault().Value;
                    var zAxis = channel.RegisterZ.Axis;
                    var zChannel = _InterpretationData.Channels[zAxis.ChannelIndex];
                    var zRegister = zChannel.AxisRegisters.Where(a => a.Key == zAxis).FirstOrDefault().Value;

                    // The same matrix is used by every branch below, combined with the channel
                    // origin added after each multiplication.
                    var matrix = channel.GetTransformationMatrix(channel.RegisterC.Axis.RotationAxis, -channel.InclinedPlaneAngle);

                    // Membership of each axis in its owner channel's InclinedPlaneAxes decides
                    // which branches below run, and more than one can be true.
                    bool xInclinedPlaneState = xChannel.InclinedPlaneAxes.Contains(xAxis);
                    bool yInclinedPlaneState = yChannel.InclinedPlaneAxes.Contains(yAxis);
                    bool zInclinedPlaneState = zChannel.InclinedPlaneAxes.Contains(zAxis);

                    if (xInclinedPlaneState)
                    {
                        // Only the X component is scaled, so Y and Z are taken from this scaled
                        // transform, while X itself is taken from the unscaled one.
                        Vector3D xAnteriorPositionTemp = new Vector3D(xRegister.AnteriorPosition.Value * Singletons.EmbeddedDataReader.ReadDouble(123356), yRegister.AnteriorPosition.Value, zRegister.AnteriorPosition.Value);
                        Vector3D xAnteriorPositionRaw = new Vector3D(xRegister.AnteriorPosition.Value, yRegister.AnteriorPosition.Value, zRegister.AnteriorPosition.Value);
                        Vector3D xAnteriorPosition = xAnteriorPositionTemp * matrix + channel.Origin;
                        Vector3D xAnteriorPositionUnscaled = xAnteriorPositionRaw * matrix + channel.Origin;
                        // Each owner channel's register for the axis is swapped for the
                        // subchannel's register before SetValue, so the owner channel now holds
                        // the same register object that receives the new value.
                        xChannel.AxisRegisters[xRegister.Axis] = channel.RegisterX;
                        channel.RegisterX.SetValue(xAnteriorPositionUnscaled.X, xChannel);
                        yChannel.AxisRegisters[yRegister.Axis] = channel.RegisterY;
                        channel.RegisterY.SetValue(xAnteriorPosition.Y, yChannel);
                        zChannel.AxisRegisters[zRegister.Axis] = channel.RegisterZ;
                        channel.RegisterZ.SetValue(xAnteriorPosition.Z, zChannel);
                    }

                    if (yInclinedPlaneState)
                    {
                        // This is the same scheme as the X branch with its own embedded value: X
                        // and Z come from the scaled transform and Y from the unscaled one.
                        Vector3D yAnteriorPositionTemp = new Vector3D(xRegister.AnteriorPosition.Value, yRegister.AnteriorPosition.Value * Singletons.EmbeddedDataReader.ReadDouble(123364), zRegister.AnteriorPosition.Value);
                        Vector3D yAnteriorPositionRaw = new Vector3D(xRegister.AnteriorPosition.Value, yRegister.AnteriorPosition.Value, zRegister.AnteriorPosition.Value);
                        Vector3D yAnteriorPosition = yAnteriorPositionTemp * matrix + channel.Origin;
                        Vector3D yAnteriorPositionUnscaled = yAnteriorPositionRaw * matrix + channel.Origin;
                        // When the X branch also ran, the values it wrote are overwritten here,
                        // and the Z branch can overwrite these in turn.
                        xChannel.AxisRegisters[xRegister.Axis] = channel.RegisterX;
                        channel.RegisterX.SetValue(yAnteriorPosition.X, xChannel);
                        yChannel.AxisRegisters[yRegister.Axis] = channel.RegisterY;
                        channel.RegisterY.SetValue(yAnteriorPositionUnscaled.Y, yChannel);
                        zChannel.AxisRegisters[zRegister.Axis] = channel.RegisterZ;
                        channel.RegisterZ.SetValue(yAnteriorPosition.Z, zChannel);
                    }

                    if (zInclinedPlaneState)
                    {
                        // Z is scaled here, so X and Y come from this scaled transform and Z from
                        // the unscaled one.
                        Vector3D zAnteriorPositionTemp = new Vector3D(xRegister.AnteriorPosition.Value, yRegister.AnteriorPosition.Value, zRegister.AnteriorPosition.Value * Singletons.EmbeddedDataReader.ReadDouble(123372));
                        Vector3D zAnteriorPositionRaw = new Vector3D(xRegister.AnteriorPosition.Value, yRegister.AnteriorPosition.Value, zRegister.AnteriorPosition.Value);
                        Vector3D zAnteriorPosition = zAnteriorPositionTemp * matrix + channel.Origin;
                        Vector3D zAnteriorPositionUnscaled = zAnteriorPositionRaw * matrix + channel.Origin;
                        xChannel.AxisRegisters[xRegister.Axis] = channel.RegisterX;
                        channel.RegisterX.SetValue(zAnteriorPosition.X, xChannel);
                        yChannel.AxisRegisters[yRegister.Axis] = channel.RegisterY;
                        channel.RegisterY.SetValue(zAnteriorPosition.Y, yChannel);
                        zChannel.AxisRegisters[zRegister.Axis] = channel.RegisterZ;
                        channel.RegisterZ.SetValue(zAnteriorPositionUnscaled.Z, zChannel);
                    }

                    // When no axis is flagged, all three coordinates come from a single unscaled
                    // transform.
                    if (!xInclinedPlaneState && !yInclinedPlaneState && !zInclinedPlaneState)
                    {
                        // Multiplying a Vector3D by a Matrix3D applies only the linear part and
                        // ignores the matrix translation, which is why Origin is added explicitly.
                        // For example, an identity matrix with origin (5, 0, 0) turns (10, 2, 3)
                        // into (15, 2, 3).
                        var position = new Vector3D(xRegister.AnteriorPosition.Value, yRegister.AnteriorPosition.Value, zRegister.AnteriorPosition.Value) * matrix + channel.Origin;
                        xChannel.AxisRegisters[xRegister.Axis] = channel.RegisterX;
                        channel.RegisterX.SetValue(position.X, xChannel);
                        yChannel.AxisRegisters[yRegister.Axis] = channel.RegisterY;
                        channel.RegisterY.SetValue(position.Y, yChannel);
                        zChannel.AxisRegisters[zRegister.Axis] = channel.RegisterZ;
                        channel.RegisterZ.SetValue(position.Z, zChannel);
                    }

                    // The stored previous position is cleared once the registers hold the
                    // converted coordinates.
                    _InterpretationData.AnteriorPosition = null;
                }

            result.AddRange(this.CreateFinalResults(_InterpretationData));

            // Everything is gathered into one result, which is returned as the only element of the
            // list.
            var resultList = new List<InterpreterResult>();
            resultList.Add(result);

            return resultList;
        }

        #endregion
    }
}
