/*
 * Keeps a native handle for a RADIUSMILL tool, returns it raw or resolved to an mwRadMill through
 * mwRadMillPointer.Get, and frees it on disposal before passing disposal on to TypedRevolvedTool.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class RadiusMill : TypedRevolvedTool
    {
        /// <summary>
        /// A different field from the private ppTool fields of the same name that the base classes
        /// declare.
        /// </summary>
        private unsafe NativeRadiusMill* ppTool;

        public override ToolType Type => ToolType.RADIUSMILL;

        private void Destroy()
        {
            FreeNative();
        }

        internal unsafe cadcam.mwRadMill* GetMWTool()
        {
            return mwRadMillPointer.Get(ppTool);
        }

        internal unsafe NativeRadiusMill* GetMWToolPtr()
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
