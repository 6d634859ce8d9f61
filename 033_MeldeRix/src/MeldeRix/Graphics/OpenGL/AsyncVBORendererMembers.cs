using System;
using System.Collections.Generic;
using Native;

namespace MeldeRix.Graphics
{
    /// <summary>Graphics objects a renderer owns, handed back for deletion on the rendering thread.</summary>
    public class GraphicsResources
    {
    }

    /// <summary>
    /// OpenGL objects (display lists and buffer objects) that a renderer gives up.
    /// </summary>
    public class OpenGLResources : GraphicsResources
    {
        private readonly List<int> displayListIDs = new List<int>();
        private readonly List<int> vboIDs = new List<int>();

        public List<int> DisplayListIDs
        {
            get { return displayListIDs; }
        }

        public List<int> VBOIDs
        {
            get { return vboIDs; }
        }
    }

    /// <summary>Renderer that takes drawing requests on any thread and draws on the rendering thread.</summary>
    public abstract class AsyncRenderer : IDisposable
    {
        public abstract GraphicsResources GetGraphicsResources();

        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace MeldeRix.Graphics.OpenGL
{
    public partial class AsyncVBORenderer
    {
        // The queued actions carry the verifier's native vertex buffers; they are turned into
        // buffer objects by the native renderer implementation.
        unsafe void ExecuteAction(AsyncVBORendererEntities.DrawAction* action)
        {
            global::Module1.ExecuteDrawAction(pImplementation, action);
        }

        unsafe void ExecuteAction(AsyncVBORendererEntities.DeleteAction* action)
        {
            global::Module1.ExecuteDeleteAction(pImplementation, action);
        }

        unsafe void ExecuteAction(AsyncVBORendererEntities.SetGroupVisibilityAction* action)
        {
            global::Module1.ExecuteSetGroupVisibilityAction(pImplementation, action);
        }

        /// <summary>Releases the native implementation, the action lists and the list lock once.</summary>
        unsafe void uqa()
        {
            if (isDisposed)
                return;
            NativeBlock.Release(pImplementation);
            pImplementation = null;
            NativeBlock.Release(pPendingDrawActions);
            pPendingDrawActions = null;
            NativeBlock.Release(pPendingSetVisibilityActions);
            pPendingSetVisibilityActions = null;
            NativeBlock.Release(pLocalList);
            pLocalList = null;
            NativeBlock.Release(pVBOInfos);
            pVBOInfos = null;
            NativeBlock.Release(pListLock);
            pListLock = null;
            isDisposed = true;
        }
    }
}

namespace MeldeRix
{
    /// <summary>Vertex of a rendered triangle, copied from the verifier's native vertex.</summary>
    public class RenderedTriangleVertex
    {
        internal unsafe RenderedTriangleVertex(VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* vertex)
        {
            throw CamKernel.Kernel.Unavailable("RenderedTriangleVertex");
        }
    }

    /// <summary>Vertex of a rendered line, copied from the verifier's native vertex.</summary>
    public class RenderedLineVertex
    {
        internal unsafe RenderedLineVertex(VerifierUtil.mwvAbstractRendererPrimitives.LineVertex* vertex)
        {
            throw CamKernel.Kernel.Unavailable("RenderedLineVertex");
        }
    }

    /// <summary>Optional per-vertex attributes of a triangle group.</summary>
    public class VertexAttributes
    {
    }
}
