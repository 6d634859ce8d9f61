using System;
using System.Collections.Generic;

namespace MeldeRix
{
    /// <summary>Limit rule of a rotary axis angle in a post control definition (values are the kernel's).</summary>
    public enum PostAngleLimitType
    {
    }

    /// <summary>Space of a curve's control points (values are the kernel's spaceModel).</summary>
    public enum CurveSpaceModel
    {
    }

    /// <summary>Kind of object a toolpath calculation reports progress about (values are the kernel's).</summary>
    public enum ToolPathObjectType
    {
    }

    /// <summary>Operation a toolpath calculation reports progress about (values are the kernel's).</summary>
    public enum ToolPathOperationType
    {
    }

    /// <summary>
    /// Progress report of a toolpath calculation (the kernel passes the object and operation it
    /// works on and its progress); handlers read the overall progress in percent.
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        public ProgressEventArgs(ToolPathObjectType objectType, ToolPathOperationType operationType, uint percent, uint objectProgress, uint objectIndex, uint objectCount)
        {
            Percent = percent;
        }

        public uint Percent { get; private set; }

        /// <summary>Set by a handler to ask the kernel to stop the calculation.</summary>
        public bool Cancelled { get; set; }
    }

    /// <summary>
    /// Triangle mesh of double precision points: every three entries of TriangleIndices index
    /// one triangle in Points.
    /// </summary>
    public class Meshd
    {
        private readonly List<Vectord> points = new List<Vectord>();
        private readonly List<int> triangleIndices = new List<int>();

        public List<Vectord> Points
        {
            get { return points; }
        }

        public List<int> TriangleIndices
        {
            get { return triangleIndices; }
        }
    }

    /// <summary>
    /// 4x4 transformation matrix of double precision values, stored column by column (the
    /// translation sits in elements 12, 13 and 14). A new matrix is the identity.
    /// </summary>
    public class TransformationMatrixd
    {
        private readonly double[] data = new double[16];

        public TransformationMatrixd()
        {
            data[0] = data[5] = data[10] = data[15] = 1.0;
        }

        /// <summary>Element in the given row and column.</summary>
        public double this[int row, int column]
        {
            get { return data[column * 4 + row]; }
            set { data[column * 4 + row] = value; }
        }
    }

    /// <summary>Position and rotation of a coordinate frame.</summary>
    public class Frame : IDisposable
    {
        public Frame()
            : this(new Vectorf(0f, 0f, 0f), new Quaternion(0f, new Vectorf(0f, 0f, 1f)))
        {
        }

        public Frame(Vectorf position, Quaternion rotation)
        {
            Position = position;
            Rotation = rotation;
        }

        public Vectorf Position { get; private set; }

        internal Quaternion Rotation { get; private set; }

        /// <summary>A frame holds no native resources.</summary>
        public void Dispose()
        {
        }
    }

    /// <summary>Rotation, kept as a unit quaternion (scalar part W, vector part V).</summary>
    public class Quaternion
    {
        /// <summary>Rotation by angle (radians) about the unit axis; angle 0 is no rotation.</summary>
        public Quaternion(float angle, Vectorf axis)
            : this((float)Math.Cos(angle * 0.5f), axis * (float)Math.Sin(angle * 0.5f), true)
        {
        }

        internal Quaternion(float w, Vectorf v, bool components)
        {
            W = w;
            V = v;
        }

        internal float W { get; private set; }

        internal Vectorf V { get; private set; }

        /// <summary>
        /// Rotation that turns +Z onto the given unit orientation (shortest arc), followed by
        /// a roll of rollAroundOrientation radians about that orientation.
        /// </summary>
        public static Quaternion OrientationToQuaternion(Vectorf orientation, float rollAroundOrientation)
        {
            Vectorf z = new Vectorf(0f, 0f, 1f);
            float dot = z * orientation;
            Quaternion turn;
            if (dot < -0.999999f)
                turn = new Quaternion((float)Math.PI, new Vectorf(1f, 0f, 0f));
            else
            {
                // (1 + z.o, z x o), normalized, is the rotation by the angle between z and o.
                Vectorf axis = z % orientation;
                float w = 1f + dot;
                float length = (float)Math.Sqrt(w * w + axis.LengthSq);
                turn = new Quaternion(w / length, axis / length, true);
            }
            return Multiply(new Quaternion(rollAroundOrientation, orientation), turn);
        }

        /// <summary>
        /// Spherical linear interpolation: the rotation at fraction t of the shortest turn from a
        /// to b (t = 0 gives a, t = 1 gives b).
        /// </summary>
        internal static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float dot = a.W * b.W + a.V * b.V;
            float sign = 1f;
            if (dot < 0f)
            {
                // q and -q are the same rotation; taking the nearer one turns the short way.
                dot = -dot;
                sign = -1f;
            }
            float weightA = 1f - t;
            float weightB = t;
            if (dot < 0.9995f)
            {
                float angle = (float)Math.Acos(dot);
                float sin = (float)Math.Sin(angle);
                weightA = (float)Math.Sin((1f - t) * angle) / sin;
                weightB = (float)Math.Sin(t * angle) / sin;
            }
            weightB *= sign;
            float w = a.W * weightA + b.W * weightB;
            Vectorf v = a.V * weightA + b.V * weightB;
            float length = (float)Math.Sqrt(w * w + v.LengthSq);
            return new Quaternion(w / length, v / length, true);
        }

        /// <summary>Hamilton product: the rotation b followed by a.</summary>
        private static Quaternion Multiply(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.W * b.W - a.V * b.V, b.V * a.W + a.V * b.W + a.V % b.V, true);
        }
    }

    /// <summary>Solid a tool part is built from.</summary>
    public class SolidDefinition
    {
    }

    /// <summary>Help request of the parameter dialog (topic of the page the user asked help for).</summary>
    public class HelpInformation
    {
    }

    /// <summary>Axis value that the parameter dialog asks the host to measure.</summary>
    public class MeasurableAxis<T>
    {
    }

    /// <summary>Point that the parameter dialog asks the host to measure.</summary>
    public class MeasurablePointd
    {
    }
}
