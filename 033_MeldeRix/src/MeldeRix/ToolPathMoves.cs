using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Native;

namespace MeldeRix
{
    public partial class CNCMove
    {
        /// <summary>Position (X, Y, Z) and tool orientation (A, B, C) of a move built in managed code.</summary>
        Vectord position;
        Vectord orientation;

        internal CNCMove()
        {
            position = new Vectord(0, 0, 0);
            orientation = new Vectord(0, 0, 0);
        }

        /// <summary>The managed values; a move that wraps a kernel move is read from the kernel.</summary>
        internal unsafe Vectord ManagedValue(Vectord value, string name)
        {
            if (pCNCMove != null)
                throw CamKernel.Kernel.Unavailable("CNCMove." + name);
            return value;
        }

        public double PositionX
        {
            get { return ManagedValue(position, "PositionX").X; }
            set { ManagedValue(position, "PositionX").X = value; }
        }

        public double PositionY
        {
            get { return ManagedValue(position, "PositionY").Y; }
            set { ManagedValue(position, "PositionY").Y = value; }
        }

        public double PositionZ
        {
            get { return ManagedValue(position, "PositionZ").Z; }
            set { ManagedValue(position, "PositionZ").Z = value; }
        }

        public double PositionA
        {
            get { return ManagedValue(orientation, "PositionA").X; }
            set { ManagedValue(orientation, "PositionA").X = value; }
        }

        public double PositionB
        {
            get { return ManagedValue(orientation, "PositionB").Y; }
            set { ManagedValue(orientation, "PositionB").Y = value; }
        }

        public double PositionC
        {
            get { return ManagedValue(orientation, "PositionC").Z; }
            set { ManagedValue(orientation, "PositionC").Z = value; }
        }

        private unsafe void uqe()
        {
            Native.ot* current = pCNCMove;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            pCNCMove = null;
        }
    }

    public partial class CNC3AxMove
    {
        private unsafe void uqg()
        {
            Native.ou* current = p3AxMove;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            p3AxMove = null;
        }
    }

    public partial class CNC5AxMove
    {
        /// <summary>Side direction of the tool of a move built in managed code.</summary>
        Vectord xVector;

        public CNC5AxMove()
        {
            xVector = new Vectord(0, 0, 0);
        }

        public double XVectorX
        {
            get { return ManagedValue(xVector, "XVectorX").X; }
            set { ManagedValue(xVector, "XVectorX").X = value; }
        }

        public double XVectorY
        {
            get { return ManagedValue(xVector, "XVectorY").Y; }
            set { ManagedValue(xVector, "XVectorY").Y = value; }
        }

        public double XVectorZ
        {
            get { return ManagedValue(xVector, "XVectorZ").Z; }
            set { ManagedValue(xVector, "XVectorZ").Z = value; }
        }

        private unsafe void uqi()
        {
            Native.ov* current = p5AxMove;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            p5AxMove = null;
        }
    }

    public partial class CNC6AxMove
    {
        private unsafe void uqk()
        {
            Native.ow* current = p6AxMove;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            p6AxMove = null;
        }
    }

    /// <summary>
    /// Geometry of a helix fit: start, centre and end points and the helix axis. The axis is
    /// oriented so that the motion turns counter-clockwise about it (right-hand rule).
    /// </summary>
    public partial class HelixInformation
    {
        Vectord axisMajor;
        Vectord startCoords;
        Vectord centerCoords;
        Vectord endCoords;

        /// <summary>
        /// Computes the helix of a fit built from its parameters: the start point turns about the
        /// arc normal through the centre by SweepAngle (radians; counter-clockwise when IsCCW,
        /// else clockwise) and rises by Height along the normal.
        /// </summary>
        internal HelixInformation(HelixGenerationParameters parameters)
        {
            Vectord normal = parameters.NormalArc.Normalized();
            axisMajor = parameters.IsCCW ? normal : -normal;
            startCoords = new Vectord(parameters.StartPoint);
            centerCoords = new Vectord(parameters.CenterArc);

            // Rodrigues' rotation of the radius vector about the axis.
            Vectord radius = startCoords - centerCoords;
            double cos = Math.Cos(parameters.SweepAngle);
            double sin = Math.Sin(parameters.SweepAngle);
            Vectord rotated = radius * cos + (axisMajor % radius) * sin + axisMajor * ((axisMajor * radius) * (1.0 - cos));
            endCoords = centerCoords + rotated + normal * parameters.Height;
        }

        unsafe Vectord Value(Vectord value, string name)
        {
            if (pHelixInfo != null)
                throw CamKernel.Kernel.Unavailable("HelixInformation." + name);
            return value;
        }

        public Vectord AxisMajor
        {
            get { return Value(axisMajor, "AxisMajor"); }
        }

        public Vectord StartCoords
        {
            get { return Value(startCoords, "StartCoords"); }
        }

        public Vectord CenterCoords
        {
            get { return Value(centerCoords, "CenterCoords"); }
        }

        public Vectord EndCoords
        {
            get { return Value(endCoords, "EndCoords"); }
        }

        private unsafe void uqq()
        {
            cadcam.mwHelixFitInfoGetter* current = pHelixInfo;
            if (current != null)
            {
                KernelObject.Destruct(current);
                global::Module1.delete(current);
            }
            pHelixInfo = null;
        }
    }
}
