/*
 * Switches a channel into inclined-plane mode for an interpreted program block. Interprete finds
 * the X, Y and Z registers by direction and the first axis that has a rotation direction. It
 * builds the plane's origin from optional parameters or the current positions. It then rotates the
 * positions into the plane and writes the split values back into the three linear axis registers.
 * The plane, holding clones of the four registers, is stored on the interpretation data, and the
 * returned result records the state before and after the change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obnotec.ISIS.ISOAnalyzer.Data;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.ISIS.ISOAnalyzer.Data.Tokens;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.Results;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Exceptions;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.InclinedPlane
{
    [FunctionAttribute(Name = "ISOAnalyzerInclinedPlaneOnName")]
    public partial class InclinedPlaneOn : SimpleFunction
    {
        /// <summary>
        /// Each origin parameter starts from a default text of "0". Interprete reads only an
        /// assigned parameter and otherwise uses the axis position, so an omitted origin coordinate
        /// keeps that axis where it is.
        /// </summary>
        public InclinedPlaneOn()
        {
            OriginX = new FunctionParameter<Double>("0");
            OriginY = new FunctionParameter<Double>("0");
            OriginZ = new FunctionParameter<Double>("0");
        }

        /// <summary>
        /// Optional, like Y and Z: when it is not assigned, Interprete takes the X register's
        /// current Position.Value as the origin's X coordinate.
        /// </summary>
        [FunctionParameterAttribute(LineOrder = 1, Description = "ISOAnalyzerInclinedPlaneOriginXDescription", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerInclinedPlaneOriginXName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G68_3_X_PTO.png")]
        public FunctionParameter<double> OriginX { get; set; }

        [FunctionParameterAttribute(LineOrder = 2, Description = "ISOAnalyzerInclinedPlaneOriginYDescription", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerInclinedPlaneOriginYName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G68_3_Y_PTO.png")]
        public FunctionParameter<double> OriginY { get; set; }

        [FunctionParameterAttribute(LineOrder = 3, Description = "ISOAnalyzerInclinedPlaneOriginZDescription", UnitType = EnumUnitType.Length, IsOptional = true, Name = "ISOAnalyzerInclinedPlaneOriginZName",
            Image = "pack://application:,,,/TISIS.Base;component/Images/ISOAssistants/TMCISO/G68_3_Z_PTO.png")]
        public FunctionParameter<double> OriginZ { get; set; }

        /// <summary>
        /// Returns one result whether it succeeds or fails. Configuration errors are added to its
        /// Exceptions and stop the method before any register or the interpretation data's
        /// InclinedPlane is changed.
        /// </summary>
        public override IEnumerable<InterpreterResult> Interprete(Obnotec.TISIS.ISOAnalyzer.Interpreter.Data.InterpretationDataGeneral _InterpretationData)
        {
            InterpretationDataChannel channel = _InterpretationData.InterpreterData.Channel(_InterpretationData.CurrentChannelName);
            // Despite the name, this single InterpreterResult carries the calling function, the
            // start and end states and any exceptions.
            var interpreterExceptionList = new InterpreterResult();

            interpreterExceptionList.CallingFunction = this;
            // Records the state before any change, so the final SetEndState calls bracket what
            // this block did.
            interpreterExceptionList.Add(_InterpretationData.State);

            AxisRegister xAxis = null;
            AxisRegister yAxis = null;
            AxisRegister zAxis = null;
            AxisRegister constantAxis = null;

            // GetAxisByDirection yields the owning channel's index and the Axis, and that
            // channel's AxisRegisters are searched for the matching register. The axis can
            // therefore live in a different channel than the current one, and a null tuple leaves
            // the register null.
            Tuple<int, Axis> xAxisEntry = channel.GetAxisByDirection(EnumAxisDirection.X);
            if (xAxisEntry != null)
                xAxis = _InterpretationData.InterpreterData.Channel(xAxisEntry.Item1).AxisRegisters.FirstOrDefault(cc => cc.Key == xAxisEntry.Item2).Value;

            Tuple<int, Axis> yAxisEntry = channel.GetAxisByDirection(EnumAxisDirection.Y);
            if (yAxisEntry != null)
                yAxis = _InterpretationData.InterpreterData.Channel(yAxisEntry.Item1).AxisRegisters.FirstOrDefault(cc => cc.Key == yAxisEntry.Item2).Value;

            Tuple<int, Axis> zAxisEntry = channel.GetAxisByDirection(EnumAxisDirection.Z);
            if (zAxisEntry != null)
                zAxis = _InterpretationData.InterpreterData.Channel(zAxisEntry.Item1).AxisRegisters.FirstOrDefault(cc => cc.Key == zAxisEntry.Item2).Value;

            // Takes the first AxisLake entry whose axis has a non-null RotationDirection, and this
            // axis becomes the plane's rotation axis. If several qualify, lake order decides.
            Tuple<int, Axis> constantAxisEntry = channel.AxisLake.FirstOrDefault(cc => cc.Value.Item2.RotationDirection != null).Value;
            if (constantAxisEntry != null)
                constantAxis = _InterpretationData.InterpreterData.Channel(constantAxisEntry.Item1).AxisRegisters.FirstOrDefault(cc => cc.Key == constantAxisEntry.Item2).Value;

            // All four registers are needed to build the rotation and rewrite X, Y and Z, so any
            // gap ends interpretation with a configuration exception.
            if (xAxis == null || yAxis == null || zAxis == null || constantAxis == null)
            {
                // The assignment inside the argument marks the current block as the error block
                // and also passes it to the exception.
                interpreterExceptionList.Exceptions.Add(new InterpreterException(Obnotec.TISIS.ISOAnalyzer.Resources.Language.ResourceFunctions.InclinedPlaneOnIncorrectInclinedPlaneConfiguration, this.ErrorBlock = this.Block, null));
                interpreterExceptionList.SetEndState(_InterpretationData.State);
                return new List<InterpreterResult> { interpreterExceptionList };
            }

            // The rotation axis is rejected unless at least one RotationDirection component has an
            // absolute value above 5.
            if (!constantAxis.Axis.RotationDirection.Any(cc => Math.Abs(cc) > 5))
            {
                interpreterExceptionList.Exceptions.Add(new InterpreterException(Resources.Language.ResourceFunctions.InclinedPlaneOnIncorrectConstantRotationMovementAxisConfiguration, this.ErrorBlock = this.Block, null));
                interpreterExceptionList.SetEndState(_InterpretationData.State);
                return new List<InterpreterResult> { interpreterExceptionList };
            }

            // An assigned value is divided by the rotation or linear conversion factor, picked by
            // the X axis type, while the fallback Position.Value is used without division.
            Double originX = OriginX.IsAssigned ? this.GetFunctionParameterValue<Double>(OriginX, _InterpretationData, interpreterExceptionList) / (xAxis.Axis.IsRotationAxis ? Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.RotationAxisConversion : Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion) : xAxis.Position.Value;
            Double originY = OriginY.IsAssigned ? this.GetFunctionParameterValue<Double>(OriginY, _InterpretationData, interpreterExceptionList) / (yAxis.Axis.IsRotationAxis ? Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.RotationAxisConversion : Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion) : yAxis.Position.Value;
            Double originZ = OriginZ.IsAssigned ? this.GetFunctionParameterValue<Double>(OriginZ, _InterpretationData, interpreterExceptionList) / (zAxis.Axis.IsRotationAxis ? Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.RotationAxisConversion : Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion) : zAxis.Position.Value;
            System.Windows.Media.Media3D.Vector3D vectorOrigin = new System.Windows.Media.Media3D.Vector3D(originX, originY, originZ);

            System.Windows.Media.Media3D.Vector3D vectorAxisValue = new System.Windows.Media.Media3D.Vector3D(xAxis.GetAxisValue(), yAxis.GetAxisValue(), zAxis.GetAxisValue());
            // Three different views of the same axes: GetAxisValue, the commanded Position.Value
            // and the Position.RealValue.
            System.Windows.Media.Media3D.Vector3D vectorPosition = new System.Windows.Media.Media3D.Vector3D(xAxis.Position.Value, yAxis.Position.Value, zAxis.Position.Value);
            System.Windows.Media.Media3D.Vector3D vectorRealPosition = new System.Windows.Media.Media3D.Vector3D(xAxis.Position.RealValue, yAxis.Position.RealValue, zAxis.Position.RealValue);

            InclinedPlaneParameter plane = new InclinedPlaneParameter();
            plane.ChannelName = channel.Name;
            // The plane keeps clones rather than the live registers, which are rewritten further
            // down.
            plane.ConstAxis = (AxisRegister)(constantAxis.Clone());
            plane.XAxis = (AxisRegister)(xAxis.Clone());
            plane.YAxis = (AxisRegister)(yAxis.Clone());
            plane.ZAxis = (AxisRegister)(zAxis.Clone());
            plane.AngularAxisRegister = constantAxis.Position.Value;
            plane.Origin = vectorOrigin;

            // The rotation matrix comes from the rotation axis's direction and its current
            // position, the same value stored as AngularAxisRegister.
            System.Windows.Media.Media3D.Matrix3D rot = plane.GetTransformationMatrix(constantAxis.Axis.RotationDirection, constantAxis.Position.Value);

            // The plane is published on the interpretation data before the axis registers are
            // rewritten.
            _InterpretationData.InclinedPlane = plane;

            // WPF Vector3D times Matrix3D applies only the linear part of the matrix, with no
            // translation. The origin is therefore removed by subtraction before rotating.
            System.Windows.Media.Media3D.Vector3D point = (vectorPosition - vectorOrigin) * rot;
            System.Windows.Media.Media3D.Vector3D temp = vectorAxisValue * rot;
            // The three parts always add up to the rotated real position: resultPoint + point +
            // temp = realPosition * rot. For example, with an identity matrix, position 10, origin
            // 4, real 12 and axis value 1 on X, point is 6, temp is 1 and resultPoint is 12 − 6 −
            // 1 = 5.
            System.Windows.Media.Media3D.Vector3D resultPoint = (vectorRealPosition * rot) - point - temp;

            // Every axis gets the same four steps: the remainder as axis value, the rotated axis
            // value, linear conversion for the value and the state, and the in-plane point as
            // state. The conversion is forced to linear even when the axis is a rotation axis.
            xAxis.SetAxisValue((Double)(resultPoint.X));
            xAxis.SetRotatedAxisValue((Double)(temp.X));
            xAxis.SetConversionType(Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion);
            xAxis.SetStateConversionType(Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion);
            // SetState receives the channel that owns the register, from the tuple found earlier,
            // which may differ from the current channel.
            xAxis.SetState((Double)(point.X), _InterpretationData.InterpreterData.Channel(xAxisEntry.Item1));

            yAxis.SetAxisValue((Double)(resultPoint.Y));
            yAxis.SetRotatedAxisValue((Double)(temp.Y));
            yAxis.SetConversionType(Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion);
            yAxis.SetStateConversionType(Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion);
            yAxis.SetState((Double)(point.Y), _InterpretationData.InterpreterData.Channel(yAxisEntry.Item1));

            zAxis.SetAxisValue((Double)(resultPoint.Z));
            zAxis.SetRotatedAxisValue((Double)(temp.Z));
            zAxis.SetConversionType(Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion);
            zAxis.SetStateConversionType(Obnotec.ISIS.ISOAnalyzer.Data.Scale.Scale.LinearAxisConversion);
            zAxis.SetState((Double)(point.Z), _InterpretationData.InterpreterData.Channel(zAxisEntry.Item1));

            interpreterExceptionList.SetEndState(_InterpretationData.State);
            return new List<InterpreterResult> { interpreterExceptionList };
        }

        /// <summary>
        /// Each parsed code element gets its own instance, so the origin parameters filled from it
        /// are never shared between blocks.
        /// </summary>
        public override IInterpretableFunction CreateInstance(CodeElement _FunctionCodeElement)
        {
            InclinedPlaneOn result = new InclinedPlaneOn();
            result.FillWithCodeElement(_FunctionCodeElement);
            return result;
        }
    }
}
