// Names MoveFunction.ChangeInclinedPlane.cs (ChangeInclinedPlane) uses on the data model; each joins the declared member that stands for it, or
// is plain data where none stands for it (the start and end positions a register is moved between, its travel and speed).
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media.Media3D;
using Obnotec.ISIS.ISOAnalyzer.Data.Functions;
using Obnotec.ISIS.ISOAnalyzer.Data.MachineStructure;
using Obnotec.TISIS.ISOAnalyzer.Interpreter.Data;

namespace Obnotec.TISIS.ISOAnalyzer.Functions.Moves
{
    /// <summary>Axes of the geometry configuration of a channel: its usable axes.</summary>
    public class AxisGeometryConfiguration
    {
        internal AxisGeometryConfiguration(InterpretationDataChannel _Channel)
        {
            this.AxesList = _Channel.UsableAxes.Select(_Entry => _Entry.Value.Item2).Where(_Axis => _Axis != null).ToList();
        }

        /// <summary>The axes of the configuration.</summary>
        public List<Axis> AxesList { get; private set; }
    }

    /// <summary>How an inclined plane is made: the rotary axis it turns about (<see cref="InclinedPlaneParameter.AxisRegisterRotary"/>).</summary>
    public class InclinedPlaneMethod
    {
        internal InclinedPlaneMethod(InclinedPlaneParameter _Plane)
        {
            this.RotationAxis = _Plane.AxisRegisterRotary != null ? _Plane.AxisRegisterRotary.Axis : null;
        }

        /// <summary>Rotary axis the plane turns about.</summary>
        public Axis RotationAxis { get; private set; }
    }

    /// <summary>Names MoveFunction.ChangeInclinedPlane.cs uses on the data model.</summary>
    internal static class MoveFunction4Names
    {
        extension(Axis _Axis)
        {
            /// <summary>Name the axis values are keyed by (<see cref="MachineElementBase.Name"/>), as in the other parts.</summary>
            internal string Id { get { return _Axis.Name; } }
        }

        extension(InterpretationDataChannel _Channel)
        {
            /// <summary>Geometry configuration of the channel's axes.</summary>
            internal AxisGeometryConfiguration AxisGeometryConfiguration { get { return new AxisGeometryConfiguration(_Channel); } }
        }

        extension(FunctionParameter<double> _Parameter)
        {
            /// <summary>Value of the parameter (<see cref="FunctionParameter{T}.Value"/>).</summary>
            internal double FieldValue { get { return _Parameter.Value; } }
        }

        extension(InclinedPlaneParameter _Plane)
        {
            /// <summary>How the plane is made.</summary>
            internal InclinedPlaneMethod Method { get { return new InclinedPlaneMethod(_Plane); } }

            /// <summary>Sets the open angle of the plane (<see cref="InclinedPlaneParameter.AngleOpen"/>).</summary>
            internal void ChangeAngleOpen(double _Angle) { _Plane.AngleOpen = _Angle; }

            /// <summary>
            /// Rotation by an angle about the axis of a direction (<see cref="InclinedPlaneParameter.RotationMatrix"/>): A or X about
            /// the X axis, B or Y about the Y axis, C or Z about the Z axis.
            /// </summary>
            internal Matrix3D GetRotationMatrix(EnumAxisDirection _Direction, double _Angle)
            {
                List<double> l_Direction;
                switch (_Direction)
                {
                    case EnumAxisDirection.A:
                    case EnumAxisDirection.X: l_Direction = new List<double> { 1, 0, 0 }; break;
                    case EnumAxisDirection.B:
                    case EnumAxisDirection.Y: l_Direction = new List<double> { 0, 1, 0 }; break;
                    default: l_Direction = new List<double> { 0, 0, 1 }; break;
                }
                return _Plane.RotationMatrix(l_Direction, _Angle);
            }
        }
    }
}

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>Start and end positions of the move a register is in.</summary>
    public class AxisPositionState
    {
        /// <summary>Position the move starts from.</summary>
        public double InitialValue { get; set; }

        /// <summary>Position the move ends at.</summary>
        public double FinalValue { get; set; }

        /// <summary>Amount the position was changed by.</summary>
        public double Value { get; set; }
    }

    public partial class AxisRegister
    {
        /// <summary>Program position of the axis (<see cref="GetValue"/>).</summary>
        public double FieldValue
        {
            get { return this.GetValue(); }
        }

        /// <summary>Start and end positions of the move the register is in.</summary>
        public AxisPositionState AxisPosition { get; set; } = new AxisPositionState();

        /// <summary>Travel of the move the register is in.</summary>
        public double MovementDistance { get; set; }

        /// <summary>Speed of the move the register is in.</summary>
        public double MovementSpeed { get; set; }

        /// <summary>Records the amount the position of the move was changed by.</summary>
        public void UpdateAxisPositionValue(double _Value)
        {
            this.AxisPosition.Value = _Value;
        }

        /// <summary>Sets the position the move starts from.</summary>
        public void UpdateAxisPosition(double _Position)
        {
            this.AxisPosition.InitialValue = _Position;
        }

        /// <summary>Sets <see cref="MovementDistance"/>.</summary>
        public void ModifyMovementDistance(double _Distance)
        {
            this.MovementDistance = _Distance;
        }

        /// <summary>Sets <see cref="MovementSpeed"/>.</summary>
        public void ModifyMovementSpeed(double _Speed)
        {
            this.MovementSpeed = _Speed;
        }

        /// <summary>Sets the position the move ends at, and the program position of the axis in its channel (<see cref="SetAbsoluteCoordinate"/>).</summary>
        public void UpdateFinalPosition(double _Position, InterpretationDataChannel _Channel)
        {
            this.AxisPosition.FinalValue = _Position;
            this.SetAbsoluteCoordinate(_Position, _Channel);
        }
    }
}
