using MeldeRix;
using MeldeRix.Graphics.OpenGL;

namespace AntiDebugging
{
    /// <summary>
    /// The two calls of the OpenGL wrapper that MovementSimulator makes with its own types: a
    /// vertex from a 2D point and the current colour from a System.Drawing colour.
    /// </summary>
    internal static class GLExtensions
    {
        extension(GL)
        {
            public static void Vertex(Point2d<float> point)
            {
                GL.Vertex2(point.X, point.Y);
            }

            public static void Color(System.Drawing.Color color)
            {
                GL.Color3(color);
            }
        }
    }
}
