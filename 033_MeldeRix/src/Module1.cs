/*
 * Copies packed triangle and line records out of unmanaged buffers into managed lists with
 * System.Drawing colors. It also does sine/cosine arithmetic on two-float angle records and
 * provides C-runtime-style math and wide-char memory helpers. Most of the remaining routines come
 * in two kinds. Teardown routines run a destructor and free the memory only when bit 0 of a flag
 * is set. Assignment routines copy parameter records field by field at fixed byte offsets. A final
 * group keeps a GCHandle in the first 4 bytes of a native record so native code can hold a managed
 * list of ExtendedMoveAttribute; creating, setting, reading, cloning and freeing that handle must
 * be paired.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Security;
using NativeTriangle = VerifierUtil.mwvAbstractRendererPrimitives.RenderedTriangle;
using NativeLine = VerifierUtil.mwvAbstractRendererPrimitives.RenderedLine;

internal partial class Module1
{
    /// <summary>
    /// Walks numOfTriangles packed records of 136 bytes (0x88) each. Inside a record, three vertex
    /// positions of three floats sit at offsets 0, 12 and 24, and three normals at 36, 48 and 60.
    /// Three RGBA colors of four floats each sit at 72, 88 and 104.
    /// </summary>
    internal static unsafe List<MeldeRix.RenderedTriangle> ReadTriangles(NativeTriangle* triangles, int numOfTriangles)
    {
        // The list is pre-sized to the count. A count of 0 returns an empty list without reading
        // the pointer, and a negative count makes the List constructor throw
        // ArgumentOutOfRangeException.
        var renderedTriangles = new List<MeldeRix.RenderedTriangle>(numOfTriangles);
        if (0 < numOfTriangles)
        {
            // colorStart points at the green float of the first vertex color (byte 76). The vertex
            // pointer (colorStart − 76 = byte 0) and normal pointer (colorStart − 40 = byte 36)
            // are derived from it, so one pointer advance per triangle moves all three.
            var colorStart = (NativeTriangle*)((nint)triangles + 76);
            var i = numOfTriangles;
            do
            {
                var renderedTriangle = new MeldeRix.RenderedTriangle();
                var j = 0;
                var vertex = (NativeTriangle*)((nint)colorStart - 76);
                var normal = (NativeTriangle*)((nint)colorStart - 40);
                var color = colorStart;
                do
                {
                    // Coordinates are read through lxs, lxr and lxq on the point viewed as
                    // bounding data, and their results go to X, Y and Z in that order; the normals
                    // below use the same readers.
                    renderedTriangle.Vertices[j].X = lxs((cadcam.BoundingDataBd*)vertex);
                    renderedTriangle.Vertices[j].Y = lxr((cadcam.BoundingDataBd*)vertex);
                    renderedTriangle.Vertices[j].Z = lxq((cadcam.BoundingDataBd*)vertex);
                    // Color.FromArgb takes alpha, red, green, blue, so relative to the green float
                    // the reads are alpha at +8, red at −4, green at 0 and blue at +4. For the
                    // first vertex that is bytes 84, 72, 76 and 80. Each float is scaled by 255
                    // and truncated, so 0.5 becomes 127, and a product outside 0..255 makes
                    // FromArgb throw ArgumentException.
                    var argb = Color.FromArgb((int)(*(float*)((nint)color + 8) * 255.0),
                        (int)(*(float*)((nint)color - 4) * 255.0),
                        (int)(*(float*)color * 255.0),
                        (int)(*(float*)((nint)color + 4) * 255.0));
                    renderedTriangle.Vertices[j].Color = argb;
                    renderedTriangle.Normals[j].X = lxs((cadcam.BoundingDataBd*)normal);
                    renderedTriangle.Normals[j].Y = lxr((cadcam.BoundingDataBd*)normal);
                    renderedTriangle.Normals[j].Z = lxq((cadcam.BoundingDataBd*)normal);
                    j = j + 1;
                    // Per vertex, the color advances 16 bytes (four floats) while position and
                    // normal advance 12 bytes (three floats).
                    color = (NativeTriangle*)((nint)color + 0x10);
                    normal = (NativeTriangle*)((nint)normal + 0xC);
                    vertex = (NativeTriangle*)((nint)vertex + 0xC);
                } while (j < 3);
                renderedTriangles.Add(renderedTriangle);
                // Advancing colorStart by 136 reaches the same field in the next record; vertex
                // and normal are recomputed from it at the top of the loop.
                colorStart = (NativeTriangle*)((nint)colorStart + 0x88);
                i = i - 1;
            } while (i != 0);
        }

        return renderedTriangles;
    }

    /// <summary>
    /// Same scheme for lines. Each 60-byte (0x3C) record holds two positions of three floats at 0
    /// and 12, then two RGBA colors of four floats at 24 and 40. A count of 0 returns an empty
    /// list, and a negative count throws from the List constructor.
    /// </summary>
    internal static unsafe List<MeldeRix.RenderedLine> ReadLines(NativeLine* lines, int numOfLines)
    {
        var renderedLines = new List<MeldeRix.RenderedLine>(numOfLines);
        if (numOfLines > 0)
        {
            var lineRecord = lines;
            var i = numOfLines;
            do
            {
                var renderedLine = new MeldeRix.RenderedLine();
                var j = 0;
                var vertex = lineRecord;
                // Byte 28 is the green float of the first color, so red is read at 24, blue at 32
                // and alpha at 36, matching the triangle reader's channel order.
                var color = (NativeLine*)((nint)lineRecord + 28);
                do
                {
                    renderedLine.Vertices[j].X = lxs((cadcam.BoundingDataBd*)vertex);
                    renderedLine.Vertices[j].Y = lxr((cadcam.BoundingDataBd*)vertex);
                    renderedLine.Vertices[j].Z = lxq((cadcam.BoundingDataBd*)vertex);
                    var argb = Color.FromArgb((int)(*(float*)((nint)color + 8) * 255.0),
                        (int)(*(float*)((nint)color - 4) * 255.0),
                        (int)(*(float*)color * 255.0),
                        (int)(*(float*)((nint)color + 4) * 255.0));
                    renderedLine.Vertices[j].Color = argb;
                    j = j + 1;
                    vertex = (NativeLine*)((nint)vertex + 0xC);
                    color = (NativeLine*)((nint)color + 0x10);
                } while (j < 2);

                renderedLines.Add(renderedLine);
                // Line records are stepped from the record pointer itself, not from the color
                // pointer as in ReadTriangles.
                lineRecord = (NativeLine*)((nint)lineRecord + 0x3C);
                i = i - 1;
            } while (i != 0);
        }

        return renderedLines;
    }

    /// <summary>
    /// An angle record holds its sine at byte 0 and its cosine at byte 4, both floats. The routines
    /// below touch only those two slots and return the record pointer so calls can be chained.
    /// </summary>
    internal static unsafe MeldeRix.mwvAngleValues* SetAngleFromRadians(MeldeRix.mwvAngleValues* a, float angleInRad)
    {
        *(float*)((nint)a + 0) = (float)Math.Sin(angleInRad);
        *(float*)((nint)a + 4) = (float)Math.Cos(angleInRad);
        return a;
    }

    internal static unsafe MeldeRix.mwvAngleValues* SetSinCos(MeldeRix.mwvAngleValues* a, float sin, float cos)
    {
        *(float*)((nint)a + 0) = sin;
        *(float*)((nint)a + 4) = cos;
        return a;
    }

    internal static unsafe float* GetSinPointer(MeldeRix.mwvAngleValues* a)
    {
        return (float*)((nint)a + 0);
    }

    internal static unsafe float* GetCosPointer(MeldeRix.mwvAngleValues* a)
    {
        return (float*)((nint)a + 4);
    }

    /// <summary>
    /// Sine 0 and cosine 1 is the zero angle. Passing it as b to MultiplyAngles returns a's values
    /// unchanged.
    /// </summary>
    internal static unsafe MeldeRix.mwvAngleValues* SetIdentityAngle(MeldeRix.mwvAngleValues* a)
    {
        *(float*)((nint)a + 0) = 0f;
        *(float*)((nint)a + 4) = 1f;
        return a;
    }

    internal static unsafe float GetVectorX(cadcam.BoundingPointAy* unitVec)
    {
        return lxv(unitVec);
    }

    internal static unsafe float GetVectorY(cadcam.BoundingPointAy* unitVec)
    {
        return lxw(unitVec);
    }

    /// <summary>
    /// lxy is applied to the cosine slot. Its result is returned as is when the sine is zero or
    /// positive; for a negative sine, cjd minus that result is returned instead, so the sine's sign
    /// picks between the two branches of the same cosine.
    /// </summary>
    internal static unsafe float GetAngleInRadians(MeldeRix.mwvAngleValues* a)
    {
        var angleFromCos = lxy((float*)((nint)a + 4));
        var result = *(float*)((nint)a + 0) >= 0.0 ? angleFromCos : (float)((float)cjd - (double)angleFromCos);
        return result;
    }

    /// <summary>
    /// Computes sin a·cos b − sin b·cos a and sin a·sin b + cos a·cos b, which are the sine and
    /// cosine of a minus b. For example, a at 90° (sin 1, cos 0) and b at 0° (0, 1) give sine 1 and
    /// cosine 0, that is 90°; swapping them gives −90°. Products are formed in double and rounded
    /// to float. c's sine is written before the cosine reads a and b, so c must be a separate
    /// record from a and b.
    /// </summary>
    internal static unsafe MeldeRix.mwvAngleValues* MultiplyAngles(MeldeRix.mwvAngleValues* c, MeldeRix.mwvAngleValues* a, MeldeRix.mwvAngleValues* b)
    {
        *(float*)((nint)c + 0) = (float)((*(float*)((nint)a + 0) * (double)*(float*)((nint)b + 4)) -
                                         (*(float*)((nint)b + 0) * (double)*(float*)((nint)a + 4)));
        *(float*)((nint)c + 4) = (float)((*(float*)((nint)a + 0) * (double)*(float*)((nint)b + 0)) + (*(float*)((nint)a
                                             + 4) * (double)*(float*)((nint)b + 4)));
        return c;
    }

    /// <summary>
    /// Writes x·cos + y·sin and y·cos − x·sin into a through lxu, where x comes from lxv and y from
    /// lxw, the same readers GetVectorX and GetVectorY use. This turns the vector clockwise: (1, 0)
    /// with a 90° angle (sin 1, cos 0) becomes (0, −1). Every read of vec finishes before lxu is
    /// called.
    /// </summary>
    internal static unsafe cadcam.BoundingPointAy* RotateVector(cadcam.BoundingPointAy* a, cadcam.BoundingPointAy* vec, MeldeRix.mwvAngleValues* angle)
    {
        var yCos = lxw(vec) * (double)*(float*)((nint)angle + 4);
        var xCos = lxv(vec) * (double)*(float*)((nint)angle + 4);
        lxu(a, (float)((lxw(vec) * (double)*(float*)((nint)angle + 0)) + xCos),
            (float)(yCos - (lxv(vec) * (double)*(float*)((nint)angle + 0))));
        return a;
    }

    /// <summary>
    /// These float wrappers evaluate in double through Math and round back, except fabsf and fabs,
    /// which use the float overload of Math.Abs. acos of a value outside −1..1 and sqrt of a
    /// negative value return NaN. Each named pair (acosf/acos, sqrtf/sqrt and so on) behaves
    /// identically.
    /// </summary>
    internal static float acosf(float _X)
    {
        return (float)Math.Acos(_X);
    }

    internal static float acos(float _X)
    {
        return (float)Math.Acos(_X);
    }

    internal static float sqrtf(float _X)
    {
        return (float)Math.Sqrt(_X);
    }

    internal static float sqrt(float _X)
    {
        return (float)Math.Sqrt(_X);
    }

    internal static float fabsf(float _X)
    {
        return Math.Abs(_X);
    }

    internal static float fabs(float _X)
    {
        return Math.Abs(_X);
    }

    internal static float cosf(float _X)
    {
        return (float)Math.Cos(_X);
    }

    internal static float sinf(float _X)
    {
        return (float)Math.Sin(_X);
    }

    /// <summary>
    /// _N counts 16-bit chars, so the byte count given to memmove is _N shifted left by one; 10
    /// chars move 20 bytes. Counts of 2^31 or more wrap in the uint shift.
    /// </summary>
    internal static unsafe char* wmemmove(char* _S1, char* _S2, uint _N)
    {
        return (char*)memmove((void*)_S1, (void*)_S2, _N << 1);
    }

    /// <summary>
    /// Every Destroy…AndFree routine follows this pattern. It first runs the contained destructor,
    /// here lyr on the member at byte 4. It then calls delete only when bit 0 of b is set, so
    /// callers pass 1 to destroy and free, or 0 to destroy in place. The pointer is returned in
    /// both cases and must not be dereferenced after a free.
    /// </summary>
    internal static unsafe void* DestroyGpAndFree(StandardTypes.gp* a, uint b)
    {
        lyr((Native.mwstring*)((nint)a + 4));
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyIbAndFree(Native.NativeMemoryStream* a, uint b)
    {
        lzw(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// Sets the byte at 12 to 1, then stores the display-list id at 0, the element count at 4 and
    /// the element type as an int at 8.
    /// </summary>
    internal static unsafe MeldeRix.Graphics.OpenGL.AsyncDLRendererEntities.DLInfo* InitDlInfo(
        MeldeRix.Graphics.OpenGL.AsyncDLRendererEntities.DLInfo* a, int displayListId, int elementCount,
        MeldeRix.Graphics.OpenGL.AsyncDLRendererEntities.ElementTypeEnum type)
    {
        *(byte*)((nint)a + 12) = 1;
        *(int*)((nint)a + 0) = displayListId;
        *(int*)((nint)a + 4) = elementCount;
        *(int*)((nint)a + 8) = (int)type;
        return a;
    }

    /// <summary>
    /// Orders two actions by the int at byte 4 of what vdz returns for each. The test is strict
    /// less-than, so equal keys report false in both directions, and the comparer pointer a is
    /// never read.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareDlActions(MeldeRix.Graphics.OpenGL.AsyncDLRendererEntities.RendererActionComparer* a,
        Native.ip* lhs, Native.ip* rhs)
    {
        return *(int*)((nint)vdz(lhs) + 4) < *(int*)((nint)vdz(rhs) + 4);
    }

    internal static unsafe void ClearDlRendererId(MeldeRix.Graphics.OpenGL.AsyncDLRendererEntities.RendererImplementation* a, int id)
    {
    }

    /// <summary>
    /// Destruction is forwarded to mao with the renderer viewed as its abstract-renderer base.
    /// </summary>
    internal static unsafe void DestructDlRenderer(MeldeRix.Graphics.OpenGL.AsyncDLRendererEntities.RendererImplementation* a)
    {
        mao((VerifierUtil.mwvAbstractRenderer*)a);
    }

    internal static unsafe void* DestroyIkAndFree(StandardTypes.ik* a, uint b)
    {
        lyu((StandardTypes.iq*)a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyIlAndFree(StandardTypes.il* a, uint b)
    {
        lze(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyImAndFree(StandardTypes.im* a, uint b)
    {
        lzl((StandardTypes.iu*)a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void DestructIk(StandardTypes.ik* a)
    {
        lyu((StandardTypes.iq*)a);
    }

    internal static unsafe void DestructIm(StandardTypes.im* a)
    {
        lzl((StandardTypes.iu*)a);
    }

    /// <summary>
    /// ReleaseIx, ReleaseJb and DestroyIxAndFree all pass the member at byte 4 to maf, not the
    /// record itself.
    /// </summary>
    internal static unsafe void ReleaseIx(StandardTypes.ix* a)
    {
        maf((Native.ir*)((nint)a + 4));
    }

    internal static unsafe void ReleaseJb(StandardTypes.jb* a)
    {
        maf((Native.ir*)((nint)a + 4));
    }

    internal static unsafe void* DestroyIpAndFree(Native.ip* a, uint b)
    {
        lzz(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyIxAndFree(StandardTypes.ix* a, uint b)
    {
        maf((Native.ir*)((nint)a + 4));
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void delete(void* a, void* b)
    {
    }

    internal static unsafe void* @new(uint __unnamed000, void* _Where)
    {
        return _Where;
    }

    internal static unsafe void* DestroyAutoPtrDataAndFree(Native.autoPtrData* a, uint b)
    {
        maj(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// Sets the byte at 20 to 1 and both ints at 0 and 4 to −1, then stores useIndices, the element
    /// count and the type at 8, 12 and 16.
    /// </summary>
    internal static unsafe MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.VBOInfo* InitVboInfo(
        MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.VBOInfo* a, [MarshalAs(UnmanagedType.U1)] bool useIndices, int elementCount,
        MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.ElementTypeEnum type)
    {
        *(byte*)((nint)a + 20) = 1;
        *(int*)((nint)a + 4) = -1;
        *(int*)((nint)a + 0) = -1;
        *(bool*)((nint)a + 8) = useIndices;
        *(int*)((nint)a + 12) = elementCount;
        *(int*)((nint)a + 16) = (int)type;
        return a;
    }

    /// <summary>
    /// Returns the element count minus one, so 4 elements give 3 and a count of 0 gives −1.
    /// </summary>
    internal static unsafe int GetVboLastIndex(MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.VBOInfo* a)
    {
        return *(int*)((nint)a + 12) - 1;
    }

    /// <summary>
    /// Same ordering rule as CompareDlActions, keyed on the int at byte 4 of what vea returns for
    /// each action.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool CompareVboActions(MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererActionComparer* a,
        Native.nh* lhs, Native.nh* rhs)
    {
        return *(int*)((nint)vea(lhs) + 4) < *(int*)((nint)vea(rhs) + 4);
    }

    internal static unsafe void ClearVboRendererId(MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererImplementation* a, int id)
    {
    }

    internal static unsafe void DestructVboRenderer(MeldeRix.Graphics.OpenGL.AsyncVBORendererEntities.RendererImplementation* a)
    {
        mcj((VerifierUtil.mwvIndexedAbstractRenderer*)a);
    }

    internal static unsafe void* DestroyNdAndFree(StandardTypes.nd* a, uint b)
    {
        maw((StandardTypes.ni*)a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyNeAndFree(StandardTypes.ne* a, uint b)
    {
        mbh(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyNfAndFree(StandardTypes.nf* a, uint b)
    {
        mbo((StandardTypes.nk*)a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void DestructNd(StandardTypes.nd* a)
    {
        maw((StandardTypes.ni*)a);
    }

    internal static unsafe void DestructNf(StandardTypes.nf* a)
    {
        mbo((StandardTypes.nk*)a);
    }

    internal static unsafe void ReleaseNn(StandardTypes.nn* a)
    {
        mcf((Native.nj*)((nint)a + 4));
    }

    internal static unsafe void ReleaseNr(StandardTypes.nr* a)
    {
        mcf((Native.nj*)((nint)a + 4));
    }

    internal static unsafe void* DestroyNhAndFree(Native.nh* a, uint b)
    {
        mbz(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyNnAndFree(StandardTypes.nn* a, uint b)
    {
        mcf((Native.nj*)((nint)a + 4));
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRgAndFree(Native.rg* a, uint b)
    {
        mel(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRhAndFree(Native.rh* a, uint b)
    {
        men(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRiAndFree(Native.ri* a, uint b)
    {
        mep(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRjAndFree(Native.rj* a, uint b)
    {
        met(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRkAndFree(Native.rk* a, uint b)
    {
        mer(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// Reads the 32-bit handle value stored in r, allocates a second normal GCHandle to the same
    /// target and stores it in a. The two records then keep one object alive through separate
    /// handles, and each must be released with its own FreeGcHandle call. A zero value in r makes
    /// the conversion to GCHandle throw InvalidOperationException.
    /// </summary>
    internal static unsafe rn* CloneGcHandle(rn* a, rn* r)
    {
        var intPtr = new IntPtr(*(int*)r);
        var gchandle = (GCHandle)intPtr;
        var handle = (IntPtr)GCHandle.Alloc(gchandle.Target);
        *(int*)((nint)a + 0) = (int)handle.ToPointer();
        return a;
    }

    internal static unsafe void* DestroyRmAndFree(StandardTypes.rm* a, uint b)
    {
        mex(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// The record is copied as two halves through mfn, one at byte 0 and one at byte 24.
    /// </summary>
    internal static unsafe cadcam.BoundingBoxTriple* AssignBhPair(cadcam.BoundingBoxTriple* a, cadcam.BoundingBoxTriple* b)
    {
        mfn((cadcam.BoundingPointBb*)a, (cadcam.BoundingPointBb*)b);
        mfn((cadcam.BoundingPointBb*)((nint)a + 24), (cadcam.BoundingPointBb*)((nint)b + 24));
        return a;
    }

    internal static unsafe void* DestroySenderPointAndFree(mappedFile.SenderPoint* a, uint b)
    {
        mgg(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// Assigns the base part through pex, then copies the doubles at 8 and 16 and the byte at 24.
    /// </summary>
    internal static unsafe mwWeldingBasedTpCalcParams.LayerData* AssignLayerData(mwWeldingBasedTpCalcParams.LayerData* a,
        mwWeldingBasedTpCalcParams.LayerData* b)
    {
        pex((measures.mwMeasurable*)a, (measures.mwMeasurable*)b);
        *(double*)((nint)a + 8) = *(double*)((nint)b + 8);
        *(double*)((nint)a + 16) = *(double*)((nint)b + 16);
        *(byte*)((nint)a + 24) = *(byte*)((nint)b + 24);
        return a;
    }

    internal static unsafe void DestructLayerData(mwWeldingBasedTpCalcParams.LayerData* a)
    {
        mml((measures.mwMeasurable*)a);
    }

    /// <summary>
    /// Covers bytes 0 to 88. The base part goes through pex, then it copies the byte at 8, the int
    /// at 12, four doubles from 16 to 40, the 24-byte point at 48 via pfi, the byte at 72 and the
    /// double at 80. Bytes between fields, such as 9–11, are not copied. AssignCollCtrlOpParams
    /// relies on this 88-byte span when it embeds the record at 280 and resumes at 368.
    /// </summary>
    internal static unsafe mwSmoothingCollParams* AssignSmoothingParams(mwSmoothingCollParams* a, mwSmoothingCollParams* b)
    {
        pex((measures.mwMeasurable*)a, (measures.mwMeasurable*)b);
        *(byte*)((nint)a + 8) = *(byte*)((nint)b + 8);
        *(int*)((nint)a + 12) = *(int*)((nint)b + 12);
        *(double*)((nint)a + 16) = *(double*)((nint)b + 16);
        *(double*)((nint)a + 24) = *(double*)((nint)b + 24);
        *(double*)((nint)a + 32) = *(double*)((nint)b + 32);
        *(double*)((nint)a + 40) = *(double*)((nint)b + 40);
        pfi((cadcam.BoundingPointBb*)((nint)a + 48), (cadcam.BoundingPointBb*)((nint)b + 48));
        *(byte*)((nint)a + 72) = *(byte*)((nint)b + 72);
        *(double*)((nint)a + 80) = *(double*)((nint)b + 80);
        return a;
    }

    /// <summary>
    /// Copies in ascending offset order. The base part goes through mmh and covers the bytes below
    /// 24. Nested records go through their own assigners: pfi at 152, 480 and 504, pmf at 184,
    /// AssignSmoothingParams at 280 and pda at 400. Scalars are copied by width, and bytes between
    /// fields, such as 50–55, are skipped. A field added to the record is copied only once it gets
    /// its own line here.
    /// </summary>
    internal static unsafe mwCollCtrlOpParams* AssignCollCtrlOpParams(mwCollCtrlOpParams* a, mwCollCtrlOpParams* b)
    {
        mmh((mwCollCtrlOpBaseParams*)a, (mwCollCtrlOpBaseParams*)b);
        *(double*)((nint)a + 24) = *(double*)((nint)b + 24);
        *(double*)((nint)a + 32) = *(double*)((nint)b + 32);
        *(double*)((nint)a + 40) = *(double*)((nint)b + 40);
        *(byte*)((nint)a + 48) = *(byte*)((nint)b + 48);
        *(byte*)((nint)a + 49) = *(byte*)((nint)b + 49);
        *(double*)((nint)a + 56) = *(double*)((nint)b + 56);
        *(double*)((nint)a + 64) = *(double*)((nint)b + 64);
        *(double*)((nint)a + 72) = *(double*)((nint)b + 72);
        *(int*)((nint)a + 80) = *(int*)((nint)b + 80);
        *(int*)((nint)a + 84) = *(int*)((nint)b + 84);
        *(int*)((nint)a + 88) = *(int*)((nint)b + 88);
        *(byte*)((nint)a + 92) = *(byte*)((nint)b + 92);
        *(double*)((nint)a + 96) = *(double*)((nint)b + 96);
        *(double*)((nint)a + 104) = *(double*)((nint)b + 104);
        *(byte*)((nint)a + 112) = *(byte*)((nint)b + 112);
        *(double*)((nint)a + 120) = *(double*)((nint)b + 120);
        *(byte*)((nint)a + 128) = *(byte*)((nint)b + 128);
        *(double*)((nint)a + 136) = *(double*)((nint)b + 136);
        *(byte*)((nint)a + 144) = *(byte*)((nint)b + 144);
        *(byte*)((nint)a + 145) = *(byte*)((nint)b + 145);
        pfi((cadcam.BoundingPointBb*)((nint)a + 152), (cadcam.BoundingPointBb*)((nint)b + 152));
        *(int*)((nint)a + 176) = *(int*)((nint)b + 176);
        *(byte*)((nint)a + 180) = *(byte*)((nint)b + 180);
        *(byte*)((nint)a + 181) = *(byte*)((nint)b + 181);
        // The options list at 184 spans 16 bytes, up to the double at 200.
        pmf((mwCCWith2DegOptionsList*)((nint)a + 184), (mwCCWith2DegOptionsList*)((nint)b + 184));
        *(double*)((nint)a + 200) = *(double*)((nint)b + 200);
        *(double*)((nint)a + 208) = *(double*)((nint)b + 208);
        *(byte*)((nint)a + 216) = *(byte*)((nint)b + 216);
        *(byte*)((nint)a + 217) = *(byte*)((nint)b + 217);
        *(double*)((nint)a + 224) = *(double*)((nint)b + 224);
        *(byte*)((nint)a + 232) = *(byte*)((nint)b + 232);
        *(double*)((nint)a + 240) = *(double*)((nint)b + 240);
        *(byte*)((nint)a + 248) = *(byte*)((nint)b + 248);
        *(byte*)((nint)a + 249) = *(byte*)((nint)b + 249);
        *(byte*)((nint)a + 250) = *(byte*)((nint)b + 250);
        *(double*)((nint)a + 256) = *(double*)((nint)b + 256);
        *(byte*)((nint)a + 264) = *(byte*)((nint)b + 264);
        *(double*)((nint)a + 272) = *(double*)((nint)b + 272);
        AssignSmoothingParams((mwSmoothingCollParams*)((nint)a + 280), (mwSmoothingCollParams*)((nint)b + 280));
        *(byte*)((nint)a + 368) = *(byte*)((nint)b + 368);
        *(double*)((nint)a + 376) = *(double*)((nint)b + 376);
        *(double*)((nint)a + 384) = *(double*)((nint)b + 384);
        *(int*)((nint)a + 392) = *(int*)((nint)b + 392);
        *(byte*)((nint)a + 396) = *(byte*)((nint)b + 396);
        // The percent-or-value parameter at 400 spans 32 bytes, up to the byte at 432.
        pda((mwPercentOrValueParameter*)((nint)a + 400), (mwPercentOrValueParameter*)((nint)b + 400));
        *(byte*)((nint)a + 432) = *(byte*)((nint)b + 432);
        *(byte*)((nint)a + 433) = *(byte*)((nint)b + 433);
        *(byte*)((nint)a + 434) = *(byte*)((nint)b + 434);
        *(double*)((nint)a + 440) = *(double*)((nint)b + 440);
        *(byte*)((nint)a + 448) = *(byte*)((nint)b + 448);
        *(byte*)((nint)a + 449) = *(byte*)((nint)b + 449);
        *(int*)((nint)a + 452) = *(int*)((nint)b + 452);
        *(double*)((nint)a + 456) = *(double*)((nint)b + 456);
        *(int*)((nint)a + 464) = *(int*)((nint)b + 464);
        *(int*)((nint)a + 468) = *(int*)((nint)b + 468);
        *(byte*)((nint)a + 472) = *(byte*)((nint)b + 472);
        *(int*)((nint)a + 476) = *(int*)((nint)b + 476);
        pfi((cadcam.BoundingPointBb*)((nint)a + 480), (cadcam.BoundingPointBb*)((nint)b + 480));
        pfi((cadcam.BoundingPointBb*)((nint)a + 504), (cadcam.BoundingPointBb*)((nint)b + 504));
        *(int*)((nint)a + 528) = *(int*)((nint)b + 528);
        *(int*)((nint)a + 532) = *(int*)((nint)b + 532);
        *(byte*)((nint)a + 536) = *(byte*)((nint)b + 536);
        *(double*)((nint)a + 544) = *(double*)((nint)b + 544);
        *(double*)((nint)a + 552) = *(double*)((nint)b + 552);
        *(byte*)((nint)a + 560) = *(byte*)((nint)b + 560);
        *(double*)((nint)a + 568) = *(double*)((nint)b + 568);
        *(double*)((nint)a + 576) = *(double*)((nint)b + 576);
        *(byte*)((nint)a + 584) = *(byte*)((nint)b + 584);
        *(double*)((nint)a + 592) = *(double*)((nint)b + 592);
        *(byte*)((nint)a + 600) = *(byte*)((nint)b + 600);
        *(double*)((nint)a + 608) = *(double*)((nint)b + 608);
        *(double*)((nint)a + 616) = *(double*)((nint)b + 616);
        *(byte*)((nint)a + 624) = *(byte*)((nint)b + 624);
        *(double*)((nint)a + 632) = *(double*)((nint)b + 632);
        *(double*)((nint)a + 640) = *(double*)((nint)b + 640);
        return a;
    }

    internal static unsafe StandardTypes.rl* AssignRl(StandardTypes.rl* a, StandardTypes.rl* b)
    {
        mmi((StandardTypes.sf*)a, (StandardTypes.sf*)b);
        return a;
    }

    /// <summary>
    /// Like DestructLayerData, DestructSmoothingParams and DestructPercentOrValue, this passes only
    /// the measurable base part to mml.
    /// </summary>
    internal static unsafe void DestructCollCtrlOpBase(mwCollCtrlOpBaseParams* a)
    {
        mml((measures.mwMeasurable*)a);
    }

    internal static unsafe void DestructCCWith2DegOptions(mwCCWith2DegOptionsList* a)
    {
        ppg((StandardTypes.NativeCollCheckOptionListVector*)a);
    }

    internal static unsafe void DestructSmoothingParams(mwSmoothingCollParams* a)
    {
        mml((measures.mwMeasurable*)a);
    }

    internal static unsafe void DestructPercentOrValue(mwPercentOrValueParameter* a)
    {
        mml((measures.mwMeasurable*)a);
    }

    internal static unsafe void* DestroyCollisionCheckerAndFree(mwMSimCollisionChecker* a, uint b)
    {
        pqf(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void DestructUe(StandardTypes.ue* a)
    {
        ppy((StandardTypes.ug*)a);
    }

    internal static unsafe void DestructCollisionNotifier(MeldeRix.CollisionNotifier* a)
    {
        pqe((mwMachSimCollisionCheckerNotificationHandler*)a);
    }

    /// <summary>
    /// Writes _C into _N consecutive 16-bit slots starting at _S and returns the original _S. With
    /// _N of 3, the slots at byte offsets 0, 2 and 4 are filled; with _N of 0, nothing is written.
    /// </summary>
    internal static unsafe char* wmemset(char* _S, [MarshalAs(UnmanagedType.U2)] char _C, uint _N)
    {
        var result = _S;
        if (0U < _N)
        {
            do
            {
                *(short*)_S = (short)_C;
                _S = (char*)((nint)_S + 2L);
                _N -= 1;
            } while (_N != 0);
        }

        return result;
    }

    internal static unsafe void* DestroyBjAndFree(StandardTypes.bj* a, uint b)
    {
        psc(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyPrAndFree(Native.NativeCoordinateSystem* a, uint b)
    {
        psy(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyUcAndFree(Native.NativePostedMove* a, uint b)
    {
        puk(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRcAndFree(Native.NativeEnrichedPostedMoveList* a, uint b)
    {
        puo(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// Frees the handle stored in the record's first 4 bytes and zeroes the slot. A second call on
    /// the same record therefore throws InvalidOperationException, because a zero value does not
    /// convert to a GCHandle.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGcHandle(rn* a)
    {
        var intPtr = new IntPtr(*(int*)a);
        var gchandle = (GCHandle)intPtr;
        gchandle.Free();
        *(int*)a = 0;
    }

    /// <summary>
    /// Returns the handle's target cast to the list type. A null target, as left by
    /// CreateNullGcHandle, gives null; a target of any other type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<MeldeRix.ExtendedMoveAttribute> GetGcHandleList(rn* a)
    {
        var intPtr = new IntPtr(*(int*)a);
        var gchandle = (GCHandle)intPtr;
        return (List<MeldeRix.ExtendedMoveAttribute>)gchandle.Target;
    }

    internal static unsafe void* DestroyPostedMoveAndFree(mwEnrichedPostedMove* a, uint b)
    {
        pur(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyPostedTpAndFree(cadcam.mwEnrichedPostedTP* a, uint b)
    {
        puq(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// The node's payload starts at byte 8, so the move-base destructor mea runs on that part
    /// before the node itself may be freed.
    /// </summary>
    internal static unsafe void* DestroyNodeAndFree(StandardTypes.vm._Node* a, uint b)
    {
        mea((Native.NativeMoveBase*)((nint)a + 8));
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void DestructVs(StandardTypes.vs* a)
    {
        pvn((StandardTypes.vt*)a);
    }

    internal static unsafe void* DestroyVrAndFree(Native.vr* a, uint b)
    {
        pvv(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// DestructVx, DestructVy, DestructWk and DestroyVwAndFree all pass the member at byte 4 to
    /// pqy.
    /// </summary>
    internal static unsafe void DestructVx(StandardTypes.vx* a)
    {
        pqy((Native.DestructibleRecordHq*)((nint)a + 4));
    }

    internal static unsafe void DestructVy(StandardTypes.vy* a)
    {
        pqy((Native.DestructibleRecordHq*)((nint)a + 4));
    }

    internal static unsafe void* DestroyEnrichedToolAndFree(cadcam.mwEnrichedTool* a, uint b)
    {
        jyb(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyVwAndFree(StandardTypes.vw* a, uint b)
    {
        pqy((Native.DestructibleRecordHq*)((nint)a + 4));
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void DestructWk(StandardTypes.wk* a)
    {
        pqy((Native.DestructibleRecordHq*)((nint)a + 4));
    }

    internal static unsafe void* DestroyQuAndFree(Native.NativeKeepParts* a, uint b)
    {
        pxk(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyQwAndFree(Native.NativeAdditionalInfo* a, uint b)
    {
        pxo(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyQxAndFree(Native.NativeThread* a, uint b)
    {
        pxr(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyQyAndFree(Native.NativeArc* a, uint b)
    {
        pxv(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyQzAndFree(Native.NativeChuckJawsStateChange* a, uint b)
    {
        pxz(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRaAndFree(Native.NativeCustomerMove* a, uint b)
    {
        pyd(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    internal static unsafe void* DestroyRbAndFree(Native.NativeShortestPathRotation* a, uint b)
    {
        pyg(a);
        if ((b & 1U) != 0U)
        {
            delete((void*)a);
        }

        return a;
    }

    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value in the first 4 bytes, so the
    /// slot holds a valid handle before any list is attached. The lifecycle is: create here, attach
    /// with SetGcHandleList, read with ReadGcHandleList or GetGcHandleList, then release with
    /// FreeGcHandle exactly once.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe rn* CreateNullGcHandle(rn* a)
    {
        var intPtr = (IntPtr)GCHandle.Alloc(null);
        *(int*)((nint)a + 0) = (int)intPtr.ToPointer();
        return a;
    }

    /// <summary>
    /// Replaces the target of the existing handle in place and leaves the stored handle value
    /// unchanged. Handles made earlier with CloneGcHandle still refer to the old target.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe rn* SetGcHandleList(rn* a, List<MeldeRix.ExtendedMoveAttribute> t)
    {
        var intPtr = new IntPtr(*(int*)((nint)a + 0));
        var handle = (GCHandle)intPtr;
        handle.Target = t;
        return a;
    }

    /// <summary>
    /// Behaves like GetGcHandleList: a null target yields null, and a target of another type throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe List<MeldeRix.ExtendedMoveAttribute> ReadGcHandleList(rn* a)
    {
        var intPtr = new IntPtr(*(int*)((nint)a + 0));
        var gchandle = (GCHandle)intPtr;
        return (List<MeldeRix.ExtendedMoveAttribute>)gchandle.Target;
    }
}
