/*
 * Keeps a native handle for a DRILL tool, returns it raw or resolved through mwDrillPointer.Get,
 * and frees it on disposal before passing disposal on to TypedRevolvedTool.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class Drill : TypedRevolvedTool
    {
        /// <summary>
        /// A different field from the private ppTool fields of the same name that the base classes
        /// declare.
        /// </summary>
        private unsafe NativeDrill* ppTool;

        public override ToolType Type => ToolType.DRILL;

        private void Destroy()
        {
            FreeNative();
        }

        internal unsafe cadcam.mwDrill* GetMWTool()
        {
            return mwDrillPointer.Get(ppTool);
        }

        internal unsafe NativeDrill* GetMWToolPtr()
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
