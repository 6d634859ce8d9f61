/*
 * Managed half of the indexed renderer wrapper, which native code calls with raw vertex and index
 * buffers. The DrawLines method and the DrawTriangles overload that takes vertexAttributes expand
 * those buffers into one DrawLine or DrawTriangle call per primitive. DrawLine, DrawTriangle and
 * the group and text methods are empty virtual hooks that a subclass overrides to do the real
 * drawing. Both the explicit Dispose and the finalizer end in destroyCWrapper(this).
 */
using System;
using VerifierUtil;
using System.Security;

namespace MeldeRix
{
    // native wrapper for class IndexedAbstractRenderer, custom WrapperClass has also written in C++
    public partial class InteropIndexedAbstractRenderer : IDisposable
   {
        public InteropIndexedAbstractRenderer() { }
        ~InteropIndexedAbstractRenderer() { Dispose(); }

        // this enables us to delete the native part of this wrapper
        public IntPtr CWrapper { get; set; } // type void*

        // called by generated code
        public void Dispose() {
            // Passes false even on an explicit Dispose, so an override cannot tell this path from
            // the finalizer path by its argument.
            Dispose(false);
            // Runs after cleanup so that the finalizer does not call Dispose a second time for the
            // same object.
            GC.SuppressFinalize(this);
        }

        // called by the above, and thus can be overridden by custom code
        public virtual void Dispose(bool disposing)
        {
            destroyCWrapper(this);
        }


        // called by the DLL
        [SecuritySafeCritical]
        public unsafe virtual void DrawLines(int groupId, IntPtr vertices, int numOfVertices, bool indicesValid,
                                             IntPtr indices, int numOfIndices)
        {
            // Both casts reinterpret the native memory in place and copy nothing, so the buffers
            // must stay valid until this call returns.
            VerifierUtil.mwvAbstractRendererPrimitives.LineVertex *vertices_arr = (VerifierUtil.mwvAbstractRendererPrimitives.LineVertex *)vertices.ToPointer();
            UInt32 *indices_arr = (UInt32 *)indices.ToPointer();

            if (indicesValid)
            {
                // Each pair of indices gives one line, coloured by its first vertex. For example,
                // indices {0,1,1,2} draw v0 to v1 and then v1 to v2.
                for (int i = 0; i < numOfIndices; i += 2)
                {
                    VerifierUtil.mwvAbstractRendererPrimitives.LineVertex v0 = vertices_arr[indices_arr[i]];
                    VerifierUtil.mwvAbstractRendererPrimitives.LineVertex v1 = vertices_arr[indices_arr[i+1]];
                    DrawLine(groupId, v0.p, v1.p, v0.color);
                }
            }
            else
            {
                // Without indices, consecutive vertices pair up and the index buffer is not read.
                // For example, 4 vertices draw (0,1) and (2,3).
                for (int i = 0; i < numOfVertices; i += 2)
                {
                    VerifierUtil.mwvAbstractRendererPrimitives.LineVertex v0 = vertices_arr[i];
                    VerifierUtil.mwvAbstractRendererPrimitives.LineVertex v1 = vertices_arr[i+1];
                    DrawLine(groupId, v0.p, v1.p, v0.color);
                }
            }
        }

        /// <summary>
        /// Empty hook that DrawLines calls once per line; a subclass overrides it to draw.
        /// </summary>
        [SecuritySafeCritical]
        public unsafe virtual void DrawLine(int groupId, mwPoint3 p0, mwPoint3 p1, mwColour color)
        {
        }

        // called by the DLL
        [SecuritySafeCritical]
        public unsafe virtual void DrawTriangles(int groupId, IntPtr vertices, int numOfVertices, bool indicesValid, 
                                                 IntPtr indices, int numOfIndices)
        {

        }

        // called by the DLL
        [SecuritySafeCritical]
        public unsafe virtual void DrawTriangles(int groupId, IntPtr vertices, int numOfVertices, bool indicesValid,
                                                 IntPtr indices, int numOfIndices, IntPtr vertexAttributes)
        {
            // Only p0 of each vertex is passed on, and the colour comes from the triangle's first
            // vertex.
            VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex *vertices_arr = (VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex *)vertices.ToPointer();
            UInt32 *indices_arr = (UInt32 *)indices.ToPointer();

            if (indicesValid)
            {
                // Each index triple gives one triangle. For example, indices {0,1,2,2,1,3} draw
                // (v0,v1,v2) and then (v2,v1,v3).
                for (int i = 0; i < numOfIndices; i += 3)
                {
                    VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex v0 = vertices_arr[indices_arr[i]];
                    VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex v1 = vertices_arr[indices_arr[i+1]];
                    VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex v2 = vertices_arr[indices_arr[i+2]];
                    DrawTriangle(groupId, v0.p0, v1.p0, v2.p0, v0.color);
                }
            }
            else
            {
                // Without indices, every three consecutive vertices form one triangle. For
                // example, 6 vertices give triangles (0,1,2) and (3,4,5).
                for (int i = 0; i < numOfVertices; i += 3)
                {
                    VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex v0 = vertices_arr[i];
                    VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex v1 = vertices_arr[i+1];
                    VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex v2 = vertices_arr[i+2];
                    DrawTriangle(groupId, v0.p0, v1.p0, v2.p0, v0.color);
                }
            }
        }

        // should only be called by the above
        [SecuritySafeCritical]
        public virtual void DrawTriangle(int groupId, mwPoint3 p0, mwPoint3 p1, mwPoint3 p2, mwColour color)
        {

        }

        /// <summary>
        /// This hook and the five after it have empty bodies, so the base class ignores group,
        /// redraw and text requests.
        /// </summary>
        [SecuritySafeCritical]
        public virtual void DeleteGroup(int groupId) { }

        [SecuritySafeCritical]
        public virtual void SetGroupVisibility(int groupId, bool visible) { }

        [SecuritySafeCritical]
        public virtual void RedrawAll() { }

        [SecuritySafeCritical]
        public virtual void AddText(int id, String text, mwPoint3 atPos, mwColour color) { }

        [SecuritySafeCritical]
        public virtual void DeleteText(int id) { }

        [SecuritySafeCritical]
        public virtual void MoveText(int id, mwPoint3 toPos) { }


        /// <summary>
        /// The native adapter sets this through SetIndexedRendererInstanceIdNative.
        /// </summary>
        public int VerifierInstanceId { get; set; } // type int
    };
}
