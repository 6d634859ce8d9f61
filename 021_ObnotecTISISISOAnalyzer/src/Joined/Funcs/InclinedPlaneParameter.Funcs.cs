using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    /// <summary>
    /// Names under which the inclined-plane functions fill and read the plane declared in InclinedPlaneParameter.cs.
    /// </summary>
    public partial class InclinedPlaneParameter
    {
        /// <summary>Channel of the plane (<see cref="Channel"/>).</summary>
        public int ChannelName
        {
            get { return this.Channel; }
            set { this.Channel = value; }
        }

        /// <summary>Register of the rotation axis before the plane (<see cref="AxisRegisterRotary"/>).</summary>
        public AxisRegister ConstAxis
        {
            get { return this.AxisRegisterRotary; }
            set { this.AxisRegisterRotary = value; }
        }

        /// <summary>Register of the X axis before the plane (<see cref="AxisRegisterX"/>).</summary>
        public AxisRegister XAxis
        {
            get { return this.AxisRegisterX; }
            set { this.AxisRegisterX = value; }
        }

        /// <summary>Register of the Y axis before the plane (<see cref="AxisRegisterY"/>).</summary>
        public AxisRegister YAxis
        {
            get { return this.AxisRegisterY; }
            set { this.AxisRegisterY = value; }
        }

        /// <summary>Register of the Z axis before the plane (<see cref="AxisRegisterZ"/>).</summary>
        public AxisRegister ZAxis
        {
            get { return this.AxisRegisterZ; }
            set { this.AxisRegisterZ = value; }
        }

        /// <summary>Angle of the rotation axis (<see cref="Angle"/>).</summary>
        public double AngularAxisRegister
        {
            get { return this.Angle; }
            set { this.Angle = value; }
        }

        /// <summary>Matrix of the rotation about the given direction by the given angle (<see cref="RotationMatrix"/>).</summary>
        public Matrix3D GetTransformationMatrix(List<double> _RotaryAxisDirection, double _Angle)
        {
            return this.RotationMatrix(_RotaryAxisDirection, _Angle);
        }
    }
}
