/*
 * Holds a native arbor handle, resolves it through mwToolArborPointer.Get for internal callers,
 * and frees it through the standard Dispose pattern; there is no base class to chain to.
 */
namespace MeldeRix
{
    using Native;
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.ExceptionServices;

    public partial class ToolArbor : IDisposable
    {
        private unsafe NativeArbor* ppArbor;

        internal unsafe cadcam.NativeArborHandle* GetArbor()
        {
            return mwToolArborPointer.Get(ppArbor);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches end in FreeNative, the disposing one going through Destroy.
            if (disposing)
            {
                Destroy();
            }
            else
            {
                FreeNative();
            }
        }

        private void Destroy()
        {
            FreeNative();
        }

        /// <summary>
        /// Suppressing finalization after the explicit release keeps a finalizer from freeing the
        /// handle again.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
