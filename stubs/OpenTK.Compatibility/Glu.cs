// Stand-in for OpenTK.Compatibility's Glu (OpenGL utility library), which is not served here:
// Project and UnProject do the matrix work in C#, the rest calls the system's glu32.
using System;
using System.Runtime.InteropServices;

namespace OpenTK.Graphics
{
    public enum QuadricDrawStyle
    {
        Point = 100010,
        Line = 100011,
        Fill = 100012,
    }

    public enum QuadricOrientation
    {
        Inside = 100021,
    }

    public enum QuadricNormal
    {
        Smooth = 100000,
        None = 100002,
    }

    public static class Glu
    {
        /// <summary>Object to window coordinates (gluProject); matrices column by column.</summary>
        public static bool Project(Vector3 obj, double[] model, double[] proj, int[] viewport, out Vector3 win)
        {
            double[] v = Multiply(proj, Multiply(model, new double[] { obj.X, obj.Y, obj.Z, 1.0 }));
            win = Vector3.Zero;
            if (v[3] == 0.0)
                return false;
            double x = v[0] / v[3], y = v[1] / v[3], z = v[2] / v[3];
            win = new Vector3(
                (float)(viewport[0] + viewport[2] * (x + 1.0) / 2.0),
                (float)(viewport[1] + viewport[3] * (y + 1.0) / 2.0),
                (float)((z + 1.0) / 2.0));
            return true;
        }

        /// <summary>Window to object coordinates (gluUnProject); matrices column by column.</summary>
        public static bool UnProject(Vector3 win, double[] model, double[] proj, int[] viewport, out Vector3 obj)
        {
            obj = Vector3.Zero;
            Matrix4d product = ToMatrix(model) * ToMatrix(proj);
            if (Math.Abs(product.Determinant) < double.Epsilon)
                return false;
            Matrix4d inverse = Matrix4d.Invert(product);
            Vector4d input = new Vector4d(
                (win.X - viewport[0]) / viewport[2] * 2.0 - 1.0,
                (win.Y - viewport[1]) / viewport[3] * 2.0 - 1.0,
                win.Z * 2.0 - 1.0,
                1.0);
            Vector4d output = Vector4d.Transform(input, inverse);
            if (output.W == 0.0)
                return false;
            obj = new Vector3((float)(output.X / output.W), (float)(output.Y / output.W), (float)(output.Z / output.W));
            return true;
        }

        // OpenGL stores matrices column by column; OpenTK's Matrix4d is row-vector based, so the
        // same 16 numbers read row by row give the matrix that multiplies row vectors.
        private static Matrix4d ToMatrix(double[] m)
        {
            return new Matrix4d(m[0], m[1], m[2], m[3], m[4], m[5], m[6], m[7], m[8], m[9], m[10], m[11], m[12], m[13], m[14], m[15]);
        }

        private static double[] Multiply(double[] m, double[] v)
        {
            double[] r = new double[4];
            for (int row = 0; row < 4; row++)
                r[row] = m[row] * v[0] + m[4 + row] * v[1] + m[8 + row] * v[2] + m[12 + row] * v[3];
            return r;
        }

        [DllImport("glu32.dll", EntryPoint = "gluNewQuadric")]
        public static extern IntPtr NewQuadric();

        [DllImport("glu32.dll", EntryPoint = "gluDeleteQuadric")]
        public static extern void DeleteQuadric(IntPtr quadric);

        [DllImport("glu32.dll", EntryPoint = "gluQuadricDrawStyle")]
        public static extern void QuadricDrawStyle(IntPtr quadric, QuadricDrawStyle drawStyle);

        [DllImport("glu32.dll", EntryPoint = "gluQuadricOrientation")]
        public static extern void QuadricOrientation(IntPtr quadric, QuadricOrientation orientation);

        [DllImport("glu32.dll", EntryPoint = "gluQuadricNormals")]
        public static extern void QuadricNormal(IntPtr quadric, QuadricNormal normal);

        [DllImport("glu32.dll", EntryPoint = "gluSphere")]
        public static extern void Sphere(IntPtr quadric, double radius, int slices, int stacks);

        [DllImport("glu32.dll", EntryPoint = "gluCylinder")]
        public static extern void Cylinder(IntPtr quadric, double baseRadius, double topRadius, double height, int slices, int stacks);

        [DllImport("glu32.dll", EntryPoint = "gluLookAt")]
        public static extern void LookAt(double eyeX, double eyeY, double eyeZ, double centerX, double centerY, double centerZ, double upX, double upY, double upZ);

        [DllImport("glu32.dll", EntryPoint = "gluOrtho2D")]
        public static extern void Ortho2D(double left, double right, double bottom, double top);
    }
}
