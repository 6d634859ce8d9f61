using System;
using System.Drawing;
using OpenTK.Graphics.OpenGL;
using TK = OpenTK.Graphics.OpenGL.GL;

namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>
    /// The MeldeRix OpenGL wrapper: the fixed-function calls the viewer and its renderers make,
    /// taking MeldeRix types (GLEnum, BitField, Vectorf, TransformationMatrixManaged) or OpenTK's
    /// enums, and forwarding them to OpenTK's bindings on the current context.
    /// </summary>
    public static class GL
    {
        // ---- state -----------------------------------------------------------------------

        public static void Enable(GLEnum cap) { TK.Enable((EnableCap)cap); }
        public static void Enable(EnableCap cap) { TK.Enable(cap); }
        public static void Disable(GLEnum cap) { TK.Disable((EnableCap)cap); }
        public static void Disable(EnableCap cap) { TK.Disable(cap); }
        public static void EnableClientState(GLEnum array) { TK.EnableClientState((ArrayCap)array); }
        public static void DisableClientState(GLEnum array) { TK.DisableClientState((ArrayCap)array); }
        public static void PushAttrib(BitField mask) { TK.PushAttrib((AttribMask)mask); }
        public static void PushAttrib(AttribMask mask) { TK.PushAttrib(mask); }
        public static void PopAttrib() { TK.PopAttrib(); }
        public static void BlendFunc(BlendingFactorSrc source, BlendingFactorDest destination) { TK.BlendFunc(source, destination); }
        public static void BlendFunc(GLEnum source, GLEnum destination) { TK.BlendFunc((BlendingFactorSrc)source, (BlendingFactorDest)destination); }
        public static void ColorMaterial(GLEnum face, GLEnum mode) { TK.ColorMaterial((MaterialFace)face, (ColorMaterialParameter)mode); }
        public static void FrontFace(GLEnum mode) { TK.FrontFace((FrontFaceDirection)mode); }
        public static void ShadeModel(ShadingModel model) { TK.ShadeModel(model); }
        public static void PolygonOffset(float factor, float units) { TK.PolygonOffset(factor, units); }
        public static void DepthMask(bool flag) { TK.DepthMask(flag); }
        public static void DepthRange(double near, double far) { TK.DepthRange(near, far); }
        public static void LineWidth(float width) { TK.LineWidth(width); }
        public static void PointSize(float size) { TK.PointSize(size); }
        public static void ClearColor(float red, float green, float blue, float alpha) { TK.ClearColor(red, green, blue, alpha); }
        public static void Viewport(int x, int y, int width, int height) { TK.Viewport(x, y, width, height); }
        public static void Light(LightName light, LightParameter parameter, float[] values) { TK.Light(light, parameter, values); }
        public static void LightModel(LightModelColorControl parameter, int value) { TK.LightModel((LightModelParameter)(int)parameter, value); }
        public static void Material(MaterialFace face, MaterialParameter parameter, float[] values) { TK.Material(face, parameter, values); }

        // ---- queries ---------------------------------------------------------------------

        public static void GetDouble(GetPName name, double[] values) { TK.GetDouble(name, values); }
        public static void GetDouble(GLEnum name, double[] values) { TK.GetDouble((GetPName)name, values); }
        public static void GetInteger(GetPName name, int[] values) { TK.GetInteger(name, values); }

        /// <summary>Reads a 4x4 matrix state (e.g. GL_MODELVIEW_MATRIX) into the given matrix.</summary>
        public static void GetFloat(GLEnum name, TransformationMatrixManaged matrix) { TK.GetFloat((GetPName)name, matrix.GetData()); }

        public static void ReadPixels(int x, int y, int width, int height, PixelFormat format, PixelType type, float[] pixels) { TK.ReadPixels(x, y, width, height, format, type, pixels); }
        public static void ReadPixels(int x, int y, int width, int height, PixelFormat format, PixelType type, ref float pixel) { TK.ReadPixels(x, y, width, height, format, type, ref pixel); }

        /// <summary>
        /// Loads the OpenGL entry points. OpenTK loads them when the context is created, so
        /// nothing is left to do here.
        /// </summary>
        public static void GlewInit() { }

        /// <summary>
        /// Returns the pending OpenGL error as text, or null when there is none; with
        /// throwException set, an error is thrown instead.
        /// </summary>
        public static string CheckGLError(bool throwException)
        {
            ErrorCode error = TK.GetError();
            if (error == ErrorCode.NoError)
                return null;
            if (throwException)
                throw new InvalidOperationException("OpenGL error: " + error);
            return error.ToString();
        }

        // ---- matrices --------------------------------------------------------------------

        public static void MatrixMode(GLEnum mode) { TK.MatrixMode((OpenTK.Graphics.OpenGL.MatrixMode)mode); }
        public static void MatrixMode(OpenTK.Graphics.OpenGL.MatrixMode mode) { TK.MatrixMode(mode); }
        public static void LoadIdentity() { TK.LoadIdentity(); }
        public static void LoadMatrix(TransformationMatrixManaged matrix) { TK.LoadMatrix(matrix.GetData()); }
        public static void PushMatrix() { TK.PushMatrix(); }
        public static void PopMatrix() { TK.PopMatrix(); }
        public static void Translate(float x, float y, float z) { TK.Translate(x, y, z); }
        public static void Rotate(float angle, float x, float y, float z) { TK.Rotate(angle, x, y, z); }
        public static void Scale(float x, float y, float z) { TK.Scale(x, y, z); }
        public static void Ortho(double left, double right, double bottom, double top, double near, double far) { TK.Ortho(left, right, bottom, top, near, far); }

        // ---- immediate mode --------------------------------------------------------------

        public static void Begin(GLEnum mode) { TK.Begin((PrimitiveType)mode); }
        public static void Begin(BeginMode mode) { TK.Begin(mode); }
        public static void End() { TK.End(); }
        public static void Vertex2(float x, float y) { TK.Vertex2(x, y); }
        public static void Vertex3(float x, float y, float z) { TK.Vertex3(x, y, z); }
        public static void Vertex3(Vectorf point) { TK.Vertex3(point.X, point.Y, point.Z); }
        public static void Normal3(float x, float y, float z) { TK.Normal3(x, y, z); }
        public static void Color3(float red, float green, float blue) { TK.Color3(red, green, blue); }
        public static void Color3(Color color) { TK.Color3(color.R, color.G, color.B); }
        public static void Color4(float red, float green, float blue, float alpha) { TK.Color4(red, green, blue, alpha); }
        public static void Color4(float[] rgba) { TK.Color4(rgba); }
        public static void Color4(Color color) { TK.Color4(color.R, color.G, color.B, color.A); }
        public static void RasterPos3f(float x, float y, float z) { TK.RasterPos3(x, y, z); }

        // ---- display lists ---------------------------------------------------------------

        public static int GenLists(int range) { return TK.GenLists(range); }
        public static void NewList(int list, GLEnum mode) { TK.NewList(list, (ListMode)mode); }
        public static void EndList() { TK.EndList(); }
        public static void CallList(int list) { TK.CallList(list); }
        public static void DeleteLists(int list, int range) { TK.DeleteLists(list, range); }

        // ---- buffer objects and client arrays --------------------------------------------

        public static int GenBuffer() { return TK.GenBuffer(); }
        public static void DeleteBuffer(int buffer) { TK.DeleteBuffer(buffer); }
        public static void BindBuffer(GLEnum target, int buffer) { TK.BindBuffer((BufferTarget)target, buffer); }

        public static void BufferData<T>(GLEnum target, IntPtr size, T[] data, GLEnum usage) where T : struct
        {
            TK.BufferData((BufferTarget)target, size, data, (BufferUsageHint)usage);
        }

        public static void VertexPointer(int size, GLEnum type, int stride, int offset) { TK.VertexPointer(size, (VertexPointerType)type, stride, offset); }
        public static void NormalPointer(GLEnum type, int stride, int offset) { TK.NormalPointer((NormalPointerType)type, stride, offset); }
        public static void DrawArrays(GLEnum mode, int first, int count) { TK.DrawArrays((PrimitiveType)mode, first, count); }
        public static void DrawElements(GLEnum mode, int count, GLEnum type, int offset) { TK.DrawElements((PrimitiveType)mode, count, (DrawElementsType)type, offset); }
    }
}
