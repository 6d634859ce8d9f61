namespace MeldeRix
{
    /// <summary>
    /// Global functions the posted-move wrappers call. Heap blocks for the native wrapper objects
    /// (operator new/delete) are done here; the kernel calls are in Module1.Entries.cs.
    /// </summary>
    internal unsafe partial class NativeApi
    {
        internal static void* Allocate(uint size)
        {
            return Native.CrtHeap.New(size);
        }

        internal static void Free(void* block)
        {
            Native.CrtHeap.Delete(block);
        }

        // Kernel: the move buffer inside a posted move list, the enriched move inside its holder,
        // the move sequence of an enriched list, the angle limits of a control definition.
        internal static Native.Native3AxBuffer* GetInner3AxList(Native.Native3AxMoveList* list) { throw CamKernel.Kernel.Unavailable("NativeApi.GetInner3AxList"); }
        internal static Native.Native4AxBuffer* GetInner4AxList(Native.EdgeBuffer* list) { throw CamKernel.Kernel.Unavailable("NativeApi.GetInner4AxList"); }
        internal static Native.Native5AxBuffer* GetInner5AxList(Native.MeshCache* list) { throw CamKernel.Kernel.Unavailable("NativeApi.GetInner5AxList"); }
        internal static Native.Native6AxBuffer* GetInner6AxList(Native.FaceList* list) { throw CamKernel.Kernel.Unavailable("NativeApi.GetInner6AxList"); }
        internal static global::mwEnrichedPostedMove* GetEnrichedMove(Native.NativePostedMove* move) { throw CamKernel.Kernel.Unavailable("NativeApi.GetEnrichedMove"); }
        internal static Native.NativeEnrichedMoveSequence* GetMoveSequence(Native.NativeEnrichedPostedMoveList* list) { throw CamKernel.Kernel.Unavailable("NativeApi.GetMoveSequence"); }
        internal static global::mwEnrichedPostedMove* GetEnrichedMoveAt(Native.NativeEnrichedMoveSequence.iterator* iterator) { throw CamKernel.Kernel.Unavailable("NativeApi.GetEnrichedMoveAt"); }
        internal static PostAngleLimitType GetFirstRotaryAngleLimit(post.mw5axControlDef* controlDef) { throw CamKernel.Kernel.Unavailable("NativeApi.GetFirstRotaryAngleLimit"); }
        internal static PostAngleLimitType GetSecondRotaryAngleLimit(post.mw5axControlDef* controlDef) { throw CamKernel.Kernel.Unavailable("NativeApi.GetSecondRotaryAngleLimit"); }
    }

    /// <summary>
    /// Conversions between the kernel's value types and the wrapper's. Both read kernel values,
    /// so they go to the kernel, which is not available.
    /// </summary>
    internal static unsafe class Converters
    {
        internal static Vectord ConvertVector(Native.NativeVectorD* vector)
        {
            throw CamKernel.Kernel.Unavailable("Converters.ConvertVector");
        }

        internal static Unit ConvertUnit(measures.mwUnitsFactory.Units units)
        {
            throw CamKernel.Kernel.Unavailable("Converters.ConvertUnit");
        }
    }
}

