/*
 * Keeps a native handle for a WIRETOOL tool, returns it raw or resolved through
 * mwWireToolPointer.Get, and frees it on disposal before passing disposal on directly to Tool.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class WireTool : Tool
    {
        /// <summary>
        /// A different field from the private ppTool field of the same name that Tool declares.
        /// </summary>
        private unsafe NativeWireTool* ppTool;

        public override ToolType Type => ToolType.WIRETOOL;

        private void Destroy()
        {
            FreeNative();
        }

        internal unsafe cadcam.mwWireTool* GetMWTool()
        {
            return mwWireToolPointer.Get(ppTool);
        }

        internal unsafe NativeWireTool* GetMWToolPtr()
        {
            return ppTool;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally still runs base.Dispose(true) after the early return or if Destroy
            // throws, so Tool gets its turn to release.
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
