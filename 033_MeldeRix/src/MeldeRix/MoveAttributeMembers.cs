namespace MeldeRix
{
    // Missing halves of the posted-move attributes: each builds its kernel counterpart under
    // the parent move (kernel) and releases the native attribute it owns.

    public partial class AdditionalInfoAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateAdditionalInfoAttribute(ppAdditionalInfoAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppAdditionalInfoAttribute);
            ppAdditionalInfoAttribute = null;
        }
    }

    public partial class ArcAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateArcAttribute(ppArcAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppArcAttribute);
            ppArcAttribute = null;
        }
    }

    public partial class ChuckJawsStateChangeAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateChuckJawsStateChangeAttribute(ppChuckJawsStateChangeAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppChuckJawsStateChangeAttribute);
            ppChuckJawsStateChangeAttribute = null;
        }
    }

    public partial class CustomerMoveAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateCustomerMoveAttribute(ppCustomerMoveAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppCustomerMoveAttribute);
            ppCustomerMoveAttribute = null;
        }
    }

    public partial class KeepPartsAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateKeepPartsAttribute(ppKeepPartsAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppKeepPartsAttribute);
            ppKeepPartsAttribute = null;
        }
    }

    public partial class ShortestPathRotationAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateShortestPathRotationAttribute(ppShortestPathRotationAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppShortestPathRotationAttribute);
            ppShortestPathRotationAttribute = null;
        }
    }

    public partial class ThreadAttribute
    {
        unsafe internal override Native.NativeMoveBase* GetMWObjectInternal(Native.NativeMoveBase* parent)
        {
            return Module1.CreateThreadAttribute(ppThreadAttribute, parent);
        }

        private unsafe void ReleaseUnmanaged()
        {
            NativeBlock.Release(ppThreadAttribute);
            ppThreadAttribute = null;
        }
    }
}
