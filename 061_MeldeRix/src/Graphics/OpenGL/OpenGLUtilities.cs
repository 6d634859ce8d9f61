using System.Linq;
using OpenTK.Graphics.OpenGL;
using OpenTK.Graphics;
using MeldeRix;
using System.Drawing;
using MeldeRix.Graphics.OpenGL;
using OpenTK;

namespace MeldeRix.Graphics.OpenGL {
    /// <summary>
    /// Various utility methods for OpenGL.
    /// </summary>
    public static class OpenGLUtilities {

        /// <summary>
        /// Information related to a pick.
        /// </summary>
        public class PickingInfo {
            /// <summary>
            /// Gets the 3d point under the mouse cursor..
            /// </summary>
            public Vectorf ScenePoint { get; set; }
            /// <summary>
            /// The color stored in the color buffer at the mouse coordinates.
            /// </summary>
            public Color Color { get; set; }
            /// <summary>
            /// Id of the pixel at the mouse coordinates obtained from the pixel color.
            /// </summary>
            public int Id { get; set; }
            /// <summary>
            /// The error associated with the pick.
            /// </summary>
            public float Error { get; set; }
            /// <summary>
            /// X screen coordinate.
            /// </summary>
            public int WinX { get; set; }
            /// <summary>
            /// Y screen coordinate.
            /// </summary>
            public int WinY { get; set; }
            /// <summary>
            /// The depth buffer value.
            /// </summary>
            public float DepthBufferZ { get; set; }
        }

        /// <summary>
        /// Retreives picking info around an x,y coordinate.
        /// </summary>
        /// <param name="x">X screen coordinate.</param>
        /// <param name="y">Y screen coordinate.</param>
        /// <param name="delta">
        /// The number of iterations around the x,y coordinates to try to perform a pick in.
        /// </param>
        /// <param name="width">Max X screen coordinate.</param>
        /// <param name="height">Max Y screen coordinate.</param>
        /// <param name="pickingInfo">The picking information.</param>
        /// <returns>True is a pixel is found, false otherwise.</returns>
        public static bool PickPoint(int x, int y, int delta, int width, int height, out PickingInfo pickingInfo) {
            // A delta of zero tries no pixel and returns false.
            pickingInfo = null;
            // Searches outward in rings of radius i, trying the four diagonal corners and then the
            // four axis points of each ring. Pixels between them are never tried, so radius 3
            // tests (x±3, y±3), (x±3, y) and (x, y±3).
            for (int i = 0; i != delta && pickingInfo == null; ++i) {
                for (int j = 0; j != 8; ++j) {
                    int baseX = x;
                    int baseY = y;
                    switch (j) {
                        case 0:
                            baseX -= i;
                            baseY -= i;
                            break;
                        case 1:
                            baseX -= i;
                            baseY += i;
                            break;
                        case 2:
                            baseX += i;
                            baseY -= i;
                            break;
                        case 3:
                            baseX += i;
                            baseY += i;
                            break;
                        case 4:
                            baseX += i;
                            break;
                        case 5:
                            baseX -= i;
                            break;
                        case 6:
                            baseY += i;
                            break;
                        case 7:
                            baseY -= i;
                            break;
                    }
                    // Width and height are exclusive bounds; offsets outside the window are
                    // skipped rather than clamped.
                    if (baseX >= 0 && baseY >= 0 && baseX < width && baseY < height) {
                        if (PickPoint(baseX, baseY, out pickingInfo)) {
                            return true;
                        }
                        // At radius 0 all eight offsets are (x, y), so one read is enough.
                        if (i == 0)
                            break;
                    }
                }
                if (pickingInfo != null) {
                    break;
                }
            }
            return false;
        }

        /// <summary>
        /// Converts an id to a color.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <returns>The color.</returns>
        public static Color IdToColor(int id) {
            byte r, g, b;
            IdToColor(id, out r, out g, out b);
            return Color.FromArgb(r, g, b);
        }

        /// <summary>
        /// Converts an id to a color.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="redByte">Red color byte.</param>
        /// <param name="greenByte">Green color byte.</param>
        /// <param name="blueByte">Blue color byte.</param>
        public static void IdToColor(int id, out byte redByte, out byte greenByte, out byte blueByte) {
            // Only the low 24 bits survive, so ids of 16777216 or more, or negative ids, do not
            // round-trip. For example, 0x012345 gives red 0x01, green 0x23 and blue 0x45.
            redByte = (byte)(id >> 16);
            greenByte = (byte)(id >> 8);
            blueByte = (byte)(id);
        }

        /// <summary>
        /// Converts a color to an id.
        /// </summary>
        /// <param name="id">The output id.</param>
        /// <param name="redByte">Red color byte.</param>
        /// <param name="greenByte">Green color byte.</param>
        /// <param name="blueByte">Blue color byte.</param>
        public static void ColorToId(out int id, byte redByte, byte greenByte, byte blueByte) {
            // Inverse of IdToColor; the result is always in 0..16777215.
            id = (redByte << 16 | greenByte << 8 | blueByte);
        }

        /// <summary>
        /// Converts a color to an id.
        /// </summary>
        /// <param name="color">The color.</param>
        public static int ColorToId(Color color) {
            int id;
            ColorToId(out id, color.R, color.G, color.B);
            return id;
        }

        /// <summary>
        /// Attempts to get the 3d point on a model at the mouse coordinates.
        /// </summary>
        /// <param name="x">X coordinate.</param>
        /// <param name="y">Y coordinate.</param>
        /// <param name="pickingInfo">The picking info.</param>
        /// <returns>True is a point was found, false otherwise.</returns>
        public static bool PickPoint(int x, int y, out PickingInfo pickingInfo) {

            // This reads the bound framebuffer and the current fixed-function matrices. Call it
            // with the same context and camera state used to draw the frame.
            pickingInfo = null;
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);
            // Window y runs top-down but OpenGL rows run bottom-up, and only the viewport height
            // is used. With height 600, y = 0 reads row 599.
            float realY = viewport[3] - y - 1;
            float z = 0f;
            float[] pixZ = new float[1];
            GL.ReadPixels(x, (int)realY, 1, 1, PixelFormat.DepthComponent, PixelType.Float, pixZ);
            z = pixZ[0];
            // Depth 1 is the far plane, which pixels keep when no geometry was drawn over a depth
            // clear to 1.
            if (z == 1f) {
                return false;
            }
            double[] model = new double[16];
            double[] proj = new double[16];
            GL.GetDouble(GetPName.ModelviewMatrix, model);
            GL.GetDouble(GetPName.ProjectionMatrix, proj);
            OpenTK.Vector3 aPoint = new OpenTK.Vector3(x, realY, z);
            OpenTK.Vector3 backpoint;
            OpenTK.Graphics.Glu.UnProject(aPoint, model, proj, viewport, out backpoint);
            // The neighbouring diagonal pixel is unprojected at the same depth. The distance
            // between the two model points is the model-space size of one pixel there, and it is
            // stored as Error.
            OpenTK.Vector3 aPoint1 = new OpenTK.Vector3(x + 1, realY + 1, z);
            OpenTK.Vector3 backpoint1;
            OpenTK.Graphics.Glu.UnProject(aPoint1, model, proj, viewport, out backpoint1);
            float r = 0.0f;
            float g = 0.0f;
            float b = 0.0f;
            GL.ReadPixels(x, (int)realY, 1, 1, PixelFormat.Red, PixelType.Float, ref r);
            GL.ReadPixels(x, (int)realY, 1, 1, PixelFormat.Green, PixelType.Float, ref g);
            GL.ReadPixels(x, (int)realY, 1, 1, PixelFormat.Blue, PixelType.Float, ref b);
            // Float channels in 0..1 are scaled back to bytes, rounded to the nearest value.
            byte red = (byte)(r * 255f + 0.5f);
            byte green = (byte)(g * 255f + 0.5f);
            byte blue = (byte)(b * 255f + 0.5f);
            int id;
            ColorToId(out id, red, green, blue);
            // WinX and WinY keep the top-down window coordinates that were passed in, not the
            // flipped row.
            pickingInfo = new PickingInfo() { 
                ScenePoint = new Vectorf(backpoint.X, backpoint.Y, backpoint.Z), 
                Color = Color.FromArgb(red, green, blue), 
                Id = id, 
                Error = (backpoint1 - backpoint).Length,
                WinX = x,
                WinY = y,
                DepthBufferZ = aPoint.Z
            };

            return true;
        }

        /// <summary>
        /// Converts OpenGL 3d Space with Z Depth Value to Window 2d Coordinates
        /// </summary>
        /// <param name="coord3d"> 3d Coordinates</param>
        /// <returns>2d Point</returns>
        public static Vector2f Point3dToPoint2d(Vectorf coord3d) {
            float dummy;
            return Point3dToPoint2d(coord3d, out dummy);
        }

        /// <summary>
        /// Converts OpenGL 3d Space with Z Depth Value to Window 2d Coordinates
        /// </summary>
        /// <param name="coord3d"> 3d Coordinates</param>
        /// <param name="depthValue"> Depth Value</param>
        /// <returns>2d Point</returns>
        public static Vector2f Point3dToPoint2d(Vectorf coord3d, out float depthValue) {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);

            double[] model = new double[16];
            double[] proj = new double[16];
            GL.GetDouble(GetPName.ModelviewMatrix, model);
            GL.GetDouble(GetPName.ProjectionMatrix, proj);

            OpenTK.Vector3 pt3d = new Vector3(coord3d.X, coord3d.Y, coord3d.Z);
            Vector3 winCoord;
            OpenTK.Graphics.Glu.Project(pt3d, model, proj, viewport, out winCoord);
            // Window depth on the same scale as the depth buffer.
            depthValue = winCoord.Z;

            // Flips y back to top-down window coordinates; Project below keeps OpenGL's bottom-up
            // y.
            return new Vector2f( winCoord.X, viewport[3] - winCoord.Y);
        }

        /// <summary>
        /// Converts OpenGL 3d Space to Orthographic Space
        /// </summary>
        /// <param name="coord3d"> 3d Coordinates</param>
        /// <returns>3d perspective Point</returns>
        public static Vectorf Project(Vectorf coord3d) {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);

            double[] model = new double[16];
            double[] proj = new double[16];
            GL.GetDouble(GetPName.ModelviewMatrix, model);
            GL.GetDouble(GetPName.ProjectionMatrix, proj);

            OpenTK.Vector3 pt3d = new Vector3(coord3d.X, coord3d.Y, coord3d.Z);
            Vector3 winCoord;
            OpenTK.Graphics.Glu.Project(pt3d, model, proj, viewport, out winCoord);

            // Raw OpenGL window coordinates: y is bottom-up and z is window depth.
            return new Vectorf(winCoord.X, winCoord.Y, winCoord.Z);
        }

        /// <summary>
        /// Converts an orthographic 3D Point to the model's 3D Point
        /// </summary>
        /// <param name="coord3d"> 3d perspective Coordinates</param>
        /// <returns>3d Point</returns>
        public static Vectorf Unproject(Vectorf coord3d) {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);

            double[] model = new double[16];
            double[] proj = new double[16];
            GL.GetDouble(GetPName.ModelviewMatrix, model);
            GL.GetDouble(GetPName.ProjectionMatrix, proj);

            OpenTK.Vector3 pt3d = new Vector3(coord3d.X, coord3d.Y, coord3d.Z);
            Vector3 postCoord;
            // Expects bottom-up window x and y plus a depth-buffer value, as Project returns.
            OpenTK.Graphics.Glu.UnProject(pt3d, model, proj, viewport, out postCoord);

            return new Vectorf( postCoord.X, postCoord.Y, postCoord.Z);
        }

        /// <summary>
        /// Converts a 2d coordinate from the window back to a 3d point.
        /// </summary>
        /// <param name="winX">Window X coordinate.</param>
        /// <param name="winY">Window Y coordinate.</param>
        /// <param name="depthBufferZ">Depth buffer value at the window coordinates.</param>
        /// <returns>3d point.</returns>
        public static Vectorf Point2dToPoint3d(int winX, int winY, float depthBufferZ) {
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);

            float winXFloat = winX;
            // Converts top-down window y to OpenGL's bottom-up y before unprojecting.
            float winYFloat = (float)viewport[3] - winY;

            double[] model = new double[16];
            double[] proj = new double[16];
            GL.GetDouble(GetPName.ModelviewMatrix, model);
            GL.GetDouble(GetPName.ProjectionMatrix, proj);

            OpenTK.Vector3 aPoint = new OpenTK.Vector3(winXFloat, winYFloat, depthBufferZ);
            OpenTK.Vector3 backpoint;
            OpenTK.Graphics.Glu.UnProject(aPoint, model, proj, viewport, out backpoint);

            return new Vectorf(backpoint.X, backpoint.Y, backpoint.Z);
        }
       
        /// <summary>
        /// Converts a 2d coordinate from the window back to a 3d point.
        /// </summary>
        /// <param name="winX">Window X coordinate.</param>
        /// <param name="winY">Window Y coordinate.</param>
        /// <param name="depthBufferZ">Depth buffer value at the window coordinates.</param>
        /// <param name="lastProjectionMatrix">Projection matrix to use.</param>
        /// <param name="lastModelViewMatrix">Model view matrix to use.</param>
        /// <returns>3d point.</returns>
        public static Vectorf Point2dToPoint3d(int winX, int winY, float depthBufferZ, double[] lastProjectionMatrix, double[] lastModelViewMatrix) {
            // The given matrices let a point picked in an earlier frame be unprojected after the
            // camera moved; only the viewport is read live. Note that the projection comes before
            // the model view here.
            int[] viewport = new int[4];
            GL.GetInteger(GetPName.Viewport, viewport);

            float winXFloat = winX;
            float winYFloat = (float)viewport[3] - winY;

            OpenTK.Vector3 aPoint = new OpenTK.Vector3(winXFloat, winYFloat, depthBufferZ);
            OpenTK.Vector3 backpoint;
            OpenTK.Graphics.Glu.UnProject(aPoint, lastModelViewMatrix, lastProjectionMatrix, viewport, out backpoint);

            return new Vectorf(backpoint.X, backpoint.Y, backpoint.Z);
        }
    }
}
