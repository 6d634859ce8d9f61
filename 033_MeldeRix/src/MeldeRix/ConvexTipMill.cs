/*
 * Keeps a native handle for a CONVEXTIPMILL tool, returns it raw or resolved through
 * mwConvexTipMillPointer.Get, and frees it on disposal before passing disposal on to
 * TypedRevolvedTool.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class ConvexTipMill : TypedRevolvedTool
    {
        /// <summary>
        /// A different field from the private ppTool fields of the same name that the base classes
        /// declare.
        /// </summary>
        private unsafe NativeConvexTipMill* ppTool;

        public override ToolType Type => ToolType.CONVEXTIPMILL;

        private void Destroy()
        {
            FreeNative();
        }

        internal unsafe cadcam.mwConvexTipMill* GetMWTool()
        {
            return mwConvexTipMillPointer.Get(ppTool);
        }

        internal unsafe NativeConvexTipMill* GetMWToolPtr()
        {
            return ppTool;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally still runs base.Dispose(true) after the early return or if Destroy
            // throws, so the base classes get their turn to release.
            if (disposing)
            {
                try
                {
                    Destroy();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            try
            {
                FreeNative();
            }
            finally
            {
                base.Dispose(false);
            }
        }
    }
}
