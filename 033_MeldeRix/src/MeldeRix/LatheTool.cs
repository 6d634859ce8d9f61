/*
 * Keeps a native handle for a LATHETOOL tool, returns it raw or resolved through
 * mwGenericExtrudedToolPointer.Get, and frees it on disposal before passing disposal on directly
 * to Tool.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class LatheTool : Tool
    {
        private unsafe NativeLatheTool* ppTool;

        public override ToolType Type => ToolType.LATHETOOL;

        private void Destroy()
        {
            FreeNative();
        }

        /// <summary>
        /// The resolved pointer is typed as mwGenericExtrudedTool, not as a lathe-specific native
        /// type.
        /// </summary>
        internal unsafe cadcam.mwGenericExtrudedTool* GetMWTool()
        {
            return mwGenericExtrudedToolPointer.Get(ppTool);
        }

        internal unsafe NativeLatheTool* GetMWToolPtr()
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
