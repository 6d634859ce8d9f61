using System;
using VerifierUtil;
using System.Security;

namespace MeldeRix
{
    // native wrapper for class AbstractRenderer, custom WrapperClass has also written in C++
    internal partial class InteropAbstractRenderer : IDisposable
    {
        public InteropAbstractRenderer() { }
        /// <summary>
        /// Finalizer and explicit Dispose both end in destroyCWrapper, so the native part is
        /// released whether or not the caller disposes.
        /// </summary>
        ~InteropAbstractRenderer() { Dispose(); }

        // this enables us to delete the native part of this wrapper
        public IntPtr CWrapper {get;set;} // type void*

        // called by generated code
        public void Dispose() {
            // Passes false even on an explicit call, so an override cannot tell an explicit
            // dispose from finalization by this flag.
            Dispose(false);
            // After the native part is released the finalizer must not run, or destroyCWrapper
            // would be called a second time.
            GC.SuppressFinalize(this);
        }

        // called by the above, and thus can be overridden by custom code
        public virtual void Dispose(bool disposing)
        {
            destroyCWrapper(this);
        }
        
        // called by the DLL
        [SecuritySafeCritical]
        public unsafe virtual void DrawLines(int groupId, IntPtr lines, int numOfLines)
        {
            // The pointer is only valid during this call; nothing keeps the native array alive
            // once DrawLines returns.
            VerifierUtil.mwvAbstractRendererPrimitives.RenderedLine *lines_arr = (VerifierUtil.mwvAbstractRendererPrimitives.RenderedLine *)lines.ToPointer();

            // Zero or a negative count draws nothing; a count larger than the native array reads
            // past its end.
            for (int i = 0; i < numOfLines; ++i)
            {
                DrawLine(groupId, lines_arr[i].p0, lines_arr[i].p1, lines_arr[i].color); // not a DLL import, but a call to the function below
            }
        }

        [SecuritySafeCritical]
        public unsafe virtual void DrawLine(int groupId, mwPoint3 p0, mwPoint3 p1, mwColour color)
        {
        }

        // called by the DLL
        [SecuritySafeCritical]
        public unsafe virtual void DrawTriangles(int groupId, IntPtr triangles, int numOfTriangles)
        {

        }

        // called by the DLL
        [SecuritySafeCritical]
        public unsafe virtual void DrawTriangles(int groupId, IntPtr triangles, int numOfTriangles, IntPtr vertexAttributes)
        {
            // The vertexAttributes argument is accepted but not read; only position and colour
            // reach DrawTriangle.
            VerifierUtil.mwvAbstractRendererPrimitives.RenderedTriangle *triangles_arr = (VerifierUtil.mwvAbstractRendererPrimitives.RenderedTriangle *)triangles.ToPointer();

            // numOfTriangles is trusted as the array length, so a wrong count reads memory beyond
            // the native buffer.
            for (int i = 0; i < numOfTriangles; ++i)
            {
                DrawTriangle(groupId, triangles_arr[i].p0, triangles_arr[i].p1, triangles_arr[i].p2, triangles_arr[i].color); // not a DLL import, but a call to the function below
            }
        }

        // should only be called by the above
        [SecuritySafeCritical]
        public virtual void DrawTriangle(int groupId, mwPoint3 p0, mwPoint3 p1, mwPoint3 p2, mwColour color)
        {

        }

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

        public int VerifierInstanceId { get; set; } // type int
    };
}
