/*
 * Keeps a native handle for a GENERIC_REVOLVED_TOOL tool, returns it raw or resolved through
 * mwGenericRevolvedToolPointer.Get, and frees it on disposal before passing disposal on to
 * RevolvedTool, skipping the TypedRevolvedTool level.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class GenericRevolvedTool : RevolvedTool
    {
        /// <summary>
        /// A different field from the private ppTool fields of the same name that RevolvedTool and
        /// Tool declare.
        /// </summary>
        private unsafe NativeGenericRevolvedTool* ppTool;

        public override ToolType Type => ToolType.GENERIC_REVOLVED_TOOL;

        private void Destroy()
        {
            FreeNative();
        }

        internal unsafe cadcam.mwGenericRevolvedTool* GetMWTool()
        {
            return mwGenericRevolvedToolPointer.Get(ppTool);
        }

        internal unsafe NativeGenericRevolvedTool* GetMWToolPtr()
        {
            return ppTool;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally still runs base.Dispose(true) after the early return or if Destroy
            // throws, so RevolvedTool gets its turn to release.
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
