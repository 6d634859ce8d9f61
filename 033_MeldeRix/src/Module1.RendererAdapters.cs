/*
 * Static entry points that native code calls to reach managed objects. The Visit overloads either
 * record an entity pointer inside the visitor at a fixed byte offset or forward the entity to an
 * IntersectWith routine. The renderer adapter functions find a handle slot at AdapterHandleOffset
 * in the native adapter and resolve the GCHandle stored there to the managed renderer. They wrap
 * the raw pointers in IntPtr and call that renderer's virtual methods. Each handle is used in the
 * order Allocate, then Set or Get, then Free once. Window and GDI helpers read native handles at
 * fixed offsets before calling Win32, and the stream helpers bridge managed streams to native
 * buffers.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using VerifierUtil;

internal partial class Module1
{
    // byte offsets of members inside the native objects
    private const int VisitorHkOffset = 4;
    private const int VisitorHjOffset = 8;
    private const int AdapterHandleOffset = 8;
    private const int StreamHandleOffset = 4;
    /// <summary>
    /// GdiHandleOffset is used for both CGdiObject and RegionBase, and StreamHandleOffset for both
    /// output and input streams.
    /// </summary>
    private const int GdiHandleOffset = 4;
    private const int WindowHandleOffset = 32;

    // geometry visitor: remembers the last visited entities of interest
    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityHl* entity)
    {
    }

    /// <summary>
    /// Writes the entity pointer into the visitor's slot at VisitorHkOffset, overwriting any
    /// earlier one, so the visitor keeps only the last entity of this type it visited.
    /// </summary>
    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityHk* entity)
    {
        *(cadcam.GeometryEntityHk**)((byte*)visitor + VisitorHkOffset) = entity;
    }

    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityHj* entity)
    {
        *(cadcam.GeometryEntityHj**)((byte*)visitor + VisitorHjOffset) = entity;
    }

    /// <summary>
    /// This overload and the Xf, Hm and Xg ones have empty bodies, like the Hl one, so visiting
    /// those entities leaves the visitor's slots unchanged.
    /// </summary>
    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityHo* entity)
    {
    }

    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityXf* entity)
    {
    }

    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityHm* entity)
    {
    }

    internal static unsafe void Visit(MeldeRix.MyGeometryVisitor* visitor, cadcam.GeometryEntityXg* entity)
    {
    }

    // intersection context: dispatches to the entity specific intersection
    internal static unsafe void Visit(intersect.IntersectionContext* context, cadcam.GeometryEntityHk* entity)
    {
        // Overload resolution on the static entity pointer type picks the routine, and context and
        // entity are passed on unchanged.
        IntersectWithHk(context, entity);
    }

    internal static unsafe void Visit(intersect.IntersectionContext* context, cadcam.GeometryEntityHj* entity)
    {
        IntersectWithHj(context, entity);
    }

    internal static unsafe void Visit(intersect.IntersectionContext* context, cadcam.GeometryEntityHo* entity)
    {
        IntersectWithHo(context, entity);
    }

    internal static unsafe void Visit(intersect.IntersectionContext* context, cadcam.GeometryEntityXf* entity)
    {
        IntersectWithXf(context, entity);
    }

    internal static unsafe void Visit(intersect.IntersectionContext* context, cadcam.GeometryEntityHm* entity)
    {
        IntersectWithHm(context, entity);
    }

    // native renderer adapter: forwards to the managed renderer
    internal static unsafe void DrawTrianglesNative(MeldeRix.NativeAbstractRendererAdapter* adapter, int groupId, VerifierUtil.mwvAbstractRendererPrimitives.RenderedTriangle* triangles, uint numOfTriangles)
    {
        IntPtr trianglesPtr = new IntPtr(triangles);
        // The handle sits AdapterHandleOffset bytes into the adapter, and its first pointer slot
        // holds the GCHandle. The four-argument DrawTriangles on InteropAbstractRenderer has an
        // empty body, so unless it is overridden this call draws nothing.
        GetInteropRenderer((RendererHandle2*)((byte*)adapter + AdapterHandleOffset)).DrawTriangles(groupId, trianglesPtr, (int)numOfTriangles);
    }

    internal static unsafe void DrawTrianglesNative(MeldeRix.NativeAbstractRendererAdapter* adapter, int groupId, VerifierUtil.mwvAbstractRendererPrimitives.RenderedTriangle* triangles, uint numOfTriangles, VerifierUtil.AbstractRendererAttributes.VertexAttributes* vertexAttributes)
    {
        IntPtr attributesPtr = new IntPtr(vertexAttributes);
        IntPtr trianglesPtr = new IntPtr(triangles);
        // The base attribute overload loops over the triangles, calling DrawTriangle for each one,
        // and does not read attributesPtr.
        GetInteropRenderer((RendererHandle2*)((byte*)adapter + AdapterHandleOffset)).DrawTriangles(groupId, trianglesPtr, (int)numOfTriangles, attributesPtr);
    }

    internal static unsafe void DrawLinesNative(MeldeRix.NativeAbstractRendererAdapter* adapter, int groupId, VerifierUtil.mwvAbstractRendererPrimitives.RenderedLine* lines, uint numOfLines)
    {
        IntPtr linesPtr = new IntPtr(lines);
        GetInteropRenderer((RendererHandle2*)((byte*)adapter + AdapterHandleOffset)).DrawLines(groupId, linesPtr, (int)numOfLines);
    }

    internal static unsafe void DeleteRendererGroupNative(MeldeRix.NativeAbstractRendererAdapter* adapter, int groupId)
    {
        GetInteropRenderer((RendererHandle2*)((byte*)adapter + AdapterHandleOffset)).DeleteGroup(groupId);
    }

    internal static unsafe void SetRendererGroupVisibilityNative(MeldeRix.NativeAbstractRendererAdapter* adapter, int groupId, [MarshalAs(UnmanagedType.U1)] bool visible)
    {
        GetInteropRenderer((RendererHandle2*)((byte*)adapter + AdapterHandleOffset)).SetGroupVisibility(groupId, visible);
    }

    internal static unsafe void SetRendererInstanceIdNative(MeldeRix.NativeAbstractRendererAdapter* adapter, int id)
    {
        // Stores the id on the managed renderer, where it stays until the next call overwrites it.
        GetInteropRenderer((RendererHandle2*)((byte*)adapter + AdapterHandleOffset)).VerifierInstanceId = id;
    }

    internal static unsafe RendererHandle2* AllocateRendererHandle(RendererHandle2* handle, MeldeRix.InteropAbstractRenderer renderer)
    {
        // A normal GCHandle keeps the renderer alive while native code holds only the pointer. The
        // handle is written into the first pointer slot, and the same handle pointer is returned
        // to the caller.
        IntPtr gcHandle = GCHandle.ToIntPtr(GCHandle.Alloc(renderer));
        *(void**)handle = gcHandle.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeRendererHandle(RendererHandle2* handle)
    {
        // Must run exactly once per Allocate. Afterwards the slot is null, so a later Get fails in
        // GCHandle.FromIntPtr instead of resolving a freed handle.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        gcHandle.Free();
        *(void**)handle = null;
    }

    [SecuritySafeCritical]
    internal static unsafe MeldeRix.InteropAbstractRenderer GetInteropRenderer(RendererHandle2* handle)
    {
        // Returns null when the handle's target is null, and the cast throws if the target is not
        // an InteropAbstractRenderer.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        return (MeldeRix.InteropAbstractRenderer)gcHandle.Target;
    }

    // native indexed renderer adapter: forwards to the managed indexed renderer
    internal static unsafe void DrawIndexedTrianglesNative(MeldeRix.NativeIndexedAbstractRendererAdapter* adapter, int groupId, VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* vertices, uint numOfVertices, [MarshalAs(UnmanagedType.U1)] bool indicesValid, uint* indices, uint numOfIndices)
    {
        IntPtr indicesPtr = new IntPtr(indices);
        IntPtr verticesPtr = new IntPtr(vertices);
        // Same forwarding as the non-indexed adapter, but through the indexed handle. The indices
        // pointer is wrapped even when indicesValid is false, and the managed side then ignores
        // it.
        GetInteropIndexedRenderer((IndexedRendererHandle*)((byte*)adapter + AdapterHandleOffset)).DrawTriangles(groupId, verticesPtr, (int)numOfVertices, indicesValid, indicesPtr, (int)numOfIndices);
    }

    internal static unsafe void DrawIndexedTrianglesNative(MeldeRix.NativeIndexedAbstractRendererAdapter* adapter, int groupId, VerifierUtil.mwvAbstractRendererPrimitives.TriangleVertex* vertices, uint numOfVertices, [MarshalAs(UnmanagedType.U1)] bool indicesValid, uint* indices, uint numOfIndices, VerifierUtil.AbstractRendererAttributes.VertexAttributes* vertexAttributes)
    {
        IntPtr attributesPtr = new IntPtr(vertexAttributes);
        IntPtr indicesPtr = new IntPtr(indices);
        IntPtr verticesPtr = new IntPtr(vertices);
        // The managed attribute overload is the one that expands indices into DrawTriangle calls.
        GetInteropIndexedRenderer((IndexedRendererHandle*)((byte*)adapter + AdapterHandleOffset)).DrawTriangles(groupId, verticesPtr, (int)numOfVertices, indicesValid, indicesPtr, (int)numOfIndices, attributesPtr);
    }

    internal static unsafe void DrawIndexedLinesNative(MeldeRix.NativeIndexedAbstractRendererAdapter* adapter, int groupId, VerifierUtil.mwvAbstractRendererPrimitives.LineVertex* vertices, uint numOfVertices, [MarshalAs(UnmanagedType.U1)] bool indicesValid, uint* indices, uint numOfIndices)
    {
        IntPtr indicesPtr = new IntPtr(indices);
        IntPtr verticesPtr = new IntPtr(vertices);
        GetInteropIndexedRenderer((IndexedRendererHandle*)((byte*)adapter + AdapterHandleOffset)).DrawLines(groupId, verticesPtr, (int)numOfVertices, indicesValid, indicesPtr, (int)numOfIndices);
    }

    internal static unsafe void DeleteIndexedRendererGroupNative(MeldeRix.NativeIndexedAbstractRendererAdapter* adapter, int groupId)
    {
        GetInteropIndexedRenderer((IndexedRendererHandle*)((byte*)adapter + AdapterHandleOffset)).DeleteGroup(groupId);
    }

    internal static unsafe void SetIndexedRendererGroupVisibilityNative(MeldeRix.NativeIndexedAbstractRendererAdapter* adapter, int groupId, [MarshalAs(UnmanagedType.U1)] bool visible)
    {
        GetInteropIndexedRenderer((IndexedRendererHandle*)((byte*)adapter + AdapterHandleOffset)).SetGroupVisibility(groupId, visible);
    }

    internal static unsafe void SetIndexedRendererInstanceIdNative(MeldeRix.NativeIndexedAbstractRendererAdapter* adapter, int id)
    {
        GetInteropIndexedRenderer((IndexedRendererHandle*)((byte*)adapter + AdapterHandleOffset)).VerifierInstanceId = id;
    }

    /// <summary>
    /// Same lifecycle as AllocateRendererHandle, but typed for the indexed renderer.
    /// </summary>
    internal static unsafe IndexedRendererHandle* AllocateIndexedRendererHandle(IndexedRendererHandle* handle, MeldeRix.InteropIndexedAbstractRenderer renderer)
    {
        IntPtr gcHandle = GCHandle.ToIntPtr(GCHandle.Alloc(renderer));
        *(void**)handle = gcHandle.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeIndexedRendererHandle(IndexedRendererHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        gcHandle.Free();
        *(void**)handle = null;
    }

    [SecuritySafeCritical]
    internal static unsafe MeldeRix.InteropIndexedAbstractRenderer GetInteropIndexedRenderer(IndexedRendererHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        return (MeldeRix.InteropIndexedAbstractRenderer)gcHandle.Target;
    }

    internal static unsafe int CompareWideChars(char* first, char* second, uint count)
    {
        // Compares exactly count UTF-16 code units and does not stop at a terminating zero. It
        // returns at the first difference by code unit value. For example, "abc" against "abd"
        // with count 3 returns -1 at the third unit, and count 0 returns 0.
        for (; 0u < count; --count, ++first, ++second)
        {
            if (*first != *second)
            {
                return *first < *second ? -1 : 1;
            }
        }
        return 0;
    }

    internal static unsafe int SendMessage(WindowHandle* hWnd, uint Msg, uint wParam, int lParam)
    {
        // Calls the wide-character SendMessageW and returns its result unchanged.
        return SendMessageW(hWnd, Msg, wParam, lParam);
    }

    internal static unsafe void* GetGdiObjectHandle(CGdiObject* gdiObject)
    {
        // A null object yields a null handle. Otherwise the native handle is read at
        // GdiHandleOffset.
        return gdiObject == null ? null : *(void**)((byte*)gdiObject + GdiHandleOffset);
    }

    internal static unsafe int RedrawWindowHandle(WindowBase* window, tagRECT* lpRectUpdate, RegionBase* prgnUpdate, uint flags)
    {
        // A null region is passed to RedrawWindow as a null region handle. The window itself is
        // not null-checked here, unlike in GetWindowHandle.
        void* region = prgnUpdate == null ? null : *(void**)((byte*)prgnUpdate + GdiHandleOffset);
        return RedrawWindow(*(WindowHandle**)((byte*)window + WindowHandleOffset), lpRectUpdate, (RegionHandle*)region, flags);
    }

    internal static unsafe void BringWindowToFront(WindowBase* window)
    {
        BringWindowToTop(*(WindowHandle**)((byte*)window + WindowHandleOffset));
    }

    internal static unsafe WindowHandle* GetWindowHandle(WindowBase* window)
    {
        return window == null ? null : *(WindowHandle**)((byte*)window + WindowHandleOffset);
    }

    // managed streams used by native readers and writers
    internal static unsafe MemoryStream GetManagedOutputStreamData(MeldeRix.ManagedOutputStream* stream)
    {
        // Reads the stream handle at StreamHandleOffset and returns the MemoryStream last set on
        // it, or null if none was set.
        return GetManagedStreamTarget((ManagedStreamHandle*)((byte*)stream + StreamHandleOffset));
    }

    internal static unsafe void ReadManagedInputStreamToNative(MeldeRix.ManagedInputStream* stream, void* data, ulong* dataLen)
    {
        // The buffer size comes from *dataLen, narrowed to int.
        byte[] buffer = new byte[(int)*dataLen];
        Stream input = GetManagedInputTarget((ManagedInputHandle*)((byte*)stream + StreamHandleOffset));
        int total = 0;
        // Stream.Read may return fewer bytes than asked, so the loop retries until the buffer is
        // full or Read returns 0. For example, with 10 requested, reads of 6 and then 4 fill it.
        while (total < buffer.Length)
        {
            int read = input.Read(buffer, total, buffer.Length - total);
            if (read <= 0)
            {
                break;
            }
            total += read;
        }
        // Copies all *dataLen bytes to the native buffer. Bytes left unfilled when the stream
        // ended early are still zero from array creation.
        Marshal.Copy(buffer, 0, new IntPtr(data), (int)*dataLen);
    }

    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe ManagedStreamHandle* AllocateManagedStreamHandle(ManagedStreamHandle* handle)
    {
        // The slot starts with a null target, which SetManagedStreamTarget fills later. Until
        // then, GetManagedStreamTarget returns null.
        IntPtr gcHandle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)handle = gcHandle.ToPointer();
        return handle;
    }

    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeManagedStreamHandle(ManagedStreamHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        gcHandle.Free();
        *(void**)handle = null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ManagedStreamHandle* SetManagedStreamTarget(ManagedStreamHandle* handle, MemoryStream target)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        // Replaces the target in place, so the pointer already held by native code stays valid and
        // now resolves to the new stream.
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe MemoryStream GetManagedStreamTarget(ManagedStreamHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        return (MemoryStream)gcHandle.Target;
    }

    [SecuritySafeCritical]
    internal static unsafe MemoryStream GetManagedStreamTargetAlt(ManagedStreamHandle* handle)
    {
        // Same lookup as GetManagedStreamTarget.
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        return (MemoryStream)gcHandle.Target;
    }

    [SecuritySafeCritical]
    [DebuggerStepThrough]
    internal static unsafe ManagedInputHandle* AllocateManagedInputHandle(ManagedInputHandle* handle)
    {
        // Same null-target pattern as AllocateManagedStreamHandle, but the target is later any
        // Stream, not only a MemoryStream.
        IntPtr gcHandle = GCHandle.ToIntPtr(GCHandle.Alloc(null));
        *(void**)handle = gcHandle.ToPointer();
        return handle;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeManagedInputHandle(ManagedInputHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        gcHandle.Free();
        *(void**)handle = null;
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe ManagedInputHandle* SetManagedInputTarget(ManagedInputHandle* handle, Stream target)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        // Must follow AllocateManagedInputHandle, because FromIntPtr needs the handle stored
        // there.
        gcHandle.Target = target;
        return handle;
    }

    [SecuritySafeCritical]
    internal static unsafe Stream GetManagedInputTarget(ManagedInputHandle* handle)
    {
        GCHandle gcHandle = GCHandle.FromIntPtr(new IntPtr(*(void**)handle));
        // ReadManagedInputStreamToNative reads from this stream, so a null target makes that read
        // fail.
        return (Stream)gcHandle.Target;
    }

    internal static float atan2(float y, float x)
    {
        // Computes in double and narrows the result to float.
        return (float)Math.Atan2(y, x);
    }

    internal static double abs(double x)
    {
        return Math.Abs(x);
    }

    internal static float abs(float x)
    {
        // Widens to double for Math.Abs and narrows back, which is exact for every float value.
        return (float)Math.Abs((double)x);
    }
}
