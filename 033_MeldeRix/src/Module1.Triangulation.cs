/*
 * Gives native structures, reached only through raw pointers, a set of static accessors, copy
 * helpers and teardown routines. These read and write fields at fixed byte offsets rather than
 * through declared members. Teardown helpers run a per-type cleanup call and free the block only
 * when bit 0 of their flag argument is set. Several helpers park managed objects (a string
 * dictionary, a section plane renderer, solid definitions) in native memory as GCHandle values, so
 * a slot must be allocated before its target is set or read, and freed exactly once afterwards.
 * The rest wrap ATL and COM types such as BSTR, VARIANT, handles and registry keys, plus triangle
 * index triples and stock id comparisons.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using cadcam;
using Native;

internal unsafe partial class Module1
{
    /// <summary>
    /// Runs rvb on the record, then frees the block only if bit 0 of b is set: b = 0 tears down
    /// contents in place, while b = 1 also releases the memory. The same address is returned either
    /// way. After a freeing call it no longer refers to live memory and must not be dereferenced.
    /// The other Destroy helpers below follow this shape, each with its own cleanup call.
    /// </summary>
    internal static void* DestroyTrackingRecord(Native.NativePosted6AxMove* a, uint b)
    {
        rvb(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyPointSet(Native.Native3AxMoveList* a, uint b)
    {
        sep(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyEdgeBuffer(Native.EdgeBuffer* a, uint b)
    {
        ser(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyMeshCache(Native.MeshCache* a, uint b)
    {
        seu(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyFaceList(Native.FaceList* a, uint b)
    {
        sew(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyAllocator(Native.mwMemoryMultiAllocator* a, uint b)
    {
        sfi(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyUnitArray(Native.Native3AxBuffer* a, uint b)
    {
        sfb(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyUnitTable(Native.Native4AxBuffer* a, uint b)
    {
        sfc(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyParamBlock(Native.Native5AxBuffer* a, uint b)
    {
        sfd(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyRangeSet(Native.Native6AxBuffer* a, uint b)
    {
        sfe(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyHeap(Native.mwMemoryHeap* a, uint b)
    {
        sff(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyPool(Native.mwMemoryPool* a, uint b)
    {
        sfg(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyIndexMap(Native.IndexMap* a, uint b)
    {
        sfh(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    /// <summary>
    /// Reads the 32-bit integer at byte offset 12 and reinterprets it as a Units value. No range
    /// check is made, so any stored integer comes back as an enum value, even one with no named
    /// member.
    /// </summary>
    internal static measures.mwUnitsFactory.Units GetUnits2(sampleMxpuiParamInteractor* a)
    {
        return (measures.mwUnitsFactory.Units)(*(int*)((nint)a + 12));
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its raw value in the slot's first
    /// pointer-sized field. The slot must pass through this before SetHandleTarget or
    /// GetHandleTarget, and through FreeHandleSlot exactly once when done, or the handle is never
    /// released.
    /// </summary>
    [SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static HandleSlot* AllocHandleSlot(HandleSlot* a)
    {
        var h = GCHandle.Alloc(null);
        *(void**)a = *(void**)&h;
        return a;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeHandleSlot(HandleSlot* a)
    {
        // Rebuilds the handle from the stored pointer and releases it, then nulls the slot so it
        // no longer carries the released value.
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        h.Free();
        *(void**)a = null;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static HandleSlot* SetHandleTarget(HandleSlot* a, Dictionary<int, string> t)
    {
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        // Storing t in the handle keeps the dictionary reachable by the garbage collector for as
        // long as the handle stays allocated, even though only native memory refers to it.
        h.Target = t;
        return a;
    }

    [SecuritySafeCritical]
    internal static Dictionary<int, string> GetHandleTarget(HandleSlot* a)
    {
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        // Returns null when no target was set; a target of another type makes the cast throw
        // InvalidCastException.
        return (Dictionary<int, string>)h.Target;
    }

    internal static void* DestroyBlockList(Native.bbu* a, uint b)
    {
        sgz(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyWriterParam(mwMXPWriterParam* a, uint b)
    {
        kqd(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    /// <summary>
    /// Works on three members by offset. The buffer at +16 goes through skq and then skr, the list
    /// at +92 goes straight to skr, and the member at +8 goes through sks and then skp.
    /// GetTrailingList exposes the same +92 member.
    /// </summary>
    internal static void ResetTriangulation(cadcam.TriangulationState* a)
    {
        skr(skq((Native.NativeBufferHandle*)((nint)a + 16)));
        skr((Standard.WrapperKg*)((nint)a + 92));
        skp(sks((Native.akh*)((nint)a + 8)));
    }

    internal static Standard.WrapperKg* GetTrailingList(cadcam.TriangulationState* a) { return (Standard.WrapperKg*)((nint)a + 92); }

    internal static void DestroyEdgeList(cadcam.TriangulationState.EdgeList* a) { rdu((Standard.adq*)a); }
    internal static cadcam.TriangulationState.EdgeList* InitEdgeList(cadcam.TriangulationState.EdgeList* a)
    {
        rci((Standard.adq*)a);
        return a;
    }

    /// <summary>
    /// Copies the base point part through ril, then the two 32-bit fields at offsets 12 and 16.
    /// AssignPointIndexFull copies the same two fields but uses lyj for the base part.
    /// </summary>
    internal static cadcam.ajy.mwTPoint3dTInd* AssignPointIndexRef(cadcam.ajy.mwTPoint3dTInd* a, cadcam.ajy.mwTPoint3dTInd* b)
    {
        ril((cadcam.BoundingDataBd*)a, (cadcam.BoundingDataBd*)b);
        *(int*)((nint)a + 12) = *(int*)((nint)b + 12);
        *(int*)((nint)a + 16) = *(int*)((nint)b + 16);
        return a;
    }

    /// <summary>
    /// Scans visited from index 0 and returns the first position whose value is below 1. With
    /// values 2, 1, 0, 3 the result is 2. An empty sequence, or one with no value below 1, yields
    /// uint.MaxValue, which callers must treat as not found.
    /// </summary>
    internal static uint FindFirstUnvisited(cadcam.TriangulationState* a, Standard.kf* visited)
    {
        var size = sjm(visited);
        for (uint i = 0; i < size; ++i)
        {
            if (*siy(visited, i) < 1) return i;
        }
        return uint.MaxValue;
    }

    /// <summary>
    /// Divides lyh(pt1, pt2) by the square root of lyh(pt1, pt1) times lyh(pt2, pt2). With those
    /// three values at 6, 4 and 9, the denominator is sqrt(36) = 6 and the result is 1. The product
    /// and root are taken in single precision, so the denominator carries float rounding. When
    /// either self value is 0 the denominator is 0, and double division yields infinity or NaN
    /// instead of throwing.
    /// </summary>
    internal static double NormalizedDotRatio(cadcam.TriangulationState* a, cadcam.BoundingDataBd* pt1, cadcam.BoundingDataBd* pt2)
    {
        double returnValue = lyh(pt1, pt1);
        var normPt2Squared = lyh(pt2, pt2);
        var product = (float)Math.Sqrt((float)(normPt2Squared * returnValue));
        returnValue = lyh(pt1, pt2) / product;

        return returnValue;
    }

    /// <summary>
    /// Each setter casts the uint to int for storage at offsets 0, 4 and 8, and the matching
    /// getters cast back. Any uint value therefore round-trips, including uint.MaxValue, which is
    /// stored as -1.
    /// </summary>
    internal static void SetFirstTriIndex(TriangulationState.TriIndices* a, uint szNewTriIndex) { *(int*)a = (int)szNewTriIndex; }
    internal static void SetSecondTriIndex(TriangulationState.TriIndices* a, uint szNewTriIndex) { *(int*)((nint)a + 4) = (int)szNewTriIndex; }
    internal static void SetThirdTriIndex(TriangulationState.TriIndices* a, uint szNewTriIndex) { *(int*)((nint)a + 8) = (int)szNewTriIndex; }
    /// <summary>
    /// Marks all three slots as -1, which the getters report as uint.MaxValue (4294967295). A reset
    /// triple therefore reads as three unset indices rather than as index 0.
    /// </summary>
    internal static TriangulationState.TriIndices* ResetTriIndices(TriangulationState.TriIndices* a)
    {
        *(int*)((nint)a + 8) = -1;
        *(int*)((nint)a + 4) = -1;
        *(int*)a = -1;
        return a;
    }

    internal static void NoOpTriRelease(TriangulationState.TriIndices* a)
    {
        //nothing
    }

    [SpecialName]
    internal static cadcam.ajy.mwTPoint3dTInd* AssignPointIndexFull(cadcam.ajy.mwTPoint3dTInd* a, cadcam.ajy.mwTPoint3dTInd* b)
    {
        lyj((cadcam.BoundingDataBd*)a, (cadcam.BoundingDataBd*)b);
        *(int*)((nint)a + 12) = *(int*)((nint)b + 12);
        *(int*)((nint)a + 16) = *(int*)((nint)b + 16);
        return a;
    }

    /// <summary>
    /// Compares corners position by position: first with first, second with second, third with
    /// third. The same triangle listed in another corner order is not matched by this test.
    /// Evaluation stops at the first pair that skg rejects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool AreTriangleCornersMatching(TriangulationState* a, BoundingDataBd* FirstPoint, BoundingDataBd* SecondPoint, BoundingDataBd* ThirdPoint, BoundingDataBd* FirstOrigPoint, BoundingDataBd* SecondOrigPoint, BoundingDataBd* ThirdOrigPoint)
    {
        return skg(FirstPoint, FirstOrigPoint) && skg(SecondPoint, SecondOrigPoint) && skg(ThirdPoint, ThirdOrigPoint);
    }

    internal static uint GetFirstTriIndex(TriangulationState.TriIndices* a) { return (uint)(*(int*)a); }
    internal static uint GetSecondTriIndex(TriangulationState.TriIndices* a) { return (uint)(*(int*)((nint)a + 4)); }
    internal static uint GetThirdTriIndex(TriangulationState.TriIndices* a) { return (uint)(*(int*)((nint)a + 8)); }

    /// <summary>
    /// Same layout as TriIndices: three 32-bit ints at offsets 0, 4 and 8, read back as uint.
    /// </summary>
    internal static uint GetFirstIndex(cadcam.bch.TriIndexSet* a) { return (uint)(*(int*)a); }
    internal static uint GetSecondIndex(cadcam.bch.TriIndexSet* a) { return (uint)(*(int*)((nint)a + 4)); }
    internal static uint GetThirdIndex(cadcam.bch.TriIndexSet* a) { return (uint)(*(int*)((nint)a + 8)); }

    /// <summary>
    /// Copies the three index ints one by one. When a and toCopy are equal, each int is rewritten
    /// with itself, so a self-copy leaves the triple unchanged.
    /// </summary>
    [SpecialName]
    internal static cadcam.TriangulationState.TriIndices* CopyTriIndices(cadcam.TriangulationState.TriIndices* a, cadcam.TriangulationState.TriIndices* toCopy)
    {
        *(int*)a = *(int*)toCopy;
        *(int*)((nint)a + 4) = *(int*)((nint)toCopy + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)toCopy + 8);
        return a;
    }

    [SpecialName]
    internal static cadcam.bch.TriIndexSet* CopyIndexSet(cadcam.bch.TriIndexSet* a, cadcam.bch.TriIndexSet* toCopy)
    {
        *(int*)a = *(int*)toCopy;
        *(int*)((nint)a + 4) = *(int*)((nint)toCopy + 4);
        *(int*)((nint)a + 8) = *(int*)((nint)toCopy + 8);
        return a;
    }

    /// <summary>
    /// This point type is larger. The base part copied by mfn comes before two 32-bit fields at
    /// offsets 24 and 28, not at 12 and 16 as in the ajy point.
    /// </summary>
    [SpecialName]
    internal static cadcam.akc.mwTPoint3dTInd* AssignPoint3dWithFlags(cadcam.akc.mwTPoint3dTInd* a, cadcam.akc.mwTPoint3dTInd* b)
    {
        mfn((cadcam.BoundingPointBb*)a, (cadcam.BoundingPointBb*)b);
        *(int*)((nint)a + 24) = *(int*)((nint)b + 24);
        *(int*)((nint)a + 28) = *(int*)((nint)b + 28);
        return a;
    }

    internal static void* DestroyPointIndex(cadcam.ajy.mwTPoint3dTInd* a, uint b)
    {
        skc(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    /// <summary>
    /// Has no cleanup step before the optional free, so with bit 0 of b clear it does nothing but
    /// return a.
    /// </summary>
    internal static void* DestroyTriIndex(cadcam.TriangulationState.TriIndices* a, uint b)
    {
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    /// <summary>
    /// Passes the string member at offset 8 to lyr, the same call DestroyStringNode makes on a
    /// node's payload at 0x8.
    /// </summary>
    internal static void ReleaseStringField(mwDummyParamInteractor* a)
    {
        lyr((Native.mwstring*)((nint)a + 8));
    }

    /// <summary>
    /// Forwards all four arguments unchanged to MessageBoxW, so the texts are UTF-16, and returns
    /// its result as is.
    /// </summary>
    internal static int MessageBox(WindowHandle* hWnd, char* lpText, char* lpCaption, uint uType)
    {
        return MessageBoxW(hWnd, lpText, lpCaption, uType);
    }


    /// <summary>
    /// ApplySectionFit leaves the getter unchanged; ApplyPolyLineFit only clears the byte at offset
    /// 153.
    /// </summary>
    internal static void ApplySectionFit(SectionFitGetter* a, cadcam.mwTPSectionFit* tps) { }
    internal static void ApplyPolyLineFit(SectionFitGetter* a, cadcam.mwTPPolyLineFit* polyLineFit) { *(sbyte*)((nint)a + 153) = 0; }

    /// <summary>
    /// The enabled flag is the byte at offset 16, and any nonzero byte counts as true.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsSectionEnabled(VerifierUtil.mwvSectionPlaneRenderer.mwvSectionPlane* a)
        { return *(byte*)((nint)a + 16) != 0; }

    internal static void SetSectionEnabled(VerifierUtil.mwvSectionPlaneRenderer.mwvSectionPlane* a, [MarshalAs(UnmanagedType.U1)] bool val)
        { *(bool*)((nint)a + 16) = val; }

    /// <summary>
    /// The renderer holds two members, at offsets 8 and 16. Each is passed to slg, and byte 16 of
    /// the result holds the flag, the same offset a section plane uses for its enabled flag. The
    /// Second variants below use the member at +16.
    /// </summary>
    internal static void SetRendererEnabled(VerifierUtil.mwvSectionPlaneRenderer* a, [MarshalAs(UnmanagedType.U1)] bool enabled)
        { *(bool*)((nint)slg((Native.bds*)((nint)a + 8)) + 16) = enabled; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRendererEnabled(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return *(byte*)((nint)slg((Native.bds*)((nint)a + 8)) + 16) != 0; }

    internal static void SetRendererSecondEnabled(VerifierUtil.mwvSectionPlaneRenderer* a, [MarshalAs(UnmanagedType.U1)] bool enabled)
        { *(bool*)((nint)slg((Native.bds*)((nint)a + 16)) + 16) = enabled; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsRendererSecondEnabled(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return *(byte*)((nint)slg((Native.bds*)((nint)a + 16)) + 16) != 0; }

    /// <summary>
    /// Colors live at offsets 32 and 36 and are written through slp rather than by a raw copy. The
    /// getters return pointers into the renderer itself, so writes through them change the renderer
    /// directly.
    /// </summary>
    internal static void SetSectionColor(VerifierUtil.mwvSectionPlaneRenderer* a, VerifierUtil.mwvColor* color)
        { slp((VerifierUtil.mwvColor*)((nint)a + 32), color); }

    internal static VerifierUtil.mwvColor* GetSectionColor(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return (VerifierUtil.mwvColor*)((nint)a + 32); }

    internal static void SetSectionHighlightColor(VerifierUtil.mwvSectionPlaneRenderer* a, VerifierUtil.mwvColor* color)
        { slp((VerifierUtil.mwvColor*)((nint)a + 36), color); }

    internal static VerifierUtil.mwvColor* GetSectionHighlightColor(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return (VerifierUtil.mwvColor*)((nint)a + 36); }

    /// <summary>
    /// Three one-byte flags sit side by side at offsets 40, 41 and 42. Setters write a bool, and
    /// getters treat any nonzero byte as true.
    /// </summary>
    internal static void SetFillSection(VerifierUtil.mwvSectionPlaneRenderer* a, [MarshalAs(UnmanagedType.U1)] bool fillSection)
        { *(bool*)((nint)a + 40) = fillSection; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsFillSection(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return *(byte*)((nint)a + 40) != 0; }

    internal static void SetFillSectionAlt(VerifierUtil.mwvSectionPlaneRenderer* a, [MarshalAs(UnmanagedType.U1)] bool fillSection)
        { *(bool*)((nint)a + 41) = fillSection; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsFillSectionAlt(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return *(byte*)((nint)a + 41) != 0; }

    internal static void SetAddHalfSpaces(VerifierUtil.mwvSectionPlaneRenderer* a, [MarshalAs(UnmanagedType.U1)] bool addHalfSpaces)
        { *(bool*)((nint)a + 42) = addHalfSpaces; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool GetAddHalfSpaces(VerifierUtil.mwvSectionPlaneRenderer* a)
        { return *(byte*)((nint)a + 42) != 0; }

    /// <summary>
    /// Unlike AllocHandleSlot, this creates the handle with the renderer as its target, so the
    /// renderer stays reachable until FreeRendererHandle runs. A normal handle keeps the object
    /// alive but does not pin it.
    /// </summary>
    internal static RendererHandle* AllocRendererHandle(RendererHandle* a, MeldeRix.Graphics.OpenGL.SectionPlaneRenderer t)
    {
        var h = GCHandle.Alloc(t);
        *(void**)a = *(void**)&h;
        return a;
    }
    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeRendererHandle(RendererHandle* a)
    {
        // Same release order as FreeHandleSlot: free the handle first, then clear the slot.
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        h.Free();
        *(void**)a = null;
    }
    [SecuritySafeCritical]
    internal static MeldeRix.Graphics.OpenGL.SectionPlaneRenderer GetRenderer(RendererHandle* a)
    {
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        // Returns null if the target was cleared; a target that is not a renderer makes the cast
        // throw.
        return (MeldeRix.Graphics.OpenGL.SectionPlaneRenderer)h.Target;
    }
    internal static void* DestroyHvRecord(Native.hv* a, uint b)
    {
        snt(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    /// <summary>
    /// For the base hu visitor this overload throws InteropException. The overloads below each wrap
    /// their own visitor type in a managed solid instead.
    /// </summary>
    internal static void VisitSolid(MeldeRix.ab.__l2.MySolidVisitor* a, cadcam.hu* visitor)
    {
        throw new MeldeRix.InteropException("Not Implemented!");
    }
    /// <summary>
    /// Wraps the visitor in a RevolvedSolid and stores it in the SolidHandle slot at offset 4 of
    /// the visitor object, replacing any earlier target. AllocSolidHandle must have set up that
    /// slot first, since SetSolidTarget rebuilds the handle from whatever pointer is stored there.
    /// </summary>
    internal static void VisitSolid(MeldeRix.ab.__l2.MySolidVisitor* a, hy* visitor)
    {
        SetSolidTarget((SolidHandle*)((nint)a + 4), new MeldeRix.RevolvedSolid(visitor));
    }
    internal static void VisitSolid(MeldeRix.ab.__l2.MySolidVisitor* a, hx* visitor)
    {
        SetSolidTarget((SolidHandle*)((nint)a + 4), new MeldeRix.ExtrudedSolid(visitor));
    }
    internal static void VisitSolid(MeldeRix.ab.__l2.MySolidVisitor* a, hw* visitor)
    {
        SetSolidTarget((SolidHandle*)((nint)a + 4), new MeldeRix.MeshSolid(visitor));
    }
    internal static void VisitSolid(MeldeRix.ab.__l2.MySolidVisitor* a, cadcam.bn* visitor)
    {
        SetSolidTarget((SolidHandle*)((nint)a + 4), new MeldeRix.TurningSolid(visitor));
    }
    internal static void VisitSolid(MeldeRix.ab.__l2.MySolidVisitor* a, hz* visitor)
    {
        SetSolidTarget((SolidHandle*)((nint)a + 4), new MeldeRix.WireSolid(visitor));
    }
    /// <summary>
    /// This visitor type is laid out differently: the int at offset 8 is handed to
    /// SolidDefinition.FromMW, and the result goes into the same slot at offset 4.
    /// </summary>
    internal static void VisitSolid(MeldeRix.aa.__l2.MySolidVisitor* a, cadcam.hu* visitor)
    {
        SetSolidTarget((SolidHandle*)((nint)a + 4), MeldeRix.SolidDefinition.FromMW(*(int*)((nint)a + 8)));
    }
    internal static void* DestroyKxList(Native.kx* a, uint b)
    {
        smd(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }
    internal static void* DestroyKyList(Native.ky* a, uint b)
    {
        sma(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }
    internal static void* DestroyKzList(Native.kz* a, uint b)
    {
        slx(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }
    /// <summary>
    /// Turning solids and wire solids are both passed to roq, viewed as the base hu type.
    /// </summary>
    internal static void ReleaseTurningSolid(cadcam.bn* a) { roq((cadcam.hu*)a); }
    internal static void* DestroyLaList(Native.la* a, uint b)
    {
        smg(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }
    internal static void ReleaseWireSolid(cadcam.hz* a) { roq((cadcam.hu*)a); }
    internal static void* DestroyLbList(Native.lb* a, uint b)
    {
        smj(a);
        if ((b & 1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    /// <summary>
    /// Creates the solid slot with no target. VisitSolid later fills it through SetSolidTarget, and
    /// GetSolidTarget returns null until then.
    /// </summary>
    [SecuritySafeCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static SolidHandle* AllocSolidHandle(SolidHandle* a)
    {
        var h = GCHandle.Alloc(null);
        *(void**)a = *(void**)&h;
        return a;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static void FreeSolidHandle(SolidHandle* a)
    {
        // Must run once per AllocSolidHandle; afterwards the slot holds null.
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        h.Free();
        *(void**)a = null;
    }

    [SecurityCritical]
    [System.Diagnostics.DebuggerStepThrough]
    internal static SolidHandle* SetSolidTarget(SolidHandle* a, MeldeRix.SolidDefinition t)
    {
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        h.Target = t;
        return a;
    }

    [SecuritySafeCritical]
    internal static MeldeRix.SolidDefinition GetSolidTarget(SolidHandle* a)
    {
        var h = GCHandle.FromIntPtr(new IntPtr(*(void**)a));
        return (MeldeRix.SolidDefinition)h.Target;
    }

    /// <summary>
    /// Throws for every hr it is given. The code 0x8007000e goes to AfxThrowMemoryException and any
    /// other value to AfxThrowOleException, so callers invoke it only once they already know hr is
    /// a failure.
    /// </summary>
    internal static void ThrowIfFailed(int hr) { if (hr == unchecked((int)0x8007000e)) AfxThrowMemoryException(); AfxThrowOleException(hr); }
    /// <summary>
    /// Deletes the critical section in place and reports 0 as the status.
    /// </summary>
    internal static int ReleaseCriticalSection(ATL.CComCriticalSection* a) { DeleteCriticalSection((_RTL_CRITICAL_SECTION*)a); return 0; }

    [SpecialName]
    internal static ATL.CComBSTR* AssignBstr(ATL.CComBSTR* a, ATL.CComBSTR* src)
    {
        char* r;
        // The first uint of src is read as the length and decides between a null result and a
        // fresh allocation through SysAllocStringByteLen.
        uint otherLen = *(uint*)src;
        if (otherLen == 0) r = null;
        else if (otherLen != 0) r = SysAllocStringByteLen(*(char**)src, SysStringByteLen(otherLen));
        else r = SysAllocStringByteLen(null, 0);
        *(char**)a = r;
        // A null source legitimately produces a null copy. Only a non-null source paired with a
        // null result is treated as an allocation failure and raised through ThrowIfFailed.
        if (*(char**)src != null && r == null)
            ThrowIfFailed(unchecked((int)0x8007000e));
        return a;
    }

    /// <summary>
    /// Returns a newly allocated string that the caller owns and must free with SysFreeString,
    /// while the object keeps its own string. A zero first field returns null without allocating.
    /// </summary>
    internal static char* CopyBstrValue(ATL.CComBSTR* a)
    {
        uint len = *(uint*)a;
        if (len == 0) return null;
        else if (len != 0) return SysAllocStringByteLen(*(char**)a, SysStringByteLen(len));
        else return SysAllocStringByteLen(null, 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsBstrEmpty(ATL.CComBSTR* a) { return *(char**)a == null; }

    [SpecialName]
    internal static ATL.CComVariant* AssignVariant(ATL.CComVariant* a, ATL.CComVariant* varSrc)
    {
        *(ushort*)a = 0; // VT_EMPTY
        // VariantCopy first clears its destination, and the type was just set to empty, so
        // whatever a held before is not released by that clear. On failure, the destination is
        // left marked as an error carrying hr at offset 8 before the exception is thrown.
        int hr = VariantCopy((tagVARIANT*)a, (tagVARIANT*)varSrc);
        if (hr < 0)
        {
            *(ushort*)a = 0xa; // VT_ERROR
            *(int*)((nint)a + 0x8) = hr;
            ThrowIfFailed(hr);
        }
        return a;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT without throwing, leaving failure handling to the caller.
    /// </summary>
    internal static int CopyVariant(ATL.CComVariant* a, tagVARIANT* pSrc) { return VariantCopy((tagVARIANT*)a, pSrc); }
    internal static void SetVariant(ATL.CComVariant* a, tagVARIANT* pSrc)
    {
        // Unlike AssignVariant, this does not reset the old type first, so VariantCopy clears the
        // current contents of a before copying.
        int hr = VariantCopy((tagVARIANT*)a, pSrc);
        if (hr < 0)
        {
            *(ushort*)a = 0xa; // VT_ERROR
            *(int*)((nint)a + 0x8) = hr;
            ThrowIfFailed(hr);
        }
    }

    /// <summary>
    /// The span is a single 64-bit value, copied in one move.
    /// </summary>
    [SpecialName]
    internal static ATL.CFileTimeSpan* AssignFileTimeSpan(ATL.CFileTimeSpan* a, ATL.CFileTimeSpan* span)
    {
        *(long*)a = *(long*)span;
        return a;
    }

    internal static int _AfxInitManaged() { return 0; }


    [SpecialName]
    internal static CArchive* AssignArchive(CArchive* a, CArchive* arSrc)
    {
        soa((ATL.beh*)((nint)a + 0x14));
        return a;
    }

    [SpecialName]
    internal static CDumpContext* AssignDumpContext(CDumpContext* a, CDumpContext* dcSrc)
    {
        return a;
    }

    [SpecialName]
    internal static ATL.CHandle* MoveHandle(ATL.CHandle* a, ATL.CHandle* h)
    {
        // Takes the source handle and nulls the source, so only a owns it. The source value is
        // read before anything is written, so MoveHandle(x, x) keeps the handle in x.
        void* hSrc = *((void**)h);
        *((void**)h) = null;
        *((void**)a) = hSrc;
        return a;
    }

    internal static void SetHandleValue(ATL.CHandle* a, void* h) { *((void**)a) = h; }
    internal static void* DetachHandle(ATL.CHandle* a)
    {
        // Returns the stored handle and clears the object, so the caller takes over closing it.
        HKEY__* h = *((HKEY__**)a);
        *((void**)a) = null;
        return h;
    }


    internal static ATL.CAtlReleaseManagedClassFactories* GetClassFactoryReleaser(ATL.CAtlReleaseManagedClassFactories* a)
    {
        return a;
    }

    /// <summary>
    /// Registers kwh with _atexit_m so that it runs during shutdown.
    /// </summary>
    internal static void RegisterAtExit()
    {
        _atexit_m(&kwh);
    }

    [SpecialName]
    internal static ATL.CRegKey* MoveRegKey(ATL.CRegKey* a, ATL.CRegKey* key)
    {
        // Moves the key handle and zeroes the two ints at offsets 4 and 8 on both sides. The
        // handle is read before key is cleared and a is written last, so moving a key onto itself
        // keeps its handle.
        HKEY__* h = *((HKEY__**)key);
        *((void**)key) = null;
        *((int*)((nint)key + 4)) = 0;
        *((int*)((nint)key + 8)) = 0;
        *((HKEY__**)a) = h;
        *((int*)((nint)a + 4)) = 0;
        *((int*)((nint)a + 8)) = 0;
        return a;
    }

    internal static HKEY__* DetachRegKey(ATL.CRegKey* a)
    {
        // Hands the handle to the caller and leaves the key empty, with both ints at offsets 4 and
        // 8 zeroed.
        HKEY__* h = *((HKEY__**)a);
        *((void**)a) = null;
        *((int*)((nint)a + 4)) = 0;
        *((int*)((nint)a + 8)) = 0;
        return h;
    }

    /// <summary>
    /// Stores hKey and zeroes the ints at offsets 4 and 8, matching the state that MoveRegKey and
    /// DetachRegKey leave behind.
    /// </summary>
    internal static void AttachRegKey(ATL.CRegKey* a, HKEY__* hKey)
    {
        *((HKEY__**)a) = hKey;
        *((int*)((nint)a + 4)) = 0;
        *((int*)((nint)a + 8)) = 0;
    }

    internal static void InitializeEfuState()
    {
        // Sets the shared static field efu from the result of snu.
        efu = snu();
    }

    internal static void RethrowException(mwmiscException* a)
    {
        qpp((Native.mwException*)a);
    }

    [SpecialName]
    internal static cadcam.mwMarkerKeyWrapper* AssignMarkerKey(cadcam.mwMarkerKeyWrapper* a, cadcam.mwMarkerKeyWrapper* b)
    {
        spe((Native.ot*)a, (Native.ot*)b);
        return a;
    }

    internal static void* DestroyColoredPolyLineNode(Standard.blk._Node* a, uint b)
    {
        // The node's payload at offset 0x8 is cleaned by snx before the optional free.
        snx((machsim.mwEASCIIParser.coloredPolyLine*)((nint)a + 0x8));
        if ((b & 0x1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyStringNode(Standard.bmr._Node* a, uint b)
    {
        lyr((Native.mwstring*)((nint)a + 0x8));
        if ((b & 0x1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyBpkList(Standard.bnj* a, uint b)
    {
        // The bpk member at 0x4 is cleared with spr, the same call ClearBpk makes.
        spr((Native.bpk*)((nint)a + 0x4));
        if ((b & 0x1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void* DestroyOtNode(Standard.atj._Node* a, uint b)
    {
        spf((Native.ot*)((nint)a + 0x8));
        if ((b & 0x1) != 0)
            delete(*(void**)&a);
        return *(void**)&a;
    }

    internal static void ClearBpk(Standard.boz* a)
    {
        spr((Native.bpk*)((nint)a + 0x4));
    }

    [SpecialName]
    internal static Standard.bnj* AssignBnj(Standard.bnj* a, Standard.bnj* b)
    {
        // Performs the assignment by viewing both sides as boz and calling sps; AssignBpa does the
        // same through bpm and spt.
        sps((Standard.boz*)(a), (Standard.boz*)(b));
        return a;
    }

    [SpecialName]
    internal static Standard.bpa* AssignBpa(Standard.bpa* a, Standard.bpa* b)
    {
        spt((Standard.bpm*)(a), (Standard.bpm*)(b));
        return a;
    }

    #region StockManager StockId

    /// <summary>
    /// The stock id value is the int at offset 4, and every accessor and comparison in this region
    /// reads only that field.
    /// </summary>
    internal static int GetSmId(StockManager.StockId* a)
    {
        return *((int*)((nint)a + 0x4));
    }

    internal static void SetSmId(StockManager.StockId* a, int id)
    {
        *((int*)((nint)a + 0x4)) = id;
    }

    internal static StockManager.StockId* AssignSmId(StockManager.StockId* a, StockManager.StockId* baseID)
    {
        // Skips the write when a and baseID are the same object; the result is identical either
        // way.
        if (a != baseID)
            *((int*)((nint)a + 0x4)) = *((int*)((nint)baseID + 0x4));
        return a;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdEquals(StockManager.StockId* a, StockManager.StockId* baseID)
        { return *((int*)((nint)a + 0x4)) == *((int*)((nint)baseID + 0x4)); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdEqualsValue(StockManager.StockId* a, int id)
        { return *((int*)((nint)a + 0x4)) == id; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdNotEquals(StockManager.StockId* a, StockManager.StockId* baseID)
        { return *((int*)((nint)a + 0x4)) != *((int*)((nint)baseID + 0x4)); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdNotEqualsValue(StockManager.StockId* a, int id)
        { return *((int*)((nint)a + 0x4)) != id; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdLessThan(StockManager.StockId* a, StockManager.StockId* baseID)
        { return *((int*)((nint)a + 0x4)) < *((int*)((nint)baseID + 0x4)); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdLessThanValue(StockManager.StockId* a, int id)
        { return *((int*)((nint)a + 0x4)) < id; }

    /// <summary>
    /// t is cast to int before the comparison, so values above int.MaxValue turn negative. For
    /// example, t = 3000000000 becomes -1294967296, and an id of 0 then compares as not less.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdLessThanUnsigned(StockManager.StockId* a, uint t)
        { return *((int*)((nint)a + 0x4)) < (int)t; }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdGreaterThan(StockManager.StockId* a, StockManager.StockId* baseID)
        { return *((int*)((nint)a + 0x4)) > *((int*)((nint)baseID + 0x4)); }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool SmIdGreaterThanValue(StockManager.StockId* a, int id)
        { return *((int*)((nint)a + 0x4)) > id; }

    #endregion
}
