namespace MeldeRix.Graphics.OpenGL
{
    /// <summary>
    /// OpenGL constants as the MeldeRix GL wrapper takes them. The values are the OpenGL ones;
    /// callers spell them in the C style (GL_LINES), without the prefix (LINES) or in the OpenTK
    /// style (Lines), so each constant has those names.
    /// </summary>
    public enum GLEnum
    {
        // primitives
        GL_POINTS = 0x0000, POINTS = GL_POINTS, Points = GL_POINTS,
        GL_LINES = 0x0001, LINES = GL_LINES, Lines = GL_LINES,
        GL_LINE_LOOP = 0x0002, LINE_LOOP = GL_LINE_LOOP,
        GL_LINE_STRIP = 0x0003, LINE_STRIP = GL_LINE_STRIP, LineStrip = GL_LINE_STRIP,
        GL_TRIANGLES = 0x0004, Triangles = GL_TRIANGLES,
        GL_TRIANGLE_STRIP = 0x0005, TRIANGLE_STRIP = GL_TRIANGLE_STRIP,

        // blending factors
        GL_SRC_ALPHA = 0x0302, SRC_ALPHA = GL_SRC_ALPHA,
        GL_ONE_MINUS_SRC_ALPHA = 0x0303, ONE_MINUS_SRC_ALPHA = GL_ONE_MINUS_SRC_ALPHA,

        // faces and winding
        GL_FRONT_AND_BACK = 0x0408, FrontAndBack = GL_FRONT_AND_BACK,
        GL_CW = 0x0900, Cw = GL_CW,
        GL_CCW = 0x0901, Ccw = GL_CCW,

        // capabilities
        GL_POINT_SMOOTH = 0x0B10,
        GL_LINE_SMOOTH = 0x0B20,
        GL_CULL_FACE = 0x0B44, CULL_FACE = GL_CULL_FACE, CullFace = GL_CULL_FACE,
        GL_LIGHTING = 0x0B50, LIGHTING = GL_LIGHTING,
        GL_COLOR_MATERIAL = 0x0B57, COLOR_MATERIAL = GL_COLOR_MATERIAL, ColorMaterial = GL_COLOR_MATERIAL,
        GL_DEPTH_TEST = 0x0B71, DEPTH_TEST = GL_DEPTH_TEST,
        GL_BLEND = 0x0BE2, BLEND = GL_BLEND,
        GL_POLYGON_OFFSET_FILL = 0x8037, PolygonOffsetFill = GL_POLYGON_OFFSET_FILL,

        // matrices
        GL_MODELVIEW_MATRIX = 0x0BA6, MODELVIEW_MATRIX = GL_MODELVIEW_MATRIX,
        GL_PROJECTION_MATRIX = 0x0BA7, PROJECTION_MATRIX = GL_PROJECTION_MATRIX,
        GL_MODELVIEW = 0x1700,
        GL_PROJECTION = 0x1701,

        // material
        GL_AMBIENT_AND_DIFFUSE = 0x1602, AmbientAndDiffuse = GL_AMBIENT_AND_DIFFUSE,

        // data types
        GL_UNSIGNED_INT = 0x1405, UnsignedInt = GL_UNSIGNED_INT,
        GL_FLOAT = 0x1406, Float = GL_FLOAT,

        // display lists
        GL_COMPILE = 0x1300, COMPILE = GL_COMPILE, Compile = GL_COMPILE,
        GL_COMPILE_AND_EXECUTE = 0x1301,

        // client arrays
        GL_VERTEX_ARRAY = 0x8074, VertexArray = GL_VERTEX_ARRAY,
        GL_NORMAL_ARRAY = 0x8075, NormalArray = GL_NORMAL_ARRAY,
        GL_COLOR_ARRAY = 0x8076, ColorArray = GL_COLOR_ARRAY,

        // buffer objects
        GL_ARRAY_BUFFER = 0x8892, ArrayBuffer = GL_ARRAY_BUFFER,
        GL_ELEMENT_ARRAY_BUFFER = 0x8893, ElementArrayBuffer = GL_ELEMENT_ARRAY_BUFFER,
        GL_STATIC_DRAW = 0x88E4, StaticDraw = GL_STATIC_DRAW,
    }

    /// <summary>
    /// Attribute bits for GL.PushAttrib, with the same values as OpenGL's.
    /// </summary>
    [System.Flags]
    public enum BitField : uint
    {
        GL_DEPTH_BUFFER_BIT = 0x00000100,
        GL_VIEWPORT_BIT = 0x00000800,
        GL_ALL_ATTRIB_BITS = 0xFFFFFFFF, AllAttribBits = GL_ALL_ATTRIB_BITS,
    }

    /// <summary>
    /// The light model colour control of OpenGL 1.2: the parameter name and its two values.
    /// </summary>
    public enum LightModelColorControl
    {
        LightModelColorControl = 0x81F8,
        SingleColor = 0x81F9,
        SeparateSpecularColor = 0x81FA,
    }
}
