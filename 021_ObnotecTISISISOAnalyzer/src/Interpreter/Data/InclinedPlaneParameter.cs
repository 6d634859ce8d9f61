/*
 * Groups the settings of an inclined plane: a channel, four axis registers, an angle and an origin
 * vector. RotationMatrix is independent of the stored fields and turns a rotary-axis direction and
 * an angle in degrees into a WPF rotation matrix. The other members only store and return what
 * callers assign.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;

namespace Obnotec.TISIS.ISOAnalyzer.Interpreter.Data
{
    public partial class InclinedPlaneParameter
    {
        private int channel;

        private AxisRegister xAxisRegister;

        private AxisRegister yAxisRegister;

        private AxisRegister zAxisRegister;

        private AxisRegister rotaryAxisRegister;

        private double angle;

        private Vector3D origin;

        public int Channel
        {
            get
            {
                return channel;
            }

            set
            {
                channel = value;
            }
        }

        public AxisRegister AxisRegisterX
        {
            get
            {
                return xAxisRegister;
            }

            set
            {
                xAxisRegister = value;
            }
        }

        public AxisRegister AxisRegisterY
        {
            get
            {
                return yAxisRegister;
            }

            set
            {
                yAxisRegister = value;
            }
        }

        public AxisRegister AxisRegisterZ
        {
            get
            {
                return zAxisRegister;
            }

            set
            {
                zAxisRegister = value;
            }
        }

        public AxisRegister AxisRegisterRotary
        {
            get
            {
                return rotaryAxisRegister;
            }

            set
            {
                rotaryAxisRegister = value;
            }
        }

        public double Angle
        {
            get
            {
                return angle;
            }

            set
            {
                angle = value;
            }
        }

        /// <summary>
        /// The caller supplies the axis direction and angle, so the stored Angle and
        /// AxisRegisterRotary are not read here.
        /// </summary>
        public Matrix3D RotationMatrix(List<double> _RotaryAxisDirection, double _Angle)
        {
            Matrix3D RotateMatrix = new Matrix3D();
            // Degrees become radians, for example 90 becomes π/2.
            double InclineAngle = _Angle * Math.PI / 180;
            // X
            if (Math.Abs(_RotaryAxisDirection[0] - 1) < 0.000001)
            {
                // For an X direction at 90°, cos is 0 and sin is 1, so rows two and three become
                // (0,0,-1) and (0,1,0).
                RotateMatrix = new Matrix3D(
                1, 0, 0, 0,
                0, Math.Cos(InclineAngle), -Math.Sin(InclineAngle), 0,
                0, Math.Sin(InclineAngle), Math.Cos(InclineAngle), 0,
                0, 0, 0, 1);
            }
            //Y
            else if (Math.Abs(_RotaryAxisDirection[1] - 1) < 0.000001)
            {
                RotateMatrix = new Matrix3D(
                    Math.Cos(InclineAngle), 0, Math.Sin(InclineAngle), 0,
                    0, 1, 0, 0,
                    -Math.Sin(InclineAngle), 0, Math.Cos(InclineAngle), 0,
                    0, 0, 0, 1);
            }
            // A direction matching neither X nor Y, such as Z, returns the untouched default
            // Matrix3D, which WPF treats as the identity.
            return RotateMatrix;
        }

        public Vector3D Origin
        {
            get
            {
                return origin;
            }

            set
            {
                origin = value;
            }
        }
    }
}
