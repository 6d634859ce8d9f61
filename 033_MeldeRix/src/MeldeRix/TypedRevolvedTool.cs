/*
 * Sits between RevolvedTool and the typed mill, drill, tap and similar classes. It keeps its own
 * native handle, starts it as null, resolves it through mwTypedRevolvedToolPointer.Get, and on
 * disposal frees it before handing disposal on to RevolvedTool and from there to Tool. Because it
 * declares no Type override, Type falls back to Tool's version.
 */
namespace MeldeRix
{
    using Native;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class TypedRevolvedTool : RevolvedTool
    {
        private unsafe NativeTypedRevolvedTool* ppTool;

        internal unsafe cadcam.mwTypedRevolvedTool* GetMWTool()
        {
            return mwTypedRevolvedToolPointer.Get(this.ppTool);
        }

        internal unsafe NativeTypedRevolvedTool* GetMWToolPtr()
        {
            return ppTool;
        }

        /// <summary>
        /// Internal, so only code in this assembly can create or derive from this class.
        /// </summary>
        internal unsafe TypedRevolvedTool()
        {
            this.ppTool = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The finally still runs base.Dispose(true) after the early return or if Destroy
            // throws, so RevolvedTool and Tool still get their turn.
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
