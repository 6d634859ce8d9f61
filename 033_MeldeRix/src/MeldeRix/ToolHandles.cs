using Native;

namespace MeldeRix
{
    public partial class BarrelMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class BoreBar
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class BullMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class ChamferMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class ContourBore
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class ContourDrill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class ConvexTipMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class CounterSink
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class DoveMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class Drill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class EndMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class FaceMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class GenericRevolvedTool
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class LatheTool
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class LollipopMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class RadiusMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class Reamer
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class RevolvedTool
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class SlotMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class SphereMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class SpotDrill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class TapLeftHand
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class TapRightHand
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class TaperMill
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class Tool
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct(ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class TypedRevolvedTool
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }

    public partial class WireTool
    {
        /// <summary>Releases this level's tool handle: the kernel pointer, then its heap block.</summary>
        private unsafe void FreeNative()
        {
            if (ppTool != null)
            {
                mwManagedPtrUtils.Destruct((Native.IndexHolder*)ppTool);
                CrtHeap.Delete(ppTool);
                ppTool = null;
            }
        }
    }
}
