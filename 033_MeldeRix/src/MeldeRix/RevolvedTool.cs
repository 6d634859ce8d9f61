/*
 * Forms the middle layer between Tool and the revolved tool classes: it keeps its own native
 * handle, starts it as null, resolves it through mwRevolvedToolPointer.Get, and on disposal frees
 * it before handing disposal on to Tool. It declares no Type override, so Type falls back to
 * Tool's version.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class RevolvedTool : Tool
    {
        private unsafe NativeRevolvedTool* ppTool;

        internal unsafe cadcam.mwRevolvedTool* GetMWTool()
        {
            return mwRevolvedToolPointer.Get(this.ppTool);
        }

        internal unsafe NativeRevolvedTool* GetMWToolPtr()
        {
            return ppTool;
        }

        /// <summary>
        /// Internal, so only code in this assembly can derive from or create this class.
        /// </summary>
        internal unsafe RevolvedTool()
        {
            this.ppTool = null;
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

        private void Destroy()
        {
            FreeNative();
        }
    }
}
