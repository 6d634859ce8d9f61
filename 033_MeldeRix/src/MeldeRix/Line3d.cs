/*
 * Managed wrapper around one NativeLine3d pointer that derives from Geometry3d. GetMWLine returns
 * the pointer unchanged, and Dispose and the finalizer both end in DisposeObject.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Native;

namespace MeldeRix
{
    public partial class Line3d : Geometry3d, IDisposable
    {
        private unsafe Native.NativeLine3d *ppLine;
        internal unsafe NativeLine3d* GetMWLine()
        {
            return ppLine;
        }
        ~Line3d()
        {
            this.Dispose(false);
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.DisposeObject();
                return;
            }
            this.DisposeObject();
        }

        /// <summary>
        /// Suppresses finalization after the release, so the finalizer does not run DisposeObject a
        /// second time.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
