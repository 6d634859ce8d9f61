/*
 * Holds a native shoulder-definition extender pointer, returns it as-is to internal callers, and
 * frees it through the standard Dispose pattern; there is no base class to chain to.
 */
namespace MeldeRix
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public partial class ShoulderExtension : IDisposable
    {
        private unsafe cadcam.mwTypedRevolvedTool.mwShoulderDefinitionExtender* pExtender;

        internal unsafe cadcam.mwTypedRevolvedTool.mwShoulderDefinitionExtender* GetShoulderDefinitionExtension()
        {
            return pExtender;
        }

        private void Destroy()
        {
            FreeNative();
        }

        /// <summary>
        /// Both branches end in FreeNative, the disposing one going through Destroy.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                Destroy();
                return;
            }
            FreeNative();
        }

        /// <summary>
        /// Suppressing finalization after the explicit release keeps a finalizer from freeing the
        /// same pointer a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
