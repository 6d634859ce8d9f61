// Stand-in for the native CAM/simulation kernel under MeldeRix: its entry points. The kernel is
// not available, so every call that needs it throws NotSupportedException; plain C runtime work
// (heap blocks) is done for real.
using System;
using System.Runtime.InteropServices;

namespace CamKernel
{
    public static partial class Kernel
    {
        /// <summary>The exception every kernel entry point throws.</summary>
        public static NotSupportedException Unavailable(string entryPoint)
        {
            return new NotSupportedException("The CAM kernel is not available (" + entryPoint + ").");
        }
    }
}

namespace Native
{
    /// <summary>C runtime heap blocks for the kernel objects (operator new/delete).</summary>
    public static unsafe partial class CrtHeap
    {
        public static void* New(uint size)
        {
            return (void*)Marshal.AllocHGlobal((int)size);
        }

        public static void Delete(void* block)
        {
            if (block != null)
                Marshal.FreeHGlobal((IntPtr)block);
        }
    }

    /// <summary>The kernel's shared tool pointer (construct, destruct, null test).</summary>
    public static unsafe partial class mwManagedPtrUtils
    {
        public static NativeToolSource* Construct(NativeToolSource* memory, NativeToolSource* source)
        {
            throw CamKernel.Kernel.Unavailable("mwManagedPtrUtils.Construct");
        }

        public static void Destruct(IndexHolder* pointer)
        {
            throw CamKernel.Kernel.Unavailable("mwManagedPtrUtils.Destruct");
        }

        public static bool IsNull(mwAutoPointerBase* pointer)
        {
            throw CamKernel.Kernel.Unavailable("mwManagedPtrUtils.IsNull");
        }
    }

    /// <summary>Resolves a tool handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwToolPointer
    {
        public static cadcam.mwTool* Get(IndexHolder* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwToolPointer.Get");
        }
    }
}

namespace Native
{
    /// <summary>Resolves a NativeBarrelMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwBarrelMillPointer
    {
        public static cadcam.mwBarrelMill* Get(NativeBarrelMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwBarrelMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeBoreBar handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwBoreBarPointer
    {
        public static cadcam.mwBoreBar* Get(NativeBoreBar* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwBoreBarPointer.Get");
        }
    }

    /// <summary>Resolves a NativeBullMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwBullMillPointer
    {
        public static cadcam.mwBullMill* Get(NativeBullMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwBullMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeCounterSink handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwCSinkPointer
    {
        public static cadcam.mwCSink* Get(NativeCounterSink* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwCSinkPointer.Get");
        }
    }

    /// <summary>Resolves a NativeChamferMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwChamferMillPointer
    {
        public static cadcam.mwChamferMill* Get(NativeChamferMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwChamferMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeContourBore handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwCntrBorePointer
    {
        public static cadcam.mwCntrBore* Get(NativeContourBore* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwCntrBorePointer.Get");
        }
    }

    /// <summary>Resolves a NativeConvexTipMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwConvexTipMillPointer
    {
        public static cadcam.mwConvexTipMill* Get(NativeConvexTipMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwConvexTipMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeContourDrill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwCtrDrillPointer
    {
        public static cadcam.mwCtrDrill* Get(NativeContourDrill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwCtrDrillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeDoveMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwDoveMillPointer
    {
        public static cadcam.mwDoveMill* Get(NativeDoveMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwDoveMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeDrill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwDrillPointer
    {
        public static cadcam.mwDrill* Get(NativeDrill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwDrillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeEndMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwEndMillPointer
    {
        public static cadcam.mwEndMill* Get(NativeEndMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwEndMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeFaceMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwFaceMillPointer
    {
        public static cadcam.mwFaceMill* Get(NativeFaceMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwFaceMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeLatheTool handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwGenericExtrudedToolPointer
    {
        public static cadcam.mwGenericExtrudedTool* Get(NativeLatheTool* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwGenericExtrudedToolPointer.Get");
        }
    }

    /// <summary>Resolves a NativeGenericRevolvedTool handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwGenericRevolvedToolPointer
    {
        public static cadcam.mwGenericRevolvedTool* Get(NativeGenericRevolvedTool* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwGenericRevolvedToolPointer.Get");
        }
    }

    /// <summary>Resolves a NativeLollipopMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwLolMillPointer
    {
        public static cadcam.mwLolMill* Get(NativeLollipopMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwLolMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeRadiusMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwRadMillPointer
    {
        public static cadcam.mwRadMill* Get(NativeRadiusMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwRadMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeReamer handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwReamerPointer
    {
        public static cadcam.mwReamer* Get(NativeReamer* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwReamerPointer.Get");
        }
    }

    /// <summary>Resolves a NativeRevolvedTool handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwRevolvedToolPointer
    {
        public static cadcam.mwRevolvedTool* Get(NativeRevolvedTool* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwRevolvedToolPointer.Get");
        }
    }

    /// <summary>Resolves a NativeSlotMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwSlotMillPointer
    {
        public static cadcam.mwSlotMill* Get(NativeSlotMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwSlotMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeSphereMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwSpherMillPointer
    {
        public static cadcam.mwSpherMill* Get(NativeSphereMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwSpherMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeSpotDrill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwSpotDrillPointer
    {
        public static cadcam.mwSpotDrill* Get(NativeSpotDrill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwSpotDrillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeTapLeftHand handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwTapLHPointer
    {
        public static cadcam.mwTapLH* Get(NativeTapLeftHand* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwTapLHPointer.Get");
        }
    }

    /// <summary>Resolves a NativeTapRightHand handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwTapRHPointer
    {
        public static cadcam.mwTapRH* Get(NativeTapRightHand* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwTapRHPointer.Get");
        }
    }

    /// <summary>Resolves a NativeTaperMill handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwTaperMillPointer
    {
        public static cadcam.mwTaperMill* Get(NativeTaperMill* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwTaperMillPointer.Get");
        }
    }

    /// <summary>Resolves a NativeTypedRevolvedTool handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwTypedRevolvedToolPointer
    {
        public static cadcam.mwTypedRevolvedTool* Get(NativeTypedRevolvedTool* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwTypedRevolvedToolPointer.Get");
        }
    }

    /// <summary>Resolves a NativeWireTool handle to the kernel tool it holds.</summary>
    public static unsafe partial class mwWireToolPointer
    {
        public static cadcam.mwWireTool* Get(NativeWireTool* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwWireToolPointer.Get");
        }
    }
}

namespace Native
{
    /// <summary>The kernel's destructor of any kernel object a wrapper holds.</summary>
    public static unsafe partial class KernelObject
    {
        public static void Destruct<T>(T* instance) where T : unmanaged
        {
            throw CamKernel.Kernel.Unavailable("KernelObject.Destruct<" + typeof(T).Name + ">");
        }
    }
}

namespace Native
{
    /// <summary>Resolves a tool arbor handle to the kernel arbor it holds.</summary>
    public static unsafe partial class mwToolArborPointer
    {
        public static cadcam.NativeArborHandle* Get(NativeArbor* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwToolArborPointer.Get");
        }
    }

    /// <summary>Resolves a tool holder handle to the kernel holder it holds.</summary>
    public static unsafe partial class mwToolHolderPointer
    {
        public static cadcam.NativeHolderHandle* Get(NativeHolder* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwToolHolderPointer.Get");
        }
    }

    /// <summary>Resolves a memory stream handle to the kernel stream it holds.</summary>
    public static unsafe partial class mwManagedMemoryIOStreamPointer
    {
        public static global::mwMemoryIOStream* Get(NativeMemoryStream* handle)
        {
            throw CamKernel.Kernel.Unavailable("mwManagedMemoryIOStreamPointer.Get");
        }
    }
}
