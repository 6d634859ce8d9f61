using System;
using System.Runtime.InteropServices;
using CamKernel;

/// <summary>
/// The global functions the wrapper calls: heap blocks and OpenGL are done for real, everything
/// that reads or builds kernel objects goes to the kernel, which is not available (see CamKernel).
/// </summary>
internal unsafe partial class Module1
{
    // ---- C runtime heap (operator new / delete) -------------------------------------------

    internal static void* @new(uint size)
    {
        return Native.CrtHeap.New(size);
    }

    internal static void delete(void* block)
    {
        Native.CrtHeap.Delete(block);
    }

    // ---- OpenGL (opengl32 / glu32) ----------------------------------------------------------

    [DllImport("opengl32.dll")]
    internal static extern uint glGetError();

    [DllImport("opengl32.dll")]
    internal static extern void glEnable(uint cap);

    [DllImport("opengl32.dll")]
    internal static extern void glDisable(uint cap);

    [DllImport("opengl32.dll")]
    internal static extern void glBindTexture(uint target, uint texture);

    [DllImport("opengl32.dll")]
    internal static extern void glTexParameteri(uint target, uint name, int value);

    [DllImport("opengl32.dll")]
    internal static extern void glTexGeni(uint coordinate, uint name, int value);

    [DllImport("opengl32.dll")]
    internal static extern void glGenTextures(int count, uint[] textures);

    [DllImport("opengl32.dll")]
    internal static extern void glDeleteTextures(int count, uint[] textures);

    [DllImport("glu32.dll")]
    internal static extern int gluBuild2DMipmaps(uint target, int components, int width, int height, uint format, uint type, IntPtr data);

    // ---- kernel: tools ---------------------------------------------------------------------

    internal static cadcam.mwDiamondTurningTool* GetDiamondTurningTool(Native.DiamondTurningToolPtr* handle) { throw Kernel.Unavailable("GetDiamondTurningTool"); }
    internal static cadcam.mwRoundTurningTool* GetRoundTurningTool(Native.RoundTurningToolPtr* handle) { throw Kernel.Unavailable("GetRoundTurningTool"); }
    internal static cadcam.mwSquareTurningTool* GetSquareTurningTool(Native.SquareTurningToolPtr* handle) { throw Kernel.Unavailable("GetSquareTurningTool"); }
    internal static cadcam.mwTriangleTurningTool* GetTriangleTurningTool(Native.TriangleTurningToolPtr* handle) { throw Kernel.Unavailable("GetTriangleTurningTool"); }
    internal static cadcam.mwChainSawTool* GetChainSawTool(Native.ChainSawToolPtr* handle) { throw Kernel.Unavailable("GetChainSawTool"); }
    internal static cadcam.mwBarrelAdvancedMill* GetBarrelAdvancedMill(Native.BarrelAdvancedMillPtr* handle) { throw Kernel.Unavailable("GetBarrelAdvancedMill"); }

    // ---- kernel: NC interpreter and verification -------------------------------------------

    internal static float GetBoundingDataBdX(BoundingDataBd* data) { throw Kernel.Unavailable("GetBoundingDataBdX"); }
    internal static float GetBoundingDataBdY(BoundingDataBd* data) { throw Kernel.Unavailable("GetBoundingDataBdY"); }
    internal static float GetBoundingDataBdZ(BoundingDataBd* data) { throw Kernel.Unavailable("GetBoundingDataBdZ"); }
    internal static VerifierUtil.mwvNcInterpreter* ConstructNcInterpreter(VerifierUtil.mwvNcInterpreter* memory) { throw Kernel.Unavailable("ConstructNcInterpreter"); }
    internal static void InitializeNcInterpreter(VerifierUtil.mwvNcInterpreter* interpreter) { throw Kernel.Unavailable("InitializeNcInterpreter"); }
    internal static VerificationProgressHandler* ConstructVerificationProgressHandler(VerificationProgressHandler* memory, MeldeRix.VerificationProgressHandlerInt owner) { throw Kernel.Unavailable("ConstructVerificationProgressHandler"); }

    // ---- kernel: render options --------------------------------------------------------------

    internal static VerifierUtil.RenderOptions* ConstructRenderOptions(VerifierUtil.RenderOptions* memory) { throw Kernel.Unavailable("ConstructRenderOptions"); }
    internal static VerifierUtil.RenderOptions* ConstructRenderOptions(VerifierUtil.RenderOptions* memory, bool showEdges, bool showColorEdges, bool reduceTVertices, int requestedAttributes) { throw Kernel.Unavailable("ConstructRenderOptions"); }
    internal static bool GetShowEdges(VerifierUtil.RenderOptions* options) { throw Kernel.Unavailable("GetShowEdges"); }
    internal static void SetShowEdges(VerifierUtil.RenderOptions* options, bool value) { throw Kernel.Unavailable("SetShowEdges"); }
    internal static bool GetShowColorEdges(VerifierUtil.RenderOptions* options) { throw Kernel.Unavailable("GetShowColorEdges"); }
    internal static void SetShowColorEdges(VerifierUtil.RenderOptions* options, bool value) { throw Kernel.Unavailable("SetShowColorEdges"); }
    internal static bool GetReduceTVertices(VerifierUtil.RenderOptions* options) { throw Kernel.Unavailable("GetReduceTVertices"); }
    internal static void SetReduceTVertices(VerifierUtil.RenderOptions* options, bool value) { throw Kernel.Unavailable("SetReduceTVertices"); }
    internal static int GetRequestedAttributes(VerifierUtil.RenderOptions* options) { throw Kernel.Unavailable("GetRequestedAttributes"); }
    internal static void RequestRenderAttributes(VerifierUtil.RenderOptions* options, int attributes, bool request) { throw Kernel.Unavailable("RequestRenderAttributes"); }
    internal static bool IsRenderAttributeRequested(VerifierUtil.RenderOptions* options, int attribute) { throw Kernel.Unavailable("IsRenderAttributeRequested"); }

    // ---- kernel: the move buffer inside a posted move list ---------------------------------

    internal static Native.Native3AxBuffer* vep(Native.Native3AxMoveList* list) { throw CamKernel.Kernel.Unavailable("Module1.vep"); }
    internal static Native.Native4AxBuffer* veq(Native.EdgeBuffer* list) { throw CamKernel.Kernel.Unavailable("Module1.veq"); }
    internal static Native.Native5AxBuffer* ver(Native.MeshCache* list) { throw CamKernel.Kernel.Unavailable("Module1.ver"); }
    internal static Native.Native6AxBuffer* ves(Native.FaceList* list) { throw CamKernel.Kernel.Unavailable("Module1.ves"); }

    // ---- kernel: results the wrapper casts or dereferences further -------------------------

    internal static mwCurve.spaceModel scc(mwCurve* curve) { throw CamKernel.Kernel.Unavailable("Module1.scc"); }
    internal static MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererAction** mbj(Standard.ne* list, uint index) { throw CamKernel.Kernel.Unavailable("Module1.mbj"); }
    internal static MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererAction* mca(MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererAction** element) { throw CamKernel.Kernel.Unavailable("Module1.mca"); }
    internal static MeldeRix.VertexAttributes jsp(VerifierUtil.AbstractRendererAttributes.VertexAttributes* attributes) { throw CamKernel.Kernel.Unavailable("Module1.jsp"); }
}
