/*
 * Managed wrapper around one native PoolRecordPw pointer for a 3D polyline. IsClosed returns the
 * result of IsPolylineClosed on each read. Dispose and the finalizer both end in DisposeObject,
 * and Dispose then suppresses finalization.
 */
using System;

using Native;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace MeldeRix
{
    public partial class PolyLine3d : IDisposable
    {
        private unsafe Native.PoolRecordPw *ppPolyLine;

        public bool IsClosed
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return IsPolylineClosed();
            }
        }
        ~PolyLine3d()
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

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
